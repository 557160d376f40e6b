/*
 * Runs the title scene. Start restores the screen scale, colour, language and BGM choices from
 * PlayerPrefs, and shows the New Game, Continue and Load buttons according to the saved flags.
 * Each option group has a Start or Set method that runs at load without sound, and a Push method
 * for taps that plays a click. Both save the value only when it differs from the matching Old
 * field. The Escape key and the back button go through SetQuit: it closes the innermost open
 * panel, or else starts a three-second prompt during which a second press quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleScript : MonoBehaviour
{
	/// <summary>
	/// Static, so it survives scene reloads. It keeps the first-seen native width even after
	/// SetResolution has shrunk Screen.width; it stays 0 only until the first Start.
	/// </summary>
	private static int OriWidth = 0;

	/// <summary>
	/// True while the quit prompt coroutine runs, so Update does not start a second one.
	/// </summary>
	private bool isQuit = false;
	/// <summary>
	/// Kept so StopQuitAgain can cancel a running quit prompt.
	/// </summary>
	private Coroutine QuitCoroutine;
	public GameObject OuitImageObj;

	private static int OriHeight;

	public GameObject LoadButtonObj;
	public GameObject StartButtonObj;
    public GameObject ContinueButtonObj;
    public GameObject NewGameButtonObj;
    public GameObject ButtonSet;
    public GameObject StartMenuObj;
    public GameObject SetteiMenuObj;
	/// <summary>
	/// Button indices 0 to 3 select screen scales of 1, 1/1.5, 1/2 and 1/3 of the original size.
	/// </summary>
	public GameObject[] KaizouButton;
    public Text HeightText;
    public Text DisplayResolutionText;
    private int Kaizou;
    /// <summary>
    /// Starts at 0 on every scene load, so a stored scale of 0 never calls SetScreenChange at
    /// startup.
    /// </summary>
    private int OldKaizou;
    /// <summary>
    /// 0 means no game has been started yet; 1 means Continue is offered.
    /// </summary>
    private int FirstTime;

	public GameObject ImageCamera;
	public GameObject[] ColorButton;
	private int Color;
	private int OldColor;
	public Texture[] LUTTexture;

    public GameObject[] LanguageButton;
    private int Language;
    private int OldLanguage;
    /// <summary>
    /// The array sizes (200, 5 and 100 below) set how many numbered keys PushDebugSave copies.
    /// </summary>
    private int[] DebugNazoFlag;
    private int[] DebugBoxItemNum;
    private int[] DebugItemNum;

    // 0SE 1Load
    public AudioClip[] AudioClipSound;
    /// <summary>
    /// True while the start confirmation replaces the main button set; SetQuit undoes it first.
    /// </summary>
    public bool isStart;
    public bool isSettei;
    public Text DebugText;
    public GameObject[] PlayBGMButton;
    public int PlayBGM;
    public int OldPlayBGM;

    public Image TitleObjImage;
    public Sprite[] TitleSprite;
    public Text NewGameObjText;
    public string[] NewGameText;
    public Text ContinueObjText;
    public string[] ContinueText;
    public Text StartObjText;
    public string[] StartText;
    public Text LoadObjText;
    public string[] LoadText;
    public Text SaveObjText;
    public string[] SaveText;
    public Text DeleteObjText;
    public string[] DeleteText;

    public GameObject NewGameChuuiObj;
    public Text NewGameChuuiObjText;
    public string[] NewGameChuuiText;
    public Text SaveGameChuuiObjText;
    public string[] SaveGameChuuiText;
    public GameObject LoadGameChuuiObj;
    public Text LoadGameChuuiObjText;
    public string[] LoadGameChuuiText;
    public GameObject PlayDataSaveObj;
    /// <summary>
    /// Becomes 1 once PushDebugSave has copied the progress. It enables the Load button and picks
    /// which save warning is shown.
    /// </summary>
    public int SavePlayData;
    public GameObject SaveOKPanelObj;
    public GameObject DelOKPanelObj;
    public Text DelGameChuuiObjText;
    public string[] DelGameChuuiText;
    /// <summary>
    /// Set once deletion is confirmed, so a later cancel tap is ignored.
    /// </summary>
    public bool isAutoQuit;
    /// <summary>
    /// Static, so the iPhone splash shows only once per app run.
    /// </summary>
    private static int MacSplash = 0;
    public GameObject MacSplashObj;

    public Color ButtonOff;
    public Color ButtonOn;
    public GameObject OmakeGameButton;
    public Text OmakeTextObj;
    public string[] OmakeText;
    public GameObject OmakeSetumeiObj;
    private bool isOmake;
    public Text OmakeSetumeiText;
    public string[] OmakeSetumei;
    private int OmakeStage;
    public GameObject OmakeContButton;
    public GameObject MainGameButton;
    private bool isMainGame;
    public string[] MainSetumei;
    public Text MainGameText;
    public string[] APSetumei;
    public Text APText;

	void Start()
	{ 
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
        SetText();
        // Only the first Start records the size, so later visits still scale from the native
        // resolution rather than an already reduced one.
        if (OriWidth == 0)
        {
            OriWidth = Screen.width;
            OriHeight = Screen.height;
        }

        DebugNazoFlag = new int[200];
        DebugBoxItemNum= new int[5];
        DebugItemNum = new int[100];

        // Each flag is read from its main key and falls back to its Bak copy when the main value
        // is 0, whether that 0 was stored or missing.
        FirstTime = PlayerPrefs.GetInt("FirstTime", 0);
        if (FirstTime == 0)
        {
            FirstTime = PlayerPrefs.GetInt("FirstTimeBak", 0);
        }
        SavePlayData = PlayerPrefs.GetInt("SavePlayData", 0);
        if (SavePlayData == 0)
        {
            SavePlayData = PlayerPrefs.GetInt("SavePlayDataBak", 0);
        }

        Kaizou = PlayerPrefs.GetInt("Kaizou", 0);
		// Applies the stored scale; GetKaizou then shows the resulting height one frame later.
		StartKaizouButton (Kaizou);
		GetKaizou ();
        DisplayResolutionText.text = "Display Resolution";

		Color = PlayerPrefs.GetInt ("Color", 0);

        // -1 means no language has been chosen; StartLanguageButton then chooses one from the
        // system language.
        Language = PlayerPrefs.GetInt("Language", -1);

        StartLanguageButton(Language);

        PlayBGM = PlayerPrefs.GetInt("PlayBGM", 0);
        SetBGMButton(PlayBGM);

		StartMenuObj.SetActive (true);
		SetteiMenuObj.SetActive (false);
        SaveOKPanelObj.SetActive(false);
        DelOKPanelObj.SetActive(false);


        // Needs FirstTime and SavePlayData, which are read above.
        SetFirstTime();

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            StartCoroutine(SetMacSplash());
        }

	}
    void Update()
    {
        // While the prompt runs, this branch does nothing; the prompt coroutine polls Escape
        // itself and quits on a second press.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isQuit)
            {
                SetQuit();
            }
        }
    }
    IEnumerator SetMacSplash()
    {
        // MacSplash becomes 1 only after the two-second wait has finished.
        if (MacSplash == 0)
        {
            MacSplashObj.SetActive(true);
            yield return new WaitForSeconds(2.0f);
            MacSplashObj.SetActive(false);
            MacSplash = 1;

        }

    }

    public void SetFirstTime()
    {
        // Values other than 0 and 1 leave both buttons as they are set in the scene.
        if (FirstTime == 0)
        {
            ContinueButtonObj.SetActive(false);
            NewGameButtonObj.SetActive(true);
        }
        else if (FirstTime == 1)
        {
            ContinueButtonObj.SetActive(true);
            NewGameButtonObj.SetActive(true);
        }

        if (SavePlayData == 0)
        {
            LoadButtonObj.SetActive(false);

        }
        else
        {
            LoadButtonObj.SetActive(true);
        }
    }
    /// <summary>
    /// Must run before SetLanguageChangeObj, which reads these arrays. The other label arrays are
    /// not filled here.
    /// </summary>
    void SetText()
    {
        NewGameChuuiText = new string[2];
        NewGameChuuiText[0] = "つづきからのデータは消えます\n必要であれば、設定画面から\nセーブしましょう。";
        NewGameChuuiText[1] = "Saved data will be lost.\nYou can save in the setting screen.";
        // Entries 0 and 1 warn that an earlier save will be replaced, and entries 2 and 3 only
        // announce the save. Callers add 2 to Language when there is no save yet, so English with
        // no save uses entry 3.
        SaveGameChuuiText = new string[4];
        SaveGameChuuiText[0] = "以前のセーブデータは消えます。";
        SaveGameChuuiText[1] = "Saved data will be lost.";
        SaveGameChuuiText[2] = "セーブします。";
        SaveGameChuuiText[3] = "Save the data.";
        DelGameChuuiText = new string[2];
        DelGameChuuiText[0] = "セーブデータを消して、\nアプリを終了します。";
        DelGameChuuiText[1] = "Delete the saved data \nand quit the application.";
        LoadGameChuuiText = new string[2];
        LoadGameChuuiText[0] = "つづきからのデータは\n上書きされます。";
        LoadGameChuuiText[1] = "Saved data will be overwritten.";

        OmakeSetumei= new string[2];
        OmakeSetumei[0] = "遊び方\n\nジャンプボタンをタップして\n切株を飛びこえよう！\n\nぶつからずに何メートル\n走れるか挑戦してね！\n\n走るスピードはだんだん\n速くなっていきます。\nホネに当たると\nスピードダウンできるよ。\n\nコインを集めてガチャを回すと、\n他の犬が選べるようになります。\n\n犬は全部で5種類！\n\nさて、何メートル走れるかな！？";
        OmakeSetumei[1] = "How to play\n\nTap Jump button &\nkeep running as long\nas you can! \n\nHit bones to slowdown.\n\nGet coins and try gacha.\nYou'll get different\nkinds of dog.\n\nWatching ads help you\nto get more coins.\n\nYou'll recieve coins\nas time presents.\nCollect all dogs!\n\nHow long can you run?";
        OmakeText = new string[2];
        OmakeText[0] = "おまけゲーム\nで遊ぶ";
        OmakeText[1] = "Play\nExtra\ngame";
        MainSetumei = new string[2];
        MainSetumei[0] = "脱出ゲーム\nで遊ぶ";
        MainSetumei[1] = "Play\nMyDog&\nMyRoom";
        APSetumei = new string[2];
        APSetumei[0] = "ほかの\nアプリ\nで遊ぶ";
        APSetumei[1] = "Play\nother\napps";

    }
    /// <summary>
    /// a indexes AudioClipSound: 0 is the click and 1 the load sound.
    /// </summary>
    public void PlaySound(int a, float vol)
    {
        GetComponent<AudioSource>().PlayOneShot(AudioClipSound[a],vol);
    }
    /// <summary>
    /// The first press closes a panel or starts the quit prompt; a press while the prompt is
    /// showing quits.
    /// </summary>
    public void PushModoruButton()
    {
        PlaySound(0, 1.0f);
        if (!isQuit)
        {
            SetQuit();
        }
        else
        {
            Application.Quit();
        }
    }
    /// <summary>
    /// Enlarges and colours the chosen button and resets all the others. It plays a click and saves
    /// only when the choice changes.
    /// </summary>
    public void PushBGMButton(int a)
    {
        PlayBGM = a;

        for (int i = 0; i < PlayBGMButton.Length; i++)
        {
            PlayBGMButton[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            PlayBGMButton[i].GetComponent<Image>().color = ButtonOff;

        }
        PlayBGMButton[a].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        PlayBGMButton[a].GetComponent<Image>().color = ButtonOn;

        if (PlayBGM != OldPlayBGM)
        {
            PlaySound(0, 1.0f);
            OldPlayBGM = PlayBGM;
            PlayerPrefs.SetInt("PlayBGM", PlayBGM);
        }


    }
    /// <summary>
    /// Same as PushBGMButton without the click, for restoring the stored value at load. Because
    /// OldPlayBGM starts at 0, a stored 0 writes nothing.
    /// </summary>
    public void SetBGMButton(int a)
    {
        PlayBGM = a;

        for (int i = 0; i < PlayBGMButton.Length; i++)
        {
            PlayBGMButton[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            PlayBGMButton[i].GetComponent<Image>().color = ButtonOff;

        }
        PlayBGMButton[a].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        PlayBGMButton[a].GetComponent<Image>().color = ButtonOn;

        if (PlayBGM != OldPlayBGM)
        {
            OldPlayBGM = PlayBGM;
            PlayerPrefs.SetInt("PlayBGM", PlayBGM);
        }


    }

    public void StartLanguageButton(int a)
    {
        // Japanese systems get 0; every other system language gets 1.
        if(a == -1)
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                a = 0;
            }
            else
            {
                a = 1;
            }
            SetLanguageChange(a);

        }

        Language = a;

        for (int i = 0; i < LanguageButton.Length; i++)
        {
            LanguageButton[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            LanguageButton[i].GetComponent<Image>().color = ButtonOff;

        }
        LanguageButton[a].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        LanguageButton[a].GetComponent<Image>().color = ButtonOn;

        // OldLanguage starts at 0 on every load, so a stored 1 is saved again here. The labels
        // below are refreshed whether or not the value changed.
        if (Language != OldLanguage)
        {
            SetLanguageChange(a);

        }
        SetLanguageChangeObj();
    }

    public void PushLanguageButton(int a)
    {
        Language = a;

        for (int i = 0; i < LanguageButton.Length; i++)
        {
            LanguageButton[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            LanguageButton[i].GetComponent<Image>().color = ButtonOff;

        }
        LanguageButton[a].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        LanguageButton[a].GetComponent<Image>().color = ButtonOn;

        // Labels are refreshed only when the language actually changes.
        if (Language != OldLanguage)
        {
            PlaySound(0, 1.0f);

            SetLanguageChange(a);
            SetLanguageChangeObj();

        }
    }
    private void SetLanguageChange(int a)
    {
        OldLanguage = Language;
        PlayerPrefs.SetInt("Language", Language);
    }
    /// <summary>
    /// Every label array needs an entry at the Language index; the save warning uses Language or
    /// Language+2, depending on SavePlayData.
    /// </summary>
    private void SetLanguageChangeObj()
    {
        TitleObjImage.sprite = TitleSprite[Language];
        NewGameObjText.text = NewGameText[Language];
        ContinueObjText.text = ContinueText[Language];
        StartObjText.text = StartText[Language];
        LoadObjText.text = LoadText[Language];
        SaveObjText.text = SaveText[Language];
        DeleteObjText.text = DeleteText[Language];
        NewGameChuuiObjText.text = NewGameChuuiText[Language];
        if (SavePlayData == 1)
        {
            SaveGameChuuiObjText.text = SaveGameChuuiText[Language];
        }
        else
        {
            SaveGameChuuiObjText.text = SaveGameChuuiText[Language+2];

        }
        DelGameChuuiObjText.text = DelGameChuuiText[Language];
        LoadGameChuuiObjText.text = LoadGameChuuiText[Language];
        OmakeTextObj.text = OmakeText[Language];
        MainGameText.text = MainSetumei[Language];
        APText.text = APSetumei[Language];
        OmakeSetumeiText.text = OmakeSetumei[Language];
    }


	/// <summary>
	/// Only resizes the buttons and stores the choice; it does not change button colours the way
	/// the other groups do.
	/// </summary>
	public void PushColorButton(int a)
	{
		Color = a;


		for (int i = 0; i < ColorButton.Length; i++) 
		{
			ColorButton[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		ColorButton[a].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

		if (Color != OldColor) {
	
			SetColorChange (a);
		
		}
	}
	private void SetColorChange(int a)
	{
        OldColor = Color;
        PlayerPrefs.SetInt("Color", Color);
    }


	/// <summary>
	/// Runs at load without a click. Because OldKaizou starts at 0, a stored 0 keeps the native
	/// size, while a stored 1 to 3 is applied again.
	/// </summary>
	public void StartKaizouButton(int a)
	{
		Kaizou = a;


        for (int i = 0; i < KaizouButton.Length; i++)
        {
            KaizouButton[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            KaizouButton[i].GetComponent<Image>().color = ButtonOff;


        }
        KaizouButton[a].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        KaizouButton[a].GetComponent<Image>().color = ButtonOn;

		if (Kaizou != OldKaizou) {
			
			if (a == 0)
			{
				SetScreenChange(1);
			}
			else if (a == 1)
			{	
				// Example: an original size of 1080x1920 at index 1 gives 1080/1.5 by 1920/1.5,
				// which is 720x1280.
				float screenRate = 1.0f/1.5f;
				SetScreenChange(screenRate);
			}
			else if (a == 2)
			{	
				float screenRate = 1.0f/2.0f;
				SetScreenChange(screenRate);
			}
			else if (a == 3)
			{	
				float screenRate = 1.0f/3.0f;
				SetScreenChange(screenRate);
			}

		}
	}
	/// <summary>
	/// Same mapping as StartKaizouButton, plus a click sound when the choice changes.
	/// </summary>
	public void PushKaizouButton(int a)
	{
		Kaizou = a;

        for (int i = 0; i < KaizouButton.Length; i++)
        {
            KaizouButton[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            KaizouButton[i].GetComponent<Image>().color = ButtonOff;

        }
        KaizouButton[a].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        KaizouButton[a].GetComponent<Image>().color = ButtonOn;

		if (Kaizou != OldKaizou) {
			
            PlaySound(0, 1.0f);
			if (a == 0)
			{
				SetScreenChange(1);
			}
			else if (a == 1)
			{	
				float screenRate = 1.0f/1.5f;
				SetScreenChange(screenRate);
			}
			else if (a == 2)
			{	
				float screenRate = 1.0f/2.0f;
				SetScreenChange(screenRate);
			}
			else if (a == 3)
			{	
				float screenRate = 1.0f/3.0f;
				SetScreenChange(screenRate);
			}

		}
	}
	/// <summary>
	/// Sizes are truncated to whole pixels, and the mode is full screen at 60 Hz. The height label
	/// is updated in a coroutine because Screen.height only reports the new size after the
	/// resolution switch, which happens at the end of the frame.
	/// </summary>
	private void SetScreenChange(float screenRate)
	{
		{
			int setWidth = (int)(OriWidth * screenRate);
			int setHeight = (int)(OriHeight * screenRate);
			Screen.SetResolution (setWidth, setHeight, true, 60);
			OldKaizou = Kaizou;
			PlayerPrefs.SetInt ("Kaizou", Kaizou);
			StartCoroutine(CoKaizouButton());
		}


	}
	private void GetKaizou()
	{
		StartCoroutine(CoKaizouButton());

	}
	IEnumerator CoKaizouButton()
	{
		// Waits one frame so Screen.height reflects the last resolution change.
		yield return 0;
        int setHeight = Screen.height;
        HeightText.text = "Height : " + setHeight.ToString();
    }



	/// <summary>
	/// Cancels any quit prompt first. The save option is hidden until a game has been started
	/// (FirstTime 0).
	/// </summary>
	public void PushSetteiButton()
	{
        PlaySound(0, 1.0f);
        StopQuitAgain();
        isSettei = true;
        StartMenuObj.SetActive(false);
        SetteiMenuObj.SetActive(true);
        if (FirstTime == 0)
        {
            PlayDataSaveObj.SetActive(false);
        }
        else
        {
            PlayDataSaveObj.SetActive(true);
        }
	}
	public void PushSetteiModoruButton()
	{
        PlaySound(0, 1.0f);
        isSettei = false;
        StartMenuObj.SetActive(true);
        SetteiMenuObj.SetActive(false);
        // Rechecks SavePlayData, which PushDebugSave may have set while the settings menu was
        // open.
        if (SavePlayData == 0)
        {
            LoadButtonObj.SetActive(false);

        }
        else
        {
            LoadButtonObj.SetActive(true);
        }
	}
	/// <summary>
	/// a = 1 stores ResetData 1 and shows the overwrite warning only if a game was started before.
	/// a = -1 stores ResetData -1 and always shows the load warning. Any other value stores 0. The
	/// start button then replaces the main button set.
	/// </summary>
	public void PushGameStart(int a)
	{

        PlaySound(0, 1.0f);
        StopQuitAgain();
        isStart = true;
        if (a == 1)
        {
            PlayerPrefs.SetInt("ResetData", 1);
            if (FirstTime != 0)
            {
                NewGameChuuiObj.SetActive(true);
            }
        }
        else if (a == -1)
        {
            PlayerPrefs.SetInt("ResetData", -1);

            LoadGameChuuiObj.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("ResetData", 0);

        }


		StartButtonObj.SetActive (true);
        ButtonSet.SetActive(false);
	}
    /// <summary>
    /// Marks a game as started in both the main key and the Bak key, so Continue is offered on the
    /// next title visit.
    /// </summary>
    public void PushLoadButton()
    {
        PlaySound(1, 1.0f);
        PlayerPrefs.SetInt("FirstTime", 1);
        PlayerPrefs.SetInt("FirstTimeBak", 1);

        SceneManager.LoadScene("Room");

    }
    /// <summary>
    /// Closes one layer per press, in this order: start confirmation, settings, extra-game help,
    /// then main-game buttons. The quit prompt starts only when none of these is open.
    /// </summary>
    private void SetQuit()
    {
        if (isStart)
        {
            isStart = false;
            StartButtonObj.SetActive(false);
            ButtonSet.SetActive(true);
            NewGameChuuiObj.SetActive(false);
            LoadGameChuuiObj.SetActive(false);
        }
        else if (isSettei)
        {
            isSettei = false;
            StartMenuObj.SetActive(true);
            SetteiMenuObj.SetActive(false);
        }
        else if (isOmake)
        {
            isOmake = false;
            OmakeSetumeiObj.SetActive(false);
        }
        else if (isMainGame)
        {
            isMainGame = false;
            ButtonSet.SetActive(false);
            OmakeGameButton.SetActive(true);
            MainGameButton.SetActive(true);
        }
        else
        {

            QuitCoroutine = StartCoroutine(SetQuitAgain());
        }

    }
    /// <summary>
    /// Alpha rises from 0 to 1 in the first second, holds at 1 until two seconds, then falls to 0
    /// at three. For example, at time 2.5 the alpha is 3 minus 2.5, which is 0.5. Afterwards the
    /// image is hidden and Escape starts a new prompt again.
    /// </summary>
    IEnumerator SetQuitAgain()
    {
        isQuit = true;
        float time = 0;
        float alphaTime = 0f;
        Color imageColor = new Color(1f, 1f, 1f, 0f);
        OuitImageObj.SetActive(true);
        OuitImageObj.GetComponent<Image>().color = imageColor;
        while (time < 3.0f)
        {
            yield return 0;
            time += Time.deltaTime;

            if (time < 1f)
            {
                alphaTime = time;
            }
            if (time >= 1f && time < 2f)
            {
                alphaTime = 1f;
            }
            if (time > 2f)
            {
                alphaTime = 3f - time;
            }
            // Clamps the alpha because the last frame can push time past 3.
            if (alphaTime < 0)
            {
                alphaTime = 0;
            }
            imageColor.a = alphaTime;
            OuitImageObj.GetComponent<Image>().color = imageColor;
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }


        }
        OuitImageObj.SetActive(false);
        isQuit = false;

    }
    private void StopQuitAgain()
    {
        // QuitCoroutine is never cleared, so after any prompt has run this hides the image again,
        // even if that prompt has already ended.
        if (QuitCoroutine != null)
        {
            StopCoroutine(QuitCoroutine);
            OuitImageObj.SetActive(false);
            isQuit = false;
        }
    }

    /// <summary>
    /// Swaps the main-game and extra-game buttons for the main button set; SetQuit swaps them back.
    /// </summary>
    public void PushMainGameButton()
    {
        PlaySound(0, 1.0f);
        StopQuitAgain();
        ButtonSet.SetActive(true);
        OmakeGameButton.SetActive(false);
        MainGameButton.SetActive(false);
        isMainGame = true;
    }
    public void PushOmakStarteButton()
    {
        PlaySound(1, 1.0f);
        SceneManager.LoadScene("DogRun");
    }
    public void PushOmakeContinueButton()
    {

    }
    public void PushOmakeSetumeiButton()
    {
        PlaySound(0, 1.0f);
        StopQuitAgain();

        isOmake = true;
        OmakeSetumeiObj.SetActive(true);
        // With OmakeStage at 0, the continue button is hidden.
        if (OmakeStage == 0)
        {
            OmakeContButton.SetActive(false);
        }
    }

    public void PushOmakeCancelButton()
    {
        PlaySound(0, 1.0f);

        isOmake = false;
        OmakeSetumeiObj.SetActive(false);
    }

    public void SetDellAll()
    {
        PlaySound(0, 1.0f);

        SetteiMenuObj.SetActive(false);
        DelOKPanelObj.SetActive(true);

    }
    /// <summary>
    /// isAutoQuit is set first so later cancel taps do nothing. DeleteAll removes every stored key,
    /// including settings and backups.
    /// </summary>
    public void PushDelOkButton()
    {
        PlaySound(0, 1.0f);
        isAutoQuit = true;
        PlayerPrefs.Save();
        PlayerPrefs.DeleteAll();
        Application.Quit();
    }
    /// <summary>
    /// The same save, delete and quit steps, with half-second pauses between them.
    /// </summary>
    IEnumerator CoSetQuit()
    {
        PlayerPrefs.Save();
        
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.DeleteAll();
        yield return new WaitForSeconds(0.5f);
        Application.Quit();
    }
    public void PushDelCancelButton()
    {
        if (isAutoQuit)
        {
            return;
        }
        PlaySound(0, 1.0f);
        SetteiMenuObj.SetActive(true);
        DelOKPanelObj.SetActive(false);
    }
    public void PushSaveButton()
    {
        PlaySound(0, 1.0f);

        SetteiMenuObj.SetActive(false);
        SaveOKPanelObj.SetActive(true);


    }
    public void PushSaveCancelButton()
    {
        PlaySound(0, 1.0f);

        SetteiMenuObj.SetActive(true);
        SaveOKPanelObj.SetActive(false);


    }

    /// <summary>
    /// Copies progress into Debug-prefixed keys: NazoFlag0 to 199, BoxItemNum0 to 4 and ItemNum0 to
    /// 99, plus the tap, hint and time counters. Each counter is read from its main key, falling
    /// back to its Bak key when the main value is 0. Each counter is written to both a Debug key
    /// and a DebugBak key.
    /// </summary>
    public void PushDebugSave()
    {
        PlaySound(0, 1.0f);



        for (int i = 0; i < DebugNazoFlag.Length; i++)
        {
            DebugNazoFlag[i] = PlayerPrefs.GetInt("NazoFlag" + i, 0);
        }
        for (int i = 0; i < DebugBoxItemNum.Length; i++)
        {
            DebugBoxItemNum[i] = PlayerPrefs.GetInt("BoxItemNum" + i, 0);
        }
        for (int i = 0; i < DebugItemNum.Length; i++)
        {
            DebugItemNum[i] = PlayerPrefs.GetInt("ItemNum" + i, 0);
        }

        for (int i = 0; i < DebugNazoFlag.Length; i++)
        {
            PlayerPrefs.SetInt("DebugNazoFlag" + i, DebugNazoFlag[i]);
        }

        for (int i = 0; i < DebugBoxItemNum.Length; i++)
        {
            PlayerPrefs.SetInt("DebugBoxItemNum" + i, DebugBoxItemNum[i]);
        }
        for (int i = 0; i < DebugItemNum.Length; i++)
        {
            PlayerPrefs.SetInt("DebugItemNum" + i, DebugItemNum[i]);
        }

        int debugTapCount = 0;
        debugTapCount = PlayerPrefs.GetInt("TapCount", 0);
        if (debugTapCount == 0)
        {
            debugTapCount = PlayerPrefs.GetInt("TapCountBak", 0);
        }
        PlayerPrefs.SetInt("DebugTapCount", debugTapCount);
        PlayerPrefs.SetInt("DebugTapCountBak", debugTapCount);

        int debugHintCount = 0;
        debugHintCount = PlayerPrefs.GetInt("HintCount", 0);
        if (debugHintCount == 0)
        {
            debugHintCount = PlayerPrefs.GetInt("HintCountBak", 0);
        }
        PlayerPrefs.SetInt("DebugHintCount", debugHintCount);
        PlayerPrefs.SetInt("DebugHintCountBak", debugHintCount);
        float debugTimeCount = 0f;
        debugTimeCount = PlayerPrefs.GetFloat("TimeCount", 0f);
        if (debugTimeCount == 0f)
        {
            debugTimeCount = PlayerPrefs.GetFloat("TimeCountBak", 0f);
        }
        PlayerPrefs.SetFloat("DebugTimeCount", debugTimeCount);
        PlayerPrefs.SetFloat("DebugTimeCountBak", debugTimeCount);



        // Marks a save as present, so the Load button appears after leaving settings.
        SavePlayData = 1;

        PlayerPrefs.SetInt("SavePlayData", 1);
        PlayerPrefs.SetInt("SavePlayDataBak", 1);

        // SavePlayData was just set to 1, so this always picks the overwrite warning at index
        // Language.
        if (SavePlayData == 1)
        {
            SaveGameChuuiObjText.text = SaveGameChuuiText[Language];
        }
        else
        {
            SaveGameChuuiObjText.text = SaveGameChuuiText[Language + 2];

        }
        SetteiMenuObj.SetActive(true);
        SaveOKPanelObj.SetActive(false);

    }
    public void PushDebugLoad()
    {

        // Reuses the load path, which stores ResetData -1 and shows the load warning.
        PushGameStart(-1);

    }
    public void PushApButton()
    {
        string playStoreURL = "https://play.google.com/store/apps/developer?id=Example+Studio";
        // iPhone builds open the App Store developer page instead of the Google Play one.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            playStoreURL = "https://itunes.apple.com/us/developer/example-studio/id0000000000";

        }
        Application.OpenURL(playStoreURL);
    }
}
