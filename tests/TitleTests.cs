/*
 * Checks the Title and Inter scenes: new game versus continue and load, settings that persist,
 * saving progress to the slot, deleting everything, quitting with the back button, the extra game,
 * the how-to pages, the store links and the screenshot key. A second Start in the same test plays
 * the part of a later run of the game, so a test saves PlayerPrefs first where it needs the values
 * carried over.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void NewGameStartsTheRoomAndLaterRunsOfferContinueWithItsWarning ()
	{
		// On a first run only New Game is offered. Pressing it writes ResetData 1 and, with no
		// progress yet, shows no warning.
		Start ("Title");
		Run ("call TitleScript.PushMainGameButton");
		Assert.True (Shown ("NewGameButtonObj"));
		Assert.False (Shown ("ContinueButtonObj"));
		Assert.False (Shown ("LoadButtonObj"));
		Run ("call TitleScript.PushGameStart 1");
		Assert.Equal (1, Pref ("ResetData"));
		Assert.False (Shown ("NewGameChuuiObj"));
		Run ("call TitleScript.PushLoadButton");
		Assert.Contains ("scene: Room", Printed);
		// Loading the Room writes FirstTime, and that makes the next run offer Continue.
		Assert.Equal (1, Pref ("FirstTime"));
		PlayerPrefs.Save ();

		Start ("Title");
		Run ("call TitleScript.PushMainGameButton");
		Assert.True (Shown ("ContinueButtonObj"));
		// Now New Game warns first. Escape closes each warning. An argument of 0 continues with
		// ResetData 0, and -1 loads the slot with ResetData -1 and its own warning.
		Run ("call TitleScript.PushGameStart 1");
		Assert.True (Shown ("NewGameChuuiObj"));
		Run ("key Escape", "call TitleScript.PushGameStart 0");
		Assert.Equal (0, Pref ("ResetData"));
		Assert.True (Shown ("StartButtonObj"));
		Run ("key Escape", "call TitleScript.PushGameStart -1");
		Assert.Equal (-1, Pref ("ResetData"));
		Assert.True (Shown ("LoadGameChuuiObj"));
	}

	[Fact]
	public void SettingsSwitchLanguageMusicResolutionAndColourAndKeepThem ()
	{
		Start ("Title");
		Run ("call TitleScript.PushSetteiButton");
		Assert.True (Shown ("SetteiMenuObj"));
		Assert.False (Shown ("StartMenuObj"));
		// Language 0 gives the Japanese texts. Kaizou 2 sets the screen height to 568, half the
		// 1136 default.
		Run ("call TitleScript.PushLanguageButton 0", "call TitleScript.PushBGMButton 1", "call TitleScript.PushKaizouButton 2", "call TitleScript.PushColorButton 2");
		Assert.Equal ("脱出ゲーム\nで遊ぶ", Text ("MainGameText"));
		Assert.Equal ("DeleteText0", Text ("DeleteObjText"));
		Assert.Equal (568, Screen.height);
		Assert.Equal ("Height : 568", Text ("HeightText"));
		Run ("call TitleScript.PushSetteiModoruButton");
		Assert.True (Shown ("StartMenuObj"));
		PlayerPrefs.Save ();

		Start ("Title");
		Assert.Equal ((0, 1, 2, 2), (Pref ("Language"), Pref ("PlayBGM"), Pref ("Kaizou"), Pref ("Color")));
		Assert.Equal ("脱出ゲーム\nで遊ぶ", Text ("MainGameText"));
		// The saved language's button is shown grown to 1.2.
		Assert.Equal (1.2f, Find ("LanguageButton0").transform.localScale.x);
	}

	[Fact]
	public void SaveCopiesTheProgressToTheSlotAndDeleteAllQuits ()
	{
		// Saving asks first. Cancel writes nothing, so DebugNazoFlag5 stays -1. DebugSave copies
		// each progress key to its Debug key, sets SavePlayData and shows the load button.
		StartWith ("Title", ("FirstTime", 1), ("NazoFlag5", 1), ("BoxItemNum2", 4), ("TapCount", 9));
		Run ("call TitleScript.PushSetteiButton");
		Assert.True (Shown ("PlayDataSaveObj"));
		Run ("call TitleScript.PushSaveButton");
		Assert.True (Shown ("SaveOKPanelObj"));
		Run ("call TitleScript.PushSaveCancelButton");
		Assert.False (Shown ("SaveOKPanelObj"));
		Assert.Equal (-1, Pref ("DebugNazoFlag5"));
		Run ("call TitleScript.PushSaveButton", "call TitleScript.PushDebugSave", "call TitleScript.PushSetteiModoruButton");
		Assert.Equal ((1, 4, 9, 1), (Pref ("DebugNazoFlag5"), Pref ("DebugBoxItemNum2"), Pref ("DebugTapCount"), Pref ("SavePlayData")));
		Assert.True (Find ("LoadButtonObj").activeSelf);

		// Delete all asks first. Cancel returns to settings, OK requests quit, and the next run
		// finds SavePlayData gone.
		Run ("call TitleScript.PushSetteiButton", "call TitleScript.SetDellAll");
		Assert.True (Shown ("DelOKPanelObj"));
		Run ("call TitleScript.PushDelCancelButton");
		Assert.True (Shown ("SetteiMenuObj"));
		Run ("call TitleScript.SetDellAll", "call TitleScript.PushDelOkButton");
		Assert.True (Engine.QuitRequested);
		Start ("Title");
		Assert.Equal (-1, Pref ("SavePlayData"));
	}

	[Fact]
	public void BackClosesTheOpenMenuElseAsksAgainWithinThreeSecondsToQuit ()
	{
		Start ("Title");
		// Escape first closes settings back to the start menu. On the start menu it shows the quit
		// prompt, which hides after 3.5 seconds without quitting. Two presses a second apart do
		// quit.
		Run ("call TitleScript.PushSetteiButton", "key Escape");
		Assert.True (Shown ("StartMenuObj"));
		Run ("key Escape");
		Assert.True (Shown ("OuitImageObj"));
		Run ("wait 3.5");
		Assert.False (Shown ("OuitImageObj"));
		Assert.False (Engine.QuitRequested);
		Run ("call TitleScript.PushModoruButton", "wait 1", "call TitleScript.PushModoruButton");
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void ExtraGameExplainsItselfAndStartsTheDogRun ()
	{
		Start ("Title");
		Run ("call TitleScript.PushOmakeSetumeiButton");
		Assert.StartsWith ("How to play", Text ("OmakeSetumeiText"));
		Run ("call TitleScript.PushOmakeCancelButton");
		Assert.False (Shown ("OmakeSetumeiObj"));
		Run ("call TitleScript.PushOmakeSetumeiButton", "call TitleScript.PushOmakStarteButton");
		Assert.Contains ("scene: DogRun", Printed);
	}

	[Fact]
	public void HowToPagesTurnWithTheirAnimations ()
	{
		Start ("Title");
		// Page 1 hides the left arrow and page 2 hides the right. By 2.7 seconds the page-2
		// animation has shown its background and scaled the key to about 3.
		Run ("call HowToScript.PushHowToButton");
		Assert.Equal ("1/2", Text ("PageText"));
		Assert.False (Shown ("LeftButtonObj"));
		Run ("wait 0.5");
		Assert.True (Shown ("YubiImage1"));
		Run ("call HowToScript.PushRightButton", "wait 2.7");
		Assert.Equal ("2/2", Text ("PageText"));
		Assert.False (Shown ("RightButtonObj"));
		Assert.True (Shown ("BGImageObj1"));
		Assert.Equal (3f, Find ("KeyImageObj").transform.localScale.x, 1);
		Run ("call HowToScript.PushLeftButton");
		Assert.Equal ("1/2", Text ("PageText"));
		Run ("call HowToScript.PushCloseButton");
		Assert.False (Shown ("HowToRootObj"));
		Assert.True (Shown ("StartMenuObj"));
	}

	[Fact]
	public void StoreLinksOpenTheirPageAndTheIPhoneOneOnIPhone ()
	{
		Start ("Title");
		// The link depends on the platform: the default Linux player opens the Android store page,
		// and IPhonePlayer opens the iPhone store pages.
		Run ("call TitleScript.PushApButton");
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", Printed);
		Start ("Inter", RuntimePlatform.IPhonePlayer);
		Run ("call InterScript.PushRevewButton", "call InterScript.PushApButton");
		Assert.Contains ("OpenURL: https://itunes.apple.com/us/app//id1000000001?mt=8&action=write-review", Printed);
		Assert.Contains ("OpenURL: https://itunes.apple.com/us/developer/normenia-soft-inc/id1000000000", Printed);
	}

	[Fact]
	public void KeyAWritesTheScreenshot ()
	{
		Start ("Title");
		Run ("key A");
		Assert.True (File.Exists (Path.Combine (Player.DataPath, "Screenshot", "Screenshot.png")));
	}

	[Fact]
	public void InterShowsTheSavedLanguageAsksForTheAdAndGoesBackToTitle ()
	{
		Start ("Title");
		// Languages 1 and then 0 are chosen, so the saved language is 0. Inter then shows its
		// Japanese home text, plays the interstitial after a short wait, and goes back to Title
		// through SetLoadTitle or Escape.
		Run ("call TitleScript.PushSetteiButton", "call TitleScript.PushLanguageButton 1", "call TitleScript.PushLanguageButton 0", "quit");
		PlayerPrefs.Save ();
		Start ("Inter");
		Assert.Equal ("ホームに\n戻る", Text ("HomeText"));
		Run ("wait 0.1");
		Assert.Contains ("ad: interstitial movie played", Printed);
		Run ("call InterScript.SetLoadTitle");
		Assert.EndsWith ("scene: Title\n", Printed.Replace ("\r", ""));
		Start ("Inter");
		Run ("key Escape");
		Assert.EndsWith ("scene: Title\n", Printed.Replace ("\r", ""));
	}
}
