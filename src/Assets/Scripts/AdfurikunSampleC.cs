/*
 * Runs as one persistent object that hands its own GameObject to the reward and interstitial movie
 * utilities and forwards commands to them. Awake keeps the first instance alive across scene loads
 * and destroys any later copies. The public Set* methods find the utility objects by name on every
 * call and pass on a single command, such as load, play, pause, hide or dispose. SetSet turns a UI
 * marker's camera position into a pixel frame for the native ad view. The private *Callback
 * methods receive event codes, and a finished reward movie grants a game-side reward chosen by the
 * GameType preference.
 */
using UnityEngine;
using System;
using System.Collections;

public class AdfurikunSampleC : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by all instances and survives scene loads; it becomes true once the
	/// first instance has claimed itself, and Awake then destroys any later copy.
	/// </summary>
	static bool created = false;

	// for scene
	enum SCENE_STATE
	{
		MAIN,
		QUIT_WAIT,
		QUIT,
		END
	}

	/// <summary>
	/// Starts at MAIN, the enum default. Update moves QUIT_WAIT to QUIT on one frame, then QUIT to
	/// END on the next while calling Application.Quit, so the quit happens one frame after
	/// QUIT_WAIT is set.
	/// </summary>
	private SCENE_STATE sceneState;

	private bool initialized;
	/// <summary>
	/// Newest-first log text; addLog prepends each entry with a timestamp inside rich-text size
	/// tags.
	/// </summary>
	private string logText = string.Empty;
	/// <summary>
	/// Screen size is captured once in Start; SetSet's debug mode 4 uses it instead of the current
	/// size to recompute x and y.
	/// </summary>
	public int ScreenOrgX;
	public int ScreenOrgY;

	private int KaizouNum;
	private float _timeEvent;

	private bool _loadNative = true;
	private bool _playNative = true;
	/// <summary>
	/// MovieNativeAdViewCallback sets this to true on a native load success event (code 0); a
	/// failure event (code 1) sets _loadNative back to true instead.
	/// </summary>
	public bool _readyNative;

	/// <summary>
	/// Cleared by SetLoadMaxTime once its delay has elapsed.
	/// </summary>
	private bool isLoad = false;

	// Use this for initialization
	void Awake ()
	{
		// The first instance wins and survives scene changes; an instance created later, for
		// example by reloading the scene, destroys its own GameObject.
		if (!created)
		{
			DontDestroyOnLoad(gameObject);
			created = true;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	// Use this for initialization
	void Start ()
	{
		ScreenOrgX = Screen.width;
		ScreenOrgY = Screen.height;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Registration is deferred to the first Update, after every Start has run. GameObject.Find
		// only returns active objects, so both utility objects must exist and be active by then,
		// or GetComponent is called on null and throws.
		if (!initialized)
		{
			// The flag is set before the work, so the registration is attempted only once even if
			// it throws.
			initialized = true;

			GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
			GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
			AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
			AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
			rewardUtil.setMovieRewardSrcObject(gameObject);
			interstitialUtil.setMovieInterstitialSrcObject(gameObject);

			addLog("読込開始");

		}
		// QUIT_WAIT leads to QUIT and then to END over two frames; END does nothing, so this
		// instance calls Application.Quit at most once.
		switch (this.sceneState)
		{
	
		case SCENE_STATE.MAIN:
			break;
		case SCENE_STATE.QUIT_WAIT:
			sceneState = SCENE_STATE.QUIT;
			break;
		case SCENE_STATE.QUIT:
			this.sceneState = SCENE_STATE.END;
			Application.Quit();
			break;
		case SCENE_STATE.END:
			break;
		}

	}

	/// <summary>
	/// Coroutine meant to be started with StartCoroutine: after t seconds it clears isLoad and
	/// logs.
	/// </summary>
	IEnumerator SetLoadMaxTime(float t)
	{
		yield return new WaitForSeconds(t);
		isLoad = false;
		addLog("Load_End");


	}
	/// <summary>
	/// Works only on Android or iOS. It waits 1 s, starts the native ad view load, waits another 1
	/// s and then plays, so play is requested about 2 s after the start whether or not the load
	/// callback has arrived. On other platforms the coroutine ends at once.
	/// </summary>
	IEnumerator SetNativeInit()
	{

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{

		GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();
		
		yield return new WaitForSeconds(1f);
		nativeAdViewUtility.loadMovieNativeAdView ();
		addLog("ネイティブ広告の読み込み開始");

		yield return new WaitForSeconds(1f);
			nativeAdViewUtility.playMovieNativeAdView ();
			addLog("ネイティブ広告再生");
		}
	}

	/// <summary>
	/// Starts a native ad view load at once; the outcome comes back as code 0 or 1 to
	/// MovieNativeAdViewCallback.
	/// </summary>
	public void SetLoad()
	{

		GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();



		nativeAdViewUtility.loadMovieNativeAdView ();
		addLog("ネイティブ広告の読み込み開始");

	}

	/// <summary>
	/// Places the native ad view over a UI placeholder. st picks the marker pair: 0 uses
	/// NativePos/NativeWide, 1 uses the "(1)" pair, and any other value uses the "(2)" pair. debug
	/// picks how the frame is applied: 0 calls setMovieNativeAdViewFrame on Android or iOS only, 1
	/// to 3 call setMovieNativeAdView with the origin scaled by 1, 1/2 or 1/4, and 4 only logs the
	/// screen sizes.
	/// </summary>
	public void SetSet(int debug,int st)
	{
		GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		KaizouNum = PlayerPrefs.GetInt ("Kaizou", 0);
		float enbairitu = 1f;
		if (KaizouNum == 0) {
			enbairitu = 1f;
		} else if(KaizouNum == 1) {
			enbairitu = 1.5f;
		} else if(KaizouNum == 2) {
			enbairitu = 2f;
		}

		GameObject PosObj;
		GameObject WideObj;
		if (st == 0) {
			PosObj = GameObject.Find ("NativePos");
			WideObj = GameObject.Find ("NativeWide");
		} else if (st == 1) {
			PosObj = GameObject.Find ("NativePos (1)");
			WideObj = GameObject.Find ("NativeWide (1)");
		} else {
			PosObj = GameObject.Find ("NativePos (2)");
			WideObj = GameObject.Find ("NativeWide (2)");
		}

		GameObject CameraObj = GameObject.Find ("CanvasCamera");
		Camera CamObj = CameraObj.GetComponent<Camera> ();
		// Viewport coordinates run from 0 to 1 and screen coordinates are in pixels; both have
		// their origin at the bottom left of the CanvasCamera view.
		Vector3 PosWorld = CamObj.WorldToViewportPoint (PosObj.GetComponent<RectTransform> ().position);
		Vector3 PosScreen = CamObj.WorldToScreenPoint (PosObj.GetComponent<RectTransform> ().position);
		Vector3 WideScreen = CamObj.WorldToScreenPoint (WideObj.GetComponent<RectTransform> ().position);

		int CurWidth = Screen.width;
		int CurHeight = Screen.height;
		

		// x scales the viewport x to pixels, and y is flipped to a top-left origin. Example: on a
		// 1080x1920 screen, a marker at viewport (0.25, 0.75) gives x = 270 and y = 1920 * 0.25 =
		// 480.
		int x = (int)((CurWidth) * PosWorld.x); 
		int y = (int)((CurHeight) * (1-PosWorld.y));

		// The size is the pixel distance between the Pos marker (top-left) and the Wide marker
		// (bottom-right). Height is Pos minus Wide because screen y grows upward. Example: Pos at
		// (100, 1500) and Wide at (980, 1300) give width 880 and height 200.
		int width = (int)(WideScreen.x - PosScreen.x); 
		int height = (int)(PosScreen.y - WideScreen.y);

		if (debug == 0) {
			if(Application.platform == RuntimePlatform.Android) {
				
				nativeAdViewUtility.setMovieNativeAdViewFrame (x,y,width,height);
			} else if(Application.platform == RuntimePlatform.IPhonePlayer) {

				nativeAdViewUtility.setMovieNativeAdViewFrame (x,y,width,height);
				
			}
		} else if(debug == 1) {
			nativeAdViewUtility.setMovieNativeAdView (x,y,width,height);
			addLog ("1/1");
		} else if(debug == 2) {
			// Only the origin is halved; width and height are passed unscaled.
			x = x/2; 
			y = y/2;
			
			nativeAdViewUtility.setMovieNativeAdView (x,y,width,height);
			addLog ("1/2");
		} else if(debug == 3) {

			x = x/4; 
			y = y/4;
			addLog ("1/4");
			nativeAdViewUtility.setMovieNativeAdView (x,y,width,height);
		} else if(debug == 4) {
			addLog ("Info");
			addLog ("Screen"+ CurWidth.ToString()+" "+CurHeight.ToString());
			addLog ("Current"+ Screen.currentResolution.width.ToString()+" "+Screen.currentResolution.height.ToString());
			// Mode 4 recomputes x and y from the size captured in Start but sends nothing to the
			// view.
			x = (int)(ScreenOrgX*PosWorld.x); 
			y = (int)(ScreenOrgY*(1-PosWorld.y));

		}
		
	}
	public void SetHide()
	{
		GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.hideMovieNativeAdView ();
	}
	public void SetPlay()
	{
		GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.playMovieNativeAdView ();
	}
	public void SetPause()
	{
		GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.pauseMovieNativeAdView ();
	}
	/// <summary>
	/// Stops the native view's auto reload; SetStart resumes it through startAutoReload.
	/// </summary>
	public void SetStop()
	{
		GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.stopAutoReload ();
	}
	public void SetStart()
	{
		GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.startAutoReload ();
	}

	public void Setdispose()
	{
		GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
		GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
		GameObject nativeAdViewObject = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		AdfurikunMovieNativeAdViewUtility nativeAdViewUtility = nativeAdViewObject.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		nativeAdViewUtility.disposeResource ();
		addLog ("disposeResource");
	}

	/// <summary>
	/// Plays the reward movie through the utility found by name; the reward itself is granted in
	/// MovieRewardCallback under code 3, not here.
	/// </summary>
	public void SetPlayMovieReward()
	{
		GameObject rewardObject = GameObject.Find("AdfurikunMovieRewardUtility");
		AdfurikunMovieRewardUtility rewardUtil = rewardObject.GetComponent<AdfurikunMovieRewardUtility>();
		
		rewardUtil.playMovieReward();
	}

	public void SetPlayMovieInterstitial()
	{
		GameObject interstitialObject = GameObject.Find("AdfurikunMovieInterstitialUtility");
		AdfurikunMovieInterstitialUtility interstitialUtil = interstitialObject.GetComponent<AdfurikunMovieInterstitialUtility>();
		
		interstitialUtil.playMovieInterstitial();
	}

	private void OnGUI()
	{
	}
	
	/// <summary>
	/// vars holds [0] an int event code, [1] an ad network key string and [2] a message string; any
	/// other element type makes the casts throw.
	/// </summary>
	private void MovieRewardCallback(ArrayList vars)
	{
		int info = (int)vars[0];
		string adnetworkkey = (string)vars[1];
		string msgString = (string)vars[2];

		switch (info)
		{
			case 1: //MovieReward_SUCCESS_PREPARED:
				    addLog(":準備完了");
				break;
			case 2: //MovieReward_SUCCESS_START:
			    addLog(":再生開始("+msgString+")");
				break;
			// On finish, GameType preference 1 (default 0) grants coins through GachaRoot's
			// GachaScript, and any other value opens the hint through Hint's HintScript. The
			// target is found by name; when it is absent, "null" is logged and the grant is
			// skipped.
			case 3: //MovieReward_SUCCESS_FINISH:
			    addLog(":再生完了");
		int GameTypeNum = PlayerPrefs.GetInt("GameType",0);
		addLog (GameTypeNum.ToString());
					if(GameTypeNum == 1) {
						
						GameObject Gacha = GameObject.Find("GachaRoot");
						addLog (Gacha != null ? Gacha.name : "null");
						if(Gacha != null) {
							addLog("Coin");
							Gacha.GetComponent<GachaScript>().CoinGet();
							Gacha.GetComponent<GachaScript>().SetMuteFalseGacha();
						}
						
						
					} else {
						
						GameObject HintObj = GameObject.Find("Hint");
						
						
						addLog(HintObj != null ? HintObj.name : "null");
						if(HintObj != null) {
							HintObj.GetComponent<HintScript>().OpenHint();
							HintObj.GetComponent<HintScript>().SetMuteFalseSendGuiM();
						}
					}
				break;

			case 4: //MovieReward_FAILURE_START:
			    addLog(":再生失敗");
				break;
			case 5: //MovieReward_FAILURE_CLOSE:
				addLog(":動画を閉じた");
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Only logs each event code; the interstitial path grants nothing.
	/// </summary>
	private void MovieInterstitialCallback(ArrayList vars)
	{
		int info = (int)vars[0];
		string adnetworkkey = (string)vars[1];
		string msgString = (string)vars[2];

		switch (info)
		{
		case 1: //MovieReward_SUCCESS_PREPARED:
		    addLog(":インタースティシャル準備完了");
			break;
		case 2: //MovieReward_SUCCESS_START:
		    addLog(":インタースティシャル再生開始("+msgString+")");
			break;
		case 3: //MovieReward_SUCCESS_FINISH:
		    addLog(":インタースティシャル再生完了");
			break;
			
		case 4: //MovieReward_FAILURE_START:
		    addLog(":インタースティシャル再生失敗");
			break;
		case 5: //MovieReward_FAILURE_CLOSE:
			addLog(":インタースティシャル動画を閉じた");
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Codes 0 and 1 report native load success and failure; other codes are ignored.
	/// </summary>
	private void MovieNativeAdViewCallback(ArrayList vars)
	{
		int info = (int)vars[0];
		string adnetworkkey = (string)vars[1];
		string msgString = (string)vars[2];
		
		switch (info)
		{
		case 0:
			addLog("ネイティブ広告の読み込み成功");
			 _readyNative = true;
			break;
		case 1: 
			addLog("ネイティブ広告の読み込み失敗" + msgString);
			_loadNative = true;
			break;
		default:
			break;
		}
	}

	private void addLog(string str)
	{
		// Prepends the entry, so the newest comes first; the timestamp is local time in HH:mm:ss
		// format.
		logText = "<size=18>" + System.DateTime.Now.ToString("HH:mm:ss: ") + str + "</size>\n" + logText;
	}
}
