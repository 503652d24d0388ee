/*
 * Runs one session of the driving and parking scene. Start picks the skybox, turns on the current
 * level's root object, spawns the selected car at that level's start marker and hands it to the
 * camera. Update runs the countdown, and running out of time opens the save-me panel. Crash,
 * rescue, fail and completion pages are scaled in and out with iTween, and the shared isPageThere
 * flag guards them. A parking finish needs all three trigger zones reported through OnPark, then
 * OnParkGear, whose three-second fill ends in OnLevelCompleted. Reward buttons set rewardFor
 * before OnCallBackVideo, which grants by that string. Scene changes go through the LoadMenu and
 * LoadLevelAgain coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set while a fail, save-me or completion page is showing. It suppresses the five-second
	/// beeps, makes the fail and completion entry points return early, and makes Escape call
	/// OnHomeCom instead of toggling pause.
	/// </summary>
	bool isPageThere;

	/// <summary>
	/// Assigned in Start, not Awake, so code that reads it before this object's Start sees whatever
	/// value it held before.
	/// </summary>
	public static GameManager instance;

	public GameObject canvasPages;

	public int dummyLevel;

	public Material skybox1,skybox2;

	public GameObject startCarSound;
	/// <summary>
	/// Levels and carPos are indexed by GameData.GetLevel(). rally and retro are indexed by
	/// GameData.GetVehicleNo(), and car mode 1 selects rally while any other mode selects retro.
	/// </summary>
	public GameObject[] Levels,rally, retro,carPos;
	private GameObject player;

	public RawImage directionImage;
	public Texture2D[] dImage;

	public GameObject pausePanel;
	public Image[] InGameContent;

	public GameObject inview;

	public Image[] ingameImages;

	private float _startTime;
	[HideInInspector]
	public bool stopTimer = true;
	/// <summary>
	/// Length of the countdown in seconds. SetTimer sets it to the level's table value plus 120,
	/// and SaveFor20Sec sets it to 60.
	/// </summary>
	float levelTime = 60f;
	/// <summary>
	/// Holds seconds left inside TimerHandler but seconds elapsed inside GetTimeTaken.
	/// </summary>
	float currentTime;
	public Text timerText;
	/// <summary>
	/// Kept so the fail and completion pages can stop the beeping coroutine.
	/// </summary>
	private Coroutine beapCouritne;
	bool isStartedBeap;

	public Text scoreTxt,scoreBorderTxt;
	public Text levelbestborderTxt, totalborderTxt;
	public Text levelbestTxt, totalTxt;
	public GameObject[] stars;

	public GameObject saveMePanel;

	/// <summary>
	/// Chooses what OnCallBackVideo grants: "Coins", "Time", "SavePlayer" or "XCoins".
	/// </summary>
	string rewardFor = string.Empty;

	public GameObject[] rewardNo;
	public GameObject[] luckyBoxes;
	public GameObject[] exploder;
	/// <summary>
	/// Index, from 1 to 3, of the box opened in ShowRewards. OnLucky and OnUnlucky read it.
	/// </summary>
	int luckyNo;
	public GameObject middlePos;
	public GameObject[] luckyBtns;
	public GameObject[] unluckyBtns;
	public Text textForBetterThenNExtTime;

	public GameObject titeLuckyPanel,bottomTextLuckyPanel;

	public GameObject levelFailedObj;

	public AudioSource crashSound;
	public GameObject saveMeCrash;
	public GameObject LevelCompletedPanel, levelcleared, gamewin, ratebyWin;
	public GameObject blackFadeCom;
	public GameObject fireEffectPref;

	public GameObject middleContent, bottomContent;

	/// <summary>
	/// Final values for the count-up coroutines. SetScore fills them before TweenLevelCompleted
	/// starts the count.
	/// </summary>
	int animatedScore,animatedBestScore,animatedTotalScore;

	public GameObject ifNoVip,ifVip;

	bool canShowLuckyPanel;

	public GameObject minutesRewards,coinsAnimationPack;

	public GameObject luckyPanel;

	//Parking Contents
	bool isFront;
	bool isback;
	bool isMiddle;
	/// <summary>
	/// isFront, isback and isMiddle track which of the three parking triggers the car is inside.
	/// isStay latches true once all three are set, and OnParkGear requires it.
	/// </summary>
	bool isStay;
	public GameObject brakeNormal;
	public Button steeringBtn,accelBtn,arrowBtn;
	float parkStartTime;
	public Image parkingImage;
	Coroutine parkingRoutine;
	public GameObject loadingPanel;
	/// <summary>
	/// One of these lines is picked at random each time the loading panel opens.
	/// </summary>
	string[] msg = new string[] {"人之初，性本善，开车这活不好干!",
                                "坐车里，向前看，一看车流一大片!",
                                "期待新一代车神诞生",
                                "日照香炉叼小烟，一开就是一小天!",
                                "商女不知亡国恨，一进车里就犯困!",
                                "待到花开浪漫时，开车开的眼发直!",
                                "亲朋好友如相问，就说我在道上混!",
                                 "问君能有几多愁，盼望早日开出头!",
       "天地之间司机最累，东奔西跑不言疲惫，",
                                "行车不规范，亲人两行泪 " };
	public Text loadingMsg;
	public AudioSource brakeSource;

	void Awake()
	{
		Debug.LogError("======GameManager========"+name);
	}
	
	/// <summary>
	/// Stars start at 3 for each run, and each crash rescue can lower the count. Content stays
	/// hidden until StartGame, and the countdown stays stopped because stopTimer starts true.
	/// </summary>
	void Start () {
		GameData.starCollected = 3;
		GameData.SetCanSavePlayerTo("false");
		SetSkyBox();
		canvasPages.SetActive(true);
		instance = this;
		HideGPlus();
		HideBanner ();
		SetCar ();
		HideAllInGameContent ();
		SetAvailablityList ();

	}

	/// <summary>
	/// Even level numbers get skybox1 and odd ones get skybox2. For example, level 4 gets skybox1
	/// and level 5 gets skybox2.
	/// </summary>
	public void SetSkyBox()
	{
		if (GameData.GetLevel() % 2 == 0) 
		{
			RenderSettings.skybox = skybox1;
		

		} 
		else 
		{
			RenderSettings.skybox = skybox2;
		}

	}

	/// <summary>
	/// The countdown does not run until this is called. StartTimer sets the start time, so the
	/// clock counts from this call and not from scene load.
	/// </summary>
	public void StartGame()
	{
		StartTimer();
		ShowAllInGameContent();
	}



	/// <summary>
	/// The level index must be valid for both Levels and carPos. The new car copies the marker's
	/// position and local Euler angles, then the first RCC_Camera found follows it.
	/// </summary>
	public void SetCar ()
	{
		Levels [GameData.GetLevel ()].SetActive (true);
		GameObject pos = carPos [GameData.GetLevel ()];

		if (GameData.GetCarMode() == 1) 
		{
			player = Instantiate(rally[GameData.GetVehicleNo()]);

		} 
		else {
			player = Instantiate(retro[GameData.GetVehicleNo()]);
		}
		player.transform.position = pos.transform.position;
		player.transform.localEulerAngles = pos.transform.localEulerAngles;
		player.SetActive(true);


		FindObjectOfType<RCC_Camera>().playerCar = player.transform;
	}

	private void CheckExtraComponentToActive()
	{

	}


	/// <summary>
	/// d indexes dImage, so it must be within that array.
	/// </summary>
	public  void ShowDirection (int d)
	{
		directionImage.enabled = true;
		directionImage.texture = dImage[d];
	}

	/// <summary>
	/// Runs the timer before the back key each frame.
	/// </summary>
	void Update () {
		TimerHandler();
		HandleBackEvent();
	}

	/// <summary>
	/// With no page up, Escape toggles the pause panel. With a fail, save-me or completion page up,
	/// it goes through OnHomeCom to the menu.
	/// </summary>
	void HandleBackEvent()
	{



		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			if (!isPageThere && pausePanel.activeInHierarchy) 
			{
				OnHidePause ();
			} 

			else if (!isPageThere && !pausePanel.activeInHierarchy) 
			{
				OnPauseBtn ();

			}
			else if (isPageThere) 
			{
				OnHomeCom ();
			}



		}
	}

	/// <summary>
	/// Setting timeScale to 0 also stops Time.time, so TimerHandler's remaining time freezes while
	/// paused and continues from the same value after OnHidePause.
	/// </summary>
	public void OnPauseBtn()
	{
		OnClick();
		AudioListener.volume = 0f;
		Time.timeScale = 0f;
		HideAllInGameContent();
		Invoke("ShowBanner", 0.45f);
		StartCoroutine(ShowAd("levelpas",0, 0));
		new AndroidJavaClass("com.example.ucad.ADManager").CallStatic("ShowInsert");
		pausePanel.SetActive(true);

	}



	/// <summary>
	/// Volume is raised here only for "On", and CheckSound then sets it again for either setting.
	/// </summary>
	public void OnHidePause()
	{
		OnClick();
		HideBanner ();

		if (PlayerPrefs.GetString("Sound") == "On") {
			AudioListener.volume = 1f;
		}

		Time.timeScale = 1f;
		ShowAllInGameContent();
		pausePanel.SetActive(false);
		CheckSound();
	}

	/// <summary>
	/// timeScale must be back to 1 before LoadMenu runs, because its WaitForSeconds steps use
	/// scaled time and would not finish at 0.
	/// </summary>
	public void OnHomePause()
	{
		new AndroidJavaClass("com.example.ucad.ADManager").CallStatic("ShowBanner");
		OnClick();
		Time.timeScale = 1f;
		pausePanel.SetActive(false);

		if (PlayerPrefs.GetString("Sound") == "On") 
		{
			AudioListener.volume = 1f;
		}


		StartCoroutine(LoadMenu());
	}

	/// <summary>
	/// Resets timeScale first for the same reason: LoadLevelAgain waits in scaled time.
	/// </summary>
	public void OnRetryPause()
	{

		new AndroidJavaClass("com.example.ucad.ADManager").CallStatic("ShowInsert");
		OnClick();
		Time.timeScale = 1f;

		if (PlayerPrefs.GetString("Sound") == "On") {
			AudioListener.volume = 1f;
		}
		pausePanel.SetActive(false);
		StartCoroutine (LoadLevelAgain ());

	}

	public void OnSwitchCamera()
	{
		OnClick();
	}

	/// <summary>
	/// InGameContent entries have their whole GameObject deactivated. ingameImages only have their
	/// Image component disabled, so their objects stay active.
	/// </summary>
	void HideAllInGameContent()
	{
		for (int i = 0; i < InGameContent.Length; i++)
		{
			InGameContent [i].gameObject.SetActive (false);
		}


		foreach (Image img in ingameImages) 
		{
			img.enabled = false;
		}
	}

	void ShowAllInGameContent()
	{
		for (int i = 0; i < InGameContent.Length; i++)
		{
			InGameContent [i].gameObject.SetActive (true);
		}


		foreach (Image img in ingameImages) 
		{
			img.enabled = true;
		}
	}

	/// <summary>
	/// Reads the "Level" key from PlayerPrefs directly. Every case then gets 120 seconds added. For
	/// example, level 4 gives 120 + 120 = 240 s (4:00), and level 25 falls to the default, giving
	/// 220 + 120 = 340 s.
	/// </summary>
	void SetTimer()
	{
		switch (PlayerPrefs.GetInt("Level"))
		{
			case 0:
				levelTime = 25;
				break;

			case 1:
			case 2:
				case 3:
				levelTime = 60;
				break;
		
			case 4:
				levelTime = 120;
				break;
			case 5:
			case 6:
			case 7:
				levelTime = 100;
				break;
			case 8:
				levelTime = 80;
				break;
			case 9:
				levelTime = 160;
				break;
			case 10:
				levelTime = 240;
				break;
			case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				levelTime = 160;
				break;
			case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				levelTime = 180;
				break;

			default :
				levelTime = 220;
				break;
		}

		levelTime += 120f;
	}

	public void StartTimer()
	{
		SetTimer();
		stopTimer = false;
		_startTime = Time.time;	
	}

	/// <summary>
	/// Formats elapsed time as m:ss. For example, 75.4 s gives iMin 1 and iSec 15, shown as "1:15".
	/// </summary>
	string GetTimeTaken()
	{
		currentTime = Time.time - _startTime;
		int iMin = Mathf.FloorToInt(currentTime / 60f);
		int iSec = Mathf.FloorToInt(currentTime - iMin * 60);
		return string.Format("{0:0}:{1:00}", iMin, iSec);
	}

	/// <summary>
	/// Example: with levelTime 180 and 65.7 s elapsed, currentTime is 114.3, iMin is 1 and iSec is
	/// 54, shown as "1:54". stopTimer stays false after the clock runs out, so the fail check is
	/// reached every frame and relies on its own guard.
	/// </summary>
	void TimerHandler()
	{
		if (stopTimer)
		{
			return;
		}

		currentTime = levelTime - (Time.time - _startTime);
		int iMin = Mathf.FloorToInt(currentTime / 60f);
		int iSec = Mathf.FloorToInt(currentTime - iMin * 60);
		string timeLeftText = string.Format("{0:0}:{1:00}", iMin, iSec);


		// BeamFiveSecond starts the beeps only once per countdown, guarded by isStartedBeap.
		if (currentTime <= 5 && !isPageThere) 
		{
			BeamFiveSecond ();
		}
	
		// Once the time is used up the label is held at "00:00" instead of showing a negative
		// value.
		if (currentTime <= 0f) {
			timerText.text = "00:00";

			if ((Time.time - _startTime) > 2f) { //Sec is added to avoid fast crash after selection of level
				CheckForLevelFailedByTime ();
			}
		} 

		else
		{
			timerText.text = timeLeftText;
		}

	}

	void BeamFiveSecond()
	{
		if (isStartedBeap) 
		{
			return;
		}
		isStartedBeap = true;
		// The handle lets ShowLevelFailed and OnLevelCompleted stop the beeps early.
		beapCouritne = StartCoroutine (BeapNow ());
	}

	/// <summary>
	/// Turns the label red and spawns the "BeapSound" prefab five times, one second apart, at the
	/// main camera's position when a camera exists. The red colour stays until SaveFor20Sec resets
	/// it.
	/// </summary>
	IEnumerator BeapNow()
	{
		timerText.color = Color.red;
		for (int i = 0; i < 5; i++) 
		{
			GameObject g = Instantiate (Resources.Load ("BeapSound"))as GameObject;
			if (Camera.main) 
			{
				g.transform.position = Camera.main.transform.position;
			}

			yield return new WaitForSeconds (1f);
		}
		

	}

	/// <summary>
	/// The flag is set before OnSaveMe, so the checks TimerHandler makes on later frames return
	/// here at once.
	/// </summary>
	void CheckForLevelFailedByTime()
	{
		if (isPageThere) 
		{
			return;
		}
		isPageThere = true;
		OnSaveMe();
	}

	/// <summary>
	/// Stars are saved before scoring. Score is elapsed seconds × 20 × stars × VIP bonus. For
	/// example, 90 s with 3 stars gives 5400, or 10800 for a VIP. The level best is replaced on
	/// ties as well, and every completion adds its score to the total.
	/// </summary>
	void SetScore()
	{
		// Mode 2 always scores as three stars, however many rescues were used.
		if (GameData.currentMode == 2) 
		{
			Debug.Log ("Is It");
			GameData.starCollected = 3;
		}

		GameData.SetCurrentLevelStar (GameData.GetLevel (), GameData.starCollected,GameData.currentMode);


		int elapsedSeconds = (int)(Time.time - _startTime);
		int vipBonus = 1;
		if (GameData.IsVIP () || GameData.IsVIPSession()) 
		{
			vipBonus = 2;
		}

		int currentScore = (((elapsedSeconds * 20) * GameData.starCollected) * vipBonus);
		Debug.Log ("Score is " + currentScore);


		if (currentScore >= GameData.GetLevelBest (GameData.GetLevel (), GameData.currentMode)) 
		{
			GameData.SetLevelBest (currentScore, GameData.GetLevel (), GameData.currentMode);
		}


		GameData.SetTotalScore (GameData.GetTotalScore () + currentScore);
		Debug.Log ("Happing this ");

		animatedScore = currentScore;
		animatedBestScore = GameData.GetLevelBest (GameData.GetLevel (), GameData.currentMode);
		animatedTotalScore = GameData.GetTotalScore ();
	}

	/// <summary>
	/// Grows the save-me panel from scale 0 to 1. OnUseCoinsToContinue, the "Time" reward and
	/// OnCloseSaveMe shrink it back.
	/// </summary>
	void OnSaveMe()
	{
		Debug.LogError("=====OnSaveMe========");
		HideAllInGameContent();
		iTween.ScaleTo (saveMePanel.gameObject, iTween.Hash("x", 1, "y", 1, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
	}

	/// <summary>
	/// isPageThere must be cleared before ShowLevelFailed, because that method returns at once
	/// while the flag is set.
	/// </summary>
	public void OnCloseSaveMe()
	{
		Debug.LogError("=====OnCloseSaveMe========");
		OnClick();
		iTween.ScaleTo (saveMePanel.gameObject, iTween.Hash("x", 0, "y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
		isPageThere = false;
		ShowLevelFailed ();

	}
	/// <summary>
	/// Costs 200 coins. For example, 250 coins leaves 50 and play resumes. With 150 coins only a
	/// toast appears and the panel stays open.
	/// </summary>
	public void OnUseCoinsToContinue()
	{
		Debug.LogError("=====OnUseCoinsToContinue========");
		if (GameData.GetCoins () >= 200) 
		{
			GameData.SetCoins (GameData.GetCoins () - 200);
			iTween.ScaleTo (saveMePanel.gameObject, iTween.Hash ("x", 0, "y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
			SaveFor20Sec ();
			ShowAllInGameContent ();
			isPageThere = false;
		}

		else
		{
			if (JNotification.instance) 
			{
				JNotification.instance.ToastMessage ("Not Enough Coins");
			}
		}

	}

	/// <summary>
	/// A rescue restarts the clock with 60 seconds rather than the level's table time and resets
	/// the red countdown colour to white and the five-second warning.
	/// </summary>
	void SaveFor20Sec()
	{
		timerText.color = Color.white;
		isStartedBeap = false;
		levelTime = 60;
		_startTime = Time.time;
		stopTimer = false;

		startCarSound.GetComponent<AudioSource> ().Play ();

	}

	/// <summary>
	/// Calls OnCallBackVideo directly, so the "Time" grant happens in this same call.
	/// </summary>
	public void OnWatchToContinue()
	{
		Debug.LogError("=====OnWatchToContinue========");
		OnClick();
		rewardFor = "Time";
		OnCallBackVideo ();

	}

	/// <summary>
	/// Outside the editor this method grants nothing itself; the coins arrive only when
	/// OnCallBackVideo is called with rewardFor still "Coins".
	/// </summary>
	public void OnWatchToGetCoins()
	{
		rewardFor = "Coins";
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.GiveRewards ();
		}

		if (Application.isEditor) 
		{
			OnCallBackVideo ();
		
		}
	}

	/// <summary>
	/// The branches are tested one after another on the same string. "SavePlayer" and "XCoins"
	/// clear rewardFor, while "Coins" and "Time" keep their value, so calling this again grants
	/// them again.
	/// </summary>
	public void OnCallBackVideo()
	    {
		Debug.LogError("=====OnCallBackVideo========");
			if (rewardFor.Equals ("Coins")) 
			{
				GameData.SetCoins (GameData.GetCoins () + 500);

			if (JNotification.instance) 
			{
				JNotification.instance.ToastMessage ("Successfully get 500 coins");
			}
			}
		
			if (rewardFor.Equals ("Time")) 
			{
				rewardFor = "Time";
				iTween.ScaleTo (saveMePanel.gameObject, iTween.Hash ("x", 0, "y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
				SaveFor20Sec ();
				ShowAllInGameContent ();
				isPageThere = false;
			}

			if (rewardFor.Equals ("SavePlayer")) 
			{
				rewardFor = string.Empty;
				OnSaveMeCallBackContinue ();
			}

			if (rewardFor.Equals ("XCoins")) 
			{
				rewardFor = string.Empty;
				// Gives 200 coins scaled by GameData.vipBonus, then AnimateCoins moves on to the
				// lucky panel.
				GameData.SetCoins (GameData.GetCoins () + ((200) * GameData.vipBonus));
				StartCoroutine (AnimateCoins ());

				if (JNotification.instance) 
				{
					JNotification.instance.ToastMessage ("Successfully get coins");
				}
			}

	}

	public void OnUnlockyClaim()
	{
	}

	/// <summary>
	/// Boxes use indexes 1 to 3. Box 3 gives nothing and starts the reveal of all boxes. Box 2
	/// gives 30 coins and box 1 gives 20. In both coin cases the other boxes are hidden and the
	/// chosen one moves to middlePos.
	/// </summary>
	public void ShowRewards(int currentNo)
	{
		Debug.LogError("=====ShowRewards========"+currentNo);
		luckyNo = currentNo;

		rewardNo[currentNo].SetActive(true);

		if (currentNo == 3) 
		{
			StartCoroutine(ShowLuckyReward());
			return;

		} 

		else if (currentNo == 2) 
		{
			GameData.SetCoins(GameData.GetCoins() + 30);
		}

		else if (currentNo == 1) 
		{
			GameData.SetCoins(GameData.GetCoins() + 20);
		}


		for (int i = 1; i < 4; i++) 
		{
			if (i != currentNo)
			{
				luckyBoxes[i].SetActive(false);
			}
		}
		iTween.MoveTo(luckyBoxes[currentNo].gameObject, iTween.Hash("x",middlePos.gameObject.transform.localPosition.x, "y",middlePos.gameObject.transform.localPosition.y, "islocal", true, "time", 1, "delay", 0.25f, "easetype", "bounce"));

		foreach (GameObject g in luckyBtns)
		{
			g.SetActive(true);
		}

	}

	/// <summary>
	/// The boxes open 0.55 s apart after an initial 0.55 s, so the last opens about 2.2 s in. The
	/// unlucky buttons and the consolation text appear one second later. ExplodeNow is sent without
	/// requiring a receiver.
	/// </summary>
	IEnumerator ShowLuckyReward()
	{
		Debug.LogError("=====ShowLuckyReward========");
		yield return new WaitForSeconds(0.55f);

		for (int i = 1; i < 4; i++) 
		{
			yield return new WaitForSeconds(0.55f);
			exploder[i].SendMessage("ExplodeNow", SendMessageOptions.DontRequireReceiver);

			rewardNo[i].SetActive(true);
		}
		yield return new WaitForSeconds(1f);


		foreach (GameObject g in unluckyBtns)
		{
			g.SetActive(true);
		}
		textForBetterThenNExtTime.text = "祝你下次好运";
	}
	/// <summary>
	/// Shrinks the parent of each of the three boxes over 0.2 s, then leaves for the menu.
	/// </summary>
	public void OnUnlucky()
	{
		Debug.LogError("=====OnUnlucky========");
		rewardNo[luckyNo].GetComponent<Text>().enabled = false;

		for (int i = 1; i < 4; i++) 
		{
		iTween.ScaleTo(luckyBoxes[i].transform.parent.gameObject, iTween.Hash("x",  0, "y", 0,"z", 0, "time", 0.2f, "easetype", "linear"));
		}

		StartCoroutine(LoadMenu());
	}
	/// <summary>
	/// Hides the picked reward's text, blows its object up to scale 100 over 3 s, slides the title
	/// up to y 470 and the bottom text down to -470, and disables both button sets before loading
	/// the menu.
	/// </summary>
	public void OnLucky()
	{
		Debug.LogError("=====OnLucky========");
		rewardNo[luckyNo].GetComponent<Text>().enabled = false;


		iTween.ScaleTo(rewardNo[luckyNo].gameObject, iTween.Hash("x",  100, "y", 100,"z", 100, "time", 3f, "easetype", "linear"));


		iTween.MoveTo(titeLuckyPanel.gameObject, iTween.Hash("y", 470, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));

		iTween.MoveTo(bottomTextLuckyPanel.gameObject, iTween.Hash("y", -470, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));


		DisableLuckButtons();
		StartCoroutine(LoadMenu());

	}

	void ShowAgainToTryLuck()
	{

	}

	/// <summary>
	/// This method does not set isPageThere. After 2 seconds it shows either the crash save-me
	/// panel or, when GameData.canSavePlayer() is false, the fail page.
	/// </summary>
	public void LevelFailedByCrash()
	{
		Debug.LogError("=====LevelFailedByCrash========");
		if (isPageThere) 
		{
			return;
		}


		HideBanner ();
		crashSound.Play();

		if (GameData.canSavePlayer ()) 
		{
			Invoke("TweenSaveMeCrash", 2f);
		} 

		else 
		{
			Invoke("ShowLevelFailed", 2);
		}


	}

	void TweenSaveMeCrash()
	{
		Debug.LogError("=====TweenSaveMeCrash========");
		iTween.ScaleTo (saveMeCrash.gameObject, iTween.Hash("x", 1, "y", 1, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
	}


	void DeTweenSaveMeCrash()
	{
		Debug.LogError("=====DeTweenSaveMeCrash========");
		iTween.ScaleTo (saveMeCrash.gameObject, iTween.Hash("x", 0, "y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
	}

	/// <summary>
	/// Routed through OnCallBackVideo as "SavePlayer", which clears rewardFor and then respawns the
	/// car.
	/// </summary>
	public void OnSaveMeCrash()
	{
		Debug.LogError("=====OnSaveMeCrash========");
		rewardFor = "SavePlayer";
		OnCallBackVideo ();
	}
	/// <summary>
	/// Shrinks the crash panel and goes straight to the fail page.
	/// </summary>
	public void OnCancleSaveMeCrash()
	{
		Debug.LogError("=====OnCancleSaveMeCrash========");
		DeTweenSaveMeCrash();
		ShowLevelFailed();
	}

	/// <summary>
	/// Replaces the car with a new instance of the same mode and vehicle at GameData.savedposition,
	/// raised 5 units, with GameData.savedRotation, then points the camera at it.
	/// </summary>
	public void OnSaveMeCallBackContinue()
	{
		Debug.LogError("=====OnSaveMeCallBackContinue========");
		DeTweenSaveMeCrash ();

		if (player) 
		{
			Destroy (player);
		}


		if (GameData.GetCarMode() == 1) 
		{
			player = Instantiate(rally[GameData.GetVehicleNo()]);

		} 
		else
		{
			player = Instantiate(retro[GameData.GetVehicleNo()]);
		}
		player.transform.position = GameData.savedposition + new Vector3(0f, 5f, 0f);
		player.transform.rotation = GameData.savedRotation;
		player.SetActive(true);
		FindObjectOfType<RCC_Camera>().playerCar = player.transform;



		// Each rescue costs one star, but only while more than two remain. A run at 3 stars drops
		// to 2 and then stays at 2.
		if (GameData.starCollected > 2) 
		{
			GameData.starCollected--;
		}
	}

	/// <summary>
	/// Stops any beeping, queues the ads, sets the page flag and hides the controls. The fail
	/// panel's own AudioSource is enabled only when Music is "On".
	/// </summary>
	void ShowLevelFailed()
	{
		if (isPageThere) 
		{
			return;
		}

		if (beapCouritne != null)
			StopCoroutine(beapCouritne);

		Invoke("ShowCBannerAd", 0.35f);

		StartCoroutine(ShowAd("levelfail",0.45f, 0.65f));
		isPageThere = true;
		HideAllInGameContent();

		if (PlayerPrefs.GetString("Music") == "On") 
		{
			levelFailedObj.GetComponent<AudioSource>().enabled = true;
		}
		iTween.ScaleTo(levelFailedObj.gameObject, iTween.Hash("x", 1, "y", 1, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
	}
	
	/// <summary>
	/// Shrinks the fail panel while LoadLevelAgain reloads the scene.
	/// </summary>
	public void OnRetryFail()
	{
		OnClick();
		iTween.ScaleTo (levelFailedObj.gameObject, iTween.Hash ("x", 0, "y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
		StartCoroutine (LoadLevelAgain ());
	}

	public void OnHomeFail()
	{
		OnClick();
		iTween.ScaleTo (levelFailedObj.gameObject, iTween.Hash ("x", 0, "y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
		StartCoroutine(LoadMenu());
	}

	/// <summary>
	/// The native interstitial call comes before the isPageThere check, so it runs even when this
	/// method returns early. The next level is unlocked before SetScore, and from level 16 up the
	/// win banner and rate button replace the cleared banner.
	/// </summary>
	void OnLevelCompleted()
	{

		Debug.LogError("=====OnLevelCompleted========");
		new AndroidJavaClass("com.example.ucad.ADManager").CallStatic("ShowInsert");

		if (isPageThere)
		{
			return;
		}

		if (beapCouritne != null)
			StopCoroutine(beapCouritne);

		UnLockNextLevel();
		isPageThere = true;
		SetScore();
		HideAllInGameContent();

		blackFadeCom.SetActive(true);
		LevelCompletedPanel.SetActive(true);
		TweenLevelCompleted();

		levelcleared.SetActive(true);
		if (GameData.GetLevel () >= 16)
		{
			levelcleared.SetActive(false);
			gamewin.SetActive(true);
			ratebyWin.SetActive(true);
		}
	}

	/// <summary>
	/// Spawns the fire effect at the first RCC_CarControllerV3 found.
	/// </summary>
	void LoadEffect()
	{
		GameObject g = Instantiate(fireEffectPref);
		g.transform.position = FindObjectOfType<RCC_CarControllerV3>().transform.position;
	}

	/// <summary>
	/// The three count-ups start together. Each waits 1.5 s, matching the panel's 1.5-second
	/// scale-in.
	/// </summary>
	void TweenLevelCompleted()
	{
		if (PlayerPrefs.GetString("Music") == "On") 
		{
			LevelCompletedPanel.GetComponent<AudioSource>().enabled = true;
		}
		iTween.ScaleTo(LevelCompletedPanel.gameObject, iTween.Hash("x", 1, "y", 1, "islocal", true, "time", 1.5, "delay", 0, "easetype", "bounce"));

		StartCoroutine(Scoring());
		StartCoroutine(BestScoring());
		StartCoroutine(TotalScoring());
	}

	void DeTweenLevelCompleted()
	{
		iTween.ScaleTo(LevelCompletedPanel.gameObject, iTween.Hash("x", 0, "y", 0, "islocal", true, "time", 1.5, "delay", 0, "easetype", "bounce"));
	}

	/// <summary>
	/// Only the first 101 steps yield, at least one frame each. The rest run within a single frame.
	/// For example, with a score of 5400 the label counts 0 to 100, then jumps to 5400.
	/// </summary>
	IEnumerator Scoring()
	{
		Debug.Log("Scoreing ");
		yield return new WaitForSeconds(1.5f);
		for (int i = 0; i <= animatedScore; i++) 
		{
			if (i <= 100) 
			{
				yield return new WaitForSeconds(0.0001f/animatedScore);
			}

			scoreTxt.text = i + string.Empty;
			scoreBorderTxt.text = i + string.Empty;
		}
		Debug.Log("End Scoreing ");

	}

	/// <summary>
	/// Same count-up as Scoring, yielding for the first 121 steps.
	/// </summary>
	IEnumerator BestScoring()
	{
		Debug.Log("Best Scoreing ");
		yield return new WaitForSeconds(1.5f);
		for (int i = 0; i <= animatedBestScore; i++) 
		{
			if (i <= 120) 
			{
				yield return new WaitForSeconds(0.0001f/animatedBestScore);
			}

			levelbestTxt.text = i + string.Empty;
			levelbestborderTxt.text = i + string.Empty;
		}
		Debug.Log("End Scoreing ");

	}

	/// <summary>
	/// Yields for the first 151 steps, then lights one star every 0.75 s, so stars needs at least
	/// starCollected entries. It then slides the bottom content in, shows the VIP or non-VIP badge,
	/// submits the total score, and chooses the ads and achievements.
	/// </summary>
	IEnumerator TotalScoring()
	{
		yield return new WaitForSeconds(1.5f);
		for (int i = 0; i <= animatedTotalScore; i++) 
		{
			if (i <= 150) 
			{
				yield return new WaitForSeconds(0.0001f/animatedTotalScore);
			}
			

			totalTxt.text = i + string.Empty;
			totalborderTxt.text = i + string.Empty;
		}

		for (int i = 0; i < GameData.starCollected; i++) 
		{
			stars[i].SetActive(true);
			yield return new WaitForSeconds(0.75f);
		}
		yield return new WaitForSeconds(1f);

		iTween.MoveTo(bottomContent.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
		yield return new WaitForSeconds(1.2f);
		if (GameData.IsVIP() || GameData.IsVIPSession()) 
		{
			ifVip.SetActive(true);
		} 

		else 
		{
			ifNoVip.SetActive(true);
		}

		yield return new WaitForSeconds(1.2f);

		SubmitScoreToLead();

		if (GameData.GetLevel () >= 16)
		{
			StartCoroutine(ShowAd("gamewin",2f, 2.45f));
		}


		else 
		{
			Invoke("ShowCBannerAd", 0f);
			StartCoroutine(ShowAd("levelcom",0.45f, 0.85f));
			UnLockAch();
		}






	}

	/// <summary>
	/// Submits the running total, not this level's score.
	/// </summary>
	void SubmitScoreToLead()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.SubmitScore(GameData.GetTotalScore ());
		}
	}

	/// <summary>
	/// PlayerPrefs "Level" still holds the completed level here, because OnPlayCom advances it only
	/// later. The checks are independent, so one call can unlock several ids, for example a level
	/// plus the vehicle and VIP ones.
	/// </summary>
	void UnLockAch()
	{

		if (!JAllCalls.instance) 
		{
			return;
		}

		if (PlayerPrefs.GetInt ("Level") == 1)
		{
			JAllCalls.instance.UnlockAchivments(1);
		}
		if (PlayerPrefs.GetInt ("Level") == 12)
		{
			JAllCalls.instance.UnlockAchivments(2);
		}
		if (PlayerPrefs.GetInt ("Level") == 15)
		{
			JAllCalls.instance.UnlockAchivments(3);
		}
		if (PlayerPrefs.GetInt ("Level") == 10)
		{
			JAllCalls.instance.UnlockAchivments(3);
		}
		if (PlayerPrefs.GetInt ("Level") == 8)
		{
			JAllCalls.instance.UnlockAchivments(4);
		}
		if (PlayerPrefs.GetInt ("Level") == 6)
		{
			JAllCalls.instance.UnlockAchivments(5);
		}
		if (PlayerPrefs.GetInt ("Level") == 4)
		{
			JAllCalls.instance.UnlockAchivments(6);
		}
		if (GameData.IsVehicleUnlock (3, 1)) 
		{
			JAllCalls.instance.UnlockAchivments(7);
		}
		if (GameData.IsVIP () || GameData.IsVIPSession())
		{
			JAllCalls.instance.UnlockAchivments(8);
		}
	}

	/// <summary>
	/// canShowLuckyPanel is set only when the next level was still locked before this call.
	/// </summary>
	void UnLockNextLevel()
	{
		if (!GameData.IsLevelUnlock (GameData.GetLevel () + 1,GameData.currentMode)) 
		{
			canShowLuckyPanel = true;
		}
		GameData.UnlockLevel (GameData.GetLevel () + 1, GameData.currentMode);
	}

	/// <summary>
	/// Also reached from Escape while a page is showing.
	/// </summary>
	public void OnHomeCom()
	{
		if (JAdsHandler.instance) 
		{
			JAdsHandler.instance.HideAll();
		}
		OnClick();
		DeTweenLevelCompleted();
		StartCoroutine(LoadMenu());
	}

	/// <summary>
	/// Advances the level before leaving. If at least 60 s have passed since GameData.startTime, it
	/// resets that time and shows the minutes-reward panel. For example, a startTime of 100 and a
	/// current time of 170 shows the panel; otherwise the lucky panel slides in.
	/// </summary>
	public void OnPlayCom()
	{
		OnClick();
		DeTweenLevelCompleted();
		GameData.SetLevel(GameData.GetLevel() + 1);
		ifVip.GetComponent<Animator>().enabled =false;
		ifNoVip.GetComponent<Animator>().enabled = false;

		if (GameData.IsVIP() || GameData.IsVIPSession()) 
		{
			iTween.ScaleTo(ifVip, iTween.Hash("x",  0, "y", 0,"z", 0, "time", 0.5f, "easetype", "linear"));
		} 

		else 
		{
			iTween.ScaleTo(ifNoVip, iTween.Hash("x",  0, "y", 0,"z", 0, "time", 0.5f, "easetype", "linear"));
		}

		GameData.SetComeFrom ("Com");

		if (Time.time >= (GameData.startTime + 60f)) 
		{
			GameData.startTime = Time.time;

			if (JAllCalls.instance) 
			{
				JAllCalls.instance.ShowExitPage2();
			}
			iTween.ScaleTo(minutesRewards, iTween.Hash("x",  1, "y", 1,"z", 1, "time", 0.5f, "easetype", "linear"));
		}


		else
		{
			CheckForLuckyPanelElseLoadMenu(); 
		}
	}

	/// <summary>
	/// Shuffles the boxes and slides the lucky panel in to x 0. The scene change happens later
	/// through OnLucky or OnUnlucky.
	/// </summary>
	void CheckForLuckyPanelElseLoadMenu()
	{
		Debug.LogError("=====CheckForLuckyPanelElseLoadMenu========");
		SwipeTheLuckyBoxes();
		iTween.MoveTo(luckyPanel.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));	
	}

	/// <summary>
	/// Grants 100 coins scaled by GameData.vipBonus. AnimateCoins then closes the minutes panel and
	/// opens the lucky panel.
	/// </summary>
	public void OnClaim10Min()
	{
		Debug.LogError("=====OnClaim10Min========");
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.HideAll();
		}

		GameData.SetCoins(GameData.GetCoins() + ((100) * GameData.vipBonus));
		StartCoroutine (AnimateCoins ());
	}

	/// <summary>
	/// Sets up the "XCoins" reward through VedioSucess.
	/// </summary>
	public void XCoinsClaim()
	{
		Debug.LogError("=====XCoinsClaim========");
		new AndroidJavaClass("com.example.ucad.ADManager").CallStatic("ShowInsert");
		VedioSucess();
	}

	/// <summary>
	/// Plays the coin animation for a second before closing the minutes panel.
	/// </summary>
	IEnumerator AnimateCoins()
	{
		coinsAnimationPack.SetActive(true);
		yield return new WaitForSeconds(1f);

		iTween.ScaleTo(minutesRewards, iTween.Hash("x",  0, "y", 0, "time", 0.5f, "delay", 0.25f, "easetype", "linear"));
		CheckForLuckyPanelElseLoadMenu ();
	}

	/// <summary>
	/// pos has four slots and index 0 is left at zero, so this assumes luckyBoxes has at most four
	/// entries. Example: ordering 4 moves box 1 to the third spot, box 2 to the first and box 3 to
	/// the second. Ordering 1 leaves them in place.
	/// </summary>
	void SwipeTheLuckyBoxes()
	{
		Vector3[] pos = new Vector3[] {Vector3.zero, Vector3.zero,Vector3.zero,Vector3.zero};
		for (int i = 1; i < luckyBoxes.Length; i++) 
		{
			pos [i] = luckyBoxes[i].transform.localPosition;
		}

		// Random.Range with integers excludes the upper bound, so ordering is 1 to 6, one case for
		// each of the six orderings of three boxes.
		int ordering = Random.Range (1, 7);

		switch (ordering) {
			
		case 1:
			luckyBoxes[1].transform.localPosition = pos[1];
			luckyBoxes[2].transform.localPosition = pos[2];
			luckyBoxes[3].transform.localPosition = pos[3];
			break;

		case 2:
			luckyBoxes[1].transform.localPosition = pos[2];
			luckyBoxes[2].transform.localPosition = pos[1];
			luckyBoxes[3].transform.localPosition = pos[3];
			break;

		case 3:
			luckyBoxes[1].transform.localPosition = pos[3];
			luckyBoxes[2].transform.localPosition = pos[2];
			luckyBoxes[3].transform.localPosition = pos[1];
			break;

		case 4:
			luckyBoxes[1].transform.localPosition = pos[3];
			luckyBoxes[2].transform.localPosition = pos[1];
			luckyBoxes[3].transform.localPosition = pos[2];
			break;

		case 5:
			luckyBoxes[1].transform.localPosition = pos[1];
			luckyBoxes[2].transform.localPosition = pos[3];
			luckyBoxes[3].transform.localPosition = pos[2];
			break;

		case 6:
			luckyBoxes[1].transform.localPosition = pos[2];
			luckyBoxes[2].transform.localPosition = pos[3];
			luckyBoxes[3].transform.localPosition = pos[1];
			break;


		default :
			break;


		}


	}

	void DisableLuckButtons()
	{
		foreach (GameObject g in luckyBtns)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in unluckyBtns)
		{
			g.SetActive(false);
		}
	}

	/// <summary>
	/// Turns the panel off at once instead of tweening it out.
	/// </summary>
	public void OnRetryCom()
	{
		OnClick();
		LevelCompletedPanel.SetActive(false);
		StartCoroutine(LoadLevelAgain());
	}

	public void OnLeaderBoard()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowLeaderboard();
		}
	}

	public void OnAchievements()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowAchivements();
		}
	}

	public void OnShare()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.Share();
		}
	}

	public void OnMoreGame()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowMoreGames();
		}
	}

	void ShowCBannerAd()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowCSmallBanner();
		}
	}

	/// <summary>
	/// The zero-second wait defers the ad call to a later frame. xval and yval are passed through
	/// unchanged.
	/// </summary>
	IEnumerator ShowAd(string at, float xval, float yval)
	{ 
		yield return new WaitForSeconds(0f);

		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowAdAt(at, xval, yval);
		}
	}


	void SendDataToGoogle()
	{

	}

	void ShowGPlus()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowGPlus();
		}
	}

	void HideGPlus()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.HideGPlus();
		}
	}

	/// <summary>
	/// Only "Fail" and "Com" are forwarded; any other value does nothing.
	/// </summary>
	void ChangeCBannerPos(string type)
	{
		if (!JAdsHandler.instance)
		{
			return;
		}


		switch (type) 
		{
		case "Fail":
			JAdsHandler.instance.ChangePositionOfCBanner ("Fail");
			break;

		case "Com":
			JAdsHandler.instance.ChangePositionOfCBanner ("Com");
			break;


		default:
			break;
		}
	}

	void ShowBanner()
	{
		if (JAdController.instance) 
		{
			Debug.LogError("=====ShowBanner========");

		}
	}

	void HideBanner()
	{
		if (JAdController.instance) 
		{
			JAdController.instance.HideBanner ();
		}
	}

	public void OnRateByWin()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.OnRate();
		}
	}

	public void OnRateNormal()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.OnRate();
		}
	}

	//Parking Code
	public void OnPark(string currentCol)
	{
		// Trigger names other than "Front", "Back" and "Middle" are ignored.
		switch (currentCol) 
		{
		case "Front":
			isFront = true;

			break;
		case "Back":
			isback = true;
			break;
		case "Middle":
			isMiddle = true;
			break;
		}

		// Latching isStay starts nothing by itself. The player still has to press the park gear.
		if (isFront && isback && isMiddle && !isStay) 
		{
			isStay = true;



		}
	}

	/// <summary>
	/// Index 0 anchors the brake bottom-right at (-373, 117) and disables the arrow button. Index 1
	/// anchors it bottom-left at (173, 117) and disables the accelerator. Index 2 uses the
	/// bottom-right spot and disables steering. Other values change nothing.
	/// </summary>
	public void CheckControl(int index)
	{
		if (index == 0) {
			//SteeringButton
			brakeNormal.GetComponent<RectTransform> ().anchorMin = new Vector2 (1, 0);
			brakeNormal.GetComponent<RectTransform> ().anchorMax = new Vector2 (1, 0);
			brakeNormal.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-373, 117);
			accelBtn.interactable = true;
			steeringBtn.interactable = true;
			arrowBtn.interactable = false;
		} else if (index == 1) {
			brakeNormal.GetComponent<RectTransform> ().anchorMin = new Vector2 (0, 0);
			brakeNormal.GetComponent<RectTransform> ().anchorMax = new Vector2 (0, 0);
			brakeNormal.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (173, 117);
			accelBtn.interactable = false;
			steeringBtn.interactable = true;
			arrowBtn.interactable = true;
		} else if (index == 2) {
			brakeNormal.GetComponent<RectTransform> ().anchorMin = new Vector2 (1, 0);
			brakeNormal.GetComponent<RectTransform> ().anchorMax = new Vector2 (1, 0);
			brakeNormal.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-373, 117);
			steeringBtn.interactable = false;
			accelBtn.interactable = true;
			arrowBtn.interactable = true;
		}
	}
	/// <summary>
	/// Places the brake for the index, then calls CheckControl to set which buttons are
	/// interactable.
	/// </summary>
	public void ChangeController(int index)
	{
		switch (index) {
		case 0:
			//SteeringButton
			brakeNormal.GetComponent<RectTransform> ().anchorMin = new Vector2 (1, 0);
			brakeNormal.GetComponent<RectTransform> ().anchorMax = new Vector2 (1, 0);
			brakeNormal.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-373, 117);
			break;
		case 1:
			brakeNormal.GetComponent<RectTransform> ().anchorMin = new Vector2 (0, 0);
			brakeNormal.GetComponent<RectTransform> ().anchorMax = new Vector2 (0, 0);
			brakeNormal.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (173, 117);
			break;
		case 2:
			brakeNormal.GetComponent<RectTransform> ().anchorMin = new Vector2 (1, 0);
			brakeNormal.GetComponent<RectTransform> ().anchorMax = new Vector2 (1, 0);
			brakeNormal.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-373, 117);
			break;
		}
		CheckControl (index);
	}

	/// <summary>
	/// Leaving any one trigger clears its flag and cancels through StopParking. isStay then latches
	/// again only after all three are re-entered.
	/// </summary>
	public void OnNotPark(string currentCol)
	{
		switch (currentCol) 
		{
		case "Front":
			isFront = false;
			StopParking ();
			break;
		case "Back":
			isback = false;
			StopParking ();
			break;
		case "Middle":
			isMiddle = false;
			StopParking ();
			break;
		}
	}

	/// <summary>
	/// The park gear starts the fill check only while all three triggers are held; pressed again,
	/// it starts the check over.
	/// </summary>
	public void OnParkGear()
	{
		if (isStay) 
		{
			if (parkingRoutine != null)
				StopCoroutine (parkingRoutine);
			parkingRoutine = StartCoroutine (CheckForParking());
			parkingImage.gameObject.SetActive(true);
			parkingImage.fillAmount = 0f;
		}
	}

	/// <summary>
	/// Hides and empties the fill image and stops the check. If stopped during the final wait of
	/// CheckForParking, the completion is also cancelled.
	/// </summary>
	public void StopParking()
	{
		isStay = false;
		if (parkingRoutine != null)
			StopCoroutine (parkingRoutine);
		
		parkingImage.gameObject.SetActive(false);
		parkingImage.fillAmount = 0;
	}

	/// <summary>
	/// Completion for levels without parking: effect, hidden controls, then the completion page
	/// after one second.
	/// </summary>
	public void OnFinished()
	{
		StartCoroutine(LoadLevelCompleteWithEffect());
	}

	IEnumerator LoadLevelCompleteWithEffect()
	{
		LoadEffect ();

		HideAllInGameContent();
	
	    
		yield return new WaitForSeconds(1f);

		OnLevelCompleted ();
	}

	/// <summary>
	/// The fill goes from 0 to 0.35, 0.7 and 1.0 at one-second steps. The completion page then
	/// opens a second later, about four seconds after OnParkGear.
	/// </summary>
	IEnumerator CheckForParking()
	{
		Debug.LogError("=====CheckForParking========");
		yield return new WaitForSeconds(1f);
		parkingImage.fillAmount = 0.35f;
		yield return new WaitForSeconds(1f);
		parkingImage.fillAmount = 0.7f;
		yield return new WaitForSeconds(1f);
		parkingImage.fillAmount = 1.0f;
		LoadEffect ();

		HideAllInGameContent();

		Debug.LogError("=====CheckForParking2========");
		yield return new WaitForSeconds(1f);

		Debug.LogError("=====CheckForParking3========");
		OnLevelCompleted ();
	}

	/// <summary>
	/// Takes about 4.5 s of scaled time before reloading "InGame", so timeScale must be 1; the
	/// retry callers set it.
	/// </summary>
	IEnumerator LoadLevelAgain()
	{
		ShowGPlus();

		ShowBanner();
		luckyPanel.SetActive(false);

		if (JAdsHandler.instance) 
		{
			JAdsHandler.instance.HideAll();
		}
		loadingPanel.SetActive(true);
		loadingMsg.text = msg [Random.Range (0, msg.Length)];
		yield return new WaitForSeconds(0.5f);
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowDirectAds();
		}
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(3f);

		SceneManager.LoadScene ("InGame");
	}

	/// <summary>
	/// Waits about 5.1 s of scaled time (0.65 + 0.45 + 1 + 3) before loading "Menu".
	/// </summary>
	IEnumerator LoadMenu()
	{
		ShowBanner();
		ShowGPlus();
		if (JAdsHandler.instance) 
		{
			JAdsHandler.instance.HideAll();
		}
		luckyPanel.SetActive(false);
		loadingPanel.SetActive(true);
		loadingMsg.text = msg [Random.Range (0, msg.Length)];
		yield return new WaitForSeconds(0.65f);
		yield return new WaitForSeconds(0.45f);
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowDirectAds();
		}
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(3f);

		if (JAdsHandler.instance) 
		{
			JAdsHandler.instance.HideAll();
		}
		SceneManager.LoadScene ("Menu");

		if (JAdsHandler.instance) 
		{
			JAdsHandler.instance.HideAll();
		}
	}

	/// <summary>
	/// Plays the brake sound.
	/// </summary>
	public  void OnBrake()
	{
		brakeSource.Play();
	}

	/// <summary>
	/// The click object survives scene loads, so its sound keeps playing into the transitions that
	/// often start right after. This requires a main camera.
	/// </summary>
	void OnClick()
	{
		GameObject g = Instantiate(Resources.Load("ButtonClick"))as GameObject;
		g.transform.position = Camera.main.transform.position;
		DontDestroyOnLoad(g);
	}

	void CheckSound()
	{
		if (PlayerPrefs.GetString ("Sound") == "On")
		{
			AudioListener.volume = 1;
		} 

		else
		{
			AudioListener.volume = 0;
		}
	}

	/// <summary>
	/// On first run it switches Sound on and records that, so later runs keep the player's choice.
	/// </summary>
	void FirstTimeSoundOn()
	{
		if (PlayerPrefs.GetInt ("OneTimeSoundCheck") == 0)
		{
			PlayerPrefs.SetString ("Sound", "On");
			PlayerPrefs.SetInt ("OneTimeSoundCheck", 1);
			AudioListener.volume = 1;
		}
	}

	///4 Pedal
	bool isPressedAccel;
	public AudioSource acceleration;
	Coroutine accelRoutine;
	/// <summary>
	/// Works only in gear 1. Any running fade is stopped first, so the up and down ramps do not
	/// both change the volume.
	/// </summary>
	public void Accelerat()
	{
		if (GearManager.gearisIn != 1)
			return;
		
		isPressedAccel = true;
		
		if (accelRoutine != null)
			StopCoroutine(accelRoutine);
		
		accelRoutine = StartCoroutine(IncreaseVolue());
	}
	
	/// <summary>
	/// Thirty steps of 0.01 raise the volume by up to 0.3 over at least thirty frames.
	/// </summary>
	IEnumerator IncreaseVolue()
	{
		
		for (int i = 0; i < 30; i++) {
			acceleration.volume = acceleration.volume + 0.01f;
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	/// <summary>
	/// Same gear-1 rule. It stops the rise and ramps the volume down by the same thirty steps.
	/// </summary>
	public void OnReleaseAccel()
	{
		if (GearManager.gearisIn != 1)
			return;
		
		isPressedAccel = false;
		
		if (accelRoutine != null)
			StopCoroutine(accelRoutine);
		
		accelRoutine = StartCoroutine(DownVolue());
		
	}
	
	IEnumerator DownVolue()
	{
		for (int i = 0; i < 30; i++) {
			acceleration.volume = acceleration.volume - 0.01f;
			yield return new WaitForSeconds(0.01f);
		}
	}

	//youtube subscribe

	public void FreeCredit()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.ShowFreeCredit ();
		}
	}

	/// <summary>
	/// SetAvailablityList shows exactly one of these two, depending on the subscription state.
	/// </summary>
	public GameObject freecredit_LS;
	public GameObject youtubeSubs_LS;
	public void YouTubeScribeClick()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.OnYoutubeSubscribeClick ();
		}
	}

	/// <summary>
	/// Refreshes which of the two items shows, then opens the success popup.
	/// </summary>
	public void CallBackOnYouTubeSubscripe()
	{
		SetAvailablityList ();
		if (PopUpManager.instance)
        {
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.youtubsubsSucc);
		}
	}

	public void SetAvailablityList()
	{
		if (JAllCalls.IsSubscribeChannel ()) 
		{
			youtubeSubs_LS.SetActive (false);
			freecredit_LS.SetActive (true);
		} 

		else
        {
			youtubeSubs_LS.SetActive (true);
			freecredit_LS.SetActive (false);
		}
	}

	/// X5
	public void VedioSucess()
	{
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.HideAll();
		}

		rewardFor = "XCoins";
		if (JAllCalls.instance) 
		{
			JAllCalls.instance.GiveRewards ();
		}
	}
}
