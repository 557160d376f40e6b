/*
 * Shows dialogue one character at a time, taking lines from MissionText by language, section and
 * line. Start fills both language tables. It chooses section 2 when the ResetData preference is 1
 * and section 0 otherwise, then starts SetStart to show the first line. In Update, each click
 * either reveals the current line at once, advances to the next line, or, after the last line,
 * reports the end to GuiManager and stops. ChangeStart reruns the same flow on section 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class TextController : MonoBehaviour
{
	// 中身を1文字ずつ表示するインターバル[sec]
	//スピード詐欺らしい。0.001が大体普通の
	[SerializeField, Range (0.001f, 0.3f)]
	float intervalForCharacterDisplay = 0.05f;

	//uiText
	[SerializeField]
	private Text uiText;

	float timeUntilDisplay = 0;

	//上と関連
	//文字の表示を開始した時間
	float timeElapsed = 1f;

	/// <summary>
	/// Counts the lines already started in the current section, so it equals the section's length
	/// once the last line is showing.
	/// </summary>
	int currentLine = 0;
	/// <summary>
	/// -1 is never a real count, so the first Update after a new line always redraws, which clears
	/// the previous line even at zero characters.
	/// </summary>
	int lastUpdateCharacter = -1;

	public GuiManager LinkGuiManager;
	public SoundScript LinkSoundScript;
	//スタートフラグ
	public bool isUpdateStart = false;

	//テキストナンバリング
	int TextNum;

	//テキストデータ
	string[][][] MissionText;

	public int LanguageMode;
	public HintScript LinkHintScript;

	// メッセージ
	string currentText = string.Empty;


	//始めの行を表示する
	void Start ()
	{
		int FRestart = PlayerPrefs.GetInt ("ResetData", 0);
		if (FRestart == 1) {
			TextNum = 2;
		}
		//0日本語, 1その他語
		LanguageMode = PlayerPrefs.GetInt ("Language", 0);

		//2言語まとめて入れる
		MissionText = new string[2][][];

		//エリア別
		MissionText [0] = new string[8][];
		// Both language tables use the same eight section indices, so TextNum selects the matching
		// section in either language.
		MissionText [1] = new string[8][];


		//プロローグ
		MissionText [0] [0] = (new string[2] { "クリスマスルームに\n閉じ込められた！\n脱出しよう!" , "つづきからスタート！"
		});

		//エンデング
		MissionText [0] [1] = (new string[] {
			"私：\nあ！ママ、パパ！",
			"パパ：\n急にいなくなって\n心配したんだよ。",
			"私：\nごめんなさい。\nでも、気がついたら\nここに閉じ込められ\nちゃって・・・",
			"ママ：\nちょうどここに\n入っていくのが見えて\nずっと待ってたのよ。\nよく出てこれたわね！",
			"私：\nうん、ちょっとだけ\n怖かったけど、\n私がんばったの！",
			"お兄ちゃん：\nあーあ、一人だけ\n脱出ゲームできて\nいいなあ！\n僕もやりたかったよ。",
			"私：\nじゃあお兄ちゃんも\nやってくれば？\n手伝ってあげよっか？",
			"お兄ちゃん：\nもういいよ。\nそれより早くごはん\n食べに行こう。\nお腹すいた！",
			"私：\n賛成！\n早くみんなで\nレストランへ行こう！"
		
		});

		//プロローグその2
		MissionText [0] [2] = (new string[] {
			"家族でクリスマス前の\nお買い物に\n来てるんだけど",
			"どうしよう…\nみんなと\nはぐれちゃった…",
			"それにここは…\nなんだろう？\n看板に\nクリスマスルームって\n書いてあったけど…",
			"え！？\nドアを閉められ\nちゃった！",
			"あれ？最初はちょっと\n怖かったけど\nよく見てみたら\nクリスマスの飾りが\nいっぱいだ！",
			"なんかカワイイものがたくさんある！",
			"よーし！がんばって\nここから脱出して\n早くみんなを見つけなきゃ！"
		});

		//いくらダンジョンの文
		MissionText [0] [3] = (new string[] {
			"LEVELー4\n”いくらダンジョン”", "ヒント\n鍵の石板にふれろ",
			"さあ、スタート！！！"});

		//炎ダンジョンの文
		MissionText [0] [4] = (new string[] {
			"LEVELー5\n”炎のダンジョン”",
			"ヒント\n３っつの鍵と人間砲弾",
			"さあ、スタート！！！"
		});

		//炭坑ダンジョンの文
		MissionText [0] [5] = (new string[] {
			"LEVELー6\n”炭鉱”", "ヒント\n5匹以上連続でつぶすと、\nダンジョンのどこかに\n鍵が出現するよ。",
			"連続でつぶしたコンボ数は、左上に表示されるよ。",
			"５コンボ以上でコインが手に入るよ！！",
			"さあ、スタート！！！"
		
		});

		//三途ダンジョンの文
		MissionText [0] [6] = (new string[] {
			"LEVELー7\n”三途の川”",
			"ヒント\nくもの糸とタイミング",
			"さあ、スタート！！！"
		});
		//最終ダンジョンの文
		MissionText [0] [7] = (new string[] {
			"LEVELー8\n”最後のダンジョン”",
			"8っつの鍵を集めろ！！",
			"さあ、スタート！！！"
		});


		//英語のやつ


		//プロローグ
		MissionText [1] [0] = (new string[2] { "You are locked in\nthe large house.", "Can you Escape?"
		});

		//エンデング
		MissionText [1] [1] = (new string[] {
			"I:\nMom! Daddy!",
			"Daddy:\nWe're anxious\nabout you.",
			"I:\nI'm so sorry daddy.",
			"Mom:\nWe saw you entred\nso we're waiting\nhere.\nBut You did a\ngreat jpb!",
			"I:\nYes, I did my\nbest!",
			"Brother:\nAh..I envy you!\nI want to try it too!",
			"I:\nYes you must try!\nDo you need my\nhelp?",
			"Brother:\nNo that's enought.\nBy the way, I'm\nso hungry now.",
			"I:\nYes,me too!\nLet's have a lunch\ntogether!"
		});

		//プロローグその2
		MissionText [1] [2] = (new string[] {
			"Today I came here\nfor shopping with\nmy family.",
			"But...\nWhere are they?\nOh,I'm lost!",
			"...What's this?\nX'mas rooms?",
			"Oh no!\nsomebody locked the door!",
			"It's scary...\nOh,what a nice place!",
			"Everything's so\ncute!",
			"Okay, I'll escape\nfrom here and find\nmy familly!\nI can do it! "
		});

		//いくらダンジョンの文
		MissionText [1] [3] = (new string[] {
			"LEVELー4\n”Dungeon”",
			"START!!!"});

		//炎ダンジョンの文
		MissionText [1] [4] = (new string[] {
			"LEVELー5\n”Dungeon”",
			"START!!!"
		});

		//炭坑ダンジョンの文
		MissionText [1] [5] = (new string[] {
			"LEVELー6\n”Dungeon”",
			"START!!!"
		});
		//三途ダンジョンの文
		MissionText [1] [6] = (new string[] {
			"LEVELー7\n”Dungeon”",
			"START!!!"
		});
		//最終ダンジョンの文
		MissionText [1] [7] = (new string[] {
			"LEVELー8\n”Dungeon”",
			"START!!!"
		});

		//テキスト一番初め　
		StartCoroutine (SetStart ());
		// Runs in this same frame, before SetStart shows the first line half a second later.
		LinkHintScript.SetHintText ();
	}

	public bool IsCompleteDisplayText {
		get { return Time.time > timeElapsed + timeUntilDisplay; }
	}


	void Update ()
	{
		if (isUpdateStart) {
			//完成してたら
			if (IsCompleteDisplayText) {
				//改行の最後でクリック出来たら
				if (currentLine == MissionText [LanguageMode] [TextNum].Length && Input.GetMouseButtonDown (0)) {
					//プロローグかエンデング
					if (TextNum == 0 || TextNum == 2) {
						// Sections 0 and 2 end through TextControllEnd and section 1 through
						// TextControllGameEnd; for any other section updating simply stops.
						LinkGuiManager.TextControllEnd ();
					} else if (TextNum == 1) {
						LinkGuiManager.TextControllGameEnd ();
					}
					isUpdateStart = false;
				}
				//完成している過程で改行できたら
				if (currentLine < MissionText [LanguageMode] [TextNum].Length && Input.GetMouseButtonDown (0)) {
					SetNextLine ();
				}
			} else if (Input.GetMouseButtonDown (0)) {
				// Skips the typing: with a zero duration, the ratio below divides a positive
				// elapsed time by zero, and Clamp01 limits the result to 1, so the whole line
				// appears this frame.
				timeUntilDisplay = 0f;
			}

			//0~１の間の数が　時間の経過/timeUntilDisplay　繰り上がって 全文字数をかける
			int displayCharacterCount = (int)(Mathf.Clamp01 ((Time.time - timeElapsed) / timeUntilDisplay) * currentText.Length);

			//前の文と比較する
			if (displayCharacterCount != lastUpdateCharacter) {
				//最初の文から現在の文までを切り取って表示する
				//文.Substring(a,b) a=最初の文のどこから? b=表示したいもじのかず
				uiText.text = currentText.Substring (0, displayCharacterCount);

				// The tick sound plays only when the shown character count changes, not on every
				// frame.
				LinkSoundScript.PlaySound (3, 0.5f);
				//前の文を更新
				lastUpdateCharacter = displayCharacterCount;
			}
		}
	}

	/// <summary>
	/// Duration is length × interval; for example, 20 characters at 0.05 s take 1 s, so 0.5 s in,
	/// Update's ratio is 0.5 and 10 characters are shown.
	/// </summary>
	void SetNextLine ()
	{
		//中身
		currentText = MissionText [LanguageMode] [TextNum] [currentLine];
		//表示までの猶予をつくる
		timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
		//表示をぬった時間
		timeElapsed = Time.time;
		currentLine++;
		lastUpdateCharacter = -1;
	}

	/// <summary>
	/// Switches to section 1 at its first line; SetStart sets isUpdateStart again after its
	/// half-second wait.
	/// </summary>
	public void ChangeStart ()
	{
		currentLine = 0;
		TextNum = 1;
		StartCoroutine (SetStart ());
	}

	IEnumerator SetStart ()
	{
		uiText.text = string.Empty;
		yield return new WaitForSeconds (0.5f);

		// The text was cleared before this activation, so no leftover line shows when the UI
		// appears.
		LinkGuiManager.TextUiObj.SetActive (true);
		SetNextLine ();
		isUpdateStart = true;
	}
}
