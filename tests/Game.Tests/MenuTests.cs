/*
 * Checks the Menu scene's pages, locks, purchases and social rewards through host commands.
 * OpenLevels slides the level page in, and OpenCars also picks Level1 to reach car selection.
 * Pages move by local position: zero means on screen, while 7000 for the level page and 2500 for
 * the store mean moved off. Purchases are logged as unpaid unless JInApp.reportsPurchase is set,
 * which the base class clears before each test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	void OpenLevels() { Do("send Menu OnPlayAtMenu", "wait 1"); }
	void OpenCars() { OpenLevels(); Do("send Level1 OnClick", "wait 1"); }
	static Vector3 Position(string path) { return Obj(path).transform.localPosition; }

	[Fact]
	public void MenuOpensWithMusicCoinsTitleAdRotationAndShareButtons()
	{
		PlayerPrefs.SetString("Music", "On");
		GameData.SetCoins(120);
		Start("Menu");
		Do("wait 1");
		// With music On the background source is enabled, and the coin text shows the stored 120.
		Assert.True(Obj("bgSource").GetComponent<AudioSource>().enabled);
		Assert.Equal("120", Text("coinsTxt"));
		Assert.True(Shown("title_Menu") && Shown("rate_Menu"));
		Assert.True(Obj("whatsAppShare0").activeSelf);
		// The menu ad counter rises by one on each load, from 1 here to 2 after the reload below.
		Assert.Equal(1, Menu.countSBig);
		Do("wait 3");
		// About six seconds after launch, no interstitial has been shown yet because the menu slot
		// has a cooldown.
		Assert.DoesNotContain("ShowInterstitialAd", Log);

		// After 30 more seconds, reloading the menu shows the interstitial.
		Do("wait 30");
		Engine.LoadNow("Menu");
		Do("wait 3");
		Assert.Contains("JGoogleAds.ShowInterstitialAd", Log);
		Assert.Equal(2, Menu.countSBig);

		// Returning with "Com" opens the level page directly, hides the title and clears the
		// stored value, so the next load opens normally.
		GameData.SetComeFrom("Com");
		Engine.LoadNow("Menu");
		Do("wait 1");
		Assert.Equal(Vector3.zero, Position("levelSelectPage"));
		Assert.False(Shown("title_Menu"));
		Assert.Equal("", GameData.GetComeFrom());
	}

	[Fact]
	public void LevelSelectionSlidesInScrollsToTheSavedLevelAndCloses()
	{
		GameData.SetLevel(3);
		Start("Menu");
		OpenLevels();
		Assert.Equal(Vector3.zero, Position("levelSelectPage"));
		Assert.False(Shown("title_Menu"));
		// A saved level 3 scrolls the level list to x = −350.
		Assert.Equal(-350f, Obj("contentLevelSelection").GetComponent<RectTransform>().anchoredPosition.x);
		Assert.False(Obj("Level1/lockObj").activeSelf);
		Assert.True(Obj("Level2/lockObj").activeSelf);
		// A locked level shows how many videos are left to unlock it, here 2X.
		Assert.Equal("2X", Text("Level2/watchCountTxt"));

		Do("send Menu OnLevelSeletionClose", "wait 1.2");
		Assert.Equal(7000f, Position("levelSelectPage").x);
		Assert.True(Shown("title_Menu"));
	}

	[Fact]
	public void VideosChainUntilTheLevelUnlocks()
	{
		Start("Menu");
		OpenLevels();
		// Tapping a locked level starts a chain of videos: after 2 s it is still locked with 2X
		// left, and 3 s later it is unlocked and the video count for level 3 reads 3.
		Do("send Level3 OnClick", "wait 2");
		Assert.False(GameData.IsLevelUnlock(3, 1));
		Assert.Equal("2X", Text("Level3/watchCountTxt"));
		Do("wait 3");
		Assert.True(GameData.IsLevelUnlock(3, 1));
		Assert.False(Obj("Level3/lockObj").activeSelf);
		Assert.Equal("你刚解锁了一个新关卡", PopUpMessage);
		Assert.Equal(3, GameData.AlreadyWatchVideo(3, "Level"));
		Assert.Equal(Vector3.zero, Position("levelSelectPage"));

		// Level 4 unlocks the same way, whether or not the level before it is open.
		Do("send Level4 OnClick", "wait 2");
		Assert.False(GameData.IsLevelUnlock(4, 1));
		Do("wait 3");
		Assert.True(GameData.IsLevelUnlock(4, 1));
	}

	[Fact]
	public void PickingAnOpenLevelSavesItAndOpensCarSelectionWithTheDealEverySecondTime()
	{
		Start("Menu");
		OpenCars();
		// Picking an open level saves it, slides in the top bar and sets the camera animator Index
		// to 1.
		Assert.Equal(1, GameData.GetLevel());
		Assert.Equal(Vector3.zero, Position("topBa_Playerr"));
		Assert.Equal(1, Obj("MainCamera").GetComponent<Animator>().GetInteger("Index"));
		Assert.False(Shown("PopUpManager"));

		// The second pick after going back shows the deal popup; the base class sets
		// Menu.dealShowCount back to 0, so the first pick in each test shows none.
		Do("send Menu HandleBackEvent", "wait 1", "send Level1 OnClick", "wait 1");
		Assert.True(Shown("PopUpManager"));
		Assert.Equal("安全提示", PopUpTitle);
	}

	[Fact]
	public void CarSelectionBrowsesCarsAndModesAndIgnoresAQuickSecondTap()
	{
		Start("Menu");
		OpenCars();
		// Two taps with no wait between them advance only one car: car 2 is shown and car 3 is
		// not, because the second tap comes within the 0.4 s lock.
		Do("send Menu OnNextPlayer", "send Menu OnNextPlayer");
		Assert.True(Obj("RallyCar2").activeSelf);
		Assert.False(Obj("RallyCar3").activeSelf);
		// Car 2 costs 50000 or 6 videos, and is locked.
		Assert.Equal("50000", Text("priceText"));
		Assert.Equal("6X", Text("watchToUnlockCarNText"));
		Assert.True(Obj("lockItem").activeSelf);

		Do("wait 0.4", "send Menu OnPrePlayer");
		Assert.True(Obj("RallyCar1").activeSelf && !Obj("RallyCar2").activeSelf);
		Assert.True(Obj("unlockItem").activeSelf);

		// Switching to tab 2 shows the Retro cars and a message about the mode being locked.
		Do("wait 0.4", "send Menu OnTapCars 2");
		Assert.True(Obj("tapType2").activeSelf && !Obj("tapType1").activeSelf);
		Assert.True(Obj("messagePlayerUnlock").activeSelf);
		Assert.True(Obj("RetroCar1").activeSelf);

		// With level 5 of mode 1 unlocked the message is hidden, so the Retro mode's lock depends
		// on that level.
		GameData.UnlockLevel(5, 1);
		Do("wait 0.4", "send Menu OnNextPlayer");
		Assert.False(Obj("messagePlayerUnlock").activeSelf);
		Assert.True(Obj("RetroCar2").activeSelf && Obj("lockItem").activeSelf);
	}

	[Fact]
	public void BuyingACarTakesItsPriceAndUnlocksItInBothModes()
	{
		GameData.SetCoins(60000);
		Start("Menu");
		OpenCars();
		// Buying car 2 takes 60000 − 50000, leaving 10000, and unlocks it in both modes.
		Do("send Menu OnNextPlayer", "send Menu BuyCarusingCoins");
		Assert.Equal(10000, Coins);
		Assert.True(GameData.IsVehicleUnlock(2, 1) && GameData.IsVehicleUnlock(2, 2));
		Assert.Equal("你刚解锁了一辆新车", PopUpMessage);
		Assert.Equal("10000", Text("coinsTxt"));

		// Car 3 costs more than the remaining 10000, so nothing is taken and the not-enough-coins
		// message is shown.
		Do("wait 0.4", "send Menu OnNextPlayer", "send Menu BuyCarusingCoins");
		Assert.Equal(10000, Coins);
		Assert.False(GameData.IsVehicleUnlock(3, 1));
		Assert.Equal("兄弟你金币不太够啊", PopUpMessage);

		GameData.SetCoins(450000);
		// Starting from car 3, eleven more steps reach car 14, and buying it with 450000 leaves 0,
		// so that is its price.
		for (int car = 3; car < 14; car++) Do("wait 0.4", "send Menu OnNextPlayer");
		Do("send Menu BuyCarusingCoins");
		Assert.Equal(0, Coins);
		Assert.True(GameData.IsVehicleUnlock(14, 1));
	}

	[Fact]
	public void VideosChainUntilTheCarUnlocks()
	{
		Start("Menu");
		OpenCars();
		// The first video request shows the retry message, and the count stays at 6X until the
		// coin video has run.
		Do("send Menu OnNextPlayer", "send Menu OnWatchToUnlockCar");
		Assert.Equal("如果视频未加载,请点击重试\n", PopUpMessage);
		// After the coin video the car's counter reads 5X, so that video counts toward the car.
		Do("wait 1.2", "send Menu OnWatchToGetCoins", "wait 3");
		Assert.Equal("5X", Text("watchToUnlockCarNText"));
		// Once started, the car chain runs its videos back to back; the car is still locked after
		// 6 s and unlocked after 7.5 s.
		Do("send Menu OnWatchToUnlockCar", "wait 6");
		Assert.False(GameData.IsVehicleUnlock(2, 1));
		Do("wait 1.5");
		Assert.True(GameData.IsVehicleUnlock(2, 1));
		Assert.Equal("你刚解锁了一辆新车", PopUpMessage);
		Assert.True(Obj("unlockItem").activeSelf);
	}

	[Fact]
	public void PlayingSavesTheCarAndLoadsInGameButALockedCarGoesToTheStore()
	{
		Start("Menu");
		OpenCars();
		// Playing a locked car opens store item 3, which is logged as unpaid, and the menu stays
		// loaded.
		Do("send Menu OnNextPlayer", "wait 0.4", "send Menu OnPlayAt_Player");
		Assert.Contains("JInApp.PurchaseItem 3 not paid", Log);
		Do("wait 4");
		Assert.Equal("Menu", Scene);

		// Playing an open car saves its number, shows a loading page with a message and reaches
		// InGame after 3.6 s.
		Do("send Menu OnPrePlayer", "wait 0.4", "send Menu OnPlayAt_Player");
		Assert.Equal(1, GameData.GetVehicleNo());
		Assert.True(Obj("loadingPage").activeSelf);
		Assert.NotEqual("", Text("loadingMsg"));
		Do("wait 3.6");
		Assert.Equal("InGame", Scene);
		NoExceptions();
	}

	[Fact]
	public void ShopClosesBackToThePageItWasOpenedFrom()
	{
		Start("Menu");
		// Opening the shop from the title moves the store to zero and hides the title; closing
		// moves the store to x = 2500.
		Do("send Menu OnShop", "wait 1");
		Assert.Equal(Vector3.zero, Position("storePage"));
		Assert.False(Shown("title_Menu"));
		Do("send Menu OnShopClose", "wait 1");
		Assert.Equal(2500f, Position("storePage").x);
		Assert.True(Shown("title_Menu"));

		// Opened from the level page, the shop moves that page off to 7000 and brings it back on
		// close.
		OpenLevels();
		Do("send Menu OnShop", "wait 1");
		Assert.Equal(7000f, Position("levelSelectPage").x);
		Do("send Menu OnShopClose", "wait 1");
		Assert.Equal(Vector3.zero, Position("levelSelectPage"));
	}

	[Fact]
	public void BackButtonClosesThePageAndTheBackKeyTogglesTheExitPage()
	{
		Start("Menu");
		OpenLevels();
		Do("send Menu HandleBackEvent", "wait 1");
		Assert.True(Shown("title_Menu"));

		// With no exit page open, the back key calls the native exit, which shows up as a logged
		// Android call; with the exit page open, the key only closes it.
		Do("key escape");
		Assert.Contains("AndroidJavaClass com.example.ucpaysdk.PayManager.Exit", Log);
		Obj("Menu/exitPage").SetActive(true);
		Do("key escape");
		Assert.False(Obj("Menu/exitPage").activeSelf);
	}

	[Fact]
	public void CoinVideoGivesFiveHundredCoins()
	{
		Start("Menu");
		Do("send Menu OnWatchToGetCoins", "wait 2");
		Assert.Equal(500, Coins);
		Assert.Contains("Toast: Successfully get coins", Log);
		Assert.Equal("500", Text("coinsTxt"));
	}

	[Fact]
	public void DailyRewardSetsTheNextNoticeAndTweensThePageAgain()
	{
		Start("Menu");
		OpenLevels();
		GameData.SetCoins(75);
		Do("send Menu OnClaimDailyReward", "wait 0.5");
		// Claiming the daily reward schedules the next notice 86400 s, one day, ahead; the coin
		// text stays at 75 and the level page is moved back into view.
		Assert.Contains("SetDailyRewardNotification due in 86400 s", Log);
		Assert.Equal("75", Text("coinsTxt"));
		Assert.Equal(Vector3.zero, Position("levelSelectPage"));
	}

	[Fact]
	public void PurchasesGoToTheStoreWhichAnswersUnpaidUnlessATestMakesItReportOne()
	{
		Start("Menu");
		// By default each purchase is logged as unpaid and changes nothing; item 5 is the coin
		// purchase here.
		foreach (string buy in new[] { "OnNoAds", "OnVip", "OnUnlockVechiclePurchase", "OnCoinsPurchase" }) Do("send Menu " + buy);
		Assert.Contains("JInApp.PurchaseItem 5 not paid", Log);
		Assert.Equal(0, Coins);
		Assert.False(JAdController.IsNoAdsPurchased());

		JInApp.reportsPurchase = true;
		Do("send Menu OnNoAds");
		Assert.True(JAdController.IsNoAdsPurchased());
		Assert.Equal("成功购买无广告模式", PopUpMessage);
		// The coin callback adds 10500 to the empty balance and updates the coin text.
		Do("send Menu CallBackPurchasedCoins");
		Assert.Equal(10500, Coins);
		Assert.Equal("10500", Text("coinsTxt"));
		Do("send Menu CallBackUnlockAllVehiclePurchased");
		Assert.True(GameData.IsVehicleUnlock(19, 2));
	}

	[Fact]
	public void GoogleAndFacebookSignInGiveTheirBonusOnce()
	{
		Start("Menu");
		// Each sign-in pays 250 once and swaps its button to the sign-out sprite; signing in again
		// pays nothing.
		Do("send Menu SignInGoogle");
		Assert.Equal(250, Coins);
		Assert.Equal("signOutG", Obj("signGImage").GetComponent<Image>().sprite.name);
		Assert.Equal("首次登陆,你获得了250个金币的奖励", PopUpMessage);
		Do("send Menu SignInFacebook");
		Assert.Equal(500, Coins);
		Assert.Equal("signOutFb", Obj("signFImage").GetComponent<Image>().sprite.name);
		Do("send Menu SignInGoogle", "send Menu SignInFacebook");
		Assert.Equal(500, Coins);
	}

	[Fact]
	public void YouTubeSubscriptionRewardsOnceAndSwapsTheListForFreeCredit()
	{
		Start("Menu");
		Assert.True(Obj("youtubeSubs_LS").activeSelf && !Obj("freecredit_LS").activeSelf);
		Do("send Menu YouTubeScribeClick", "wait 1");
		// Subscribing opens the subscribe URL and pays 1000 once; the swapped list survives a
		// reload, so the flag is stored.
		Assert.Contains("OpenURL " + JAds.JAllIDS.youtubesubUrl, Log);
		Assert.Equal(1000, Coins);
		Assert.Equal("1000", Text("coinsTxt"));
		Assert.False(Obj("youtubeSubs_LS").activeSelf);
		Assert.True(Obj("freecredit_LS").activeSelf);
		Assert.Equal("你刚刚订阅成功,获得了1,000金币的奖励", PopUpMessage);
		Do("send Menu YouTubeScribeClick");
		Assert.Equal(1000, Coins);
		Do("send Menu FreeCredit");
		Assert.True(Obj("freeCreditPage").activeSelf);

		Engine.LoadNow("Menu");
		Do("wait 0.1");
		Assert.True(Obj("freecredit_LS").activeSelf && !Obj("youtubeSubs_LS").activeSelf);
	}

	[Fact]
	public void SharingPostsAndWhatsAppSharesGiveCoins()
	{
		Start("Menu");
		Do("send Menu OnShare");
		Assert.Contains("JFacebook.PostMsg", Log);
		// The post and the two WhatsApp shares together leave 1000 coins.
		Do("send Menu OnWhatsAppShareGroup", "send Menu OnWhatsAppShareNormal");
		Assert.Contains("OpenURL whatsapp://send?text=", Log);
		Assert.Equal(1000, Coins);
		Assert.Equal("1000", Text("coinsTxt"));
	}

	[Fact]
	public void RateMoreGamesLeaderboardAndAchievements()
	{
		Start("Menu");
		Do("send Menu OnRate", "send Menu OnMoreGame", "send Menu OnLeaderBoard", "send Menu OnAchievements");
		Assert.True(GameData.IsRated());
		Assert.Contains("OpenURL " + JAds.JAllIDS.moregameUrl, Log);
		Assert.Contains("JGameServices.ShowLeaderboard", Log);
		Assert.Contains("JGameServices.ShowAchievements", Log);
	}

	[Fact]
	public void SettingsCallTheNativePopupAndQuitEndsTheProgram()
	{
		Start("Menu");
		Do("send Menu OnSettingOpen");
		Assert.Contains("AndroidJavaClass com.renvetec.popuwindow.DialogUtils.ShowPopupWindow", Log);
		Do("send Menu OnQuit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void SoundStartsOnAndTogglesAndTheVipBadgeShowsNoVipWithoutThePurchase()
	{
		Start("Menu");
		// Sound reads as On without any setting, and toggling it stores Off and mutes the
		// listener.
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal("onTexture", Obj("SoundOnOff").GetComponent<Image>().sprite.name);
		Do("send SoundOnOff SwitchSound");
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("OffTexture", Obj("SoundOnOff").GetComponent<Image>().sprite.name);
		// The muted state holds across a reload, and toggling again brings the volume back to 1.
		Engine.LoadNow("Menu");
		Assert.Equal(0f, AudioListener.volume);
		Do("send SoundOnOff SwitchSound");
		Assert.Equal(1f, AudioListener.volume);
		// Without the VIP purchase the badge shows the noVip sprite.
		Assert.Equal("noVip", Obj("VipBonusImage").GetComponent<Image>().sprite.name);
	}
}
