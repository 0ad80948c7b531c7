/*
 * Checks the second and third venues, the ad fallbacks and a separate court scene by playing
 * commands and reading objects, animator flags, prefs and log lines. ADS_NO_FILL, cleared by the
 * base constructor, names the ad networks that give no fill. CourtTests loads Court in its
 * constructor, so its tests start there instead of at the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OtherVenueTests : GameTest
{
	[Fact]
	public void WaitressWalksTurnsAndReacts()
	{
		Play("call Menu OnLevel2", "wait 0.1");
		var waitress = Obj("Waitress").transform;
		var x = waitress.position.x;
		Play("wait 1");
		// Precision 1 compares to one decimal: she walks about 4 units along x in one second.
		Assert.Equal(x + 4, waitress.position.x, 1);
		Play("call RightEnd OnTriggerEnter Waitress");
		Assert.False(waitress.gameObject.activeSelf);
		// She is back after 4.1 s, and RightEnd stays off afterwards.
		Play("wait 4.1");
		Assert.True(waitress.gameObject.activeSelf);
		Assert.False(Obj("RightEnd").activeSelf);
		x = waitress.position.x;
		Play("call Waitress OnCollisionEnter Coin", "wait 1");
		Assert.True(Get<Animator>("Waitress").GetBool("Hit2"));
		Assert.Contains("heyyy sound played", Log);
		// Hit by a coin, she stands still for that second. Three seconds later Hit2 clears and she
		// has walked to a lower x.
		Assert.Equal(x, waitress.position.x);
		Play("wait 3");
		Assert.False(Get<Animator>("Waitress").GetBool("Hit2"));
		Assert.True(waitress.position.x < x);
	}

	[Fact]
	public void CarnivalStagesAndCups()
	{
		PlayerPrefs.SetInt("Level3", 1);
		Play("load Carnival", "call Cup1 OnTriggerEnter Coin", "wait 2.1");
		Assert.Equal(Obj("Cup2").transform.position, Obj("Goal").transform.position);
		Assert.Equal(Obj("Cup2").transform.position, Obj("water").transform.position);
		// Traced: 3 coins bring the jug, 5 more (8) the club and 3 more (11) the pink glass. Then
		// 3 more (14) bring the almost-there panel and 3 more (17) completion, yet Score and
		// Current end at 6, not 17.
		Score(3, "Goal");
		Play("wait 1.1");
		Assert.True(Obj("jug").activeSelf);
		Assert.Equal(0, Pref("Current"));
		Score(5, "Goal");
		Assert.True(Obj("clubPrefab").activeSelf);
		Score(3, "Goal");
		Play("wait 1.1");
		Assert.True(Obj("pinkGlass").activeSelf);
		Score(3, "Goal");
		Assert.True(Obj("almostTherePannel").activeSelf);
		Score(3, "Goal");
		Assert.True(Obj("LevelComplete").activeSelf);
		Assert.Equal((6, 6), (Pref("Score"), Pref("Current")));
		Assert.Equal("SCORE: 6", Get<Text>("score").text);
	}

	[Fact]
	public void BannerAndInterstitialsShowAndReload()
	{
		Play("call Menu OnLevel1", "wait 0.1", "call Ads showBanner", "wait 0.02", "call Ads hideBanner");
		Assert.Contains("Facebook banner shown at TOP", Log);
		Assert.Contains("Facebook banner hidden", Log);
		// Both interstitials, 0.02 s apart, are shown, so another loads after the first. Count
		// matches whole trimmed lines.
		Play("call Ads ShowInterstitialFacebook", "wait 0.02", "call Ads ShowInterstitialFacebook");
		Assert.Equal(2, Count("Facebook interstitial shown"));
	}

	[Fact]
	public void AdsFallBackToAdMobThenToNothing()
	{
		System.Environment.SetEnvironmentVariable("ADS_NO_FILL", "facebook");
		Play("call Menu OnLevel1", "wait 0.1", "call Ads showBanner", "wait 0.04", "call Ads ShowInterstitialFacebook");
		Assert.Contains("AdMob banner shown", Log);
		Assert.Equal(1, Count("AdMob interstitial shown"));
		System.Environment.SetEnvironmentVariable("ADS_NO_FILL", "facebook,admob");
		// With both networks at no fill, no further interstitial is shown and the not-ready line
		// is logged.
		Play("load MainScene", "wait 0.1", "call Ads ShowInterstitialFacebook");
		Assert.Equal(1, Count("AdMob interstitial shown"));
		Assert.Contains("Interstitial is not ready yet", Log);
	}
}

public class CourtTests : GameTest
{
	public CourtTests() => Play("load Court");

	[Fact]
	public void CrestMenuHoversAndStartsTheGame()
	{
		// Two hovers play the hover sound once.
		Play("call Crest3 OnMouseOver", "call Crest3 OnMouseOver");
		Assert.Equal(Color.green, Get<Renderer>("Crest3").material.color);
		Assert.Equal(1, Count("MainCamera sound hover played at 0.5"));
		Play("call Crest3 OnMouseExit", "call Button21 OnMouseOver", "call Button21 OnMouseExit", "call Button21 OnMouseDown");
		Assert.Equal(Color.grey, Get<Renderer>("Crest3").material.color);
		Assert.Equal(Color.white, Get<Renderer>("Button21").material.color);
		Assert.Contains("menuEntero animation MenuAIns played", Log);
		var crest = Get<TeamSelection>("Crest5");
		Play("call Crest5 OnMouseDown", "wait 0.02");
		Assert.False(crest.menuEntero);
		Assert.Null(Camera.main);
		Assert.True(Get<HUD>("HUD").GameStarted);
		Assert.Same(crest.escudoUnico, Get<HUD>("HUD").escudo);
		Assert.True(crest.player.activeSelf);
	}

	[Fact]
	public void BasketsScoreTwoInsideTheZoneAndThreeOutside()
	{
		// Inside TwoPointZone a basket is worth 2, and after the player leaves it is worth 3, so
		// the scoreboard reads 2 and then 5.
		Play("call EntryTrigger OnTriggerEnter Ball", "call ScoreTrigger OnTriggerEnter Ball");
		Assert.Equal("DOBLE +2", Get<Text>("HUD").text);
		Assert.Equal("2", Get<Text>("Scoreboard").text);
		Assert.True(Get<AudioSource>("ScoreTrigger").isPlaying);
		Play("call TwoPointZone OnTriggerExit Player", "call EntryTrigger OnTriggerEnter Ball", "call ScoreTrigger OnTriggerEnter Ball");
		Assert.Equal("TRIPLE +3", Get<Text>("HUD").text);
		Assert.Equal("5", Get<Text>("Scoreboard").text);
	}

	[Fact]
	public void OnlyTheBallThroughBothTriggersScores()
	{
		// The ScoreTrigger-first hit and the coin leave the scoreboard empty. One entry followed
		// by two ScoreTrigger hits adds 2 once, not 4.
		Play("call ScoreTrigger OnTriggerEnter Ball", "call EntryTrigger OnTriggerEnter Coin", "call ScoreTrigger OnTriggerEnter Coin");
		Assert.Equal("", Get<Text>("Scoreboard").text);
		Play("call EntryTrigger OnTriggerEnter Ball", "call ScoreTrigger OnTriggerEnter Ball", "call ScoreTrigger OnTriggerEnter Ball");
		Assert.Equal("2", Get<Text>("Scoreboard").text);
	}
}
