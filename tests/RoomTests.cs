/*
 * Drives the Room scene through play: moving between rooms, picking up and using items, dial
 * panels, pattern checks, hints, the tap and time counters, the ending, the back button and the
 * wide-screen layout. Progress lives in PlayerPrefs keys such as NazoFlagN, BoxItemNumN, TapCount
 * and HintCount. Tests seed these through StartWith and read them back with Pref. The helpers turn
 * steps into host commands. A tap command names a button, either a number under a UIn object or an
 * object name such as ItemBoxObj1, and a call command invokes a scene method with an optional
 * argument.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class RoomTests : GameTest
{
	/// <summary>The Room on saved progress, its two-line prologue clicked through to play.</summary>
	static void Play (params (string, int)[] prefs)
	{
		StartWith ("Room", prefs);
		// The first wait lets the first prologue line show. The last wait lets the room UI come up
		// before any test command runs.
		Run ("wait 1", "click", "click", "wait 1");
	}

	/// <summary>
	/// Opens the panel with the given number, presses dial i of the named puzzle values[i] times,
	/// and then presses OK. For example, Dial("MTaru", 2, 1, 5, 2) presses dial 0 once, dial 1 five
	/// times and dial 2 twice. A value of 0 leaves that dial where it starts.
	/// </summary>
	static void Dial (string name, int panel, params int[] values)
	{
		Run ("call PuzzleScript.PushPanelOpenButton " + panel);
		for (int i = 0; i < values.Length; i++) {
			// Enumerable.Repeat builds values[i] copies of the same command. A count of zero gives
			// an empty array, and Run then does nothing.
			Run (Enumerable.Repeat ("call PuzzleScript.Push" + name + "Button " + i, values [i]).ToArray ());
		}
		Run ("call PuzzleScript.Push" + name + "OKButton", "wait 1");
	}

	static void Go (int room)
	{
		// The wait covers the move. While a move runs, isMove is false and another tap is ignored,
		// as RoomButtonsMove shows.
		Run ("tap " + room, "wait 1");
	}

	static void Use (int slot, int button)
	{
		// Selects the item in the box slot, then taps the target button while it is selected. The
		// wait lets the use take effect.
		Run ("call ItemBox.PushItemBoxButton " + slot, "tap " + button, "wait 1");
	}

	static void Hint (int level)
	{
		Run ("call HintScript.PushHintButton");
		// HintLevel must equal the number of steps solved so far, so a walkthrough fails at the
		// first step whose hint lags behind.
		Assert.Equal (level, Get<HintScript> ().HintLevel);
		Assert.NotEmpty (Text ("HintPanelTextObj"));
		Run ("call HintScript.CloaseHint", "wait 0.1");
	}

	static bool Part (int room, string name)
	{
		// Reads activeSelf on a child of Room (n), so a part counts as set even while its room is
		// hidden.
		return Find ("Room (" + room + ")").transform.Find (name).gameObject.activeSelf;
	}

	static bool Button (int room, string name)
	{
		return Find ("UI" + room).transform.Find (name).gameObject.activeSelf;
	}

	static void SetParts (int room, params string[] names)
	{
		foreach (string n in names) {
			// Switches parts on directly, without playing, to build a pattern for the ChangeRoom
			// Check methods.
			Find ("Room (" + room + ")").transform.Find (n).gameObject.SetActive (true);
		}
	}

	[Fact]
	public void TheWholeGamePlaysToItsEndWithAHintNamingEachStep ()
	{
		// Plays from the title: New Game, then Load, then clicks through the opening. A Hint call
		// after each step checks the hint has moved on to the next step.
		Start ("Title");
		Run ("call TitleScript.PushMainGameButton", "call TitleScript.PushGameStart 1", "call TitleScript.PushLoadButton");
		// Nine lines of opening text, one click each after a second for the line to show.
		for (int i = 0; i < 9; i++) {
			Run ("wait 1", "click");
		}
		Run ("wait 1");
		Hint (0);
		Dial ("MSaku", 0, 0, 1, 2, 3);
		Hint (1);
		Dial ("MAme", 1, 3, 0, 2, 1);
		Go (18);
		// The two-second wait covers the item-get image, which another test shows is gone within
		// about two seconds.
		Run ("tap -3", "wait 2");
		Hint (2);
		Dial ("MTaru", 2, 1, 5, 2);
		Go (16);
		Run ("tap -5", "wait 2");
		Hint (3);
		Dial ("MHako", 3, 2, 8, 3);
		Go (17);
		Run ("tap -7", "wait 2");
		Hint (4);
		Dial ("MYane", 4, 0, 1, 1, 1, 1, 1, 1, 1, 0);
		Go (14);
		Run ("tap -9", "wait 2");
		Hint (5);
		Go (22);
		Use (0, -10);
		Use (1, -11);
		Use (2, -12);
		Use (3, -13);
		Run ("tap -14", "wait 2");
		Hint (6);
		// The gate is solved by the order of presses, not by counts: 1, 3, 7, 5, then OK. Another
		// test shows that a fifth press hides the buttons and OK then fails.
		Run ("call PuzzleScript.PushPanelOpenButton 5", "call PuzzleScript.PushMGateButton 1", "call PuzzleScript.PushMGateButton 3",
			"call PuzzleScript.PushMGateButton 7", "call PuzzleScript.PushMGateButton 5", "call PuzzleScript.PushMGateOKButton", "wait 1");
		Go (5);
		Use (0, -16);
		Hint (7);
		Dial ("MMatch", 6, 2, 3, 1, 1, 3, 1, 2, 1);
		Go (15);
		Run ("tap -20", "wait 2");
		Hint (8);
		Dial ("MMTona", 7, 8, 6, 7, 5, 4);
		Dial ("MDaru", 8, 1, 2, 2, 1, 2, 1);
		Go (25);
		Run ("tap -23", "wait 2");
		Hint (9);
		Dial ("MDan", 9, 7, 3, 2, 4, 5);
		Go (29);
		Run ("tap -25", "wait 2");
		Hint (10);
		Dial ("MRocket", 10, 6, 5, 5);
		Go (30);
		Run ("tap -27", "wait 2");
		Hint (11);
		Go (28);
		Use (3, -28);
		Go (31);
		Use (2, -29);
		Use (0, -30);
		Go (5);
		Go (6);
		Hint (12);
		Dial ("MIdo", 11, 3, 4, 5, 2, 1, 3);
		Go (31);
		Run ("tap -33", "wait 2");
		Hint (13);
		Go (32);
		Use (1, -34);
		Use (0, -35);
		Run ("tap -36", "wait 2", "call HintScript.PushHintButton");
		// After the last action before the door, the hint press is checked to leave taps running.
		Assert.True (Get<GuiManager> ().isTapStart);
		Go (33);
		Use (0, -37);
		Run ("wait 5");
		// Ten clicks with short waits pass the ending text.
		for (int i = 0; i < 10; i++) {
			Run ("click", "wait 0.2");
		}
		Run ("wait 1");
		Assert.True (Shown ("EndPanelObj"));
		// The hint count is 14, one for each Hint call from 0 to 13. The extra press after the
		// last action added none.
		Assert.EndsWith ("2 14", Text ("LanguageText2"));
		Assert.Equal (1, Pref ("NazoFlag37"));
	}

	[Fact]
	public void ContinueRestoresTheRoomAndThePrologueClicksStartPlay ()
	{
		// NazoFlag0 at 5 restores room 5 as current. Parts, buttons and counters are set from the
		// saved keys as soon as the scene starts, before any wait.
		StartWith ("Room", ("NazoFlag0", 5), ("NazoFlag1", 1), ("TapCount", 7), ("HintCount", 2));
		Assert.True (Find ("Room (5)").activeSelf);
		Assert.False (Find ("Room (0)").activeSelf);
		Assert.True (Part (20, "B"));
		Assert.True (Button (3, "4"));
		Assert.False (Button (3, "20"));
		Assert.Equal ("Tap : 7", Text ("TapText"));
		Assert.Equal ("Hint : 2", Text ("HintText"));
		Run ("wait 1");
		// The second prologue line is the continue message. The room UI stays hidden until the
		// prologue's last click.
		Assert.Equal ("クリスマスルームに\n閉じ込められた！\n脱出しよう!", Text ("uiText"));
		Run ("click", "wait 0.1");
		Assert.Equal ("つづきからスタート！", Text ("uiText"));
		Assert.False (Shown ("UIRootObj"));
		Run ("click", "wait 0.6");
		Assert.True (Shown ("UI5"));
		Run ("click");
		// Tapping resumes from the saved count of 7.
		Assert.Equal ("Tap : 8", Text ("TapText"));
	}

	[Fact]
	public void NewGameResetsTheProgressAndTheSaveSlotLoadsItsOwn ()
	{
		// ResetData 1 means New Game. The progress keys are zeroed on load, so they read 0 rather
		// than the seeded values or -1.
		StartWith ("Room", ("ResetData", 1), ("NazoFlag1", 1), ("TapCount", 7), ("BoxItemNum0", 3));
		Assert.Equal ((0, 0, 0), (Pref ("NazoFlag1"), Pref ("TapCount"), Pref ("BoxItemNum0")));
		Assert.False (Part (20, "B"));
		Assert.Equal ("Empty", Sprite ("ItemImage"));
		Run ("wait 1");
		Assert.StartsWith ("家族で", Text ("uiText"));

		// ResetData -1 loads the save slot. Each Debug key is copied to the key without the
		// prefix, which brings back room 2, NazoFlag1, tap count 4 and item 3.
		StartWith ("Room", ("ResetData", -1), ("DebugNazoFlag0", 2), ("DebugNazoFlag1", 1), ("DebugTapCount", 4), ("DebugBoxItemNum0", 3));
		Assert.Equal (1, Pref ("NazoFlag1"));
		Assert.True (Find ("Room (2)").activeSelf);
		Assert.Equal ("Tap : 4", Text ("TapText"));
		Assert.Equal ("ItemSprite3", Sprite ("ItemImage"));
	}

	[Fact]
	public void RoomButtonsMovePlainZoomSideAndOutAndSaveTheRoom ()
	{
		Play ();
		Go (3);
		Assert.True (Find ("Room (3)").activeSelf);
		Assert.Equal (3, Pref ("NazoFlag0"));
		Go (6);
		// Tap 0 comes while the move to 7 is still running and is ignored, so room 7 is current
		// after the wait.
		Run ("tap 7", "tap 0");
		Assert.False (Get<GuiManager> ().isMove);
		Run ("wait 1");
		Assert.True (Find ("Room (7)").activeSelf);
		Assert.True (Shown ("UI7"));
		Go (0);
		Assert.True (Find ("Room (0)").activeSelf);
		Assert.False (Find ("Room (7)").activeSelf);
		Go (2);
		Assert.True (Find ("Room (2)").activeSelf);
		Go (17);
		Go (18);
		Assert.True (Shown ("PanelObj1"));
	}

	[Fact]
	public void AButtonThatGivesAnItemFillsTheFirstEmptySlotUnlessTheBoxIsFull ()
	{
		// Slot 0 already holds item 5, so the item picked up goes into slot 1, the first empty
		// slot.
		Play (("NazoFlag0", 18), ("NazoFlag2", 1), ("BoxItemNum0", 5));
		Run ("tap -3", "wait 0.3");
		Assert.True (Shown ("GetItemImage"));
		Run ("wait 2");
		Assert.False (Shown ("GetItemImage"));
		Assert.Equal ("ItemSprite1", Find ("ItemBoxObj1").transform.Find ("ItemImage").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		// The slot, the item and the step keys are each written as 1. The button is switched off,
		// so the same item cannot be taken twice.
		Assert.Equal ((1, 1, 1), (Pref ("BoxItemNum1"), Pref ("ItemNum1"), Pref ("NazoFlag3")));
		Assert.False (Button (18, "-3"));

		// With slots 0 to 4 all taken, the full notice shows instead and NazoFlag3 is not set to
		// 1. Closing the notice lets moves run again.
		Play (("NazoFlag0", 18), ("NazoFlag2", 1), ("BoxItemNum0", 6), ("BoxItemNum1", 7), ("BoxItemNum2", 8), ("BoxItemNum3", 9), ("BoxItemNum4", 10));
		Run ("tap -3");
		Assert.True (Shown ("ItemBoxFulObj"));
		Assert.NotEqual (1, Pref ("NazoFlag3"));
		Run ("call GuiManager.PushItemBoxFullButton");
		Assert.False (Shown ("ItemBoxFulObj"));
		Assert.True (Get<GuiManager> ().isMove);
	}

	[Fact]
	public void ASelectedItemIsUsedWhereItBelongsAndAWrongOneDoesNothing ()
	{
		Play (("NazoFlag0", 22), ("BoxItemNum0", 1), ("BoxItemNum1", 2), ("BoxItemNum2", 3), ("BoxItemNum3", 4));
		// Slot 1 holds item 2, which does not belong on button -10. The flag stays unset and the
		// item stays in its slot.
		Use (1, -10);
		Assert.NotEqual (1, Pref ("NazoFlag10"));
		Assert.Equal ("ItemSprite2", Find ("ItemBoxObj1").transform.Find ("ItemImage").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Run ("tap ItemBoxObj1");
		Assert.False (Find ("ItemBoxObj1").transform.Find ("UseImage").gameObject.activeSelf);
		Use (0, -10);
		Assert.Equal (1, Pref ("NazoFlag10"));
		// The used item leaves slot 0 empty. Button -14 stays off until all four items are placed,
		// and then part F shows.
		Assert.Equal ("Empty", Sprite ("ItemImage"));
		Assert.False (Button (22, "-10"));
		Assert.False (Button (22, "-14"));
		Use (1, -11);
		Use (2, -12);
		Use (3, -13);
		Assert.True (Button (22, "-14"));
		Assert.True (Part (22, "F"));

		// The same rule holds in room 32: button -36 appears only after both items are used, and
		// part D of room 9 shows.
		Play (("NazoFlag0", 32), ("BoxItemNum0", 7), ("BoxItemNum1", 10));
		Use (0, -34);
		Assert.False (Button (32, "-36"));
		Use (1, -35);
		Assert.True (Button (32, "-36"));
		Assert.True (Part (9, "D"));
	}

	[Fact]
	public void APanelOpensOnceItsTimeHasComeItsDialsWrapAndOnlyTheAnswerOpensIt ()
	{
		Play ();
		// Tapping -1 alone does not solve step 1. Panel 8 will not open this early, but panel 2
		// does, and it hides the room UI.
		Run ("tap -1", "wait 1");
		Assert.NotEqual (1, Pref ("NazoFlag1"));
		Run ("call PuzzleScript.PushPanelOpenButton 8");
		Assert.False (Shown ("PanelObj8"));
		Run ("call PuzzleScript.PushPanelOpenButton 2");
		Assert.True (Shown ("PanelObj2"));
		Assert.False (Shown ("UIRootObj"));
		// Six presses bring dial 0 back to sprite A0. The wrong answer keeps the panel open and
		// leaves NazoFlag4 unwritten.
		Run (Enumerable.Repeat ("call PuzzleScript.PushMTaruButton 0", 6).ToArray ());
		Assert.Equal ("MTaruSpriteA0", Sprite ("MTaruImage0"));
		Run ("call PuzzleScript.PushMTaruOKButton");
		Assert.True (Shown ("PanelObj2"));
		Assert.Equal (-1, Pref ("NazoFlag4"));
		Run ("call PuzzleScript.PushCloseButton 2");
		Assert.True (Shown ("UIRootObj"));
		// The right answer sets NazoFlag4, closes the panel and restores the UI. After that, panel
		// 2 will not open again.
		Dial ("MTaru", 2, 1, 5, 2);
		Assert.Equal (1, Pref ("NazoFlag4"));
		Assert.False (Shown ("PanelObj2"));
		Assert.True (Shown ("UIRootObj"));
		Run ("call PuzzleScript.PushPanelOpenButton 2");
		Assert.False (Shown ("PanelObj2"));

		Run ("call PuzzleScript.PushPanelOpenButton 5");
		Run (new[] { 1, 3, 7, 5, 2 }.Select (v => "call PuzzleScript.PushMGateButton " + v).ToArray ());
		Assert.False (Shown ("MGateButtonObj0"));
		Run ("call PuzzleScript.PushMGateOKButton");
		Assert.Equal (-1, Pref ("NazoFlag15"));
	}

	[Fact]
	public void PatternChecksOpenTheirRewardOnlyWhenComplete ()
	{
		Play ();
		// J, K and L are not enough. With M as well, CheckColorItem shows O, turns on button 14 of
		// UI2 and saves NazoFlag61.
		SetParts (2, "J", "K", "L");
		Run ("call ChangeRoom.CheckColorItem");
		Assert.False (Part (2, "O"));
		SetParts (2, "M");
		Run ("call ChangeRoom.CheckColorItem");
		Assert.True (Part (2, "O"));
		Assert.True (Button (2, "14"));
		Assert.Equal (1, Pref ("NazoFlag61"));

		SetParts (15, "C", "D", "E", "F", "G");
		Run ("call ChangeRoom.CheckHikidashi");
		Assert.True (Button (15, "-53"));
		// Removing G makes the check undo itself: button -53 goes off and NazoFlag52 is written as
		// 0.
		Find ("Room (15)").transform.Find ("G").gameObject.SetActive (false);
		Run ("call ChangeRoom.CheckHikidashi");
		Assert.False (Button (15, "-53"));
		Assert.Equal (0, Pref ("NazoFlag52"));

		SetParts (22, "X0", "XX1", "XXX2", "XXXX3");
		SetParts (21, "Z0", "ZZ1", "ZZZ2", "ZZZZ3");
		// Room 16 gets a different order from the other rooms. Its reward shows only once
		// NazoFlag[44] is 1 and CheckFood runs again.
		SetParts (16, "Z3", "ZZ2", "ZZZ0", "ZZZZ1");
		SetParts (23, "Z0", "ZZ1", "ZZZ2", "ZZZZ3");
		Run ("call ChangeRoom.CheckCookie", "call ChangeRoom.CheckPenPen", "call ChangeRoom.CheckFood", "call ChangeRoom.CheckDoll");
		Assert.True (Part (22, "B") && Part (3, "F") && Button (22, "-64"));
		Assert.True (Part (21, "B") && Part (3, "E") && Button (21, "-57"));
		Assert.False (Part (16, "E"));
		Assert.True (Part (23, "B") && Part (2, "J") && Button (23, "-59"));
		Assert.Equal ((1, 1, 1), (Pref ("NazoFlag55"), Pref ("NazoFlag42"), Pref ("NazoFlag58")));
		// NazoFlag is the in-memory array. Setting it directly supplies the earlier step that
		// CheckFood also needs.
		Get<ChangeRoom> ().NazoFlag [44] = 1;
		Run ("call ChangeRoom.CheckFood");
		Assert.True (Part (16, "E") && Part (3, "D") && Button (16, "-74"));
	}

	[Fact]
	public void UmbrellaDogAndScalesFollowTheirStateAndDeleteAllEmptiesThePrefs ()
	{
		Play ();
		Get<ChangeRoom> ().NazoFlag [34] = 1;
		Get<ChangeRoom> ().NazoFlag [36] = 2;
		// With flag 34 at 1 and flag 36 at 2, CheckKasa swaps part 0 of room 0 for part 11.
		Run ("call ChangeRoom.CheckKasa");
		Assert.True (Part (0, "11"));
		Assert.False (Part (0, "0"));
		// InuChange 1 shows the dog parts in rooms 3 and 4 and button 20, and InuChange 0 hides
		// part B of room 4 again.
		Run ("call ChangeRoom.InuChange 1");
		Assert.True (Part (3, "C") && Part (4, "B") && Button (4, "20"));
		Run ("call ChangeRoom.InuChange 0");
		Assert.False (Part (4, "B"));

		Get<ItemBox> ().ItemFlag [3] = 1;
		// SetTenBin takes a side, L or R. With item 3 held, L shows the B, E and F parts. With
		// item 4 held, R stops moves for about two seconds before showing the H, K and L parts and
		// button -16.
		Run ("call ChangeRoom.SetTenBin L");
		Assert.True (Part (39, "B") && Part (5, "E") && Part (0, "F"));
		Get<ItemBox> ().ItemFlag [3] = 0;
		Get<ItemBox> ().ItemFlag [4] = 1;
		Run ("call ChangeRoom.SetTenBin R");
		Assert.False (Get<GuiManager> ().isMove);
		Run ("wait 2");
		Assert.True (Part (39, "H") && Part (5, "K") && Part (0, "L") && Button (39, "-16"));
		Assert.True (Get<GuiManager> ().isMove);

		Run ("call ChangeRoom.SetDellAll");
		// Lines lists the stored pref entries, so an empty result means every key is gone.
		Assert.Empty (PlayerPrefs.Lines ());
	}

	[Fact]
	public void HintRunsOnlyInPlayCountsAndPagesThroughTheFirstUnsolvedStep ()
	{
		StartWith ("Room", ("NazoFlag1", 1), ("Language", 1));
		// Before the prologue ends, the hint button does nothing. Language 1 gives the English
		// hint texts.
		Run ("call HintScript.PushHintButton");
		Assert.False (Shown ("HintPanel"));
		Run ("wait 1", "click", "click", "wait 1", "call HintScript.PushHintButton");
		Assert.Equal ("Hint : 1", Text ("HintText"));
		Assert.Equal (1, Pref ("HintCount"));
		Assert.Equal ("Check the candy canes\non upper wall.", Text ("HintPanelTextObj"));
		Assert.Equal ("1/5", Text ("PageText"));
		Assert.False (Shown ("PreButton"));
		// The step after NazoFlag1 has five pages. Five Next presses from page 1 stop at 5/5
		// instead of passing it, and Next is hidden there, just as Pre is on page 1.
		Run ("call HintScript.PushNextButton", "call HintScript.PushNextButton", "call HintScript.PushNextButton", "call HintScript.PushNextButton", "call HintScript.PushNextButton");
		Assert.Equal ("5/5", Text ("PageText"));
		Assert.False (Shown ("NextButton"));
		Run ("call HintScript.PushPreButton");
		Assert.Equal ("Tap the green\ncandy cane button\non the wall.", Text ("HintPanelTextObj"));
		Assert.True (Shown ("NextButton"));
		// Taps stay stopped while the hint is open and start again when it closes.
		Assert.False (Get<GuiManager> ().isTapStart);
		Run ("call HintScript.CloaseHint");
		Assert.False (Shown ("HintPanel"));
		Assert.True (Get<GuiManager> ().isTapStart);
	}

	[Fact]
	public void TapsAndPlayTimeCountOnlyWhilePlayRuns ()
	{
		Play ();
		Assert.Equal ("Tap : 0", Text ("TapText"));
		// Two clicks count two taps. Both counters are saved, and about two seconds of play give a
		// TimeCount between 2 and 3.
		Run ("click", "click", "wait 2");
		Assert.Equal ("Tap : 2", Text ("TapText"));
		Assert.Equal (2, Pref ("TapCount"));
		Assert.InRange (PlayerPrefs.GetFloat ("TimeCount", 0f), 2f, 3f);
	}

	[Fact]
	public void TheLastKeyOpensTheDoorToTheEndingAndTheEndPanel ()
	{
		// Slot 0 holds item 11, which the door button -37 in room 33 takes to start the ending.
		Play (("NazoFlag0", 33), ("BoxItemNum0", 11), ("TapCount", 5), ("HintCount", 3));
		Use (0, -37);
		Assert.True (Shown ("EndImageObj"));
		Assert.True (Get<GuiManager> ().isEnding);
		Run ("wait 3.5");
		Assert.Equal ("私：\nあ！ママ、パパ！", Text ("uiText"));
		for (int i = 0; i < 9; i++) {
			Run ("click", "wait 0.2");
		}
		Run ("wait 0.6");
		Assert.True (Shown ("EndPanelObj"));
		Assert.Equal ("LanguageJ1 5", Text ("LanguageText1"));
		Assert.Equal ("LanguageJ2 3", Text ("LanguageText2"));
		// The time prints as three two-digit fields. A run this short stays under ten seconds.
		Assert.Matches ("^LanguageJ3 00:00:0[0-9]$", Text ("LanguageText3"));
		// Closing and reopening the panel shows the same values.
		Run ("call EndPanelScript.CloseEndPanel", "call EndPanelScript.OpenEndPanel");
		Assert.Equal ("LanguageJ1 5", Text ("LanguageText1"));
		Run ("call EndPanelScript.PushRevewButton");
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.normenia.xmasparty", Printed);
		Run ("key Escape");
		// Escape on the end panel leaves for the Inter scene, and that is the last line printed.
		Assert.EndsWith ("scene: Inter\n", Printed.Replace ("\r", ""));
	}

	[Fact]
	public void BackAsksAgainAndASecondPressGoesToInter ()
	{
		StartWith ("Room");
		// Before play starts, the back button shows no prompt. In play, the prompt hides after 3.5
		// seconds, and two Escapes a second apart go to Inter.
		Run ("call GuiManager.PushModoruButton");
		Assert.False (Shown ("OuitImageObj"));
		Run ("wait 1", "click", "click", "wait 1", "call GuiManager.PushModoruButton");
		Assert.True (Shown ("OuitImageObj"));
		Run ("wait 3.5");
		Assert.False (Shown ("OuitImageObj"));
		Run ("key Escape", "wait 1", "key Escape");
		Assert.Contains ("scene: Inter", Printed);
	}

	[Fact]
	public void WideScreensInsetTheRoomAndScaleTheItemBox ()
	{
		// 768x1024 is wider than the 640x1136 default. The room and the UI are inset by 100 on
		// each side and the item box is scaled to about 0.779. At the default size BGImage is not
		// shown.
		Start ("Room", width: 768, height: 1024);
		Assert.True (Shown ("BGImage"));
		Assert.Equal (100f, ((RectTransform)Find ("RoomSpriteObj").transform).offsetMin.x);
		Assert.Equal (-100f, ((RectTransform)Find ("UIRootObj").transform).offsetMax.x);
		Assert.Equal (0.779f, Find ("ItemBoxObj0").transform.localScale.x, 3);
		Start ("Room");
		Assert.False (Shown ("BGImage"));
	}

	[Fact]
	public void SceneHelpersAnimateFollowAndScale ()
	{
		Start ("Room");
		Animator monster = Find ("Monster").GetComponent<Animator> ();
		Run ("call MonsterControll.Eat");
		Assert.Equal ("Eat", monster.state);
		// Idle runs while the Monster is inactive with isDie set, so the animator is in Die once
		// it is shown again.
		Get<MonsterControll> ().isDie = true;
		Find ("Monster").SetActive (false);
		Run ("call MonsterControll.Idle");
		Find ("Monster").SetActive (true);
		Assert.Equal ("Die", monster.state);

		// With the camera moved to x 10, MovePos is expected at x 2 after a frame.
		Find ("CanvasCamera").transform.position = new Vector3 (10f, 5f, 0f);
		Run ("wait 0.1");
		Assert.Equal (2f, Find ("MovePos").transform.position.x, 3);

		GameObject button = Find ("UI0").transform.Find ("3").gameObject;
		button.GetComponent<DragMove> ().OnPointerDown (new PointerEventData { pointerPressRaycast = new RaycastResult { gameObject = button } });
		Assert.Equal (1.2f, button.transform.localScale.x);

		SoundScript sound = Get<SoundScript> ();
		// Effect 5 is cloned under EffObj, placed at y 0.1 and scaled by the last argument, 2.
		// StopEff stops its particles, and EffNumFals(5) hides it.
		sound.PlayEff (Vector3.zero, 5, 3f, 2f);
		GameObject eff = sound.EffObj.transform.Find ("Eff5(Clone)").gameObject;
		Assert.True (eff.activeSelf && eff.GetComponent<ParticleSystem> ().isPlaying);
		Assert.Equal ((0.1f, 2f), (eff.transform.position.y, eff.transform.localScale.x));
		sound.StopEff ();
		Assert.False (eff.GetComponent<ParticleSystem> ().isPlaying);
		sound.EffNumFals (5);
		Assert.False (eff.activeSelf);
	}

	[Fact]
	public void ItemBoxSlotsGrowWhenPressedOnlyWhilePlayRuns ()
	{
		Play (("BoxItemNum0", 1));
		GameObject slot = Find ("ItemBoxObj0");
		PointerEventData press = new PointerEventData { pointerPressRaycast = new RaycastResult { gameObject = slot } };
		slot.GetComponent<ButtonScript> ().OnPointerDown (press);
		// The tap puts the scale back to 1 and selects the slot. Once a panel is open, moves stop
		// and a press no longer grows the slot.
		Assert.Equal (1.2f, slot.transform.localScale.x);
		Run ("tap ItemBoxObj0");
		Assert.Equal (1f, slot.transform.localScale.x);
		Assert.True (slot.transform.Find ("UseImage").gameObject.activeSelf);

		Run ("call PuzzleScript.PushPanelOpenButton 0");
		Assert.False (Get<GuiManager> ().isMove);
		slot.GetComponent<ButtonScript> ().OnPointerDown (press);
		Assert.Equal (1f, slot.transform.localScale.x);
	}
}
