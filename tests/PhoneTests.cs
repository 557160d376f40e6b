/*
 * Exercises the phone-only paths on Android and iPhone: reward and interstitial movies, the
 * offline network notice, native ad placement and the share sheet. Play starts the Room on saved
 * prefs and clicks through the two-line prologue. Each test then calls scene methods by name and
 * checks shown objects, texts and the ad lines printed to the console.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// On phones the hint and the coins come after a reward movie, the native ad is placed by room, and the share sheet shares a screenshot.
public class PhoneTests : GameTest
{
	static void Play (RuntimePlatform platform, bool offline = false, params (string, int)[] prefs)
	{
		StartOn ("Room", platform, offline, prefs);
		Run ("wait 1", "click", "click", "wait 1");
	}

	static AdfurikunSampleC Adfuri { get { return Find ("AdfuriNative").GetComponent<AdfurikunSampleC> (); } }

	/// <summary>
	/// The view's state string goes through playing, hidden and disposed as the test drives it.
	/// </summary>
	static string NativeView { get { return Find ("AdfurikunMovieNativeAdViewUtility").GetComponent<AdfurikunMovieNativeAdViewUtility> ().state; } }

	[Fact]
	public void TheHintOpensAfterTheRewardMovie ()
	{
		Play (RuntimePlatform.Android);
		Run ("call HintScript.PushHintButton");
		// The counter rises on the press itself; the movie and the hint panel only show after the
		// wait.
		Assert.Equal ("Hint : 1", Text ("HintText"));
		Run ("wait 0.1");
		Assert.Contains ("ad: reward movie played", Printed);
		Assert.True (Shown ("HintPanel"));
		Assert.Equal ("ゲートの左下に\nプレゼントの色を\n入力しよう。", Text ("HintPanelTextObj"));
	}

	[Fact]
	public void OfflineTheNetworkNoticeShowsAndItsCloseStartsTapsAgain ()
	{
		Play (RuntimePlatform.Android, true);
		Run ("call HintScript.PushHintButton");
		Assert.True (Shown ("NetChuuiObj"));
		Assert.Equal ("動画が取得できませんでした。", Text ("NetChui"));
		Assert.False (Shown ("HintPanel"));
		// Taps stay stopped while the notice is up. Closing it sets isTapStart back to true, and
		// so does the failed or skipped callback.
		Assert.False (Get<GuiManager> ().isTapStart);
		Run ("call UnityAds.PushNetChuiCloseButton");
		Assert.False (Shown ("NetChuuiObj"));
		Assert.True (Get<GuiManager> ().isTapStart);
		// Cleared by hand so the next assertion shows that SetFailedSkipped sets the flag on its
		// own.
		Get<GuiManager> ().isTapStart = false;
		Run ("call UnityAds.SetFailedSkipped");
		Assert.True (Get<GuiManager> ().isTapStart);
		// With isEnding set, SetNetChuui is expected to move on to the Inter scene.
		Get<GuiManager> ().isEnding = true;
		Run ("call UnityAds.SetNetChuui");
		Assert.Contains ("scene: Inter", Printed);
	}

	[Fact]
	public void TheCoinButtonPlaysTheRewardMovieThenOpensThePresent ()
	{
		StartOn ("DogRun", RuntimePlatform.Android, false);
		Run ("call GachaScript.PushCoinGetButton", "wait 0.1");
		Assert.Contains ("ad: reward movie played", Printed);
		Assert.True (Shown ("PresentCameraObj"));
		Run ("click", "wait 3", "click");
		// The coin reward varies from run to run, so the test only checks that CoinDogRun lands
		// between 30 and 59.
		Assert.InRange (Pref ("CoinDogRun"), 30, 59);
	}

	[Fact]
	public void TheInterstitialCallbackReachesTheAdObject ()
	{
		StartOn ("Inter", RuntimePlatform.Android, false);
		Run ("wait 0.1");
		// logText is private, so it is read by reflection from the AdfurikunSampleC on
		// AdfuriNative.
		string log = (string)typeof(AdfurikunSampleC).GetField ("logText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (Adfuri);
		Assert.Contains ("インタースティシャル再生完了", log);
	}

	[Fact]
	public void TheNativeAdIsPlacedByRoomHiddenAndDisposed ()
	{
		// NazoFlag0 saves room 2 as the current room, and the native ad frame is placed from the
		// current room.
		Play (RuntimePlatform.IPhonePlayer, false, ("NazoFlag0", 2));
		Run ("call SetNativeAd.SetNativeSet", "wait 2.5");
		Assert.True (Adfuri._readyNative);
		// The frame prints as x,y then width x height. After SetPlayNativeAd 1 the y moves from
		// 768 to 868, and DebugSetPlayNativeAd 2 gives 10,384, always at 600x250.
		Assert.Contains ("ad: native view frame 20,768 600x250", Printed);
		Run ("wait 1");
		Assert.Equal ("playing", NativeView);
		Run ("call SetNativeAd.ColseNativeAd");
		Assert.Equal ("hidden", NativeView);
		Run ("call SetNativeAd.SetPlayNativeAd 1", "wait 1");
		Assert.Contains ("ad: native view frame 20,868 600x250", Printed);
		Assert.Equal ("playing", NativeView);
		// Tapping room button 0 moves away, and a SetNativeSet run after that leaves the view
		// hidden.
		Run ("tap 0", "wait 1", "call SetNativeAd.SetNativeSet", "wait 3");
		Assert.Equal ("hidden", NativeView);
		Run ("call SetNativeAd.DebugSetPlayNativeAd 2");
		Assert.Contains ("ad: native view frame 10,384 600x250", Printed);
		Run ("call SetNativeAd.QuitNativeAd");
		Assert.Equal ("disposed", NativeView);
	}

	[Fact]
	public void ShareTakesTheScreenshotThenSharesIt ()
	{
		StartOn ("Room", RuntimePlatform.IPhonePlayer, false);
		Run ("call SocialCon.SetShare");
		// The screenshot comes first and nothing is shared yet. After 1.1 seconds the share line
		// names the same file and reports that it exists.
		Assert.Contains ("screenshot: " + Player.DataPath + "/image.png", Printed);
		Assert.DoesNotContain ("share:", Printed);
		Run ("wait 1.1");
		Assert.Contains ("share: text '' url '' image " + Player.DataPath + "/image.png (exists)", Printed);
	}
}
