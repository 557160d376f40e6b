using System;
using UnityEngine;
using Xunit;

public class DogTests : GameTest
{
	static DogPlayer Dog { get { return Find ("Dog0").GetComponent<DogPlayer> (); } }

	static int Metres (string name)
	{
		return int.Parse (Text (name).TrimEnd ('m'));
	}

	[Fact]
	public void TheRunSpeedsUpJumpsOverAStumpAndCrashesIntoTheNext ()
	{
		Start ("DogRun");
		Run ("tap PlayerButton");
		Assert.True (Dog.isRun);
		Assert.Equal ("SmallDogsWalk", Find ("Dog0").GetComponent<Animator> ().state);
		Assert.Equal ("JumpButtonSprite", Sprite ("Image"));
		Assert.False (Shown ("DogChangeA"));
		Assert.False (Shown ("GachaRoot"));
		Run ("wait 10");
		Assert.True (Time.timeScale > 1.1f);
		Assert.True (Metres ("ScoreText") > 20);
		Assert.Equal (Metres ("ScoreText"), Metres ("TopScoreText"));
		Assert.Equal (30f, Find ("Map0").transform.position.z);
		Assert.True (Shown ("Jyama"));
		Run ("tap PlayerButton", "hit Jyama");
		Assert.False (Dog.isCrash);
		Assert.False (Find ("Col").GetComponent<BoxCollider> ().enabled);
		Run ("wait 1", "hit Jyama");
		Assert.True (Dog.isCrash);
		Assert.Equal ("SmallDogsDeath", Find ("Dog0").GetComponent<Animator> ().state);
		Assert.True (Shown ("RetryButtonObj"));
		Assert.False (Shown ("PlayerButton"));
		Assert.Equal (Metres ("TopScoreText"), Pref ("TopScoreDogRun"));
		Assert.Equal (0, Pref ("CoinDogRun"));
		Run ("call DogGui.PushRetryButton");
		Assert.Equal (2, Printed.Split ("scene: DogRun").Length - 1);
		Run ("key Escape");
		Assert.Contains ("scene: Inter", Printed);
	}

	[Fact]
	public void ABoneSlowsTheRunButNotBelowOneAndACoinCounts ()
	{
		Start ("DogRun");
		Run ("tap PlayerButton", "wait 0.5");
		GameObject bone = Find ("HoneItem");
		bone.SetActive (true);
		Get<DogGui> ().TimeScaleVar = 1.5f;
		Run ("hit HoneItem");
		Assert.Equal (1.4f, Get<DogGui> ().TimeScaleVar, 2);
		Assert.False (bone.activeSelf);
		Assert.True (Find ("HoneEffObj").GetComponent<ParticleSystem> ().isPlaying);
		bone.SetActive (true);
		Get<DogGui> ().TimeScaleVar = 1.05f;
		Run ("hit HoneItem");
		Assert.Equal (1f, Get<DogGui> ().TimeScaleVar, 2);
		Find ("CoinItem").SetActive (true);
		Run ("hit CoinItem");
		Assert.Equal ("1", Text ("DogCoinText"));
		Assert.Equal (1, Find ("GachaRoot").GetComponent<GachaScript> ().Coin);
		int metres = Metres ("TopScoreText");
		Run ("key Escape");
		Assert.Equal ((metres, 1), (Pref ("TopScoreDogRun"), Pref ("CoinDogRun")));
	}

	[Fact]
	public void BeforeTheRunTheDogAndTheBackgroundChangeAndTheCameraFollows ()
	{
		Start ("DogRun");
		Run ("call DogGui.DogChangeButton 0");
		Assert.True (Shown ("Dog1"));
		Assert.False (Shown ("Dog0"));
		Run ("wait 0.1");
		Assert.Equal (Find ("Dog1").transform.position.z + 1f, Find ("Main Camera").transform.position.z);
		Run ("call DogGui.DogChangeButton 1", "call DogGui.DogChangeButton 1");
		Assert.True (Shown ("Dog4"));
		Assert.Equal ("Dog4", Get<DogCamera> ().TargeDogObj.name);
		Run ("call DogGui.BgChangeButton 0");
		Assert.Equal ("BgSprite1", Sprite ("BgSelectImage"));
		Assert.Equal ("BgTexture1", Find ("DogGui").GetComponent<DogGui> ().BgMat.mainTexture.name);
		Run ("call DogGui.BgChangeButton 0");
		Assert.Equal (0, Pref ("BgMatNumDogRun"));
		Run ("call DogGui.BgChangeButton 1");
		PlayerPrefs.Save ();
		Start ("DogRun");
		Assert.Equal ("BgSprite1", Sprite ("BgSelectImage"));
	}

	[Fact]
	public void TheGachaNeedsAHundredCoinsAndGivesARandomDogThatIsThenChosen ()
	{
		Start ("DogRun");
		Run ("call GachaScript.PushGachaButton", "tap GachaStartButton", "wait 5");
		Assert.False (Find ("GachaStartButton").GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.False (Shown ("ItemImageObj"));
		Assert.Equal (0, Get<GachaScript> ().Coin);

		StartWith ("DogRun", ("CoinDogRun", 150));
		Run ("call GachaScript.PushGachaButton", "tap GachaStartButton");
		Assert.Equal (50, Pref ("CoinDogRun"));
		Assert.Equal ("50", Text ("CoinGuiText"));
		Run ("wait 5");
		int dog = Pref ("CurrentItemDogRun");
		Assert.True (Shown ("ItemImageObj"));
		Assert.Equal ("ItemImageBox" + dog, Sprite ("ItemImageObj"));
		Assert.Equal (dog != 0, Shown ("NewImage"));
		Run ("click", "wait 2.5");
		Assert.True (Shown ("GachaCloseButtonObj"));
		Assert.False (Get<GachaScript> ().GachaStartButtonObj.GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.Equal (1, Pref ("ItemGet" + dog + "DogRun"));
		Assert.True (Find ("Dog" + dog).activeSelf);
		Run ("call GachaScript.PushGachaCloseButton", "call GachaScript.PushItemSelect 1");
		int next = (dog + 1) % 5;
		Assert.Equal (next, Pref ("CurrentItemDogRun"));
		Assert.Equal (next == 0, Find ("Dog0").activeSelf);
	}

	[Fact]
	public void TheCoinButtonOpensAPresentOfThirtyToFiftyNineCoins ()
	{
		Start ("DogRun");
		Run ("call GachaScript.PushCoinGetButton");
		Assert.True (Shown ("PresentCameraObj"));
		Assert.False (Shown ("GachaButtonObj"));
		Run ("wait 1");
		Assert.False (Shown ("CoinTextRoot"));
		Run ("click", "wait 3");
		int coins = int.Parse (Text ("CoinText"));
		Assert.InRange (coins, 30, 59);
		Assert.Equal (coins, Pref ("CoinDogRun"));
		Run ("click");
		Assert.Equal (coins.ToString (), Text ("CoinGuiText"));
		Assert.False (Shown ("PresentCameraObj"));
		Assert.True (Shown ("GachaButtonObj"));
	}

	[Fact]
	public void TheTimedPresentCountsDownThenGivesCoinsAndSetsTheNextTime ()
	{
		Start ("DogRun");
		Assert.Matches ("^00:0[23]:[0-9][0-9]$", Text ("AtText"));
		Assert.False (Shown ("PresentImageObj"));
		PlayerPrefs.SetString ("datetimeStringDogRun", DateTime.Now.AddSeconds (2).ToBinary ().ToString ());
		PlayerPrefs.Save ();
		Start ("DogRun");
		Assert.Matches ("^00:00:0[0-2]$", Text ("AtText"));
		Assert.False (Shown ("PresentImageObj"));
		System.Threading.Thread.Sleep (2000);
		Run ("wait 0.1");
		Assert.Equal ("PresentTime", Text ("AtText"));
		Assert.True (Shown ("PresentImageObj"));
		Run ("call GachaScript.PushGachaButton", "call GachaScript.PushGachaCloseButton");
		Assert.True (Shown ("PresentButtonObj"));
		Run ("call GachaScript.PushPresentButton");
		Assert.True (Shown ("PresentCameraObj"));
		Run ("click", "wait 3", "click");
		Assert.InRange (Pref ("CoinDogRun"), 30, 59);
		Assert.Equal (1, Pref ("ItemKeyDogRun"));
		Assert.Matches ("^00:0[23]:[0-9][0-9]$", Text ("AtText"));
		Assert.False (Shown ("PresentImageObj"));
	}

	[Theory]
	[InlineData (2, "00:09:")]
	[InlineData (4, "00:59:")]
	[InlineData (9, "19:59:")]
	public void EachPresentWaitsLongerThanTheLast (int itemKey, string wait)
	{
		StartWith ("DogRun", ("ItemKeyDogRun", itemKey));
		Run ("call GachaScript.SetPresentSpan");
		Assert.StartsWith (wait, Text ("AtText"));
		Assert.Equal (itemKey + 1, Pref ("ItemKeyDogRun"));
	}

	[Fact]
	public void TheGoalStageExplainsItselfOnceAndStopsAtTheGoal ()
	{
		StartWith ("DogGoal", ("SetumeiOpenChristmasHouse", 1));
		Assert.True (Shown ("SetumeiObj"));
		Assert.StartsWith ("遊び方", Text ("SetumeiText"));
		Assert.Equal (0, Pref ("SetumeiOpenChristmasHouse"));
		Assert.False (Shown ("GachaRoot"));
		Run ("call DogGui.PushSetumeiOKButton", "tap PlayerButton", "wait 25");
		Assert.False (Shown ("SetumeiObj"));
		Run ("hit GoalObj(Clone)");
		Assert.False (Shown ("PlayerButton"));
		Run ("wait 3");
		Assert.True (Shown ("GoalImageObj"));
		Assert.Equal (0f, Time.timeScale);
		int metres = Metres ("ScoreText");
		Assert.Equal (metres, Pref ("TopScoreChristmasHouse"));
		Run ("wait 1");
		Assert.Equal (metres, Metres ("ScoreText"));
		Run ("call DogGui.PushRetryButton");
		Assert.Contains ("scene: DogGoal\nscene: DogGoal", Printed.Replace ("\r", ""));
		Assert.False (Shown ("SetumeiObj"));
		Run ("call DogGui.PushHomeButton");
		Assert.Contains ("scene: Room", Printed);
	}
}
