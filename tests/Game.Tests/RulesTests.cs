/*
 * Checks game rules directly: stored GameData values, the level timer table, the score formula, ad
 * cooldowns, store item numbers and pop-up layouts. Each test starts from the base class's reset
 * engine and cleared flags.
 */
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	[Fact]
	public void GameDataStoredKeyRules()
	{
		Assert.Equal(1, GameData.GetLevel());
		// A level or vehicle number below 1 reads back as 1.
		GameData.SetLevel(0);
		Assert.Equal(1, GameData.GetLevel());
		GameData.SetVehicleNo(0);
		Assert.Equal(1, GameData.GetVehicleNo());
		// Level 1, any lower level and vehicle numbers up to 1 count as unlocked in every mode;
		// unlocks are kept per mode, so level 2 in mode 2 leaves mode 1 locked.
		Assert.True(GameData.IsLevelUnlock(1, 2) && GameData.IsLevelUnlock(-3, 1) && GameData.IsVehicleUnlock(0, 2));
		Assert.False(GameData.IsLevelUnlock(2, 1) || GameData.IsVehicleUnlock(2, 1));
		GameData.UnlockLevel(2, 2);
		Assert.True(GameData.IsLevelUnlock(2, 2));
		Assert.False(GameData.IsLevelUnlock(2, 1));
		// Steering reads −1 when unset, and 0 is ignored, so only a later nonzero value is stored.
		Assert.Equal(-1, GameData.SteeringPos());
		GameData.ChangeSteeringTo(0);
		Assert.Equal(-1, GameData.SteeringPos());
		GameData.ChangeSteeringTo(2);
		Assert.Equal(2, GameData.SteeringPos());
		// Writing "True" through these setters, or straight into a PlayerPrefs key, does not read
		// back as true, so the stored format differs from that string.
		GameData.SetCanSavePlayerTo("True");
		JAllCalls.SetIsSignInGoogleCreditGet("True");
		PlayerPrefs.SetString("IsLevelUnlock3OfMode1", "True");
		Assert.False(GameData.canSavePlayer() || JAllCalls.IsSignInGoogleCreditGet() || GameData.IsLevelUnlock(3, 1));
		// Both calls reach the same value, as joining the number and then the kind gives "12x" in
		// both cases.
		GameData.SetAlreadyWatchVideo(1, 4, "2x");
		Assert.Equal(4, GameData.AlreadyWatchVideo(12, "x"));
	}

	[Theory]
	[InlineData(0, "2:24")]
	[InlineData(3, "2:59")]
	[InlineData(4, "3:59")]
	[InlineData(7, "3:39")]
	[InlineData(8, "3:19")]
	[InlineData(9, "4:39")]
	[InlineData(10, "5:59")]
	[InlineData(15, "4:39")]
	[InlineData(20, "4:59")]
	[InlineData(22, "5:39")]
	public void LevelTimeIsTheTableTimePlusTwoMinutes(int level, string shown)
	{
		// Each expected text is the clock shown just after the scene opens; levels 9 and 15 share
		// a value.
		GameData.SetLevel(level);
		Start("InGame");
		Assert.Equal(shown, Text("timerText"));
	}

	[Fact]
	public void ScoreIsSecondsTimesTwentyTimesStarsTimesTheVipFactorAndARescueCostsAStarDownToTwo()
	{
		GameData.SetLevel(1);
		Start("InGame");
		Do("touch Rally1(Clone) OnTriggerEnter SavePoint");
		// Two crash rescues after the save point leave two stars, the lowest a rescue allows.
		for (int i = 0; i < 2; i++) Do("touch Rally1(Clone) OnCollisionEnter Obstacle", "wait 2", "send GameManager OnSaveMeCrash");
		Assert.Equal(2, GameData.starCollected);
		Do("wait 5.9", "send GameManager OnFinished", "wait 1");
		// The best is 10 × 20 × 2 × 1: ten seconds of play, 20 points per second, two stars and a
		// VIP factor of 1.
		Assert.Equal(10 * 20 * 2 * 1, GameData.GetLevelBest(1, 1));
		Assert.Equal(2, GameData.GetCurrentLevelStar(1, 1));

		Engine.LoadNow("Menu");
		JInApp.reportsPurchase = true;
		// Item 9 makes the player VIP, which sets the factor to 2 for the mode-2 run below.
		Do("wait 0.1", "send Menu PurchaseItem 9");
		GameData.SetMode(2);
		Engine.LoadNow("InGame");
		Do("wait 0.1", "touch Rally1(Clone) OnTriggerEnter SavePoint", "touch Rally1(Clone) OnCollisionEnter Obstacle", "wait 2",
			"send GameManager OnSaveMeCrash", "wait 2", "send GameManager OnFinished", "wait 1");
		// The mode-2 best is 5 × 20 × 3 × 2, and completing it unlocks level 2 in that mode only.
		Assert.Equal(5 * 20 * 3 * 2, GameData.GetLevelBest(1, 2));
		Assert.True(GameData.IsLevelUnlock(2, 2));
	}

	[Fact]
	public void AdSlotCooldownsAreKeptPerNetworkAndShared()
	{
		Start("Splash");
		// Start takes 2.6 s, so the menu slot is refused at 29.6 s and shown at 32.6 s, about 30 s
		// from launch.
		Do("wait 27", "send Ads ShowAd menu");
		Assert.Equal(0, Count("ShowInterstitialAd"));
		Do("wait 3", "send Ads ShowAd menu");
		Assert.Equal(1, Count("ShowInterstitialAd"));
		// The level-select slot is refused 29 s after the menu interstitial, so the interstitial
		// cooldown is shared between slots; at 31 s both slots show.
		Do("wait 29", "send Ads ShowAd levelsel");
		Assert.Equal(1, Count("ShowInterstitialAd"));
		Do("wait 2", "send Ads ShowAd levelsel", "send Ads ShowAd menu");
		Assert.Equal(3, Count("ShowInterstitialAd"));
		// The level-fail slot uses Advertisement.Show instead; it shows nothing at first and,
		// after 60 s, shows once for two calls.
		Do("send Ads ShowAd levelfail");
		Assert.Equal(0, Count("Advertisement.Show"));
		Do("wait 60", "send Ads ShowAd levelfail", "send Ads ShowAd levelfail");
		Assert.Equal(1, Count("Advertisement.Show rewardedVideo"));
	}

	[Fact]
	public void StorePurchasesGrantTheirItemByNumber()
	{
		Start("Menu");
		Do("send Menu OnPlayAtMenu", "wait 1");
		JInApp.reportsPurchase = true;
		// Items 4 to 8 are coin packs, matched in order with this array, so item 4 adds 15000.
		int[] packs = { 15000, 40000, 100000, 200000, 350000 };
		for (int item = 4; item <= 8; item++)
		{
			int before = Coins;
			Do("send Menu PurchaseItem " + item);
			Assert.Equal(before + packs[item - 4], Coins);
		}
		Do("send Menu PurchaseItem 1");
		Assert.True(JAdController.IsNoAdsPurchased());
		Do("send Menu PurchaseItem 2");
		Assert.True(GameData.IsLevelUnlock(19, 1) && GameData.IsLevelUnlock(19, 2));
		Assert.False(Obj("Level19/lockObj").activeSelf);
		Assert.Equal("你刚解锁了全部的关卡", PopUpMessage);
		// Item 3 unlocks all vehicles only after a short delay, so the check is repeated after 0.4
		// s.
		Do("send Menu PurchaseItem 3");
		Assert.False(GameData.IsVehicleUnlock(19, 2));
		Do("wait 0.4");
		Assert.True(GameData.IsVehicleUnlock(19, 1) && GameData.IsVehicleUnlock(19, 2));
		Do("send Menu PurchaseItem 9");
		Assert.True(GameData.IsVIP());
		int coins = Coins;
		// Once VIP, pack 4 pays double, 2 × 15000 = 30000.
		Do("send Menu PurchaseItem 4");
		Assert.Equal(coins + 30000, Coins);
	}

	[Fact]
	public void PopUpTextsAndButtonsFollowTheMessage()
	{
		Start("Menu");
		PopUpManager popUp = PopUpManager.instance;
		// A yes/no message shows only the yes and no buttons, and yes on this message posts to
		// Facebook.
		popUp.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.GetCoins_Succ);
		Assert.True(Obj("yesNoGroup").activeSelf && Obj("yesBtn").activeSelf && Obj("noBtn").activeSelf && !Obj("okGroup").activeSelf && !Obj("retryBtn").activeSelf);
		Assert.Equal("你想要获得更多免费金币吗 ?", Text("destBTxt"));
		popUp.yesBtn.onClick.Invoke();
		Assert.Contains("JFacebook.PostMsg", Log);

		// The ok layout hides the yes/no group and clears both description texts; the pop-up is
		// still shown half a second later.
		popUp.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.insufficentCoins);
		Assert.True(Obj("okGroup").activeSelf && !Obj("yesNoGroup").activeSelf && !Obj("yesBtn").activeSelf);
		Assert.Equal("", Text("destBTxt"));
		Assert.Equal("", Text("destTTxt"));
		Do("wait 0.5");
		Assert.True(Shown("PopUpManager"));

		popUp.SetMessage(PopUpManager.TypeOfButton.retry, PopUpManager.TypeOfMessage.pleaseWait);
		Assert.True(Obj("retryBtn").activeSelf && !Obj("okGroup").activeSelf);
		Assert.Equal("请稍候!", Text("destTTxt"));
		// Retry on the please-wait message closes the pop-up and moves the store page into view.
		popUp.retryBtn.onClick.Invoke();
		Do("wait 1");
		Assert.False(Shown("PopUpManager"));
		Assert.Equal(Vector3.zero, Obj("storePage").transform.localPosition);

		popUp.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.youtubsubsSucc);
		popUp.yesBtn.onClick.Invoke();
		// Even with the time scale at 0, closing sets the pop-up's scale to zero at once.
		Time.timeScale = 0;
		popUp.OnClosePopUP();
		Assert.Equal(Vector3.zero, popUp.transform.localScale);
	}
}
