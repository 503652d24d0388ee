/*
 * Drives the InGame scene through host commands and checks what the player sees and what GameData
 * stores. Play writes the level, vehicle, car mode and sound setting before Start passes through
 * Splash into InGame, so the scene reads those settings when it loads. Park and Complete are the
 * usual way to finish a level, and most tests build on them. The tests cover the timer and save-me
 * offers, parking, scoring and unlocks, rewards, crash rescue, pause, controls and the social and
 * store buttons.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InGameTests : GameTest
{
	/// <summary>
	/// The car spawned for vehicle 1 in mode 1, which are Play's defaults; a run with another
	/// vehicle or mode spawns another name, such as Rally3(Clone) for vehicle 3 or Retro3(Clone) in
	/// mode 2.
	/// </summary>
	const string Car = "Rally1(Clone)";

	/// <summary>
	/// The settings must be written before Start, because the scene takes the car and level from
	/// GameData as it loads.
	/// </summary>
	void Play(int level = 1, int vehicle = 1, int mode = 1)
	{
		GameData.SetLevel(level);
		GameData.SetVehicleNo(vehicle);
		GameData.SetCarMode(mode);
		PlayerPrefs.SetString("Sound", "On");
		Start("InGame");
	}

	/// <summary>
	/// Touching all three zones and then engaging the park gear begins the fill; the 4 s wait lets
	/// the parking image reach 1 and the completed panel open. With fewer zones, or after leaving
	/// one, nothing completes.
	/// </summary>
	void Park()
	{
		Do("touch ParkFront OnTriggerStay colBody", "touch ParkBack OnTriggerStay colBody", "touch ParkMiddle OnTriggerStay colBody",
			"send GameManager OnParkGear", "wait 4");
	}

	/// <summary>
	/// The extra 11 s lets the steps that follow the completed panel run, such as saving the score
	/// and stars, before a test reads them.
	/// </summary>
	void Complete() { Park(); Do("wait 11"); }
	static GameManager Game { get { return GameManager.instance; } }

	[Fact]
	public void LevelStartPlacesTheChosenCarAndStartsTheGame()
	{
		// Level 2 with vehicle 3 in mode 1: that level's root is shown while Level1 stays hidden,
		// and the car is placed at (200, 0, 0) and followed by the RCC camera.
		Play(2, 3);
		Assert.Equal("skybox1", RenderSettings.skybox.name);
		Assert.True(Obj("Level2").activeSelf && !Obj("Level1").activeSelf);
		GameObject car = Obj("Rally3(Clone)");
		Assert.Equal(new Vector3(200, 0, 0), car.transform.position);
		Assert.Same(car.transform, Object.FindObjectOfType<RCC_Camera>().playerCar);
		Assert.True(Obj("InGameContent0").activeSelf);
		Assert.False(Game.stopTimer);
		Assert.Null(Obj("PathCamera"));

		// Changing mode and level and reloading without Splash shows that the scene reads GameData
		// again on each load: mode 2 spawns the Retro car and level 3 uses the second skybox.
		GameData.SetCarMode(2);
		GameData.SetLevel(3);
		Engine.LoadNow("InGame");
		Do("wait 0.1");
		Assert.NotNull(Obj("Retro3(Clone)"));
		Assert.Equal("skybox2", RenderSettings.skybox.name);
		NoExceptions();
	}

	[Fact]
	public void TimerCountsDownTurnsRedAndOpensSaveMeAtZero()
	{
		Play();
		// After 170 s of play the clock reads 0:09 and is still white, so the red warning starts
		// only later within the last nine seconds.
		Do("wait 170");
		Assert.Equal("0:09", Text("timerText"));
		Assert.Equal(Color.white, Obj("timerText").GetComponent<Text>().color);
		Do("wait 6");
		Assert.Equal(Color.red, Obj("timerText").GetComponent<Text>().color);
		Assert.NotNull(Obj("BeapSound(Clone)"));
		Assert.False(Shown("saveMePanel"));
		Do("wait 6");
		// At zero the format becomes 00:00 rather than m:ss, the in-game controls are hidden and
		// the save-me panel opens.
		Assert.Equal("00:00", Text("timerText"));
		Assert.True(Shown("saveMePanel"));
		Assert.False(Obj("InGameContent0").activeSelf);
	}

	[Fact]
	public void SaveMeContinuesForCoinsOrAVideoAndCloseFailsTheLevel()
	{
		GameData.SetCoins(250);
		Play();
		// Continuing with coins takes 200 of the 250. The clock reads 0:58 after a 1.1 s wait, so
		// it restarts at about one minute.
		Do("wait 182", "send GameManager OnUseCoinsToContinue", "wait 1.1");
		Assert.Equal(50, Coins);
		Assert.False(Shown("saveMePanel"));
		Assert.Equal("0:58", Text("timerText"));
		Do("wait 56");
		Assert.Equal(Color.red, Obj("timerText").GetComponent<Text>().color);
		// In the red phase a new beep object is spawned again and again, so more than five are
		// counted after the 56 s.
		Assert.True(Engine.Objects.Count(g => g.name == "BeapSound(Clone)") > 5);

		// The second expiry finds only 50 coins, below the 200 price; a toast is logged and
		// nothing is taken, while the video continue still works.
		Do("wait 4", "send GameManager OnUseCoinsToContinue");
		Assert.Contains("Toast: Not Enough Coins", Log);
		Assert.Equal(50, Coins);
		Do("send GameManager OnWatchToContinue", "wait 1.1");
		Assert.False(Shown("saveMePanel"));

		// After a further 61 s the clock runs out again; closing the panel this time goes to the
		// failed page.
		Do("wait 61", "send GameManager OnCloseSaveMe", "wait 1.1");
		Assert.True(Shown("levelFailedObj"));
	}

	[Fact]
	public void ParkingInAllThreeTriggersWithTheParkGearCompletesTheLevelAndLeavingCancels()
	{
		Play();
		// Front and back zones with the gear are not enough: the parking image stays hidden until
		// the middle zone is touched too.
		Do("touch ParkFront OnTriggerStay colBody", "touch ParkBack OnTriggerStay colBody", "send GameManager OnParkGear");
		Assert.False(Obj("parkingImage").activeSelf);
		Do("touch ParkMiddle OnTriggerStay colBody", "send GameManager OnParkGear", "send GameManager OnParkGear", "wait 1");
		// Two gear presses and one second give a fill of 0.35, so the fill grows over time rather
		// than in one step.
		Assert.Equal(0.35f, Obj("parkingImage").GetComponent<Image>().fillAmount);
		// Leaving any zone mid-fill cancels: the image hides, the fill drops back to 0 and the
		// level stays open.
		Do("touch ParkBack OnTriggerExit colBody", "wait 4");
		Assert.False(Obj("parkingImage").activeSelf);
		Assert.Equal(0f, Obj("parkingImage").GetComponent<Image>().fillAmount);
		Assert.False(Obj("LevelCompletedPanel").activeSelf);

		Park();
		Assert.Equal(1f, Obj("parkingImage").GetComponent<Image>().fillAmount);
		Assert.True(Obj("LevelCompletedPanel").activeSelf);
	}

	[Fact]
	public void LevelCompletedUnlocksTheNextLevelAndSavesAndShowsTheScore()
	{
		Play();
		Do("wait 10");
		Complete();
		Assert.True(GameData.IsLevelUnlock(2, 1));
		// The expected best is written as seconds × 20 × stars, giving 14 × 20 × 3 = 840 for this
		// run, with the score and total texts showing the same value.
		Assert.Equal(14 * 20 * 3, GameData.GetLevelBest(1, 1));
		Assert.Equal("840", Text("scoreTxt"));
		Assert.Equal("840", Text("totalTxt"));
		Assert.Equal(3, GameData.GetCurrentLevelStar(1, 1));
		Assert.True(Obj("star2").activeSelf && Obj("ifNoVip").activeSelf && !Obj("ifVip").activeSelf && Obj("levelcleared").activeSelf);
		Assert.Contains("JGameServices.SubmitScore 840", Log);
		Assert.Contains("JGameServices.UnlockAchievement 1", Log);
		Assert.DoesNotContain("JGameServices.UnlockAchievement 8", Log);

		Engine.LoadNow("InGame");
		// The Finish trigger ignores an object tagged Obstacle and completes the level only for
		// colBody.
		Do("wait 0.1", "touch Finish OnTriggerEnter Obstacle", "wait 1");
		Assert.False(Obj("LevelCompletedPanel").activeSelf);
		Do("touch Finish OnTriggerEnter colBody", "wait 1");
		Assert.True(Obj("LevelCompletedPanel").activeSelf);
		// The second, faster run scores 120, so the best stays at the higher 840 while the total
		// adds both runs, 840 + 120 = 960.
		Assert.Equal(840, GameData.GetLevelBest(1, 1));
		Assert.Equal(840 + 120, GameData.GetTotalScore());
	}

	[Fact]
	public void NextLevelOffersLuckyBoxesAndHomeOrRetryLeave()
	{
		Play();
		Complete();
		// Next level saves level 2 and marks the menu return as "Com", then slides the lucky-box
		// panel into view at x = 0.
		Do("send GameManager OnPlayCom", "wait 1.1");
		Assert.Equal(2, GameData.GetLevel());
		Assert.Equal("Com", GameData.GetComeFrom());
		Assert.Equal(0f, Obj("luckyPanel").transform.localPosition.x);
		// Opening box 2 pays 30 coins and hides the other boxes, so only one can be picked.
		Do("send GameManager ShowRewards 2");
		Assert.Equal(30, Coins);
		Assert.False(Obj("luckyBox1").activeSelf || Obj("luckyBox3").activeSelf);
		Assert.True(Obj("luckyBtn0").activeSelf);
		Do("send GameManager OnLucky", "wait 5.2");
		Assert.Equal("Menu", Scene);

		Engine.LoadNow("InGame");
		Do("wait 0.1");
		Complete();
		// The retry and home waits (4.6 s and 5.2 s) are the delays before the scene changes;
		// shorter waits would find the old scene still loaded.
		Do("send GameManager OnRetryCom", "wait 4.6");
		Assert.Equal("InGame", Scene);
		Assert.False(Obj("LevelCompletedPanel").activeSelf);
		Complete();
		Do("send GameManager OnHomeCom", "wait 5.2");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void MinuteRewardXCoinsAndTheBoxThatOpensAll()
	{
		Play();
		Complete();
		// Setting the start time a minute back makes a full minute of play seem to have passed,
		// which brings up the minute-reward offer on the next page.
		GameData.startTime = -60;
		Do("send GameManager OnPlayCom", "wait 0.6");
		Assert.True(Shown("minutesRewards"));
		Do("send GameManager OnClaim10Min", "wait 2.2");
		Assert.Equal(100, Coins);
		Assert.Equal(0f, Obj("luckyPanel").transform.localPosition.x);
		// The multiplied claim pays out only after a delay: the balance is still 100 straight away
		// and reaches 300, 200 more, three seconds later.
		Do("send GameManager XCoinsClaim");
		Assert.Equal(100, Coins);
		Do("wait 3");
		Assert.Equal(300, Coins);

		// Box 3 opens every reward but pays nothing, so the coins stay at 300 and the try-again
		// text and button appear.
		Do("send GameManager ShowRewards 3", "wait 3.3");
		Assert.Equal(300, Coins);
		Assert.True(Obj("rewardNo1").activeSelf && Obj("rewardNo2").activeSelf && Obj("unluckyBtn0").activeSelf);
		Assert.Equal("祝你下次好运", Text("textForBetterThenNExtTime"));
		Do("send GameManager OnUnlucky", "wait 5.2");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void CrashFailsTheLevelOrOffersRescueAfterASavePoint()
	{
		Play();
		// Without a save point a crash goes straight to the failed page after about three seconds.
		Do("touch " + Car + " OnCollisionEnter Obstacle", "wait 3.1");
		Assert.True(Shown("levelFailedObj"));

		Engine.LoadNow("InGame");
		// Reaching the save point stores the rescue flag and hides the save point object.
		Do("wait 0.1", "touch " + Car + " OnTriggerEnter SavePoint");
		Assert.True(GameData.canSavePlayer());
		Assert.False(Obj("SavePoint").activeSelf);
		Do("touch " + Car + " OnCollisionEnter Obstacle", "wait 3.1");
		Assert.True(Shown("saveMeCrash"));
		Do("send GameManager OnSaveMeCrash", "wait 1.1");
		Assert.False(Shown("saveMeCrash"));
		// The rescue places the car at (150, 5, 40) and takes one of the three stars.
		Assert.Equal(new Vector3(150, 5, 40), Obj(Car).transform.position);
		Assert.Equal(2, GameData.starCollected);
		// A second rescue keeps the count at 2, so the stars never drop below two.
		Do("touch " + Car + " OnCollisionEnter Obstacle", "wait 3.1", "send GameManager OnSaveMeCrash");
		Assert.Equal(2, GameData.starCollected);
		// Refusing the rescue ends in the failed page instead.
		Do("touch " + Car + " OnCollisionEnter Obstacle", "wait 3.1", "send GameManager OnCancleSaveMeCrash", "wait 1.1");
		Assert.True(Shown("levelFailedObj"));
		NoExceptions();
	}

	[Fact]
	public void LevelFailedPageRetriesOrGoesHome()
	{
		Play();
		Do("touch " + Car + " OnCollisionEnter Obstacle", "wait 3.1", "send GameManager OnRetryFail", "wait 4.6");
		Assert.Equal("InGame", Scene);
		Assert.False(Shown("levelFailedObj"));
		Do("touch " + Car + " OnCollisionEnter Obstacle", "wait 3.1", "send GameManager OnHomeFail", "wait 5.2");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void PauseFreezesTimeAndSoundUntilResumeHomeOrRetry()
	{
		Play();
		Do("send GameManager OnPauseBtn");
		// With the game paused, Time.time does not move during the 2 s wait and the listener
		// volume is 0.
		float paused = Time.time;
		Do("wait 2");
		Assert.Equal(paused, Time.time);
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Obj("pausePanel").activeSelf);
		// The back key resumes the game, restoring time scale and volume; pressing it again pauses
		// once more.
		Do("key escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(Obj("pausePanel").activeSelf);
		Do("key escape");
		Assert.Equal(0f, Time.timeScale);
		Do("send GameManager OnRetryPause", "wait 4.6");
		Assert.Equal("InGame", Scene);
		// Going home from pause puts the time scale back to 1, so the menu does not start frozen.
		Do("send GameManager OnPauseBtn", "send GameManager OnHomePause", "wait 5.2");
		Assert.Equal("Menu", Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ControlsLayoutsPedalSoundBrakeDirectionAndCamera()
	{
		Play();
		// Layout 1 puts the brake at x = 173 and disables the accelerator button; layout 2
		// disables the steering button and enables the accelerator.
		Do("send GameManager CheckControl 1");
		Assert.Equal(new Vector2(173, 117).x, Obj("brakeNormal").GetComponent<RectTransform>().anchoredPosition.x);
		Assert.False(Obj("accelBtn").GetComponent<Button>().interactable);
		Do("send GameManager ChangeController 2");
		Assert.False(Obj("steeringBtn").GetComponent<Button>().interactable);
		Assert.True(Obj("accelBtn").GetComponent<Button>().interactable);

		AudioSource pedal = Obj("acceleration").GetComponent<AudioSource>();
		// In gear 2 the pedal stays silent, and in gear 1 a short press that is released at once
		// also ends at 0.
		Do("send GearManager ChangeGear 2", "send GameManager Accelerat", "wait 1");
		Assert.Equal(0f, pedal.volume);
		Do("send GearManager ChangeGear 1", "send GameManager Accelerat", "wait 0.1", "send GameManager OnReleaseAccel", "wait 1");
		Assert.Equal(0f, pedal.volume);
		Do("send GameManager Accelerat", "wait 1");
		// Holding the pedal for a second in gear 1 brings its sound up to 0.3, and releasing fades
		// it back to 0.
		Assert.Equal(0.3f, pedal.volume, 3);
		Do("send GameManager OnReleaseAccel", "wait 1");
		Assert.Equal(0f, pedal.volume, 3);

		Do("send GameManager OnBrake", "send GameManager ShowDirection 2", "send GameManager OnSwitchCamera");
		Assert.True(Obj("brakeSource").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("direction2", Obj("directionImage").GetComponent<RawImage>().texture.name);
		Assert.NotNull(Obj("ButtonClick(Clone)"));
	}

	[Fact]
	public void InGameVideoGivesFiveHundredCoins()
	{
		Play();
		Do("send GameManager OnWatchToGetCoins", "wait 1.1");
		Assert.Equal(500, Coins);
		Assert.Contains("Toast: Successfully get 500 coins", Log);
	}

	[Fact]
	public void TheCarBodyInTheAiTriggerSendsTheAiCarsOff()
	{
		Play();
		// A body other than colBody in the AI trigger leaves the AI car's destination at zero;
		// only colBody sends it to (100, 0, 300).
		Do("touch AITrigger OnTriggerEnter SavePoint");
		Assert.Equal(Vector3.zero, Obj("AICar").GetComponent<UnityEngine.AI.NavMeshAgent>().destination);
		Do("touch AITrigger OnTriggerEnter colBody");
		Assert.Equal(new Vector3(100, 0, 300), Obj("AICar").GetComponent<UnityEngine.AI.NavMeshAgent>().destination);
	}

	[Fact]
	public void InGameSubscribeRateLeaderboardAchievementsAndMoreGames()
	{
		Play();
		// Subscribing pays 1000 coins, swaps the subscribe entry for the free-credit one and shows
		// the success message.
		Do("send GameManager YouTubeScribeClick");
		Assert.Equal(1000, Coins);
		Assert.True(Obj("freecredit_LS").activeSelf && !Obj("youtubeSubs_LS").activeSelf);
		Assert.Equal("你刚刚订阅成功,获得了1,000金币的奖励", PopUpMessage);
		Do("send GameManager FreeCredit");
		Assert.True(Obj("freeCreditPage").activeSelf);

		// Rating sets the stored rated flag, while the other three buttons show up only as logged
		// calls.
		Do("send GameManager OnRateByWin", "send GameManager OnLeaderBoard", "send GameManager OnAchievements", "send GameManager OnMoreGame");
		Assert.True(GameData.IsRated());
		Assert.Contains("JGameServices.ShowLeaderboard", Log);
		Assert.Contains("JGameServices.ShowAchievements", Log);
		Assert.Contains("OpenURL " + JAds.JAllIDS.moregameUrl, Log);
	}
}
