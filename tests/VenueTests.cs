/*
 * Plays the club venue, which the constructor enters from the menu, through swipes, scored coins,
 * misses and panel buttons. It then checks scores, prefs, panels, animator flags, time scale and
 * logged sounds. Throw presses, moves the mouse to the given point, waits 0.1 s and releases. A 4
 * s wait lets a thrown coin return to the hand before the next throw. Score drops coins into the
 * glass one at a time, so milestone panels appear at running totals.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class VenueTests : GameTest
{
	public VenueTests() => Play("call Menu OnLevel1", "wait 0.1");

	[Fact]
	public void SwipeThrowsTheCoinAndItRespawns()
	{
		Throw();
		Play("wait 0.02");
		Assert.True(Obj("Coin").activeSelf);
		Assert.False(Obj("hand").activeSelf);
		Assert.False(Obj("swipeHand").activeSelf);
		Assert.True(Get<Rigidbody>("Coin").velocity.z > 0);
		Assert.True(Get<AudioSource>("jump").isPlaying);
		// Four seconds is the respawn time the other throw tests wait out before throwing again.
		Play("wait 4");
		Assert.True(Obj("inhandCoin").activeSelf);
		Assert.False(Obj("Coin").activeSelf);
	}

	[Fact]
	public void ShortSwipeDoesNotThrowAndSidewaysAddsSpin()
	{
		// Ending at y 150 instead of 300 is too short to throw. The straight default swipe gives
		// no sideways speed, while ending 60 px to the right gives a positive x speed.
		Throw(400, 150);
		Assert.False(Obj("Coin").activeSelf);
		Throw();
		Play("wait 4");
		Throw();
		Assert.Equal(0, Get<Rigidbody>("Coin").velocity.x, 3);
		Play("wait 4");
		Throw(460);
		Assert.True(Get<Rigidbody>("Coin").velocity.x > 0);
	}

	[Fact]
	public void CoinInTheGlassScoresAndCheers()
	{
		Score(1);
		Assert.Equal("SCORE: 1", Get<Text>("score").text);
		Assert.Equal("HIGHSCORE: 1", Get<Text>("highscore").text);
		Assert.True(Obj("GreatText").activeSelf);
		Assert.True(Get<Animator>("singer").GetBool("Point"));
		Assert.True(Get<AudioSource>("cheers").isPlaying);
		Assert.True(Get<AudioSource>("Glass").isPlaying);
		// A napkin in the glass does not count: Current stays at 1.
		Play("call Glass OnTriggerEnter Napkin");
		Assert.Equal(1, Pref("Current"));
		// The second coin shows AwesomText instead of GreatText. 2.1 s later the singer's Point
		// flag has cleared and the background song plays.
		Score(1);
		Assert.True(Obj("AwesomText").activeSelf);
		Play("wait 2.1");
		Assert.False(Get<Animator>("singer").GetBool("Point"));
		Assert.True(Get<AudioSource>("songBG").isPlaying);
	}

	[Fact]
	public void EachVenueKeepsItsOwnBest()
	{
		// Score1 and Score2 are kept apart: level 2 starts at 0, and its 2 coins leave Score1 at
		// 5, which level 1 shows again.
		PlayerPrefs.SetInt("Score1", 5);
		Play("call UI OnHome", "wait 0.1", "call Menu OnLevel2", "wait 0.1");
		Assert.Equal("HIGHSCORE: 0", Get<Text>("highscore").text);
		Score(2);
		Assert.Equal((2, 5), (Pref("Score2"), Pref("Score1")));
		Play("call UI OnHome", "wait 0.1", "call Menu OnLevel1", "wait 0.1");
		Assert.Equal("HIGHSCORE: 5", Get<Text>("highscore").text);
		Score(1);
		Assert.Equal("SCORE: 1", Get<Text>("score").text);
	}

	[Fact]
	public void ClubProgressionUnlocksTheCafe()
	{
		// Milestones at running totals: 3 coins bring the congrats panel and 5 more (8) the
		// sub-level panel. After that, 3 more (11) bring congrats again, 3 more (14) almost there,
		// and 3 more (17) completion, which sets timeScale to 0.
		Score(3);
		Assert.True(Obj("congratsPannel").activeSelf);
		Play("call CheckBallPass OnCongratsOK");
		Assert.True(Obj("jug").activeSelf);
		Score(5);
		Assert.True(Obj("subLevelComplete").activeSelf);
		Play("call CheckBallPass OnSubLevelCongratsOK");
		Assert.True(Obj("clubPrefab").activeSelf);
		Assert.Contains("Facebook interstitial shown", Log);
		Score(3);
		Play("call CheckBallPass OnCongratsOK");
		Assert.True(Obj("pinkGlass").activeSelf);
		Score(3);
		Assert.True(Obj("almostTherePannel").activeSelf);
		Score(3);
		Assert.True(Obj("LevelComplete").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Play("call CheckBallPass OnLvlCompleteClubOK", "wait 0.1");
		Assert.Equal(1, Pref("Level2Clear"));
		Assert.Equal("CafeLevel", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MilestonesWaitForTheirItemStage()
	{
		// Without the OK buttons the stage does not advance. After 17 coins in all, only the
		// sub-level panel shows and time keeps running.
		Score(3);
		Obj("congratsPannel").SetActive(false);
		Score(14);
		Assert.True(Obj("subLevelComplete").activeSelf);
		Assert.False(Obj("congratsPannel").activeSelf);
		Assert.False(Obj("almostTherePannel").activeSelf);
		Assert.False(Obj("LevelComplete").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CafeCompleteUnlocksTheCarnivalOrStays()
	{
		// Cancel leaves the game in MainScene with Level3Clear and Level3 set to 1, while OK loads
		// the Carnival.
		Play("call CheckBallPass OnLvlCompltCafeCancel", "wait 0.1");
		Assert.Equal((1, 1), (Pref("Level3Clear"), Pref("Level3")));
		Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
		Play("call CheckBallPass OnLvlCompleteCafeOK", "wait 0.1");
		Assert.Equal("Carnival", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MissedThrowOffersTheVideo()
	{
		// A scored throw comes first. The next throw gets no coin in within 4.1 s, which resets
		// the text, written as Score: 0, and offers the video. Watching the video restores SCORE:
		// 1.
		Throw();
		Score(1);
		Play("wait 4");
		Throw();
		Play("wait 4.1");
		Assert.Equal("Score: 0", Get<Text>("score").text);
		Assert.True(Obj("videoPanel").activeSelf);
		Play("call Move OnWatchUs", "wait 0.1");
		Assert.Equal("SCORE: 1", Get<Text>("score").text);
		Assert.False(Obj("videoPanel").activeSelf);
		// With the rewarded-video network at no fill, the offer falls back to another network and
		// still restores the score.
		Environment.SetEnvironmentVariable("ADS_NO_FILL", "unity");
		Throw();
		Play("wait 4.1", "call Move OnWatchUs", "wait 0.1");
		Assert.Contains("Facebook rewarded video shown", Log);
		Assert.Equal("SCORE: 1", Get<Text>("score").text);
	}

	[Fact]
	public void TheVideoOfferRunsOutOrIsCancelled()
	{
		Throw();
		Score(1);
		Play("wait 4");
		Throw();
		// Waiting 4 s and then 5.1 s past the miss lets the offer run out: the panel closes and
		// the watchTime slider ends at 5.
		Play("wait 4", "wait 5.1");
		Assert.False(Obj("videoPanel").activeSelf);
		Assert.Equal(5, Get<Slider>("watchTime").value);
		Throw();
		Score(1);
		Play("wait 4");
		Throw();
		// Cancelling the offer resets Current to 0 and clears the panel flag.
		Play("wait 4.1", "call Move OnWatchVideoCancel", "wait 1");
		Assert.Equal(0, Pref("Current"));
		Assert.False(Get<Move>("Move").isWatchVideoPanel);
		Assert.False(Obj("videoPanel").activeSelf);
	}

	[Fact]
	public void MissedCoinIsBooed()
	{
		// A booed coin sets Missed, plays the boo and stops the song until 2.1 s later.
		Play("call Boo OnTriggerEnter Coin");
		Assert.True(Get<Animator>("singer").GetBool("Missed"));
		Assert.True(Get<AudioSource>("boo").isPlaying);
		Assert.False(Get<AudioSource>("songBG").isPlaying);
		Play("wait 2.1");
		Assert.False(Get<Animator>("singer").GetBool("Missed"));
		Assert.True(Get<AudioSource>("songBG").isPlaying);
	}

	[Fact]
	public void OutsideTheClubBooingStartsOncePerSecondAtMost()
	{
		// Traced: a boo at 0 s plays, one at 0.5 s does not, and one at 1.1 s plays again, giving
		// two lines.
		Play("load CafeLevel", "call Boo OnTriggerEnter Coin", "wait 0.5", "call Boo OnTriggerEnter Coin");
		Assert.Equal(1, Count("boo sound played"));
		Play("wait 0.6", "call Boo OnTriggerEnter Coin");
		Assert.Equal(2, Count("boo sound played"));
	}

	[Fact]
	public void PauseResumeHomeRestart()
	{
		// Pausing stops time and shows an interstitial. Restarting clears AwesomText, so the next
		// coin shows GreatText again, and going home leaves time at 1.
		Play("call UI OnPause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Obj("pausePanel").activeSelf);
		Assert.Contains("Facebook interstitial shown", Log);
		Play("call UI OnResume");
		Assert.Equal(1, Time.timeScale);
		Score(2);
		Play("call UI OnRestart", "wait 0.1");
		Assert.False(Obj("AwesomText").activeSelf);
		Score(1);
		Assert.Equal("SCORE: 1", Get<Text>("score").text);
		Assert.True(Obj("GreatText").activeSelf);
		Play("call UI OnHome", "wait 0.1");
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SoundEffects()
	{
		PlayerPrefs.SetFloat("sound", 0.2f);
		Play("call HandTrigger OnTriggerEnter inhandCoin");
		// One enter followed by two stays plays coinToss once.
		Play("call HandTrigger OnTriggerStay inhandCoin", "call HandTrigger OnTriggerStay inhandCoin");
		Assert.True(Get<Animation>("hand").isPlaying);
		Assert.Equal(1, Count("coinToss sound played"));
		Throw();
		Play("wait 0.1", "call Coin OnCollisionEnter Floor");
		// The bounce volume is speed / 13 × the sound pref: a speed of 6.5 with a pref of 0.2
		// gives 0.1.
		Assert.Equal(Get<Rigidbody>("Coin").velocity.magnitude / 13f * 0.2f, Get<AudioSource>("Coin").volume, 3);
		Play("load MainMenu", "call MenuCoin OnTriggerEnter Coin");
		Assert.False(Get<AudioSource>("coinToss").isPlaying);
		// The menu coin plays for the lowercase name coin but not for Coin.
		Play("call MenuCoin OnTriggerEnter coin");
		Assert.True(Get<AudioSource>("coinToss").isPlaying);
	}

	[Fact]
	public void ClubLightsAlternateAndTheBounceAnimates()
	{
		Assert.True(Obj("spotLghtgreen").activeSelf);
		Assert.True(Get<Animation>("discoBall").isPlaying);
		// Ten seconds is enough for each spotlight to be shown at least twice.
		Play("wait 10");
		Assert.True(Count("spotLghtPurple shown") >= 2);
		Assert.True(Count("spotLghtgreen shown") >= 2);
		Play("call Bounce OnTriggerEnter Coin", "wait 0.1");
		Assert.True(Get<Animation>("BounceRoot").isPlaying);
	}

	[Fact]
	public void OlderThrowButtonRespawnsInALane()
	{
		// The older throw button throws upward even with the 150 px swipe that Move rejects. After
		// 4 s, the button and the coin each sit in one of three lanes.
		Play("call ThrowOld pointerDown", "mouse 400 150", "wait 0.1", "call ThrowOld pointerUp");
		Assert.True(Get<Rigidbody>("Coin").velocity.y > 0);
		Play("wait 4");
		Assert.Contains(Obj("ThrowOld").transform.localPosition.x, new[] { -269f, 22.6f, 282f });
		Assert.Contains(Obj("Coin").transform.position.x, new[] { -3.4f, -1f, 1.5f });
	}
}
