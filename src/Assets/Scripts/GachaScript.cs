/*
 * Runs a gacha and present screen whose state lives in PlayerPrefs keys suffixed with
 * SaveDataName: coins, owned items, the selected item, a present counter, and the next present
 * time stored as a DateTime binary string. Start loads these keys, and SetTime then runs every
 * frame to count down or, once the time is due, to show the present. Button handlers switch UI
 * objects between the menu, the gacha view and the present view. The gacha coroutine spends 100
 * coins on a random item. The present coroutine adds 30 to 59 coins and, for a timed present, sets
 * the next wait from ItemKey.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class GachaScript : MonoBehaviour
{
	/// <summary>
	/// Suffix on the save keys, so a different value reads a separate set of saves; the PlayBGM key
	/// is read without it.
	/// </summary>
	public string SaveDataName = "DogRun";
	
	public Material GachaMat;
	public Material GachaMaTrt;
	public Texture GachaTex;
	public Texture GachaTexDark;
	public Animator GachAnim;
	public Animator PresentAnim;
	public GameObject GachaEff;
	public GameObject GachaPosRoot;
	public GameObject ItemImageObj;
	public GameObject GachaButtonObj;
	public GameObject CoinGetButtonObj;
	
	public GameObject GachaCameraObj;
	public GameObject PresentCameraObj;
	public GameObject[] ItemImageBox;
	public Color[] ItemImageColor;
	/// <summary>
	/// One flag per ItemImageBox entry; 1 means owned and anything else means locked.
	/// </summary>
	public int[] ItemGet;
	public bool isActiveGacha;
	
	public GameObject GachaCloseButtonObj;
	public GameObject GachaStartButtonObj;
	
	public GameObject PresentObj;
	public GameObject PresentEff;
	public GameObject CoinTextRoot;
	
	public Text CoinText;
	public int Coin;
	public Text CoinGuiText;
	
	public GameObject PresentButtonObj;
	public GameObject PresentTimerObj;
	
	public Texture PresentAText;
	public Texture PresentBText;
	public Material PresentMat;
	
	public Text AtText;
	int ItemKey;
	
	string datetimeString;
	
	public GameObject PresentImageObj;
	public bool isPresent;
	public int CurrentItem;
	public GameObject ItemSelectObj;
	public AudioClip[] GachaSound;
	
	private DogGui LinkDogGui;
	public GameObject DogGuiRootObj;
	public int PlayBGM;
	public GameObject BGMObj;
	
	// Use this for initialization
	void Start ()
	{
		LinkDogGui = (DogGui)FindObjectOfType (typeof(DogGui));
		
		GachaMat.mainTexture = GachaTex;
		GachaMaTrt.mainTexture = GachaTex;
		
		ItemGet = new int[ItemImageBox.Length];
		
		for (int i = 0; i < ItemGet.Length; i++) {
			ItemGet [i] = PlayerPrefs.GetInt ("ItemGet" + i + SaveDataName, 0);
		}
		
		// Item 0 counts as owned in memory, so SetItemGet can fall back to it; this flag is not
		// written back to PlayerPrefs here.
		ItemGet [0] = 1;
		Coin = PlayerPrefs.GetInt ("Coin" + SaveDataName, 0000);
		CurrentItem = PlayerPrefs.GetInt ("CurrentItem" + SaveDataName, 0000);
		
		// When DogGui reports a goal stage, the selection resets to item 0 in memory only.
		if(LinkDogGui.isGoalStage){
			CurrentItem = 0;
		}
		
		DateTime nowTime = DateTime.Now;
		
		datetimeString = PlayerPrefs.GetString ("datetimeString" + SaveDataName, "");
		
		
		
		// With no stored time, the first present becomes due 3 minutes from now and is saved at
		// once, so SetTime always has a number to parse.
		if (datetimeString == string.Empty) {
			
			var addTime = new System.TimeSpan (0, 0, 3, 0);
			var presentTime = nowTime.Add (addTime);
			
			// ToBinary keeps the DateTime kind, and DateTime.FromBinary in SetTime and
			// SetPresentSpan reverses it from this decimal long.
			datetimeString = presentTime.ToBinary ().ToString ();
			PlayerPrefs.SetString ("datetimeString"+ SaveDataName, datetimeString);
		}
		
		ItemKey = PlayerPrefs.GetInt ("ItemKey" + SaveDataName, 0);
		PlayBGM = PlayerPrefs.GetInt ("PlayBGM", 0);
		// 0 is the default, so music plays unless the key holds another value.
		if(PlayBGM == 0){
			BGMObj.GetComponent<AudioSource>().Play();
		}
		
		SetTime ();
		SetItemGet ();
		CoinGuiSet ();
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		SetTime ();
	}
	
	/// <summary>
	/// Called after a timed present is opened: hides the present image, advances ItemKey, saves the
	/// next due time and writes the starting countdown once. After the increment, ItemKey 1 to 2
	/// gives 3 minutes, 3 to 4 gives 10 minutes, 5 to 9 gives one hour, and 10 or more gives 20
	/// hours; the fifth opening, for example, sets ItemKey to 5 and a one-hour wait.
	/// </summary>
	public void SetPresentSpan ()
	{
		
		PresentImageObj.SetActive (false);
		AtText.gameObject.SetActive (true);
		
		ItemKey++;
		PlayerPrefs.SetInt ("ItemKey" + SaveDataName, ItemKey);
		
		
		DateTime nowTime = DateTime.Now;
		
		TimeSpan addTime = new System.TimeSpan (0, 0, 3, 0);	
		if (ItemKey < 3) {
			addTime = new System.TimeSpan (0, 0, 3, 0);
		} else if (ItemKey < 5) {
			addTime = new System.TimeSpan (0, 0, 10, 0);
		} else if (ItemKey < 10) {
			addTime = new System.TimeSpan (0, 1, 0, 0);
		} else {
			addTime = new System.TimeSpan (0, 20, 0, 0);
		}
		
		var presentTime = nowTime.Add (addTime);
		
		datetimeString = presentTime.ToBinary ().ToString ();
		
		PlayerPrefs.SetString ("datetimeString"+ SaveDataName, datetimeString);
		
		//タイマー表示セットをして止める。
		
		DateTime nowTime2 = DateTime.Now;
		
		DateTime GachaTime = DateTime.FromBinary (Convert.ToInt64 (datetimeString));
		var spanTime = GachaTime - nowTime2;
		
		// Hours is the hours component, not the total; the longest wait set here is 20 hours.
		int hour = spanTime.Hours;
		string sH = hour.ToString ();
		// hour / 10 == 0 holds for 0 through 9, so these values get a leading zero; 3 hours, 5
		// minutes and 9 seconds shows as 03:05:09.
		if (hour / 10 == 0) {
			sH = "0" + sH;
		}
		
		int minute = spanTime.Minutes;
		string sM = minute.ToString ();
		if (minute / 10 == 0) {
			sM = "0" + sM;
		}
		
		int second = spanTime.Seconds;
		string sS = second.ToString ();
		if (second / 10 == 0) {
			sS = "0" + sS;
		}
		
		AtText.text = sH + ":" + sM + ":" + sS;
	}
	
	/// <summary>
	/// While the stored time is still ahead, shows the remaining time as hh:mm:ss. Once it is
	/// reached, shows PresentTime, shows the present image and sets isPresent, which the close and
	/// coin flows read to reveal PresentButtonObj.
	/// </summary>
	void SetTime ()
	{
		
		//ここでタイム表示をセット
		
		DateTime nowTime = DateTime.Now;
		
		DateTime GachaTime = DateTime.FromBinary (Convert.ToInt64 (datetimeString));
		
		var spanTime = GachaTime - nowTime;
		
		// CompareTo is positive only while the due time lies in the future; an equal or past time
		// takes the present branch.
		int val = GachaTime.CompareTo (nowTime);
		
		if (val > 0) {
			
			int hour = spanTime.Hours;
			string sH = hour.ToString ();
			if (hour / 10 == 0) {
				sH = "0" + sH;
			}
			
			int minute = spanTime.Minutes;
			string sM = minute.ToString ();
			if (minute / 10 == 0) {
				sM = "0" + sM;
			}
			
			int second = spanTime.Seconds;
			string sS = second.ToString ();
			
			if (second / 10 == 0) {
				sS = "0" + sS;
			}
			
			AtText.text = sH + ":" + sM + ":" + sS;
		} else {
			AtText.text = "PresentTime";
			
			PresentImageObj.SetActive (true);
			
			isPresent = true;
		}
	}
	//　コルーチン呼び出し用
	
	public void StartGacha ()
	{	
		StartCoroutine (CoStartGacha ());
	}
	
	IEnumerator CoStartGacha ()
	{
		// Timing: a 0.5 s pause, then the Gacha animation with sound 2, sound 3 after 1.8 s, the
		// dark texture 0.2 s later, and 2 s more before the result appears.
		yield return new WaitForSeconds (0.5f);
		
		PlaySound (2, 1.0f);
		GachAnim.Play ("Gacha", -1, 0f);
		
		yield return new WaitForSeconds (1.8f);
		PlaySound (3, 1.0f);
		yield return new WaitForSeconds (0.2f);
		
		GachaMat.mainTexture = GachaTexDark;
		GachaMaTrt.mainTexture = GachaTexDark;
		
		yield return new WaitForSeconds (2f);//ちょい待つ
		
		//　一応表示
		ItemImageObj.SetActive (true);
		
		//ランダムでどれかをセット
		int rand = UnityEngine.Random.Range (0, ItemImageBox.Length);
		// Random.Range with int arguments excludes its upper bound, so rand runs from 0 to
		// ItemImageBox.Length - 1. The drawn item becomes the saved selection even if it is
		// already owned.
		ItemImageObj.GetComponent<Image> ().sprite = ItemImageBox [rand].GetComponent<Image> ().sprite;
		
		CurrentItem = rand;
		PlayerPrefs.SetInt ("CurrentItem" + SaveDataName, CurrentItem);
		
		// A new item shows its NewImage child and saves ownership; a repeat hides that child.
		if (ItemGet [rand] == 0) {
			ItemImageObj.transform.Find ("NewImage").gameObject.SetActive (true);
			ItemGet [rand] = 1;
			PlayerPrefs.SetInt ("ItemGet" + rand + SaveDataName, ItemGet [rand]);
		} else {
			ItemImageObj.transform.Find ("NewImage").gameObject.SetActive (false);
		}	
		
		// Polls once per frame until the left mouse button is pressed; the sequence waits here.
		while (true) {//　クリック待ち
			if (Input.GetMouseButtonDown (0)) {
				break;
			}
			yield return 0;
		}
		
		PlaySound (4, 1.0f);
		
		ItemImageObj.SetActive (false);
		GachaEff.SetActive (true);
		
		
		// SetItemGet refreshes the lock images and applies the drawn item to DogGui;
		// GachaCoinCheck then disables the start button if fewer than 100 coins remain.
		SetItemGet ();
		
		GachaCoinCheck ();
		
		yield return new WaitForSeconds (2f);
		
		GachaEff.SetActive (false);
		GachaCloseButtonObj.SetActive (true);
		GachaStartButtonObj.SetActive (true);
		
		
		GachaMat.mainTexture = GachaTex;
		GachaMaTrt.mainTexture = GachaTex;
	}
	
	public void GachaCoinCheck ()
	{
		//コインチェック
		GachaStartButtonObj.GetComponent<Button> ().interactable = false;
		
		if (Coin >= 100) {
			//ボタンを解除
			GachaStartButtonObj.GetComponent<Button> ().interactable = true;
			
		}
	
	}
	
	//ボタンクリック用
	public void PushGachaButton ()
	{	
		GachaCoinCheck ();
		
		GachaCameraObj.SetActive (true);
		GachaButtonObj.SetActive (false);
		GachaCloseButtonObj.SetActive (true);
		GachaStartButtonObj.SetActive (true);
		CoinGetButtonObj.SetActive (false);
		PresentButtonObj.SetActive (false);
		ItemSelectObj.SetActive (false);
		
		DogGuiRootObj.SetActive (false);
		
		isActiveGacha = true;
	}
	
	public void PushGachaStartButton ()
	{
		
		// Ignored unless PushGachaButton opened the gacha view; PushGachaCloseButton clears the
		// flag.
		if (!isActiveGacha) {
			return;
		}
		// Coins are deducted and saved before the coroutine starts, and both buttons stay hidden
		// until CoStartGacha shows them again.
		Coin -= 100;
		PlayerPrefs.SetInt ("Coin" + SaveDataName, Coin);
		CoinGuiSet ();
		
		GachaCloseButtonObj.SetActive (false);
		GachaStartButtonObj.SetActive (false);
		
		
		
		StartGacha ();
	}
	
	public void PushGachaCloseButton ()
	{
		GachaCameraObj.SetActive (false);
		GachaButtonObj.SetActive (true);
		GachaCloseButtonObj.SetActive (false);
		GachaStartButtonObj.SetActive (false);
		CoinGetButtonObj.SetActive (true);
		
		ItemSelectObj.SetActive (true);
		
		DogGuiRootObj.SetActive (true);
		
		PresentButtonObj.SetActive (false);
		// PresentButtonObj reappears only when SetTime has found a present due.
		if (isPresent) {
			PresentButtonObj.SetActive (true);
		}
		
		isActiveGacha = false;
	}
	
	public void SetItemGet ()
	{
		// Each box is hidden and marked locked or unlocked through its LockImage child and
		// ItemImageColor[0] or [1], so ItemImageColor needs at least two entries. Only CurrentItem
		// is then shown, and DogGui receives it if it is owned, or item 0 otherwise.
		for (int i = 0; i < ItemImageBox.Length; i++) {
			ItemImageBox [i].SetActive (false);
			if (ItemGet [i] == 1) {
				ItemImageBox [i].transform.Find ("LockImage").gameObject.SetActive (false);
				ItemImageBox [i].GetComponent<Image> ().color = ItemImageColor [1];
			} else {
				ItemImageBox [i].transform.Find ("LockImage").gameObject.SetActive (true);
				ItemImageBox [i].GetComponent<Image> ().color = ItemImageColor [0];
			}
		}
		
		ItemImageBox [CurrentItem].SetActive (true);
		
		
		if (ItemGet [CurrentItem] == 1) {
			LinkDogGui.SetDogChange (CurrentItem);
			
		}else{
			LinkDogGui.SetDogChange (0);
		}
		
	}
	
	public void PushItemSelect (int a)
	{
		// Wraps at both ends: with 5 items, 4 + 1 gives 0 and 0 - 1 gives 4. The index is saved
		// even for a locked item, but DogGui changes only for an owned one.
		CurrentItem += a;
		
		if (CurrentItem >= ItemImageBox.Length) {
			CurrentItem = 0;	
		}
		if (CurrentItem < 0) {
			CurrentItem = ItemImageBox.Length - 1;	
		}
		
		for (int i = 0; i < ItemImageBox.Length; i++) {
			ItemImageBox [i].SetActive (false);
		}
		
		ItemImageBox [CurrentItem].SetActive (true);
		
		PlayerPrefs.SetInt ("CurrentItem" + SaveDataName, CurrentItem);
		
		if (ItemGet [CurrentItem] == 1) {
			LinkDogGui.SetDogChange (CurrentItem);	
		}
	}
	
	public void PushCoinGetButton ()
	{
		// On iPhone and Android, the coin reward goes through a component on an object found by
		// name, if one exists; other platforms open the coin present directly.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");
			
			if (AdfuriNativeObj != null) {
				AdfuriNativeObj.GetComponent<AdfurikunSampleC> ().SetPlayMovieReward ();
			}
		} else {
			CoinGet ();
			
			
		}
	}
	
	public void CoinGet ()
	{	
		// PresentBText marks a coin reward; CoCoinGet(0) leaves the present timer untouched.
		PresentMat.mainTexture = PresentBText;
		
		GachaButtonObj.SetActive (false);
		CoinGetButtonObj.SetActive (false);
		PresentCameraObj.SetActive (true);
		PresentButtonObj.SetActive (false);
		ItemSelectObj.SetActive (false);
		
		DogGuiRootObj.SetActive (false);
		
		StartCoroutine (CoCoinGet (0));
	}
	
	//プレゼントの場合はここよりに飛ばして、時間を再設定させ、フラグを消す
	
	
	IEnumerator CoCoinGet (int present)
	{
		
		// present is 1 for a timed present and 0 for a coin reward. The sequence waits for a
		// click, opens the present, adds coins, waits for a second click, then restores the menu.
		while (true) {//　クリック待ち
			if (Input.GetMouseButtonDown (0)) {
				break;
			}
			
			yield return 0;
		}
		PresentAnim.Play ("PresentOpen", -1, 0f);
		
		yield return new WaitForSeconds (0.5f);
		
		// Starts five coin sounds in a separate coroutine; this sequence continues without waiting
		// for them.
		GetPresentCoin ();
		
		PresentObj.SetActive (false);
		PresentEff.SetActive (true);
		
		yield return new WaitForSeconds (1.5f);
		
		CoinTextRoot.SetActive (true);
		
		// Range excludes 60, so the award is 30 to 59 coins, saved immediately but shown in the
		// coin GUI only after the next click.
		int GetCoin = UnityEngine.Random.Range (30, 60);	
		
		CoinText.text = GetCoin.ToString ();
		Coin += GetCoin;
		
		PlayerPrefs.SetInt ("Coin" + SaveDataName, Coin);
		
		while (true) {//　クリック待ち
			if (Input.GetMouseButtonDown (0)) {
				break;
			}
			
			yield return 0;
		}
		
		
		PlaySound (1, 1.0f);
		
		CoinGuiSet ();
		
		PresentObj.SetActive (true);
		PresentEff.SetActive (false);
		
		GachaButtonObj.SetActive (true);
		CoinGetButtonObj.SetActive (true);
		PresentCameraObj.SetActive (false);
		ItemSelectObj.SetActive (true);
		
		DogGuiRootObj.SetActive (true);
		
		CoinTextRoot.SetActive (false);
		
		//プレゼントの場合
		if (present == 1) {
			// Restarts the countdown and clears isPresent; SetTime sets the flag again only once
			// the new time has passed.
			SetPresentSpan ();
			isPresent = false;
		} else {
			// A coin reward shows the present button again only if a present is already due.
			PresentButtonObj.SetActive (false);
			if (isPresent) {
				PresentButtonObj.SetActive (true);
			}	
		}
	}
	
	public void CoinGuiSet ()
	{
		CoinGuiText.text = Coin.ToString ();
	}
	
	public void PushPresentButton ()
	{
		PresentButtonObj.SetActive (false);
		
		GachaButtonObj.SetActive (false);
		CoinGetButtonObj.SetActive (false);
		
		// Same present view as CoinGet, but with PresentAText and present 1, so opening it also
		// resets the timer.
		PresentMat.mainTexture = PresentAText;
		
		PresentCameraObj.SetActive (true);
		
		ItemSelectObj.SetActive (false);
		
		DogGuiRootObj.SetActive (false);
		
		StartCoroutine (CoCoinGet (1));
	}
	
	
	public void PushDelButton ()
	{
		
	}
	
	
	
	
	public void GetPresentCoin ()
	{
		StartCoroutine (CoGetPresentCoin ());
	}
	
	IEnumerator CoGetPresentCoin ()
	{
		for (int i = 0; i < 5; i++) {
			PlaySound (1, 1.0f);
			yield return new WaitForSeconds (0.15f);
		}
	}
	
	public void PlaySound (int a, float vol)
	{
		// a indexes GachaSound: 1 for coins, 2 and 3 during the gacha animation, 4 when the drawn
		// item is revealed; playback uses the main camera's AudioSource.
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (GachaSound [a], vol);
	}
	
	public void SetMuteFalseGacha()
	{
	}
}
