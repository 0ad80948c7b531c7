/*
 * Drives the main menu, shop and options through typed commands, then checks the objects, prefs,
 * materials and log lines they leave. Purchases are finished by calling the Shop's ProcessPurchase
 * directly, since InitiatePurchase only declines here. Tests that set a pref then reload or wait
 * before asserting, so the game has a chance to read it.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuOpensTheVenues()
	{
		Play("call Menu OnPlay");
		Assert.True(Obj("levelSelection").activeSelf);
		Assert.False(Get<Animation>("Player").isPlaying);
		Play("call Menu OnLevelSelectionBack");
		Assert.True(Get<AudioSource>("mMBg").isPlaying);
		Assert.True(Get<Animation>("Player").isPlaying);
		Play("call Menu OnLevel3", "wait 0.1");
		Assert.Equal("Carnival", SceneManager.GetActiveScene().name);
		// Only the chosen venue's pref and CurrentReset become 1, while Level1 and Level2 stay 0.
		Assert.Equal((0, 0, 1, 1), (Pref("Level1"), Pref("Level2"), Pref("Level3"), Pref("CurrentReset")));
	}

	[Fact]
	public void VenueLocksFollowThePrefs()
	{
		var lvl2 = Get<Button>("lvl2");
		Assert.False(lvl2.interactable);
		// Both 1 and 2 unlock and 0 locks again, each seen after a 0.02 s wait, so the open menu
		// keeps reading this pref.
		PlayerPrefs.SetInt("Level2Clear", 1);
		Play("wait 0.02");
		Assert.True(lvl2.interactable);
		Assert.False(Obj("lockimg2").activeSelf);
		PlayerPrefs.SetInt("Level2Clear", 2);
		Play("wait 0.02");
		Assert.True(lvl2.interactable);
		PlayerPrefs.SetInt("Level2Clear", 0);
		Play("wait 0.02");
		Assert.False(lvl2.interactable);
		Assert.True(Obj("lockimg2").activeSelf);
	}

	[Fact]
	public void RateUsAndMoreAppsOpenTheStore()
	{
		Play("call Menu OnRateUs", "call Menu OnMoreApps");
		Assert.Contains("opened market://details?id=com.quavolio.flip.coin.expert", Log);
		Assert.Contains("opened https://play.google.com/store/apps/developer?id=QUAVOLIO+LLC", Log);
	}

	[Fact]
	public void CoinShopSellsOnlyThroughACompletedPurchase()
	{
		Play("call Menu OnGold", "call Shop BuyGoldCoin");
		Assert.True(Obj("buyGoldpanel").activeSelf);
		Assert.Contains("PurchaseFailureReason: PaymentDeclined", Log);
		Assert.Equal(0, Pref("GoldCoinBought"));
		// Called directly, as no purchase completes through the store. Afterwards the gold coin is
		// equipped and the shop shows its equip panel.
		Get<Purchaser>("Shop").ProcessPurchase(new PurchaseEventArgs(new Product("goldcoin")));
		Assert.Equal(1, Pref("GoldCoinEquiped"));
		Play("call Menu OnGold");
		Assert.True(Obj("equipGoldpanel").activeSelf);
		Play("call Shop OnShopGoldCoinEquip", "call Menu OnLevel1", "wait 0.1");
		Assert.Equal("gold", Get<Renderer>("Coin").material.name);
		Assert.Equal("gold", Get<Renderer>("inhandCoin").material.name);
	}

	[Fact]
	public void NoAdsPurchaseLocksItsButtonAndSkipsInterstitials()
	{
		Play("call Shop BuyNoAds");
		Assert.Equal(0, Pref("isAddspurchased"));
		Get<Purchaser>("Shop").ProcessPurchase(new PurchaseEventArgs(new Product("noads")));
		Assert.False(Get<Button>("ads").interactable);
		// With no-ads bought, cancelling the club-complete panel still clears level 2, and no
		// interstitial line is logged.
		Play("call Menu OnLevel1", "wait 0.1", "call CheckBallPass OnLvlCompltClubCancel");
		Assert.Equal(1, Pref("Level2Clear"));
		Assert.DoesNotContain("interstitial shown", Log);
	}

	[Fact]
	public void OptionsSoundPanelsAndReset()
	{
		PlayerPrefs.SetFloat("sound", 0.4f);
		// The scene is reloaded because the constructor started the menu before this pref was set.
		Play("load MainMenu");
		Assert.Equal(0.4f, Get<Slider>("soundSlider").value);
		Assert.Equal(0.4f, Get<AudioSource>("mMBg").volume);
		Play("call soundSlider set_value 0.7");
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("sound"));
		Assert.Equal(0.7f, Get<AudioSource>("coinToss").volume);
		// The 0.6 s waits let the panels' scale tweens finish before their scale is read.
		Play("call GameManager OnPlayButtonClicked", "wait 0.6");
		Assert.Equal(Vector3.zero, Obj("menuPanel").transform.localScale);
		Play("call GameManager OnOptionsButtonClicked");
		Assert.True(Obj("optionsPanel").activeSelf);
		Play("call GameManager OnBackButtonClicked");
		Assert.False(Obj("optionsPanel").activeSelf);
		PlayerPrefs.SetInt("Score1", 9);
		Play("call GameManager OnResetButtonClicked", "wait 0.6");
		Assert.Equal(Vector3.one, Obj("resetPanel").transform.localScale);
		// Declining keeps Score1 at 9, while confirming clears it to 0 and rewrites the high-score
		// text.
		Play("call GameManager OnResetNoButtonClicked", "wait 0.4");
		Assert.Equal(Vector3.zero, Obj("resetPanel").transform.localScale);
		Assert.Equal(9, Pref("Score1"));
		Play("call GameManager OnResetButtonClicked", "wait 0.6", "call GameManager OnResetYesButtonClicked");
		Assert.Equal(0, Pref("Score1"));
		Assert.Equal("Highscore: 0", Get<Text>("highScore").text);
	}
}
