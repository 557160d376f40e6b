/*
 * Drives a screen shown between scenes. On start it triggers an interstitial ad when its utility
 * object is in the scene and fills three button labels in the saved language. Its buttons return
 * to the Title scene or open store pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class InterScript : MonoBehaviour {

	public Text APSText;
	string[] APSetumei;
	public Text RevText;
	string[] RevSetumei;
	public Text HomeText;
	string[] HomeSetumei;

	public int Language;
	public AudioClip[] AudioClipSound;

	// Use this for initialization
	void Start () {
		Language = PlayerPrefs.GetInt("Language",0);
		//Set Inter
		SetInterstitial();

		//Set Text
		APSetumei=new string[2];
		APSetumei[0]="ほかの\nアプリ\nで遊ぶ";
		APSetumei[1]="Play\nother\napps";
		// Language indexes two-entry arrays, so only 0 or 1 work; any other saved value throws.
		APSText.text = APSetumei[Language];
		RevSetumei=new string[2];
		RevSetumei[0]="レビュー\nよろしく\nお願い\nします";
		RevSetumei[1]="Please\nreview";
		RevText.text = RevSetumei[Language];
		HomeSetumei=new string[2];
		HomeSetumei[0]="ホームに\n戻る";
		HomeSetumei[1]="Back to\nHome";
		HomeText.text = HomeSetumei[Language];
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so the load is requested each frame while
		// Escape stays down.
		if(Input.GetKey(KeyCode.Escape))
		{
			SceneManager.LoadScene("Title");
		}
	}
	public void SetLoadTitle()
	{
		Screen.orientation=ScreenOrientation.Portrait;
		PlaySound(0,1.0f);
		SceneManager.LoadScene("Title");
	}

	public void SetInterstitial()
	{
		// Looks the utility up by object name and does nothing when no such object is in the
		// scene.
		GameObject obj = GameObject.Find("AdfurikunMovieInterstitialUtility");
		if (obj != null) {
			AdfurikunMovieInterstitialUtility script = obj.GetComponent<AdfurikunMovieInterstitialUtility>();
			script.playMovieInterstitial();
		}
	}

	public void PlaySound(int a,float vol)
	{
		// Needs an AudioSource on this same object; a indexes AudioClipSound.
		GetComponent<AudioSource>().PlayOneShot(AudioClipSound[a],vol);
	}

	public void PushApButton()
	{
		string u="https://play.google.com/store/apps/developer?id=NORMENIA+SOFT";
		// The Android store page is the default and is replaced by the iOS store page only on
		// iPhone.
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			u="https://itunes.apple.com/us/developer/normenia-soft-inc/id1000000000";
		}
		Application.OpenURL(u);
	}
	
	public void PushRevewButton()
	{
		string u="https://play.google.com/store/apps/details?id=com.normenia.xmasparty";
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			u="https://itunes.apple.com/us/app//id1000000001?mt=8&action=write-review";
		}
		Application.OpenURL(u);
	}

}
