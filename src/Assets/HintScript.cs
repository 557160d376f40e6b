/*
 * Picks a hint for the player's first unsolved puzzle and shows it one page at a time in a panel.
 * SetHintLevel scans LinkChangeRoom.NazoFlag to choose HintLevel, which selects a page list from
 * the table that SetHintText builds, indexed first by LinkTextController.LanguageMode.
 * PushHintButton counts and saves each hint use. On phones it then hands off to LinkUnityAds,
 * while other platforms open the panel at once. The Next and Previous buttons walk PageNum through
 * the pages of the chosen hint. LinkGuiManager.isTapStart is cleared while a hint is being opened
 * and set again one frame after the panel closes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HintScript : MonoBehaviour {

	public Sprite[] Hint0;
	public Sprite[] Hint1;
	public Sprite[] Hint2;
	public Sprite[] Hint3;
	public Sprite[] Hint4;
	public Sprite[] Hint5;
	public Sprite[] Hint6;
	public Sprite[] Hint7;
	public Sprite[] Hint8;
	public Sprite[] Hint9;
	public Sprite[] Hint10;
	public Sprite[] Hint11;
	public Sprite[] Hint12;
	public Sprite[] Hint13;
	public Sprite[] Hint14;
	public Sprite[] Hint15;

	public GameObject HintPanel;

	public UnityAds LinkUnityAds;
	public ChangeRoom LinkChangeRoom;
	public GuiManager LinkGuiManager;
	public TextController LinkTextController;

	/// <summary>
	/// Index of the hint to show, chosen by SetHintLevel; -1 means none of the checked puzzles is
	/// unsolved, so no hint is shown.
	/// </summary>
	public int HintLevel;

	public Text PageText;
	public GameObject NextButton;
	public GameObject PreButton;
	/// <summary>
	/// Zero-based page on screen; PageLeng is the page count of the current hint, and the paging
	/// methods keep PageNum within 0 to PageLeng-1.
	/// </summary>
	public int PageNum;
	public int PageLeng = 1;
	/// <summary>
	/// Number of hints used, shown in HintText and stored in PlayerPrefs by PushHintButton.
	/// </summary>
	public int HintCount;
	public Text HintText;

	public GameObject HintPanelTextObj;

	/// <summary>
	/// Hint pages indexed as [language][hint level][page]. This stays null until SetHintText runs,
	/// so SetHintText has to be called before any method that reads it.
	/// </summary>
	string[][][] HintPanelText;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetHintText()
	{
		// Index 0 and index 1 are the two languages selected by LanguageMode, with index 1 being
		// the English block below. Each language has 50 slots, of which 0 to 20 are filled here
		// and the rest stay null.
		HintPanelText =new string[2][][];
		HintPanelText[0] =new string[50][];
		HintPanelText[1] =new string[50][];

		HintPanelText[0][0] = new string[] { 
			"ゲートの左下に\nプレゼントの色を\n入力しよう。",
			"ヒントはサンタの\nそばに積んである\n４つの箱だよ。"
		};
		HintPanelText[0][1] = new string[] { 
			"天井から\nさがっている\nキャンディケーンに注目。",
			"ヒントは、\nすぐとなりの\n靴下の中。",
			"キャンディの\n色と高さが同じに\nなるように\nそろえよう。",
			"そして壁の\n緑のキャンディーの\nボタンをタップ。",
			"キャンディケーンの\nクッキーをゲット！"
		};
		HintPanelText[0][2] = new string[] { 
			"たるに付いているボタンは、\n赤い箱とリボンの色を\n入力しよう。",
			"サンタのそばにある\nプレゼントをチェック。",
			"クリスマスリースの\nクッキーをゲット！"
		};
		HintPanelText[0][3] = new string[] { 
			"木箱についている鍵は、\n壁のシールがヒント。",
			"ベル、雪、プレゼントの数を\n入力しよう。",
			"長靴の\nクッキーをゲット！"
		};
		HintPanelText[0][4] = new string[] { 
			"テーブルの上の\nミニチュアハウスは\nゲートの右上の\n飾りがヒント。",
			"飾りとボタンの\n向きに注意してね。",
			"クリスマスツリーの\nクッキーをゲット！"
		};
		HintPanelText[0][5] = new string[] { 
			"雪だるまのそばの\n銀の箱にクッキーを\nあてはめよう。",
			"次の部屋の入口\nの鍵をゲット！"
		};

		HintPanelText[0][6] = new string[] { 
			"次の部屋の入口の鍵は、\n通路の壁の\n王冠の絵がヒント。",
			"入力ボタンの両脇の\n王冠を覚えて\n通路の王冠の絵を\nチェック。",
			"通路の王冠の絵と\n同じボタンを\n順番にタップ！"
		};

		HintPanelText[0][7] = new string[] { 
			"机の上の\nミニチュア教会は\n通路にヒントがあるよ。",
			"一旦次の部屋まで行って、\n戻ってくる時に\n壁の絵をチェック。",
			"みんなの帽子の色をみてね。",
			"マッチをゲット！"
		};
		HintPanelText[0][8] = new string[] { 
			"2つ目の部屋の\nトナカイのそばに\nある箱の鍵は\n最初の部屋の\nトナカイがヒント",
			"最初の部屋の\nトナカイが何か\n言っているよ。",
			"雪だるまの鍵は、\n部屋の中に並んでいる\n雪だるまの服の\n色がヒント。",
			"雪の\nクッキーをゲット！"
		};
		HintPanelText[0][9] = new string[] { 
			"暖炉の鍵は、\n壁にある数字の\n飾りがヒント。",
			"同じ色の数字を\nたし算しよう。",
			"ロウソクをゲット！"
		};
		HintPanelText[0][10] = new string[] { 
			"ロケットの星の謎は\n黒板の絵がヒント。",
			"ぶらさがっている\n赤と白と黄色の\n星の数を入力しよう。",
			"スノーフレークをゲット！"
		};
		HintPanelText[0][11] = new string[] { 
			"気球にロウソクを\nセットして\n火をつけよう。",
			"一旦前の部屋に行って\n戻ってこよう。"
		};
		HintPanelText[0][12] = new string[] { 
			"気球の台の鍵は\n暖炉の上の絵がヒント。",
			"暖炉の上の絵に\nロケットから出た\nスノーフレークを\nあてはめよう。",
			"雪の結晶の絵が出るよ。",
			"絵と同じ雪の結晶を\nそろえよう。",
			"雪のクッキーをゲット！"
		};
		HintPanelText[0][13] = new string[] { 
			"出入口の左の赤い額縁に\nクッキーをあてはめよう。",
			"脱出の鍵をゲット！"
		};
		HintPanelText[0][14] = new string[] { 
			"倉庫の段ボールの鍵は\n洗面台の鏡に\n映った数字がヒント。",
			"5\n5\n5\nと入力",
			"サンタの\nクッキーをゲット！"
		};
		HintPanelText[0][15] = new string[] { 
			"靴下の形の鍵は、\n暖炉の上の靴下をチェック。",
			"左から\n緑・赤・ベージュ",
			"雪だるまの\nクッキーをゲット！"
		};
		HintPanelText[0][16] = new string[] { 
			"お風呂のアヒルの謎は\n浮かんでいるアヒルの\n向きがヒント。",
			"アヒルのくちばしの向きを\nピンク＝左\n白＝上\n緑＝右\n黄＝下",
			"手袋の\nクッキーをゲット！"
		};
		HintPanelText[0][17] = new string[] { 
			"３つ並んだドアの\n中央のドアの鍵は、",
			"大きなテーブルにある\nロウソクの色がヒント。",
			"花の右から時計回りに\n赤・黄・緑・赤・赤・黄・緑",
			"赤いフック棒をゲット！",
			"階段の上にある\n赤い鍵をゲット！"
		};
		HintPanelText[0][18] = new string[] { 
			"赤い扉に集めた\nクッキーをあてはめて、\n赤い鍵を使おう。",
			"雪の\nクッキーをゲット！"
		};
		HintPanelText[0][19] = new string[] { 
			"２階の右のドアの鍵は、\n星のリースがヒント。",
			"赤、黄、緑の\n星の数をチェック。",
			"赤＝６\n黄＝５\n緑＝７",
			"石の鍵をゲット！"
		};
		HintPanelText[0][20] = new string[] { 
			"石の鍵を使って\n暖炉の扉を開けよう。",
			"煙突をのぼって\n脱出の鍵をゲット！"
		};
//---English
		HintPanelText[1][0] = new string[] {
			"Check the gift\nboxes besides\nSanta Claus.",
			"Input the color\nto the white gate."
		};
		HintPanelText[1][1] = new string[] {
			"Check the candy canes\non upper wall.",
			"Check the candy canes\nin the red boot.",
			"Tap and change\nthe hight of\neach color.",
			"Tap the green\ncandy cane button\non the wall.",
			"Get\nthe candy cane cookie!"
		};
		HintPanelText[1][2] = new string[] {
			"The buttons on\nthe barrel show\nthe red boxes\nand ribbons.",
			"Check the present\nboxes near\nSanta Claus.",
			"Get\nthe X'mas wreath cookie!"
		};
		HintPanelText[1][3] = new string[] {
			"For the wood box,\ncheck the stickers\non the wall.",
			"Bell=2\nSnowflake=8\nGift box=3",
			"Get\nthe red boot cookie!"
		};
		HintPanelText[1][4] = new string[] {
			"Check the ornaments\nnear the gate.",
			"They are the hint for\nthe miniture house's key.",
			"Get\nthe X'mas tree cookie!"
		};
		HintPanelText[1][5] = new string[] {
			"Attach coookies\non the silver box\nby the snowman.",
			"Get\nthe key for second gate!",
		};
		
		HintPanelText[1][6] = new string[] {
			"For the second gate,\ncheck the crowns\npicture on the wall.",
			"Check the 4th line\nfrom the top\nof picture.",
			"Tap the same crown's button."
		};

		HintPanelText[1][7] = new string[] {
			"Check the picture on aisle.\nThat's the hint for\n the miniture church.",
			"Go to the 2nd room\nand check the picture\nwhen you return.",
			"Check the colors\nof the hats.",
			"Get the match box!"
		};
		HintPanelText[1][8] = new string[] {
			"Tap the reindeer\nin the first room.",
			"Go to the 2nd room\nand check the box\nby the another reindeer. ",
			"Check the snowmen\nand colors of thier\nclothes. ",
			"Get the snow cookie!"
		};
		HintPanelText[1][9] = new string[] {
			"For the fireplace,\ncheck the number\nstickers on the wall.",
			"Sum the same\ncolor numbers.",
			"Get the candles!"
		};
		HintPanelText[1][10] = new string[] {
			"Check the signboad.\nThat's the hint\nfor the rocket.",
			"Count red, white,\nyellow stars.",
			"Get the snowflake!"
		};
		HintPanelText[1][11] = new string[] {
			"Put the candles on\nthe base of balloon.",
			"Go to the 1st room\nonce and return."
		};
		HintPanelText[1][12] = new string[] {
			"Check the picture\nabove the fireplace.",
			"Attach the snowflake\ngot from the rocket.",
			"The picture changes.",
			"Input the same design\nof snowflakes as\nthe picture.",
			"Get the snow cookie!"
		};
		HintPanelText[1][13] = new string[] {
			"Attach the cookies on\nthe red flame,",
			"Get the main key!"
		};
		HintPanelText[1][14] = new string[] {
			"Check the mirror\nand the number.\nGo to the box\nin the closet,",
			"Input\n5\n5\n5.",
			"Get the santa clause cookie!"
		};
		HintPanelText[1][15] = new string[] {
			"For the socks shape lock,\ncheck the socks above\nthe fireplace.",
			"Green・Red・Beige",
			"Get the snowman cookie!"
		};
		HintPanelText[1][16] = new string[] {
			"Check the ducks\nin the bathtub.",
			"Change the duck's\ndirection.\nP=Left,W=Up,\nG=Right,Y=Down",
			"Get the mitten cookie!"
		};
		HintPanelText[1][17] = new string[] {
			"Check the candles\non the dining table.",
			"Go to the center one\nof 3 doors.",
			"Start flower's right,\nclockwise,\n RYGRRYG.",
			"Get a red fook!",
			"Get a red key\nabove the stairs!"
		};
		HintPanelText[1][18] = new string[] {
			"Put cookies on\nthe red door.\nUse the red key.",
			"Get the snow flake cookie!"
		};
		HintPanelText[1][19] = new string[] {
			"Check the wreath with stars!",
			"Check each color and numbers. ",
			"Red=6\nYellow=5\nGreen=7",
			"Get the stone key!"
		};
		HintPanelText[1][20] = new string[] {
			"Use the stone key\nand open the fence.",
			"Going up the chimney\nand get the key!"
		};
	}

	public void PushHintButton()
	{
		// The level is recomputed on every press, so it reflects the puzzles solved so far.
		SetHintLevel();
		// Nothing happens while taps are blocked or when no hint applies, so the counter only
		// rises when a hint exists.
		if(LinkGuiManager.isTapStart==false||HintLevel==-1)
		{
			return;
		}
		// Clearing the flag blocks further presses until CloaseHint sets it again one frame after
		// the panel closes.
		LinkGuiManager.isTapStart=false;
		HintCount++;
		HintText.text = "Hint : " + HintCount.ToString();
		// The same value is written under both keys.
		PlayerPrefs.SetInt("HintCount",HintCount);
		PlayerPrefs.SetInt("HintCountBak",HintCount);
		// On Android and iPhone the panel is not opened here; the call goes to
		// LinkUnityAds.SetAdfuri instead, and every other platform opens the hint directly.
		if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer)
		{
			LinkUnityAds.SetAdfuri();
		}
		else
		{
			OpenHint();
		}
	}

	public void PushBackMenu()
	{
		LinkGuiManager.PushBackMenuGui();
		LinkGuiManager.SetReturnTitle();
	}

	public void OpenHint()
	{
		SetHintLevel();

		// The panel is activated first and hidden again when SetHintLevel found no hint, so it
		// ends up visible only when HintLevel is a usable index.
		HintPanel.SetActive(true);
		if(HintLevel==-1)
		{
			HintPanel.SetActive(false);
		}
		else
		{
			SetHintPanelText();
		}
	}

	public void SetHintPanel(Sprite[] p)
	{
		HintPanelTextObj.GetComponent<Text>().text=HintPanelText[LinkTextController.LanguageMode][HintLevel][0];
	}

	public void SetHintPanelText()
	{
		// Resets paging for the current hint. With a three-page hint the label reads "1/3", Next
		// is shown and Previous is hidden; with a one-page hint Next stays hidden as well.
		PageText.text = "1/"+HintPanelText[LinkTextController.LanguageMode][HintLevel].Length.ToString();
		NextButton.SetActive(false);
		if(HintPanelText[LinkTextController.LanguageMode][HintLevel].Length>1)
		{
			NextButton.SetActive(true);
		}
		PreButton.SetActive(false);
		PageNum = 0;
		PageLeng = HintPanelText[LinkTextController.LanguageMode][HintLevel].Length;
		HintPanelTextObj.GetComponent<Text>().text=HintPanelText[LinkTextController.LanguageMode][HintLevel][0];
	}
	
	public void PushNextButton()
	{
		// Steps forward and clamps at the last page, so an extra press keeps PageNum at PageLeng-1
		// instead of reading past the array.
		PageNum++;
		if(PageNum==PageLeng)
		{
			PageNum=PageLeng-1;
		}
		// Example: with PageLeng 3 and PageNum moving from 1 to 2, the label becomes "3/3",
		// Previous is shown and Next is hidden because the last page is reached.
		int a=PageNum+1;
		PageText.text = a+"/"+PageLeng;
		if(PageNum>0)
		{
			PreButton.SetActive(true);
		}
		if(PageNum==PageLeng-1)
		{
			NextButton.SetActive(false);
		}
		HintPanelTextObj.GetComponent<Text>().text=HintPanelText[LinkTextController.LanguageMode][HintLevel][PageNum];
	}
	
	public void PushPreButton()
	{
		// Steps back and clamps at 0.
		PageNum--;
		if(PageNum<0)
		{
			PageNum=0;
		}
		// Example: with PageLeng 3 and PageNum moving from 2 to 1, the label becomes "2/3",
		// Previous stays shown and Next appears again since page 1 is before the last.
		int a=PageNum+1;
		PageText.text = a+"/"+PageLeng;
		if(PageNum==0)
		{
			PreButton.SetActive(false);
		}
		if(PageNum<PageLeng-1)
		{
			NextButton.SetActive(true);
		}
		HintPanelTextObj.GetComponent<Text>().text=HintPanelText[LinkTextController.LanguageMode][HintLevel][PageNum];
	}


	public void CloaseHint()
	{
		// Passes 0 to LinkGuiManager.SetNativeRoom before the panel is hidden.
		LinkGuiManager.SetNativeRoom(0);
		HintPanel.SetActive(false);
		StartCoroutine(CoCloaseHint());
	}

	IEnumerator CoCloaseHint()
	{
		// isTapStart stays false until the next frame, so input handled in the same frame as the
		// close still sees taps blocked.
		yield return 0;//fix fast tap problem
		LinkGuiManager.isTapStart=true;
	}

	public void SetHintLevel()
	{
		// Starts at -1 and checks the flags from the highest index down. Each later match
		// overwrites the earlier one, so the lowest-numbered flag still at 0 decides. Example: if
		// NazoFlag[1] is 1 and NazoFlag[3] and NazoFlag[5] are 0, HintLevel becomes 2 and then 1,
		// and ends at 1. If all fourteen checked flags are nonzero, it stays -1.
		HintLevel = -1;
		if(LinkChangeRoom.NazoFlag[36]==0)
		{
			HintLevel = 13;
		}
		if(LinkChangeRoom.NazoFlag[33]==0)
		{
			HintLevel = 12;
		}
		if(LinkChangeRoom.NazoFlag[31]==0)
		{
			HintLevel = 11;
		}
		if(LinkChangeRoom.NazoFlag[27]==0)
		{
			HintLevel = 10;
		}
		if(LinkChangeRoom.NazoFlag[25]==0)
		{
			HintLevel = 9;
		}
		if(LinkChangeRoom.NazoFlag[23]==0)
		{
			HintLevel = 8;
		}
		if(LinkChangeRoom.NazoFlag[20]==0)
		{
			HintLevel = 7;
		}
		if(LinkChangeRoom.NazoFlag[16]==0)
		{
			HintLevel = 6;
		}
		if(LinkChangeRoom.NazoFlag[14]==0)
		{
			HintLevel = 5;
		}
		if(LinkChangeRoom.NazoFlag[9]==0)
		{
			HintLevel = 4;
		}
		if(LinkChangeRoom.NazoFlag[7]==0)
		{
			HintLevel = 3;
		}
		if(LinkChangeRoom.NazoFlag[5]==0)
		{
			HintLevel = 2;
		}
		if(LinkChangeRoom.NazoFlag[3]==0)
		{
			HintLevel = 1;
		}
		if(LinkChangeRoom.NazoFlag[1]==0)
		{
			HintLevel = 0;
		}
	}


	public void ScreenOrientationPortrait()
	{
		StartCoroutine(CoScreenOrientationPortrait());
	}

	IEnumerator CoScreenOrientationPortrait()
	{
		// Runs on a coroutine, so the public call returns at once and the orientation changes one
		// second later.
		yield return new WaitForSeconds(1.0f);
		Screen.orientation = ScreenOrientation.Portrait;//保険
	}
	
	public void SetMuteFalseSendGuiM()
	{
		LinkGuiManager.SetMuteFalse();
	}
}
