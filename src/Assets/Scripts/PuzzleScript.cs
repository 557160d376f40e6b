/*
 * Runs a set of combination-lock puzzle panels in a Unity UI. Each panel has a row of buttons, and
 * each button holds an integer state that steps through its own sprite array on every press. An OK
 * button then compares the whole row with a fixed combination. PushPanelOpenButton resets a
 * panel's state and sprites, shows it, and locks the room through GuiManager.isMove, the room
 * images' raycast targets and the UI root. PushCloseButton or a correct OK press unlocks it again.
 * On a correct answer the OK handler hides the panel and calls ChangeRoom.SetChangeRoom with the
 * same index as the NazoFlag entry that the open path checks before it will open that panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every handler that takes an int uses it as a button or panel index, so one method can serve a
/// whole row of buttons. All state lives in public fields that the scene fills: the links to other
/// components, the panel list, and the per-puzzle images, sprite arrays and state arrays.
/// </summary>
public class PuzzleScript : MonoBehaviour
{
    /// <summary>
    /// Shared with the rest of the GUI. This class reads isMove and RoomUIObj, and writes isMove
    /// and the active flag of UIRootObj, to lock and unlock the room around an open panel.
    /// </summary>
    public GuiManager LinkGuiManager;
    public ItemBox LinkItemBox;
    /// <summary>
    /// Provides NazoFlag, which is read to refuse opening panels and, through NazoFlag[0], to pick
    /// the room UI for SetImageRayCast. It also provides RoomChangeNum and SetChangeRoom, which
    /// every OK handler sets and calls on a correct answer.
    /// </summary>
    public ChangeRoom LinkChangeRoom;
    /// <summary>
    /// All audio in this class goes through PlaySound with a clip index and a volume.
    /// </summary>
    public SoundScript LinkSoundScript;

    public GameObject PuzzleObj;
    /// <summary>
    /// Indexed by the panel number given to PushPanelOpenButton, PushCloseButton and OpenBoxPanel.
    /// The OK handlers hide fixed entries: Saku 0, Ame 1, Taru 2, Hako 3, Yane 4, gate 5, Match 6,
    /// Tona 7, Daru 8, Dan 9, Rocket 10 and Ido 11.
    /// </summary>
    public GameObject[] PanelObj;

    //カギ盗
    public GameObject[] MSakuButton;
    /// <summary>
    /// The Image on entry i shows the state of Saku button i. The same i indexes MSaku, and the
    /// sprite array lettered for that button: A for 0, B for 1, C for 2, D for 3.
    /// </summary>
    public GameObject[] MSakuImage;
    /// <summary>
    /// Holds the sprites for button 0. Its Length is also the point where every Saku button's state
    /// wraps back to 0, so arrays B, C and D need at least that many entries.
    /// </summary>
    public Sprite[] MSakuSpriteA;
    public Sprite[] MSakuSpriteB;
    public Sprite[] MSakuSpriteC;
    public Sprite[] MSakuSpriteD;
    /// <summary>
    /// One state per Saku button. It is 0 after a reset and is advanced by PushMSakuButton.
    /// PushMSakuOKButton accepts 0, 1, 2, 3; reaching 3 needs MSakuSpriteA.Length of at least 4.
    /// </summary>
    public int[] MSaku;

    //テーブル
    public GameObject[] MAmeButton;
    /// <summary>
    /// Same layout as the Saku group: Image i shows MAme[i] through sprite array A, B, C or D for i
    /// = 0 to 3.
    /// </summary>
    public GameObject[] MAmeImage;
    public Sprite[] MAmeSpriteA;
    public Sprite[] MAmeSpriteB;
    public Sprite[] MAmeSpriteC;
    public Sprite[] MAmeSpriteD;
    /// <summary>
    /// Reset by OpenBoxPanel(1) rather than by PushPanelOpenButton, and checked by PushMAmeOKButton
    /// against 3, 0, 2, 1.
    /// </summary>
    public int[] MAme;

    //樽
    public GameObject[] MTaruButton;
    /// <summary>
    /// Three Taru buttons. Image i uses sprite array A, B or C, and all three wrap at
    /// MTaruSpriteA.Length.
    /// </summary>
    public GameObject[] MTaruImage;
    public Sprite[] MTaruSpriteA;
    public Sprite[] MTaruSpriteB;
    public Sprite[] MTaruSpriteC;
    /// <summary>
    /// Checked against 1, 5, 2, so the state 5 needs at least six sprites in each Taru array.
    /// </summary>
    public int[] MTaru;

    //箱
    public GameObject[] MHakoButton;
    /// <summary>
    /// Three Hako buttons, with the same image-to-sprite-array pairing as the Taru group.
    /// </summary>
    public GameObject[] MHakoImage;
    public Sprite[] MHakoSpriteA;
    public Sprite[] MHakoSpriteB;
    public Sprite[] MHakoSpriteC;
    /// <summary>
    /// Checked against 2, 8, 3; reaching 8 needs MHakoSpriteA.Length of at least 9.
    /// </summary>
    public int[] MHako;

    //屋根
    public GameObject[] MYaneButton;
    public GameObject[] MYaneImage;
    public Sprite[] MYaneSpriteA;
    public Sprite[] MYaneSpriteB;
    public Sprite[] MYaneSpriteC;
    public Sprite[] MYaneSpriteD;
    public Sprite[] MYaneSpriteE;
    public Sprite[] MYaneSpriteF;
    public Sprite[] MYaneSpriteG;
    public Sprite[] MYaneSpriteH;
    public Sprite[] MYaneSpriteI;
    /// <summary>
    /// The accepted row is 0 at both ends and 1 in the seven middle positions, so two sprites per
    /// array are enough to reach it.
    /// </summary>
    public int[] MYane;

    //屋根のボタン押した画像
    public int[] MGateButton;
    /// <summary>
    /// Entry k is shown once the (k+1)th press has been recorded and hidden again on any reset.
    /// </summary>
    public GameObject[] MGateButtonObj;
    /// <summary>
    /// Counts the gate presses since the last reset. Only the values 1 to 4 leave a recorded
    /// sequence, and PushMGateOKButton requires exactly 4.
    /// </summary>
    public int MGateNum;

    //マッチング
    public GameObject[] MMatchButton;
    /// <summary>
    /// Eight Match images, lettered A to H.
    /// </summary>
    public GameObject[] MMatchImage;
    public Sprite[] MMatchSpriteA;
    public Sprite[] MMatchSpriteB;
    public Sprite[] MMatchSpriteC;
    public Sprite[] MMatchSpriteD;
    public Sprite[] MMatchSpriteE;
    public Sprite[] MMatchSpriteF;
    public Sprite[] MMatchSpriteG;
    public Sprite[] MMatchSpriteH;
    /// <summary>
    /// Checked against 2, 3, 1, 1, 3, 1, 2, 1; a state of 3 needs at least four sprites per array.
    /// </summary>
    public int[] MMatch;

    //MトナカイU
    public GameObject[] MMTonaButton;
    /// <summary>
    /// Five Tona images, lettered A to E.
    /// </summary>
    public GameObject[] MMTonaImage;
    public Sprite[] MMTonaSpriteA;
    public Sprite[] MMTonaSpriteB;
    public Sprite[] MMTonaSpriteC;
    public Sprite[] MMTonaSpriteD;
    public Sprite[] MMTonaSpriteE;
    /// <summary>
    /// Checked against 8, 6, 7, 5, 4; reaching 8 needs MMTonaSpriteA.Length of at least 9.
    /// </summary>
    public int[] MMTona;

    //ダルマ
    public GameObject[] MDaruButton;
    /// <summary>
    /// Six Daru images, lettered A to F.
    /// </summary>
    public GameObject[] MDaruImage;
    public Sprite[] MDaruSpriteA;
    public Sprite[] MDaruSpriteB;
    public Sprite[] MDaruSpriteC;
    public Sprite[] MDaruSpriteD;
    public Sprite[] MDaruSpriteE;
    public Sprite[] MDaruSpriteF;
    /// <summary>
    /// Checked against 1, 2, 2, 1, 2, 1, so three sprites per array cover the combination.
    /// </summary>
    public int[] MDaru;

    //M弾
    public GameObject[] MDanButton;
    /// <summary>
    /// Five Dan images, lettered A to E.
    /// </summary>
    public GameObject[] MDanImage;
    public Sprite[] MDanSpriteA;
    public Sprite[] MDanSpriteB;
    public Sprite[] MDanSpriteC;
    public Sprite[] MDanSpriteD;
    public Sprite[] MDanSpriteE;
    /// <summary>
    /// Checked against 7, 3, 2, 4, 5; reaching 7 needs at least eight sprites per array.
    /// </summary>
    public int[] MDan;

    //Mミサイル
    public GameObject[] MRocketButton;
    /// <summary>
    /// Three Rocket images, lettered A to C.
    /// </summary>
    public GameObject[] MRocketImage;
    public Sprite[] MRocketSpriteA;
    public Sprite[] MRocketSpriteB;
    public Sprite[] MRocketSpriteC;
    /// <summary>
    /// Checked against 6, 5, 5; reaching 6 needs at least seven sprites per array.
    /// </summary>
    public int[] MRocket;

    //M移動
    public GameObject[] MIdoButton;
    /// <summary>
    /// Six Ido images, lettered A to F.
    /// </summary>
    public GameObject[] MIdoImage;
    public Sprite[] MIdoSpriteA;
    public Sprite[] MIdoSpriteB;
    public Sprite[] MIdoSpriteC;
    public Sprite[] MIdoSpriteD;
    public Sprite[] MIdoSpriteE;
    public Sprite[] MIdoSpriteF;
    /// <summary>
    /// Checked against 3, 4, 5, 2, 1, 3; reaching 5 needs at least six sprites per array.
    /// </summary>
    public int[] MIdo;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //箱パネルオープン
    public void OpenBoxPanel(int a)
    {
        //箱パズル
        if (a == 1)
        {
            //すでになっていたら
            if (LinkChangeRoom.NazoFlag[2] == 1)
            {
                // Once NazoFlag[2] is 1 the panel neither resets nor opens. Index 2 is also the
                // value PushMAmeOKButton passes to SetChangeRoom.
                return;
            }

            //リセット
            for (int i = 0; i < MAme.Length; i++)
            {
                //0ならA
                MAme[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    // Each button's state is set to 0 and read back, so each image shows sprite 0
                    // of its own array. Any argument other than 1 does nothing at all in this
                    // method.
                    MAmeImage[i].GetComponent<Image>().sprite = MAmeSpriteA[MAme[i]];
                }
                else if (i == 1)
                {
                    MAmeImage[i].GetComponent<Image>().sprite = MAmeSpriteB[MAme[i]];
                }
                else if (i == 2)
                {
                    MAmeImage[i].GetComponent<Image>().sprite = MAmeSpriteC[MAme[i]];
                }
                else if (i == 3)
                {
                    MAmeImage[i].GetComponent<Image>().sprite = MAmeSpriteD[MAme[i]];
                }
			}

            // Unlike PushPanelOpenButton, this path plays no sound and leaves isMove, the raycast
            // targets and UIRootObj as they were.
            PanelObj[a].SetActive(true);
        }
    }

    //パネル閉じる
    public void ClosePuzzlePanel()
    {
        // Hides every panel but does not undo the locks set by PushPanelOpenButton, so isMove,
        // raycasts and UIRootObj stay as they were.
        for (int i = 0; i < PanelObj.Length; i++)
        {
            PanelObj[i].SetActive(false);
        }
    }

    //パネル開くボタン押したとき
    public void PushPanelOpenButton(int a)
    {
        // isMove is false while a panel opened here is still showing, because this method clears
        // it below, or whenever the GuiManager has cleared it. In both cases the press is ignored,
        // so a second panel cannot open over the first.
        if (LinkGuiManager.isMove == false)
        {
            return;
        }

        //移動パネル
        if (a == 11)
        {
            // The Ido panel opens only when NazoFlag[31] is nonzero and NazoFlag[32] is not 1.
            // Index 32 is what PushMIdoOKButton passes to SetChangeRoom.
            if(LinkChangeRoom.NazoFlag[32] == 1 || LinkChangeRoom.NazoFlag[31] == 0)
            {
                // Every refusing return in this method comes before the sound, SetActive and locks
                // at the end, so a refused press changes nothing.
                return;
            }

            //リセット
            for (int i = 0; i < MIdo.Length; i++)
            {
                //0ならA
                MIdo[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    // This is the reset pattern every branch repeats: state 0, then sprite 0 of
                    // that button's own array. The else-if chain covers i = 0 to 5, one case per
                    // lettered sprite array.
                    MIdoImage[i].GetComponent<Image>().sprite = MIdoSpriteA[MIdo[i]];
                }
                else if (i == 1)
                {
                    MIdoImage[i].GetComponent<Image>().sprite = MIdoSpriteB[MIdo[i]];
                }
                else if (i == 2)
                {
                    MIdoImage[i].GetComponent<Image>().sprite = MIdoSpriteC[MIdo[i]];
                }
                else if (i == 3)
                {
                    MIdoImage[i].GetComponent<Image>().sprite = MIdoSpriteD[MIdo[i]];
                }
                else if (i == 4)
                {
                    MIdoImage[i].GetComponent<Image>().sprite = MIdoSpriteE[MIdo[i]];
                }
                else if (i == 5)
                {
                    MIdoImage[i].GetComponent<Image>().sprite = MIdoSpriteF[MIdo[i]];
                }
            }
        }

        //ミサイルパネル
        if (a == 10)
        {
            // Refused once NazoFlag[26] is 1, the index PushMRocketOKButton passes to
            // SetChangeRoom.
            if (LinkChangeRoom.NazoFlag[26] == 1)
            {
                return;
            }

            //リセット
            for (int i = 0; i < MRocket.Length; i++)
            {
                //0ならA
                MRocket[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    // Only i = 0 to 2 have sprite arrays, matching the three Rocket images.
                    MRocketImage[i].GetComponent<Image>().sprite = MRocketSpriteA[MRocket[i]];
                }
                else if (i == 1)
                {
                    MRocketImage[i].GetComponent<Image>().sprite = MRocketSpriteB[MRocket[i]];
                }
                else if (i == 2)
                {
                    MRocketImage[i].GetComponent<Image>().sprite = MRocketSpriteC[MRocket[i]];
                }
            }
        }

        //M弾
        if (a == 9)
        {
            // Refused once NazoFlag[24] is 1, matching the SetChangeRoom(24) call in
            // PushMDanOKButton.
            if (LinkChangeRoom.NazoFlag[24] == 1)
            {
                return;
            }

            //リセット
            for (int i = 0; i < MDan.Length; i++)
            {
                //0ならA
                MDan[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    MDanImage[i].GetComponent<Image>().sprite = MDanSpriteA[MDan[i]];
                }
                else if (i == 1)
                {
                    MDanImage[i].GetComponent<Image>().sprite = MDanSpriteB[MDan[i]];
                }
                else if (i == 2)
                {
                    MDanImage[i].GetComponent<Image>().sprite = MDanSpriteC[MDan[i]];
                }
                else if (i == 3)
                {
                    MDanImage[i].GetComponent<Image>().sprite = MDanSpriteD[MDan[i]];
                }
                else if (i == 4)
                {
                    MDanImage[i].GetComponent<Image>().sprite = MDanSpriteE[MDan[i]];
                }
            }
        }

        //ダルマ
        if (a == 8)
        {
            // Daru has two gates. NazoFlag[21] must be nonzero, and 21 is the index
            // PushMMTonaOKButton passes to SetChangeRoom. NazoFlag[22], its own solved index, must
            // not be 1.
            if (LinkChangeRoom.NazoFlag[22] == 1 || LinkChangeRoom.NazoFlag[21] == 0)
            {
                return;
            }

            //リセット
            for (int i = 0; i < MDaru.Length; i++)
            {
                //0ならA
                MDaru[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    MDaruImage[i].GetComponent<Image>().sprite = MDaruSpriteA[MDaru[i]];
                }
                else if (i == 1)
                {
                    MDaruImage[i].GetComponent<Image>().sprite = MDaruSpriteB[MDaru[i]];
                }
                else if (i == 2)
                {
                    MDaruImage[i].GetComponent<Image>().sprite = MDaruSpriteC[MDaru[i]];
                }
                else if (i == 3)
                {
                    MDaruImage[i].GetComponent<Image>().sprite = MDaruSpriteD[MDaru[i]];
                }
                else if (i == 4)
                {
                    MDaruImage[i].GetComponent<Image>().sprite = MDaruSpriteE[MDaru[i]];
                }
                else if (i == 5)
                {
                    MDaruImage[i].GetComponent<Image>().sprite = MDaruSpriteF[MDaru[i]];
                }
            }
        }

        //Mトナカイ
        if (a == 7)
        {
            // Refused once NazoFlag[21] is 1; the same flag then allows the Daru panel to open.
            if (LinkChangeRoom.NazoFlag[21] == 1)
            {
                return;
            }

            //リセット
            for (int i = 0; i < MMTona.Length; i++)
            {
                //0ならA
                MMTona[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    MMTonaImage[i].GetComponent<Image>().sprite = MMTonaSpriteA[MMTona[i]];
                }
                else if (i == 1)
                {
                    MMTonaImage[i].GetComponent<Image>().sprite = MMTonaSpriteB[MMTona[i]];
                }
                else if (i == 2)
                {
                    MMTonaImage[i].GetComponent<Image>().sprite = MMTonaSpriteC[MMTona[i]];
                }
                else if (i == 3)
                {
                    MMTonaImage[i].GetComponent<Image>().sprite = MMTonaSpriteD[MMTona[i]];
                }
                else if (i == 4)
                {
                    MMTonaImage[i].GetComponent<Image>().sprite = MMTonaSpriteE[MMTona[i]];
                }
            }
        }

        //マッチング
        if (a == 6)
        {
            // Refused once NazoFlag[19] is 1, matching PushMMatchOKButton.
            if (LinkChangeRoom.NazoFlag[19] == 1)
            {
                return;
            }

            //リセット
            for (int i = 0; i < MMatch.Length; i++)
            {
                //0ならA
                MMatch[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    MMatchImage[i].GetComponent<Image>().sprite = MMatchSpriteA[MMatch[i]];
                }
                else if (i == 1)
                {
                    MMatchImage[i].GetComponent<Image>().sprite = MMatchSpriteB[MMatch[i]];
                }
                else if (i == 2)
                {
                    MMatchImage[i].GetComponent<Image>().sprite = MMatchSpriteC[MMatch[i]];
                }
                else if (i == 3)
                {
                    MMatchImage[i].GetComponent<Image>().sprite = MMatchSpriteD[MMatch[i]];
                }
                else if (i == 4)
                {
                    MMatchImage[i].GetComponent<Image>().sprite = MMatchSpriteE[MMatch[i]];
                }
                else if (i == 5)
                {
                    MMatchImage[i].GetComponent<Image>().sprite = MMatchSpriteF[MMatch[i]];
                }
                else if (i == 6)
                {
                    MMatchImage[i].GetComponent<Image>().sprite = MMatchSpriteG[MMatch[i]];
                }
                else if (i == 7)
                {
                    MMatchImage[i].GetComponent<Image>().sprite = MMatchSpriteH[MMatch[i]];
                }
            }
        }

        //屋根裏パズル
        if (a == 5)
        {
            // Refused once NazoFlag[15] is 1, matching the SetChangeRoom(15) call in
            // PushMGateOKButton.
            if (LinkChangeRoom.NazoFlag[15] == 1)
            {
                return;
            }

            //リセット
            for (int i = 0; i < MGateButton.Length; i++)
            {
                //0
                MGateButton[i] = 0;
                // The gate reset clears both the recorded sequence and the markers that show it,
                // so the panel opens with nothing entered.
                MGateButtonObj[i].SetActive(false);
            }
            // Zeroing the counter makes the next gate press record into slot 0 again.
            MGateNum = 0;
        }

        //クックパズル
        if (a == 4)
        {
            // Refused once NazoFlag[8] is 1, matching PushMYaneOKButton.
            if (LinkChangeRoom.NazoFlag[8] == 1)
            {
                return;
            }

            //リセット
            for (int i = 0; i < MYane.Length; i++)
            {
                //0ならA
                MYane[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    MYaneImage[i].GetComponent<Image>().sprite = MYaneSpriteA[MYane[i]];
                }
                else if (i == 1)
                {
                    MYaneImage[i].GetComponent<Image>().sprite = MYaneSpriteB[MYane[i]];
                }
                else if (i == 2)
                {
                    MYaneImage[i].GetComponent<Image>().sprite = MYaneSpriteC[MYane[i]];
                }
                else if (i == 3)
                {
                    MYaneImage[i].GetComponent<Image>().sprite = MYaneSpriteD[MYane[i]];
                }
                else if (i == 4)
                {
                    MYaneImage[i].GetComponent<Image>().sprite = MYaneSpriteE[MYane[i]];
                }
                else if (i == 5)
                {
                    MYaneImage[i].GetComponent<Image>().sprite = MYaneSpriteF[MYane[i]];
                }
                else if (i == 6)
                {
                    MYaneImage[i].GetComponent<Image>().sprite = MYaneSpriteG[MYane[i]];
                }
                else if (i == 7)
                {
                    MYaneImage[i].GetComponent<Image>().sprite = MYaneSpriteH[MYane[i]];
                }
                else if (i == 8)
                {
                    MYaneImage[i].GetComponent<Image>().sprite = MYaneSpriteI[MYane[i]];
                }
            }
        }

        //箱パネル
        if (a == 3)
        {
            //すでになっていたら
            if (LinkChangeRoom.NazoFlag[6] == 1)
            {
                // Refused once NazoFlag[6] is 1, matching PushMHakoOKButton.
                return;
            }

            //リセット
            for (int i = 0; i < MHako.Length; i++)
            {
                //0ならA
                MHako[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    MHakoImage[i].GetComponent<Image>().sprite = MHakoSpriteA[MHako[i]];
                }
                else if (i == 1)
                {
                    MHakoImage[i].GetComponent<Image>().sprite = MHakoSpriteB[MHako[i]];
                }
                else if (i == 2)
                {
                    MHakoImage[i].GetComponent<Image>().sprite = MHakoSpriteC[MHako[i]];
                }
            }
        }

        //家の中２パズル
        if (a == 2)
        {
            //すでになっていたら
            if (LinkChangeRoom.NazoFlag[4] == 1)
            {
                // Refused once NazoFlag[4] is 1, matching PushMTaruOKButton.
                return;
            }

            //リセット
            for (int i = 0; i < MTaru.Length; i++)
            {
                //0ならA
                MTaru[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    MTaruImage[i].GetComponent<Image>().sprite = MTaruSpriteA[MTaru[i]];
                }
                else if (i == 1)
                {
                    MTaruImage[i].GetComponent<Image>().sprite = MTaruSpriteB[MTaru[i]];
                }
                else if (i == 2)
                {
                    MTaruImage[i].GetComponent<Image>().sprite = MTaruSpriteC[MTaru[i]];
                }
            }
        }

        //窓パズル
        if (a == 0)
        {
            //すでになっていたら
            if (LinkChangeRoom.NazoFlag[1] == 1)
            {
                // Refused once NazoFlag[1] is 1, matching PushMSakuOKButton.
                return;
            }

            //リセット
            for (int i = 0; i < MSaku.Length; i++)
            {
                //0ならA
                MSaku[i] = 0;

                //ボタン画像初期化
                if (i == 0)
                {
                    MSakuImage[i].GetComponent<Image>().sprite = MSakuSpriteA[MSaku[i]];
                }
                else if (i == 1)
                {
                    MSakuImage[i].GetComponent<Image>().sprite = MSakuSpriteB[MSaku[i]];
                }
                else if (i == 2)
                {
                    MSakuImage[i].GetComponent<Image>().sprite = MSakuSpriteC[MSaku[i]];
                }
                else if (i == 3)
                {
                    MSakuImage[i].GetComponent<Image>().sprite = MSakuSpriteD[MSaku[i]];
                }
            }
        }

        //操作音
        PushPuzzleOpenSound();

        // Every a that passes the checks above reaches this point. a = 1 has no branch here, so
        // panel 1 opens with whatever Ame state was left; only OpenBoxPanel(1) resets it. After
        // this the room is locked three ways: isMove is cleared, the room images stop taking
        // raycasts and the UI root is hidden.
        PanelObj[a].SetActive(true);

        //行動可能か
        LinkGuiManager.isMove = false;

        //クリックできなくする
        SetImageRayCast(false);

        //ボタンを押せないように
        LinkGuiManager.UIRootObj.SetActive(false);
    }

    //PanelCloseボタン押したとき
    public void PushCloseButton(int a)
    {
        //操作音
        PushPuzzleCloseSound();

        // Closing only hides the panel and reverses the three locks. State is kept, but the next
        // PushPanelOpenButton for a resettable panel sets it back to 0 anyway.
        PanelObj[a].SetActive(false);

        //行動可能か
        LinkGuiManager.isMove = true;

        //クリックできるようにする
        SetImageRayCast(true);

        //ボタンを押せるように
        LinkGuiManager.UIRootObj.SetActive(true);
    }

    //移動
    public void PushMIdoButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Example with six sprites in MIdoSpriteA: presses take the state 0, 1, 2, 3, 4, 5, and
        // the seventh press makes 6, which equals Length and wraps to 0. a must be a valid index
        // into MIdo and MIdoImage.
        MIdo[a]++;
        if (MIdo[a] == MIdoSpriteA.Length)
        {
            MIdo[a] = 0;
        }

        //ボタン画像初期化
        if (a == 0)
        {
            // Shows the new state with the sprite array for this button's position, so the
            // displayed sprite always follows MIdo[a].
            MIdoImage[a].GetComponent<Image>().sprite = MIdoSpriteA[MIdo[a]];
        }
        else if (a == 1)
        {
            MIdoImage[a].GetComponent<Image>().sprite = MIdoSpriteB[MIdo[a]];
        }
        else if (a == 2)
        {
            MIdoImage[a].GetComponent<Image>().sprite = MIdoSpriteC[MIdo[a]];
        }
        else if (a == 3)
        {
            MIdoImage[a].GetComponent<Image>().sprite = MIdoSpriteD[MIdo[a]];
        }
        else if (a == 4)
        {
            MIdoImage[a].GetComponent<Image>().sprite = MIdoSpriteE[MIdo[a]];
        }
        else if (a == 5)
        {
            MIdoImage[a].GetComponent<Image>().sprite = MIdoSpriteF[MIdo[a]];
        }
    }

    //移動
    public void PushMIdoOKButton()
    {
        // All six states must match at once. On any mismatch the else branch only plays the
        // failure sound, and the panel stays open with its state, so the player can keep
        // adjusting.
        if (MIdo[0] == 3 && MIdo[1] == 4 && MIdo[2] == 5 && MIdo[3] == 2 && MIdo[4] == 1 && MIdo[5] == 3)
        {
            // The success path hides the panel, then sets RoomChangeNum before calling
            // SetChangeRoom so the call sees the new value. It then restores isMove, the raycasts
            // and the UI root that PushPanelOpenButton took away, playing the OK-open sound
            // instead of the close sound.
            PanelObj[11].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(32);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //ミサイル
    public void PushMRocketButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Wraps at MRocketSpriteA.Length. With seven sprites, for example, the state runs 0 to 6
        // and the eighth press returns it to 0.
        MRocket[a]++;
        if (MRocket[a] == MRocketSpriteA.Length)
        {
            MRocket[a] = 0;
        }

        //ボタン画像初期化
        if (a == 0)
        {
            // Buttons 0 to 2 take sprites from arrays A to C respectively.
            MRocketImage[a].GetComponent<Image>().sprite = MRocketSpriteA[MRocket[a]];
        }
        else if (a == 1)
        {
            MRocketImage[a].GetComponent<Image>().sprite = MRocketSpriteB[MRocket[a]];
        }
        else if (a == 2)
        {
            MRocketImage[a].GetComponent<Image>().sprite = MRocketSpriteC[MRocket[a]];
        }
    }

    //ミサイル
    public void PushMRocketOKButton()
    {
        // All three states must match. A wrong answer only plays the failure sound and leaves the
        // panel open.
        if (MRocket[0] == 6 && MRocket[1] == 5 && MRocket[2] == 5)
        {
            // Same success sequence as the Ido handler, using panel 10 and SetChangeRoom(26), the
            // flag index that later refuses reopening.
            PanelObj[10].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(26);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //M弾
    public void PushMDanButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Wraps at MDanSpriteA.Length, so a press on the last state returns it to 0.
        MDan[a]++;
        if (MDan[a] == MDanSpriteA.Length)
        {
            MDan[a] = 0;
        }

        //ボタン画像初期化
        if (a == 0)
        {
            // Sprite arrays A to E serve buttons 0 to 4 in order.
            MDanImage[a].GetComponent<Image>().sprite = MDanSpriteA[MDan[a]];
        }
        else if (a == 1)
        {
            MDanImage[a].GetComponent<Image>().sprite = MDanSpriteB[MDan[a]];
        }
        else if (a == 2)
        {
            MDanImage[a].GetComponent<Image>().sprite = MDanSpriteC[MDan[a]];
        }
        else if (a == 3)
        {
            MDanImage[a].GetComponent<Image>().sprite = MDanSpriteD[MDan[a]];
        }
        else if (a == 4)
        {
            MDanImage[a].GetComponent<Image>().sprite = MDanSpriteE[MDan[a]];
        }
    }

    //M弾
    public void PushMDanOKButton()
    {
        // Five-state combination; a mismatch only plays the failure sound.
        if (MDan[0] == 7 && MDan[1] == 3 && MDan[2] == 2 && MDan[3] == 4 && MDan[4] == 5)
        {
            // On success, panel 9 closes and SetChangeRoom(24) is called, followed by the same
            // unlocking steps as the other OK handlers.
            PanelObj[9].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(24);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //ダルマ
    public void PushMDaruButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Wraps at MDaruSpriteA.Length. With three sprites the state cycles 0, 1, 2, 0.
        MDaru[a]++;
        if (MDaru[a] == MDaruSpriteA.Length)
        {
            MDaru[a] = 0;
        }

        //ボタン画像初期化
        if (a == 0)
        {
            // Arrays A to F serve buttons 0 to 5 in order.
            MDaruImage[a].GetComponent<Image>().sprite = MDaruSpriteA[MDaru[a]];
        }
        else if (a == 1)
        {
            MDaruImage[a].GetComponent<Image>().sprite = MDaruSpriteB[MDaru[a]];
        }
        else if (a == 2)
        {
            MDaruImage[a].GetComponent<Image>().sprite = MDaruSpriteC[MDaru[a]];
        }
        else if (a == 3)
        {
            MDaruImage[a].GetComponent<Image>().sprite = MDaruSpriteD[MDaru[a]];
        }
        else if (a == 4)
        {
            MDaruImage[a].GetComponent<Image>().sprite = MDaruSpriteE[MDaru[a]];
        }
        else if (a == 5)
        {
            MDaruImage[a].GetComponent<Image>().sprite = MDaruSpriteF[MDaru[a]];
        }
    }

    //ダルマ
    public void PushMDaruOKButton()
    {
        // All six states must match; anything else only plays the failure sound.
        if (MDaru[0] == 1 && MDaru[1] == 2 && MDaru[2] == 2 && MDaru[3] == 1 && MDaru[4] == 2 && MDaru[5] == 1)
        {
            // On success, panel 8 closes, SetChangeRoom(22) is called, and the room is unlocked as
            // in the other OK handlers.
            PanelObj[8].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(22);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //Mトナカイ
    public void PushMMTonaButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Wraps at MMTonaSpriteA.Length. With nine sprites, eight presses from 0 reach the
        // accepted 8 and the ninth returns the state to 0.
        MMTona[a]++;
        if (MMTona[a] == MMTonaSpriteA.Length)
        {
            MMTona[a] = 0;
        }

        //ボタン画像初期化
        if (a == 0)
        {
            // Arrays A to E serve buttons 0 to 4 in order.
            MMTonaImage[a].GetComponent<Image>().sprite = MMTonaSpriteA[MMTona[a]];
        }
        else if (a == 1)
        {
            MMTonaImage[a].GetComponent<Image>().sprite = MMTonaSpriteB[MMTona[a]];
        }
        else if (a == 2)
        {
            MMTonaImage[a].GetComponent<Image>().sprite = MMTonaSpriteC[MMTona[a]];
        }
        else if (a == 3)
        {
            MMTonaImage[a].GetComponent<Image>().sprite = MMTonaSpriteD[MMTona[a]];
        }
        else if (a == 4)
        {
            MMTonaImage[a].GetComponent<Image>().sprite = MMTonaSpriteE[MMTona[a]];
        }
    }

    //Mトナカイ
    public void PushMMTonaOKButton()
    {
        // All five states must match before the success path runs.
        if (MMTona[0] == 8 && MMTona[1] == 6 && MMTona[2] == 7 && MMTona[3] == 5 && MMTona[4] == 4)
        {
            // On success, panel 7 closes and SetChangeRoom(21) is called. Index 21 is the flag
            // that the Daru panel requires to be nonzero before it can open.
            PanelObj[7].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(21);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //マッチング
    public void PushMMatchButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Wraps at MMatchSpriteA.Length. With four sprites the state cycles 0, 1, 2, 3, 0.
        MMatch[a]++;
        if (MMatch[a] == MMatchSpriteA.Length)
        {
            MMatch[a] = 0;
        }

        // Arrays A to H serve buttons 0 to 7 in order.
        if (a == 0)
        {
            MMatchImage[a].GetComponent<Image>().sprite = MMatchSpriteA[MMatch[a]];
        }
        else if (a == 1)
        {
            MMatchImage[a].GetComponent<Image>().sprite = MMatchSpriteB[MMatch[a]];
        }
        else if (a == 2)
        {
            MMatchImage[a].GetComponent<Image>().sprite = MMatchSpriteC[MMatch[a]];
        }
        else if (a == 3)
        {
            MMatchImage[a].GetComponent<Image>().sprite = MMatchSpriteD[MMatch[a]];
        }
        else if (a == 4)
        {
            MMatchImage[a].GetComponent<Image>().sprite = MMatchSpriteE[MMatch[a]];
        }
        else if (a == 5)
        {
            MMatchImage[a].GetComponent<Image>().sprite = MMatchSpriteF[MMatch[a]];
        }
        else if (a == 6)
        {
            MMatchImage[a].GetComponent<Image>().sprite = MMatchSpriteG[MMatch[a]];
        }
        else if (a == 7)
        {
            MMatchImage[a].GetComponent<Image>().sprite = MMatchSpriteH[MMatch[a]];
        }
    }

    //マッチング
    public void PushMMatchOKButton()
    {
        // All eight states must match; a mismatch only plays the failure sound.
        if (MMatch[0] == 2 && MMatch[1] == 3 && MMatch[2] == 1 && MMatch[3] == 1 && MMatch[4] == 3 && MMatch[5] == 1 && MMatch[6] == 2 && MMatch[7] == 1)
        {
            // On success, panel 6 closes, SetChangeRoom(19) is called, and the room is unlocked.
            PanelObj[6].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(19);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //屋根裏ゲートボタン
    public void PushMGateButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // The counter is raised before storing, so presses 1 to 4 land in slots 0 to 3, and slot
        // k's marker appears on press k+1.
        MGateNum++;
        if (MGateNum < 5)
        {
            // a is stored as given, so the OK check compares raw button arguments. The recorded
            // slots need MGateButton and MGateButtonObj to hold at least four entries.
            MGateButton[MGateNum - 1] = a;
            MGateButtonObj[MGateNum - 1].SetActive(true);
        }
        else
        {
            //リセット
            for (int i = 0; i < MGateButton.Length; i++)
            {
                //0
                MGateButton[i] = 0;
                // A fifth press does not record anything. It clears all slots and markers and sets
                // the counter to 0, so entry starts over from slot 0 on the next press.
                MGateButtonObj[i].SetActive(false);
            }
            MGateNum = 0;
        }
    }

    //屋根裏ゲートOKボタン
    public void PushMGateOKButton()
    {
        // Fewer than four presses always fails here. More than four cannot be seen, because the
        // fifth press resets the count.
        if (MGateNum == 4)
        {
            // The presses must have carried 1, 3, 7 and 5 in that order; the same four in another
            // order fail.
            if (MGateButton[0] == 1 && MGateButton[1] == 3 && MGateButton[2] == 7 && MGateButton[3] == 5)
            {
                // On success, panel 5 closes, SetChangeRoom(15) is called, and the room is
                // unlocked as in the other OK handlers.
                PanelObj[5].SetActive(false);

                LinkChangeRoom.RoomChangeNum = 1;
                LinkChangeRoom.SetChangeRoom(15);

                //行動可能
                LinkGuiManager.isMove = true;

                //操作音
                PushPuzzleOkOpenSound();

                //クリックできるようにする
                SetImageRayCast(true);

                //ボタンを押せるように
                LinkGuiManager.UIRootObj.SetActive(true);
            }
            else
            {
                //操作音
                PushPuzzleOkSound();
            }
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //クックパズルボタン
    public void PushMYaneButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Wraps at MYaneSpriteA.Length. With two sprites each press toggles the state between 0
        // and 1.
        MYane[a]++;
        if (MYane[a] == MYaneSpriteA.Length)
        {
            MYane[a] = 0;
        }

        //ボタン画像初期化
        if (a == 0)
        {
            MYaneImage[a].GetComponent<Image>().sprite = MYaneSpriteA[MYane[a]];
        }
        else if (a == 1)
        {
            MYaneImage[a].GetComponent<Image>().sprite = MYaneSpriteB[MYane[a]];
        }
        else if (a == 2)
        {
            MYaneImage[a].GetComponent<Image>().sprite = MYaneSpriteC[MYane[a]];
        }
        else if (a == 3)
        {
            MYaneImage[a].GetComponent<Image>().sprite = MYaneSpriteD[MYane[a]];
        }
        else if (a == 4)
        {
            MYaneImage[a].GetComponent<Image>().sprite = MYaneSpriteE[MYane[a]];
        }
        else if (a == 5)
        {
            MYaneImage[a].GetComponent<Image>().sprite = MYaneSpriteF[MYane[a]];
        }
        else if (a == 6)
        {
            MYaneImage[a].GetComponent<Image>().sprite = MYaneSpriteG[MYane[a]];
        }
        else if (a == 7)
        {
            MYaneImage[a].GetComponent<Image>().sprite = MYaneSpriteH[MYane[a]];
        }
        else if (a == 8)
        {
            MYaneImage[a].GetComponent<Image>().sprite = MYaneSpriteI[MYane[a]];
        }
    }

    //クックパズルOKボタン
    public void PushMYaneOKButton()
    {
        // All nine states must match: both ends at 0 and the seven inner buttons at 1.
        if (MYane[0] == 0 && MYane[1] == 1 && MYane[2] == 1 && MYane[3] == 1 && MYane[4] == 1 && MYane[5] == 1 && MYane[6] == 1 && MYane[7] == 1 && MYane[8] == 0)
        {
            // On success, panel 4 closes, SetChangeRoom(8) is called, and the room is unlocked.
            PanelObj[4].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(8);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //箱
    public void PushMHakoButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Wraps at MHakoSpriteA.Length, so the accepted 8 is reachable only with nine or more
        // sprites.
        MHako[a]++;
        if (MHako[a] == MHakoSpriteA.Length)
        {
            MHako[a] = 0;
        }

        //ボタン画像初期化
        if (a == 0)
        {
            // Arrays A to C serve buttons 0 to 2 in order.
            MHakoImage[a].GetComponent<Image>().sprite = MHakoSpriteA[MHako[a]];
        }
        else if (a == 1)
        {
            MHakoImage[a].GetComponent<Image>().sprite = MHakoSpriteB[MHako[a]];
        }
        else if (a == 2)
        {
            MHakoImage[a].GetComponent<Image>().sprite = MHakoSpriteC[MHako[a]];
        }
    }

    //箱
    public void PushMHakoOKButton()
    {
        // All three states must match before the success path runs.
        if (MHako[0] == 2 && MHako[1] == 8 && MHako[2] == 3)
        {
            // On success, panel 3 closes, SetChangeRoom(6) is called, and the room is unlocked.
            PanelObj[3].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(6);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //樽
    public void PushMTaruButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Wraps at MTaruSpriteA.Length, shared by all three Taru buttons.
        MTaru[a]++;
        if (MTaru[a] == MTaruSpriteA.Length)
        {
            MTaru[a] = 0;
        }

        //ボタン画像初期化
        if (a == 0)
        {
            // Arrays A to C serve buttons 0 to 2 in order.
            MTaruImage[a].GetComponent<Image>().sprite = MTaruSpriteA[MTaru[a]];
        }
        else if (a == 1)
        {
            MTaruImage[a].GetComponent<Image>().sprite = MTaruSpriteB[MTaru[a]];
        }
        else if (a == 2)
        {
            MTaruImage[a].GetComponent<Image>().sprite = MTaruSpriteC[MTaru[a]];
        }
    }

    //樽OK
    public void PushMTaruOKButton()
    {
        // All three states must match; anything else only plays the failure sound.
        if (MTaru[0] == 1 && MTaru[1] == 5 && MTaru[2] == 2)
        {
            // On success, panel 2 closes, SetChangeRoom(4) is called, and the room is unlocked.
            PanelObj[2].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(4);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //テーブル
    public void PushMAmeButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Wraps at MAmeSpriteA.Length. With four sprites the state cycles 0, 1, 2, 3, 0.
        MAme[a]++;
        if (MAme[a] == MAmeSpriteA.Length)
        {
            MAme[a] = 0;
        }

        //ボタン画像初期化
        if (a == 0)
        {
            // Arrays A to D serve buttons 0 to 3 in order.
            MAmeImage[a].GetComponent<Image>().sprite = MAmeSpriteA[MAme[a]];
        }
        else if (a == 1)
        {
            MAmeImage[a].GetComponent<Image>().sprite = MAmeSpriteB[MAme[a]];
        }
        else if (a == 2)
        {
            MAmeImage[a].GetComponent<Image>().sprite = MAmeSpriteC[MAme[a]];
        }
        else if (a == 3)
        {
            MAmeImage[a].GetComponent<Image>().sprite = MAmeSpriteD[MAme[a]];
        }
    }

    //テーブルOK
    public void PushMAmeOKButton()
    {
        // The accepted row includes a 0, which is also the reset value, so button 1 may need no
        // presses at all.
        if (MAme[0] == 3 && MAme[1] == 0 && MAme[2] == 2 && MAme[3] == 1)
        {
            // On success, panel 1 closes, SetChangeRoom(2) is called, and the room is unlocked;
            // NazoFlag[2] is the index OpenBoxPanel checks.
            PanelObj[1].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(2);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //窓パズルボタン
    public void PushMSakuButton(int a)
    {
        //操作音
        PushPuzzleButtonSound();

        // Wraps at MSakuSpriteA.Length, shared by all four Saku buttons.
        MSaku[a]++;
        if (MSaku[a] == MSakuSpriteA.Length)
        {
            MSaku[a] = 0;
        }

        //ボタン画像初期化
        if (a == 0)
        {
            // Arrays A to D serve buttons 0 to 3 in order.
            MSakuImage[a].GetComponent<Image>().sprite = MSakuSpriteA[MSaku[a]];
        }
        else if (a == 1)
        {
            MSakuImage[a].GetComponent<Image>().sprite = MSakuSpriteB[MSaku[a]];
        }
        else if (a == 2)
        {
            MSakuImage[a].GetComponent<Image>().sprite = MSakuSpriteC[MSaku[a]];
        }
        else if (a == 3)
        {
            MSakuImage[a].GetComponent<Image>().sprite = MSakuSpriteD[MSaku[a]];
        }
    }

    //パズルボタンOK
    public void PushMSakuOKButton()
    {
        // The accepted row is 0, 1, 2, 3, so each button needs exactly as many presses as its
        // index when starting from a reset.
        if (MSaku[0] == 0 && MSaku[1] == 1 && MSaku[2] == 2 && MSaku[3] == 3)
        {
            // On success, panel 0 closes, SetChangeRoom(1) is called, and the room is unlocked.
            PanelObj[0].SetActive(false);

            LinkChangeRoom.RoomChangeNum = 1;
            LinkChangeRoom.SetChangeRoom(1);

            //行動可能
            LinkGuiManager.isMove = true;

            //操作音
            PushPuzzleOkOpenSound();

            //クリックできるようにする
            SetImageRayCast(true);

            //ボタンを押せるように
            LinkGuiManager.UIRootObj.SetActive(true);
        }
        else
        {
            //操作音
            PushPuzzleOkSound();
        }
    }

    //クリックできなくする
    public void SetImageRayCast(bool a)
    {
        // Chooses the room UI through NazoFlag[0] as an index into RoomUIObj. Enumerating a
        // Transform yields only its direct children, so deeper descendants keep their raycast
        // setting.
        foreach (Transform b in LinkGuiManager.RoomUIObj[LinkChangeRoom.NazoFlag[0]].transform)
        {
            //Image情報があったら
            if (b.gameObject.GetComponent<Image>())
            {
                // Children without an Image are skipped. A child whose Image has raycastTarget
                // false no longer receives clicks, which stops the room from reacting while a
                // panel covers it.
                b.gameObject.GetComponent<Image>().raycastTarget = a;
            }
        }
    }

    //操作音
    public void PushPuzzleButtonSound()
    {
        // Played on every state-cycling button press and every gate press.
        LinkSoundScript.PlaySound(24, 1.0f);
    }

    //操作音
    public void PushPuzzleOpenSound()
    {
        // Played by PushPanelOpenButton just before the panel is shown.
        LinkSoundScript.PlaySound(13, 1.0f);
    }

    //操作音
    public void PushPuzzleCloseSound()
    {
        // Played only by PushCloseButton; OpenBoxPanel and ClosePuzzlePanel play nothing.
        LinkSoundScript.PlaySound(19, 1.0f);
    }

    //操作音
    public void PushPuzzleOkSound()
    {
        // Played by every OK handler when the combination does not match.
        LinkSoundScript.PlaySound(10, 1.0f);
    }

    //操作音
    public void PushPuzzleOkOpenSound()
    {
        // Played by every OK handler on a correct combination, in place of the close sound.
        LinkSoundScript.PlaySound(11, 1.0f);
    }

    //ガチャガチャ
    public void GachaCoinSound()
    {
        // Full-volume clip. Nothing in this class calls it or the three sound methods that follow.
        LinkSoundScript.PlaySound(16, 1.0f);
    }

    //ガチャガチャ回してる
    public void GachaKaitenSound()
    {
        // The only sound in this class played at half volume.
        LinkSoundScript.PlaySound(14, 0.5f);
    }

    //ガチャガチャ出す
    public void GachaSound()
    {
        // Full-volume clip, like every other sound method here except the one above.
        LinkSoundScript.PlaySound(15, 1.0f);
    }

    //豚割る音
    public void BreakeButaSound()
    {
        // Full-volume clip with no state change.
        LinkSoundScript.PlaySound(17, 1.0f);
    }
}
