/*
 * Runs the run scene's UI and game state. Start restores the saved top score, background and
 * tutorial flag from PlayerPrefs keys suffixed with SaveDataName. While the selected dog runs,
 * Update raises Time.timeScale and shows the dog's z position as the score. DogPlayer and DogCol
 * drive it through SetJumpButton, SetCoin, FalsePlayerButton, SetGameOver, SetGoal and PlaySound.
 * DogNum picks the active dog in SimpleObj and BgMatNum picks the background; both wrap around in
 * their change buttons. Coins are held on GachaScript and saved here after every change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DogGui : MonoBehaviour {
	private static int OriWidth =0;
	private static int OriHeight = 0;

	public GameObject RetryObj;

	public GameObject[] PlayerDogObj;

	public GameObject[] SimpleObj;

	public bool isDogStart;

	public GameObject SJButtonObj;
	public Sprite JumpButtonSprite;

	public int DogNum;
	public bool isInf;

	public GameObject DogChangeA;
	public GameObject DogChangeB;

	public GameObject BgChangeA;
	public GameObject BgChangeB;

	public float Score;
	/// <summary>
	/// Starts at -1 so the first SetScore call writes the text, unless the dog sits exactly at z =
	/// -1.
	/// </summary>
	float OldScore = -1;
	public Text ScoreText;
	public Text TopScoreText;

	public float TimeScaleVar = 1;
	int TopScore = -1;
	public string SaveDataName="DogRun";

	public bool isGoal;

	public Material BgMat;
	public int BgMatNum;
	public Texture[] BgTexture;

	public Image BgSelectImage;
	public Sprite[] BgSprite;

	public GameObject BgBlack;

	public GameObject HoneEffPrefab;
	public GameObject CoinEffPrefab;
	public GameObject MesEffPosObj;

	public GameObject SpeedDownEffPrefab;

	public GameObject[] MapObj;

	public GameObject RetryButtonObj;

	public GameObject GachaRootObj;

	public GameObject DogCoinImageObj;
	public Text DogCoinText;

	GachaScript LinkGachaScript;

	public GameObject DogHomeButtonObj;

	public GameObject HoneEffObj;
	public GameObject CoinEffObj;
	public GameObject MesEffObj;

	public bool isGoalStage;

	public GameObject StageUIRootObj;

	private string[] OmakeSetumei;

	public Text SetumeiText;
	int SetumeiOpen;

	public GameObject SetumeiObj;

	int Language;

	public GameObject GoalImageObj;

	public AudioClip[] DogSound;

	
	void Start () {
		// Reset here because CoSetGoal leaves timeScale at 0, and that value carries over when a
		// scene is reloaded.
		Time.timeScale = 1;

		//ÁîªÈù¢„Çπ„É™„Éº„Éó„ÇíÁÑ°Âà?
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		//FPSË®≠ÂÆö
		Application.targetFrameRate = 60;

		LinkGachaScript = FindObjectOfType(typeof(GachaScript)) as GachaScript;

		if(isGoalStage){
			//Âè?ÁÇ∫„ÅÆ‰ΩøÁî®„ÇíÈùûË°®Á§?
			GachaRootObj.SetActive(false);
			StageUIRootObj.SetActive(false);

			PlayerPrefs.SetInt("ResetData",0);

		}

		PlayerPrefs.SetInt("GameType",1);
		//„Éè„Ç§„Çπ„Ç≥„Ç¢„ÇíË°®Á§?
		TopScore = PlayerPrefs.GetInt("TopScore"+SaveDataName,-1);
		string TopScoreS = TopScore.ToString();
		string TopScoreM = TopScoreS+"m";
		TopScoreText.text = TopScoreM;

		//ËÉåÊôØÊé¢Áî®
		BgMatNum = PlayerPrefs.GetInt("BgMatNum"+SaveDataName,0);

		// The goal stage always uses background 0 and does not overwrite the saved choice.
		if(isGoalStage){
			BgMatNum = 0;
		}

		SetBgMatNum();

		OmakeSetumei = new string[2];
		OmakeSetumei[0] = "遊び方\n\nジャンプボタンを\nタップして切株を\n飛びこえよう！\n\nぶつからずにゴールまで\n走れるかな！？";
		OmakeSetumei[1] = "How to play\n\nTap Jump button\n& keep running\nto the goal!";
		
		
		SetumeiOpen = PlayerPrefs.GetInt("SetumeiOpen"+SaveDataName,0);
		
		Language = PlayerPrefs.GetInt("Language",0);
		// The tutorial opens once in the goal stage when its flag is 1, and the flag is then
		// cleared. Language must be 0 (Japanese text) or 1 (English text).
		if(SetumeiOpen == 1&&isGoalStage){
			SetumeiObj.SetActive(true);
			SetumeiText.text = OmakeSetumei[Language];
			
			SetumeiOpen = 0;
			PlayerPrefs.SetInt("SetumeiOpen"+SaveDataName,SetumeiOpen);
		}
		

	}
	
	// Update is called once per frame
	void Update () {


		//Android„ÅÆÊàª„Çã„Éú„Çø„É≥ÁÑ°ÂäπÂåñ
		if(Input.GetKeyDown(KeyCode.Escape)) {
			PushHomeButton();
		}
		//Ëµ∞Ë°å‰∏≠Âä†ÈÄ?
		if (SimpleObj[DogNum].GetComponent<DogPlayer>().isRun&&!SimpleObj[DogNum].GetComponent<DogPlayer>().isCrash) {
			// Time.deltaTime is already scaled, so the rise feeds on itself: about 0.02 per second
			// at scale 1 and about 0.04 at scale 2. HoneItem pickups lower TimeScaleVar, and the
			// lower value is applied here on the next running frame.
			TimeScaleVar += Time.deltaTime *0.02f;
			Time.timeScale = TimeScaleVar;
		}



		if(isGoal == false){
			SetScore();
		}


	}

	public void PushSetumeiOKButton(){
		SetumeiObj.SetActive(false);
	}


	public void PushHomeButton(){
		if (isGoalStage) {
			SceneManager.LoadScene ("Room");
		} else {
			SceneManager.LoadScene ("Inter");
		}
	}




	void SetScore(){
		// The score is the active dog's z, truncated, so z = 37.8 shows "37m". A new best is saved
		// at once, not only at game over.
		Score = SimpleObj [DogNum].transform.position.z;
		if (Score != OldScore) {
			int ScoreI = (int)Score;
			string ScoreS = ScoreI.ToString ();
			string ScoreM = ScoreS + "m";
			ScoreText.text = ScoreM;
			OldScore = Score;
			if(ScoreI > TopScore){
				TopScore = ScoreI;
				PlayerPrefs.SetInt("TopScore"+SaveDataName,TopScore);
				string TopScoreS = TopScore.ToString();
				string TopScoreM = TopScoreS+"m";
				TopScoreText.text = TopScoreM;
			}
		}
	}

	
	public void PushRetryButton(){

		if (isGoalStage) {
			SceneManager.LoadScene ("DogGoal");
		} else {
			SceneManager.LoadScene ("DogRun");
		}
	}
	
	
	void SetScreenChange(float screenRate){
		int setWidth = (int)(OriWidth * screenRate);
		int setHeight = (int)(OriHeight * screenRate);
		
		Screen.SetResolution(
			setWidth,
			setHeight,
			true,
			60);
		
	}

	/// <summary>
	/// Called on the first tap by DogPlayer.SetDogMove. It turns the start button into the jump
	/// button and hides the dog and background selectors; SetCoin(0) only refreshes the coin text.
	/// </summary>
	public void SetJumpButton(){
		SJButtonObj.transform.Find("Image").GetComponent<Image>().sprite = JumpButtonSprite;

		DogChangeA.SetActive(false);
		DogChangeB.SetActive (false);
		BgChangeA.SetActive(false);
		BgChangeB.SetActive (false);

		BgSelectImage.transform.gameObject.SetActive (false);
		BgBlack.SetActive (false);

		GachaRootObj.SetActive (false);

		if(isGoalStage==false){
			DogHomeButtonObj.SetActive (false);
			DogCoinImageObj.SetActive (true);
		}
		SetCoin (0);
		LinkGachaScript.SetMuteFalseGacha ();



	}

	/// <summary>
	/// Adds a, which may be 0, to the coin count kept on GachaScript and saves it immediately.
	/// </summary>
	public void SetCoin(int a){
		LinkGachaScript.Coin += a;
		DogCoinText.text = LinkGachaScript.Coin.ToString ();
		PlayerPrefs.SetInt("Coin"+SaveDataName,LinkGachaScript.Coin);
	}


	public void SetDogChange(int a){
		DogNum = a;
		for (int i=0; i<SimpleObj.Length; i++) {
			SimpleObj [i].SetActive (false);
		}
		SimpleObj [DogNum].SetActive (true);
		Camera.main.GetComponent<DogCamera> ().TargeDogObj = SimpleObj [DogNum];
	}

	//Áä¨„Éú„Çø„É≥
	public void DogChangeButton(int a){
		// An a of 0 steps forward and any other value steps back, wrapping around: with 3 dogs,
		// DogNum 2 goes to 0 and DogNum 0 goes back to 2. Only the chosen dog stays active, and
		// the camera follows it.
		if (a == 0) {
			DogNum++;
			if (SimpleObj.Length <= DogNum) {
				DogNum = 0;
			}
		} else {
			DogNum--;
			if (DogNum < 0) {
				DogNum = SimpleObj.Length - 1;
			}
		}
		Camera.main.GetComponent<DogCamera> ().TargeDogObj = SimpleObj [DogNum];
		
		for (int i=0; i < SimpleObj.Length; i++) {
			SimpleObj [i].SetActive(false);
		}
		SimpleObj [DogNum].SetActive(true);
	}


	//„Ç∏„É£„É≥„Éó„Éú„Çø„É≥ÁÑ°ÂäπÂåñ
	public void FalsePlayerButton(){
		SJButtonObj.SetActive(false);
	}

	//ËÉåÊôØÂ§âÊõ¥„Éú„Çø„É≥
	public  void BgChangeButton(int a){
		// Uses the same wrap as DogChangeButton over BgTexture, and saves the choice before
		// applying it. BgSprite must be at least as long as BgTexture.
		if (a == 0) {
			BgMatNum++;
			if (BgTexture.Length <= BgMatNum) {
				BgMatNum = 0;
			}
		} else {
			BgMatNum--;
			if (BgMatNum <0) {
				BgMatNum = BgTexture.Length-1;
			}
		}

		PlayerPrefs.SetInt("BgMatNum"+SaveDataName,BgMatNum);

		SetBgMatNum();
	}

	//ËÉåÊôØË®≠ÂÆö
	public void SetBgMatNum(){
		BgMat.mainTexture = BgTexture [BgMatNum];
		BgSelectImage.sprite = BgSprite [BgMatNum];
	}

	public void SetGameOver(){
		// Called by DogCol on a crash; it shows Retry and saves the top score and coins again.
		PlaySound (6, 0.8f);

		RetryButtonObj.SetActive(true);
		PlayerPrefs.SetInt("TopScore"+SaveDataName,TopScore);
		PlayerPrefs.SetInt("Coin"+SaveDataName,LinkGachaScript.Coin);
	}

	public void SetGoal(){
		GoalImageObj.SetActive (true);

		PlaySound (3, 0.6f);
	}


	public void PlaySound(int a,float vol){
		// Sound indices used: 1 run start, 2 jump, 3 goal image, 4 coin, 5 HoneItem, 6 game over,
		// 7 goal trigger.
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (DogSound[a],vol);
	}
}
