/*
 * Runs the main-menu scene. It slides or scales UI panels in and out with iTween and records the
 * visible page in currentPage, which the back-button and reward handlers switch on. Most moves
 * tween the current page out, then Invoke the next page's tween after a delay. The car picker
 * keeps one selected index per car mode and reads unlock, price and video-watch progress from
 * GameData. Reward videos and purchases go out through singleton helpers when those exist and come
 * back through OnCallBackVideo and OnCallBackPurchasedItem, which the editor calls directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class Menu : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so the last Menu to wake is the one other objects reach through Menu.instance.
    /// </summary>
    public static Menu instance;

    
    /// <summary>
    /// Every entry is switched on or off together by SetInvalid, following BigAd2017.showInvalid.
    /// </summary>
    public GameObject[] whatsAppShare;

    public Text coinsTxt;
    public AudioSource bgSource;
     /// <summary>
     /// Holds one of "Menu", "Settings", "Shop", "LevelSelection" or "PlayerSelection".
     /// HandleBackEvent and OnClaimDailyReward compare against these exact strings, so a new page
     /// must set its own value and be added to those switches.
     /// </summary>
     string currentPage;
    /// <summary>
    /// The page the shop was opened from. OnShopClose uses it to tween that page back in.
    /// </summary>
    string lastPage;
    public GameObject title_Menu, playBtn_Menu, store_Menu, settings_Menu,rate_Menu,moreGame_Menu;
    public GameObject settingPanel;
    public GameObject storePage;
    [HideInInspector]
    public int[] levelWatchCount = new int[]{ 0, 0, 2, 3,3,4,4,5,5,6,6,7,7,8,8,9,9,9,9,9,9,9,9};
    public GameObject levelSelectPage;
    public RectTransform contentLevelSelection;
    /// <summary>
    /// Makes SetPosition scroll the level list only the first time the list is shown after the
    /// scene loads. Later returns keep the user's own scroll.
    /// </summary>
    bool isSetAlready;
    /// <summary>
    /// The level button that started the current unlock chain. It is refreshed after each video so
    /// its progress shows.
    /// </summary>
    LevelButtons CurrentlevelBtn;

    #region PLAYER SELECTION
    /// <summary>
    /// Indexed by car index. Shown in priceText and charged by BuyCarusingCoins. Indices 0 and 1
    /// cost nothing, and car 2 costs 50000.
    /// </summary>
    int[] price = new int[] { 0,0,50000, 80000, 120000, 140000, 150000, 200000, 250000, 300000, 320000,380000, 400000, 420000,450000, 500000, 520000, 540000, 560000, 580000, 600000,620000 };

    string[] priceInString = new string[] { "0", "0", "50,000", "80,000", "1,20,000", "1,40,000", "1,50,000", "2,00,000", "2,50,000",
                                            "3,00,000", "3,20,000","3,80,000","4,00,000"," 4,50,000",
                                            "50,00,000",  "52,00,000", "54,00,000", "56,00,000", "58,00,000", "60,00,000","50,00,000" };

    float[] speed = new float[] { 0,0.4f, 0.6f, 0.75f, 0.8f, 0.9f };
    float[] brake = new float[] { 0,0.9f, 0.7f, 0.5f, 0.65f, 0.8f };
    float[] handling = new float[] { 0,0.6f, 0.4f, 0.8f, 0.6f, 0.7f };
    float[] topSpeed = new float[] { 0,50f, 60f, 75f, 78f, 40f };
	
	public Text priceText;
	public	GameObject[] cars;
    public  GameObject playerselectionPage, topBa_Playerr, unlockItem, lockItem,playBtn_PS;
    public GameObject[] unlockSubItem, lockSubItem;
    public GameObject nextPlayerBtn, prePlayerBtn,cam;
    public GameObject defaultCar;
    public GameObject messagePlayerUnlock;
    /// <summary>
    /// One selected index per car mode, both starting at 1. Mode 1 uses indexRallycar and any other
    /// mode uses indexRetroCar. Arrow navigation keeps them within 1..19 and 1..5.
    /// </summary>
    int indexRallycar = 1;
    int indexRetroCar = 1;

    public GameObject[] tapType;
    public GameObject[] rallyCars;
    public GameObject[] retroCars;
    
    #endregion
    public GameObject exitPage;
    public GameObject  loadingPage;
    /// <summary>
    /// Loading-screen lines. LoadGame shows one at random.
    /// </summary>
    string[] msg = { "夜夜思君不见君，开车开的直发昏!", "行车不规范，亲人两行泪", "亲朋好友如相问，就说我在道上混!", "问君能有几多愁，盼望早日开出头!",
	"人之初，性本善，开车这活不好干!", "坐车里，向前看，一看车流一大片!", "日照香炉叼小烟，一开就是一小天!", "商女不知亡国恨，一进车里就犯困!"};
    public Text loadingMsg;
    /// <summary>
    /// One of "Coins", "Level" or "Car", set before a video is requested. OnCallBackVideo reads it
    /// to decide what to grant. It is cleared after a car unlock, so later callbacks grant nothing.
    /// </summary>
    string rewardFor;
    /// <summary>
    /// Videos still needed for the shown car: watchNTime for that index minus the stored watch
    /// count. Recomputed by CheckPlayerDetail and OnWatchToUnlockCar.
    /// </summary>
    int carWatchCountLeft;
    /// <summary>
    /// Count of videos watched in this run, shared by the level and car unlock flows. Each flow
    /// resets it when its unlock is done, and the car flow also when its chain starts.
    /// </summary>
    int watchCount;
    /// <summary>
    /// The level number from the last OnLevelClick. It indexes levelWatchCount and keys the stored
    /// per-level watch count.
    /// </summary>
    int levelToUnlock;
    /// <summary>
    /// Total videos needed per car index. For example, car 2 needs 6; with 2 already stored,
    /// carWatchCountLeft becomes 4 and the label reads "4X".
    /// </summary>
    int[] watchNTime = { 0, 5, 6, 8, 10,10,10,10, 10, 10, 10,10, 10, 10, 10, 10,10, 10, 10, 10, 10, 10,10,10, 10, 10 };
    int currentPlayerIndex;
    public Text watchToUnlockCarNText;

	/// <summary>
	/// Static, so it keeps counting across scene reloads. ShowAdvanceAd reads it to choose which ad
	/// to show.
	/// </summary>
	public static int countSBig = 0;


    #region FACEBOOK
    public Sprite signOutG;
    public Sprite signInG;
    public Image signGImage;

    public Sprite signOutFb;
    public Sprite signInFb;
    public Image signFImage;
    #endregion

	/// <summary>
	/// Static counter read by LoadInAppPopup. The deal popup appears on odd counts, which is every
	/// second opening of car selection, starting with the second.
	/// </summary>
	public static int dealShowCount = 0;
	private void Awake(){
		// Assigned before any Start runs, so other components may call Menu.instance from their
		// own Start.
		instance = this;
        SetInvalid();
	}
    private void SetInvalid()
    {
        // The flag is read only here, at Awake; a later change has no effect until the scene
        // reloads.
        if (BigAd2017.showInvalid)
        {
            foreach (GameObject g in whatsAppShare)
            {
                g.SetActive(true);
            }
        }
        else
        {
            foreach (GameObject g in whatsAppShare)
            {
                g.SetActive(false);
            }
        }
    }
	public void OnClaimDailyReward(){
		if(JNotification.instance)
		{
			// Schedules the next daily-reward notification 86400 seconds (24 × 60 × 60) from now.
			JNotification.instance.SetDailyRewardNotification(24*60*60);
		}
		// Replays the entry tween of the page on screen, so its items rescale after the reward
		// popup. Any page other than the level list falls back to the menu tween.
		if(currentPage == "Menu"){
			TweenMenu();
		}else if(currentPage == "LevelSelection"){
			TweenLevelSelection();
		}else
		{
			TweenMenu();
		}
		UpdateCurrency();

	}

	// Use this for initialization

	void Start () {

        // Startup order: music, coin text, then the first page, then the saved car and mode.
        CheckBgMusic();
        UpdateCurrency();

        // A "Com" marker in GameData opens the level list directly instead of the menu.
        if(GameData.GetComeFrom() == "Com")
        {
            TweenLevelSelection();
        }
        else
        {
            TweenMenu();
        }
        
        currentPlayerIndex = GameData.GetVehicleNo();
        // Copies the saved vehicle number into the index of the saved mode only. The other mode
        // keeps its default of 1.
        SetCarIndex();
        SetCarMode();
        HideBanner();
        HideGPlus();
        SetAvailablityList();
        // Clears the marker, so a later load without a new marker opens the menu.
        GameData.SetComeFrom(string.Empty);

    }

    void SetCarIndex()
    {
        if (GameData.GetCarMode() == 1)
        {
            indexRallycar = GameData.GetVehicleNo();
        }
        else
        {
            indexRetroCar = GameData.GetVehicleNo();
        }
    }
    void SetCarMode()
    {
        foreach (GameObject g in tapType)
        {
            g.SetActive(false);
        }
        // tapType is indexed by the mode value itself, so it needs an element at every mode used;
        // modes 1 and 2 appear in this class.
        tapType[GameData.GetCarMode()].SetActive(true);
    }

    void UpdateCurrency()
	{
		// Concatenating string.Empty turns the int into its decimal text.
		coinsTxt.text = GameData.GetCoins()+ string.Empty;

	}

	public void CheckBgMusic()
	{
		bgSource.loop = true;
		if(bgSource)
		{
			// Music is enabled only when the preference is exactly "On". Any other value,
			// including a missing key, disables the AudioSource.
			if(PlayerPrefs.GetString("Music")!="On")
			{
				bgSource.enabled = false;
			}
			else
			{
				bgSource.enabled = true;
			}
		}
	}

	void TweenMenu()
	{
		// Set before the tweens start, so a back press during the animation already sees "Menu".
		currentPage = "Menu";
		ShowAdvanceAd();
		// Scales items up one after another with delays of 0 to 0.7 s and 0.25 s each, so the
		// whole menu is in place after 0.95 s.
		iTween.ScaleTo(title_Menu.gameObject,iTween.Hash("x",1,"y",1,"z",1,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(moreGame_Menu.gameObject,iTween.Hash("x",1,"y",1,"z",1,"islocal",true,"time",0.25f,"delay",0.5f,"easetype",iTween.EaseType.easeInCirc));
	    iTween.ScaleTo(settings_Menu.gameObject,iTween.Hash("x",1,"y",1,"z",1,"islocal",true,"time",0.25f,"delay",0.55f,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(playBtn_Menu.gameObject,iTween.Hash("x",1,"y",1,"z",1,"islocal",true,"time",0.25f,"delay",0.6f,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(store_Menu.gameObject,iTween.Hash("x",1,"y",1,"z",1,"islocal",true,"time",0.25f,"delay",0.65f,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(rate_Menu.gameObject,iTween.Hash("x",1,"y",1,"z",1,"islocal",true,"time",0.25f,"delay",0.7f,"easetype",iTween.EaseType.easeInCirc));
	    
		
		
	}

	void DeTweenMenu()
	{
		// Each item shrinks over 0.15 s, and the last delay is 0.45 s, so the menu is gone at 0.6
		// s. That matches the 0.6 s Invoke that OnPlayAtMenu and OnShop use before the next page.
		iTween.ScaleTo(title_Menu.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.15f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(moreGame_Menu.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.15f,"delay",0.25f,"easetype",iTween.EaseType.easeInCirc));
        iTween.ScaleTo(settings_Menu.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 0.15f, "delay", 0.3f, "easetype", iTween.EaseType.easeInCirc));
		iTween.ScaleTo(playBtn_Menu.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.15f,"delay",0.35f,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(store_Menu.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.15f,"delay",0.4f,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(rate_Menu.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.15f,"delay",0.45f,"easetype",iTween.EaseType.easeInCirc));
	    
	}
    public void OnPlayAtMenu()
    {
		
        Debug.LogError("=====OnPlayAtMenu========");
		// The native banner call comes before the throttle check, so it runs on every tap,
		// including rejected ones.
		new AndroidJavaClass("com.example.ucad.ADManager").CallStatic("ShowBanner");
        if (!IsClickAble())
            return;
		DeTweenMenu();
		Invoke("TweenLevelSelection",0.6f);
    }

	void TweenSettings()
    {
        currentPage = "Settings";
        // Passes a placement key and two floats to ShowAd, which forwards them unchanged to
        // JAllCalls.ShowAdAt.
        StartCoroutine(ShowAd("other", 1f, 1.45f));
        iTween.ScaleTo(settingPanel.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeInCirc));
        
    }

	void DeTweenSettings()
    {
        iTween.ScaleTo(settingPanel.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.15f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
	  }
    public void OnSettingOpen()
    {
        // Calls a static method on an Android Java class; AndroidJavaClass works only on Android.
        // currentPage and settingPanel are left as they are.
        new AndroidJavaClass("com.renvetec.popuwindow.DialogUtils").CallStatic("ShowPopupWindow");
    }
    void OnSettingsClose()
    {
		DeTweenSettings();
		Invoke("TweenMenu",0.25f);
    }


    public void HandleBackEvent()
    {
        if (!IsClickAble())
            return;
        // Throttled like other clicks. "Menu" and any unknown page do nothing; each other page
        // runs its own close method.
        switch(currentPage)
        {
            case "Menu":
                break;
            case "Settings":
                OnSettingsClose();
                break;
            case "Shop":
                OnShopClose();
                break;
            case "LevelSelection":
               OnLevelSeletionClose();
                break;
            case "PlayerSelection":
                OnPlayerSelectionClose();
                break;
        }
    }
    

	void TweenStore()
    {
		// InitStore runs before every store, level-list or car-selection showing, whenever the
		// helper exists.
		if(JAllCalls.instance)
		{
			JAllCalls.instance.InitStore();
		}
        
        currentPage = "Shop";
        StartCoroutine(ShowAd("storepage", 1f, 1.45f));
       
        // Activated before the move, because DeTweenStore only slides the page to x 2500 and
        // leaves it active.
        storePage.SetActive(true);
        iTween.MoveTo(storePage.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeInCirc));
    }

	void DeTweenStore()
    {
        iTween.MoveTo(storePage.gameObject,iTween.Hash("x",2500,"y",0,"z",0,"islocal",true,"time",0.15f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
	}
	public void OnShop()
	{
		print ("Shop Click");
        if (!IsClickAble())
            return;
         // Saved before the current page tweens out. From "Settings" or "Shop" nothing tweens out,
         // but the store still opens after 0.6 s.
         lastPage = currentPage;
         switch (lastPage)
         {
             case "Menu":
                 DeTweenMenu();
                 break;
             case "LevelSelection":
                 DeTweenLevelSelection();
                 break;
             case "PlayerSelection":
                 DeTweenPlayerSelection();
                 break;
         }
         Invoke("TweenStore",0.6f);
	}
    public void OnShopClose()
    {
        // Slides the store out, then brings back the page it was opened from after a short delay.
        // Any other lastPage brings no page back.
        DeTweenStore();
        switch (lastPage)
        {
            case "Menu":
                Invoke("TweenMenu",0.25f);
                break;
            case "LevelSelection":
                Invoke("TweenLevelSelection",0.3f);
                break;
            case "PlayerSelection":
                Invoke("TweenPlayerSelection", 0.3f);
                break;
        }
    }

    void TweenLevelSelection()
    {
		if(JAllCalls.instance)
		{
			JAllCalls.instance.InitStore();
		}
        currentPage = "LevelSelection";
        StartCoroutine(ShowAd("levelcom", 1f, 1.45f));
        levelSelectPage.SetActive(true);
        // Runs before the move-in, so the list arrives already scrolled.
        SetPosition();
        iTween.MoveTo(levelSelectPage.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
    }

    void SetPosition()
    {
        if (isSetAlready)
            return;
        isSetAlready = true;
        // Levels are grouped in pairs that set a fixed horizontal scroll offset; for example,
        // level 7 gives -1100. Levels below 3 or above 16 leave the content where it is.
        int level = GameData.GetLevel();

        if (level == 3 || level == 4)
            contentLevelSelection.anchoredPosition = new Vector2(-350,0);

        if (level == 5 || level == 6)
            contentLevelSelection.anchoredPosition = new Vector2(-800, 0);

        if (level == 7 || level == 8)
            contentLevelSelection.anchoredPosition = new Vector2(-1100, 0);

        if (level == 9 || level == 10)
            contentLevelSelection.anchoredPosition = new Vector2(-1300, 0);

        if (level == 11 || level == 12)
            contentLevelSelection.anchoredPosition = new Vector2(-3411, 0);

        if (level == 13 || level == 14)
            contentLevelSelection.anchoredPosition = new Vector2(-3988, 0);

        if (level == 15 || level == 16)
            contentLevelSelection.anchoredPosition = new Vector2(-4600, 0);

    }

    void DeTweenLevelSelection()
    {
       	 // Sends the list to x 7000, well off to the side. It stays active, ready for the next
       	 // TweenLevelSelection.
       	 iTween.MoveTo(levelSelectPage.gameObject,iTween.Hash("x",7000,"y",0,"z",0,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
	}
 	public void OnLevelSeletionClose()
    {
		DeTweenLevelSelection();
		Invoke("TweenMenu",0.35f);
    }
	public void OnLevelClick(int levelNo, LevelButtons lb)
    {
        if (!IsClickAble())
            return;
        // Stored before the lock test so the video callback knows which level and button to
        // update.
        levelToUnlock = levelNo;
        CurrentlevelBtn = lb;
        // The lock is checked for mode 1 whatever the current mode is. A locked level starts a
        // video chain; an unlocked one is stored as the level to play, and car selection opens
        // after 0.65 s.
        if (!GameData.IsLevelUnlock(levelNo, 1))
        {
            rewardFor = "Level";
            ShowRewardVideo();

        }
        else
        {
            GameData.SetLevel(levelNo);
            DeTweenLevelSelection();
            Invoke("TweenPlayerSelection", 0.65f);
        }
    }

    #region PlayerSelection Scene
    public void OnNextPlayer()
    {
        if (!IsClickAble())
            return;
        // Both displayed cars are hidden before the index moves, so only the newly indexed car is
        // active after CheckPlayerDetail. Mode 1 stops at 19 and other modes at 5, so rallyCars
        // needs at least 20 entries and retroCars at least 6.
        if (GameData.GetCarMode() == 1)
        {
            if (indexRallycar < 19)
            {
                rallyCars[indexRallycar].SetActive(false);
                retroCars[indexRetroCar].SetActive(false);
                indexRallycar++;
                CheckPlayerDetail();
            }
        }
        else
        {
            if (indexRetroCar < 5)
            {
                rallyCars[indexRallycar].SetActive(false);
                retroCars[indexRetroCar].SetActive(false);
                indexRetroCar++;
                CheckPlayerDetail();
            }
        }
    }

    public void OnPrePlayer()
    {
        if (!IsClickAble())
            return;
        if (GameData.GetCarMode() == 1)
        {
            // The lower bound is 1, so index 0 is never reached by the arrows.
            if (indexRallycar > 1)
            {
                rallyCars[indexRallycar].SetActive(false);
                retroCars[indexRetroCar].SetActive(false);
                indexRallycar--;
                CheckPlayerDetail();
            }
        }
        else
        {
            if (indexRetroCar > 1)
            {
                rallyCars[indexRallycar].SetActive(false);
                retroCars[indexRetroCar].SetActive(false);
                indexRetroCar--;
                CheckPlayerDetail();
            }
        }
       
    }

    void TweenPlayerSelection()
    {
		if(JAllCalls.instance)
		{
			JAllCalls.instance.InitStore();
		}
		
		// May show the deal popup before the page appears; see dealShowCount.
		LoadInAppPopup();
        StartCoroutine(ShowAd("upgradepage", 1f, 1.45f));
        defaultCar.SetActive(false);
        // The camera Animator's "Index" is 1 while this page shows, and DeTweenPlayerSelection
        // sets it back to 0.
        cam.GetComponent<Animator>().SetInteger("Index",1);
        currentPage = "PlayerSelection";
        iTween.MoveTo(topBa_Playerr.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
		// An x scale of -1 mirrors the arrow button horizontally.
		iTween.ScaleTo(nextPlayerBtn.gameObject,iTween.Hash("x",-1,"y",1,"z",1,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(prePlayerBtn.gameObject,iTween.Hash("x",-1,"y",1,"z",1,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(playBtn_PS.gameObject,iTween.Hash("x",1,"y",1,"z",1,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
		CheckPlayerDetail();
    }

    void SetPlayerButtons()
    {
        // Three display states. In mode 2 while level 5 is still locked in mode 1, only the unlock
        // message shows. Otherwise the unlocked or locked group animates in, and the other group
        // is zeroed at once, so both groups never show together.
        if (GameData.GetCarMode() == 2 && !GameData.IsLevelUnlock(5, 1))
        {
            messagePlayerUnlock.SetActive(true);
            unlockItem.SetActive(false);
            lockItem.SetActive(false);
        }
        else
        {
            if (GameData.IsVehicleUnlock(GetCurrentPlayerIndex(), GameData.GetCarMode()))
            {
                messagePlayerUnlock.SetActive(false);
                unlockItem.SetActive(true);
                lockItem.SetActive(false);
                foreach (GameObject g in unlockSubItem)
                {
                    iTween.ScaleTo(g.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeInCirc));
                }
                foreach (GameObject g in lockSubItem)
                {
                    g.transform.localScale = Vector3.zero;
                }
            }
            else
            {
                messagePlayerUnlock.SetActive(false);
                unlockItem.SetActive(false);
                lockItem.SetActive(true);
                foreach (GameObject g in lockSubItem)
                {
                    iTween.ScaleTo(g.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "islocal", true, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeInCirc));
                }
                foreach (GameObject g in unlockSubItem)
                {
                    g.transform.localScale = Vector3.zero;
                }
            }

        }
        
    }
    void DeTweenPlayerSelection()
    {
        cam.GetComponent<Animator>().SetInteger("Index", 0);
        // Slides the top bar up to y 850 and shrinks the arrows and play button to zero. The
        // item-group branch below ends with both groups at zero scale.
        iTween.MoveTo(topBa_Playerr.gameObject, iTween.Hash("x", 0, "y",850 , "z", 0, "islocal", true, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeInCirc));
		iTween.ScaleTo(nextPlayerBtn.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(prePlayerBtn.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
		iTween.ScaleTo(playBtn_PS.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
        if (GameData.IsVehicleUnlock(currentPlayerIndex, GameData.GetCarMode()))
        {
            unlockItem.SetActive(true);
            lockItem.SetActive(false);
            foreach (GameObject g in unlockSubItem)
            {
                iTween.ScaleTo(g.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeInCirc));
            }
            foreach (GameObject g in lockSubItem)
            {
                g.transform.localScale = Vector3.zero;
            }
        }
        else
        {
            unlockItem.SetActive(false);
            lockItem.SetActive(true);
            foreach (GameObject g in lockSubItem)
            {
                iTween.ScaleTo(g.gameObject,iTween.Hash("x",0,"y",0,"z",0,"islocal",true,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeInCirc));
            }
            foreach (GameObject g in unlockSubItem)
            {
                g.transform.localScale = Vector3.zero;
            }

        }
       
	}

    int GetCurrentPlayerIndex()
    {
        // Mode 1 returns the rally index and any other mode the retro index.
        if(GameData.GetCarMode() == 1)
        {
            return indexRallycar;
        }
        else
        {
            return indexRetroCar;
        }
    }

    public void OnTapCars(int mode)
    {
        if (!IsClickAble())
            return;
        // Hides both current cars before the mode changes. The per-mode indices are kept, so
        // switching back shows the car chosen before.
        rallyCars[indexRallycar].SetActive(false);
        retroCars[indexRetroCar].SetActive(false);
        GameData.SetCarMode(mode);
        foreach (GameObject g in tapType)
        {
            g.SetActive(false);
        }
        tapType[GameData.GetCarMode()].SetActive(true);
        CheckPlayerDetail();
    }
    void CheckPlayerDetail()
    {
        // Central refresh for car selection. It sets the buttons, places and shows the car, writes
        // the price and recomputes the remaining videos. For example, watchNTime[3] is 8; with 3
        // stored, the label reads "5X".
        SetPlayerButtons();
        if (GameData.GetCarMode() == 1)
        {
            // Each mode places its car at its own fixed local position.
            rallyCars[GetCurrentPlayerIndex()].transform.localPosition = new Vector3(0.54f, 4.93f, -23.02f) ;
            rallyCars[GetCurrentPlayerIndex()].SetActive(true);
        }
        else
        {
            retroCars[GetCurrentPlayerIndex()].transform.localPosition = new Vector3(0.2f, 1.48f, 0.69f);
            retroCars[GetCurrentPlayerIndex()].SetActive(true);
        }
        priceText.text = string.Empty + price[GetCurrentPlayerIndex()];
        carWatchCountLeft = watchNTime[GetCurrentPlayerIndex()] - GameData.AlreadyWatchVideo(GetCurrentPlayerIndex(), "Car");
        watchToUnlockCarNText.text = carWatchCountLeft + "X";
    }

    void OnPlayerSelectionClose()
    {
		DeTweenPlayerSelection();
		Invoke("TweenLevelSelection",0.465f);
    }
    public void OnPlayAt_Player()
    {
		
		new AndroidJavaClass("com.example.ucad.ADManager").CallStatic("ShowInsert");
        if (!IsClickAble())
            return;
        // An unlocked car is saved as the vehicle and the game loads. A locked car requests item
        // 3, which in the editor at once runs the unlock-all-cars branch of
        // OnCallBackPurchasedItem.
        if (GameData.IsVehicleUnlock(GetCurrentPlayerIndex(), GameData.GetCarMode()))
        {
            GameData.SetVehicleNo(GetCurrentPlayerIndex());
            DeTweenPlayerSelection();
            StartCoroutine(LoadGame());
        }
        else
        {
            PurchaseItem(3);
        }
    }
    #endregion



    private void ShowExitPage()
    {
		Debug.LogError("=====ShowExitPage========");
	
		// Only calls the native Exit. exitPage is not activated here.
		new AndroidJavaClass("com.example.ucpaysdk.PayManager").CallStatic("Exit");
    }
    public void HideExitPage()
    {
        exitPage.SetActive(false);

        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideAll();
        }
    }
    /// <summary>
    /// Shows the loading page with a random line, hides the helper's ads and shows the banner.
    /// After 0.5 s it shows direct ads, waits 3 s more, hides the banner and loads "InGame", so the
    /// menu stays at least 3.5 s.
    /// </summary>
    IEnumerator LoadGame()
    {
        loadingPage.SetActive(true);
        loadingMsg.text = msg[UnityEngine.Random.Range(0, msg.Length)];

        if (JAllCalls.instance)
        {
            JAllCalls.instance.HideAll();
        }
        ShowBanner();
        yield return new WaitForSeconds(0.5f);
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowDirectAds();
        }
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(2f);
        HideBanner();
        Application.LoadLevel("InGame");


    }


    #region RewardVideo Methods
	public void OnWatchToGetCoins()
    {
        // Plays the click sound without the throttle check. In the editor the callback runs at
        // once, so the coins are granted with no video.
        OnClick();
        rewardFor = "Coins";
		if (Application.isEditor)
		{
			OnCallBackVideo();
		}
        if(JAllCalls.instance)
        {
            JAllCalls.instance.GiveRewards();
        }
    }


    /// <summary>
    /// Runs once for each finished video, and rewardFor decides the grant.
    /// </summary>
    public void OnCallBackVideo()
    {

        switch (rewardFor)
        {
            case "Coins":
                // Adds 500 coins. The coin text refreshes 0.8 s later.
                GameData.SetCoins(GameData.GetCoins() + 500);
                if (JNotification.instance)
                {
                    JNotification.instance.ToastMessage("Successfully get coins");
                }
                Invoke("UpdateCurrency", 0.8F);
                break;
            case "Level":
                // Both the session count and the stored per-level count go up. When the session
                // count reaches levelWatchCount for the level, the level unlocks and the count
                // resets. Otherwise the next video is requested after 0.5 s; for example, level 4
                // completes on the third callback.
                watchCount++;
                GameData.SetAlreadyWatchVideo(levelToUnlock, GameData.AlreadyWatchVideo(levelToUnlock, "Level") + 1, "Level");
                if (CurrentlevelBtn)
                {
                    CurrentlevelBtn.CheckLock();
                }
                
                if (watchCount >= levelWatchCount[levelToUnlock])
                {
                    CallBackUnlockLevelByVideo();
                    watchCount = 0;
                }
                else
                {
                    Invoke("ShowRewardVideo",0.5f);
                }

                break;
            case "Car":
                watchCount++;
                
                // carWatchCountLeft already subtracts the stored videos, so only videos from this
                // session count toward it.
                if (watchCount >= carWatchCountLeft)
                {
                    
					// On success the popup closes and the car unlocks in the current mode only.
					// rewardFor is cleared and the count resets before the view refreshes. The
					// stored count is raised only on the other branch.
					PopUpManager.instance.OnClosePopUP();
                    GameData.UnLockVehicle(GetCurrentPlayerIndex(), GameData.GetCarMode());
                    rewardFor = string.Empty;
					PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.playerIsUnlock_Succ);
                    watchCount = 0;
                    CheckPlayerDetail();

                }
                else
                {
                    GameData.SetAlreadyWatchVideo(GetCurrentPlayerIndex(), GameData.AlreadyWatchVideo(GetCurrentPlayerIndex(), "Car") + 1, "Car");
                    Invoke("ShowRewardVideo", 0.5f);
                }
                // Recomputed from the stored count after either branch, so the label matches what
                // a later CheckPlayerDetail shows.
                int watchNo = watchNTime[GetCurrentPlayerIndex()] - GameData.AlreadyWatchVideo(GetCurrentPlayerIndex(), "Car");
                watchToUnlockCarNText.text = watchNo + "X";
                break;
        }

    }
    /// <summary>
    /// Requests one video. In the editor it simulates completion at once by re-entering
    /// OnCallBackVideo, so a chain loops through the 0.5 s Invokes until it is done.
    /// </summary>
    void ShowRewardVideo()
    {
        if(JAllCalls.instance)
        {
            JAllCalls.instance.GiveRewards();
        }
        if(Application.isEditor)
        {
            OnCallBackVideo();
        }
    }

    public void OnQuit()
    {
        Application.Quit();
    }

    public void CallBackUnlockLevelByVideo()
    {
        if(JAdsHandler.instance)
        JAdsHandler.instance.ShowExitPage();
		// Unlocks in GameData.currentMode. Every LevelButtons in the scene then rechecks its lock,
		// not only CurrentlevelBtn.
		GameData.UnlockLevel(levelToUnlock, GameData.currentMode);
        LevelButtons[] btns = FindObjectsOfType<LevelButtons>();
        foreach (LevelButtons lb in btns)
        {
            lb.CheckLock();
        }
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.levelisUnlock_Succ);
        ShowExitPage2();
    }

    public void BuyCarusingCoins()
    {
		new AndroidJavaClass("com.example.ucad.ADManager").CallStatic("ShowInsert");
        // Needs coins of at least the price. For example, 60000 coins buying car 2 at 50000 leaves
        // 10000, and the car unlocks in both modes 1 and 2.
        if (GameData.GetCoins() >= price[GetCurrentPlayerIndex()])
        {
            GameData.SetCoins(GameData.GetCoins() - price[GetCurrentPlayerIndex()]);
            PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.playerIsUnlock_Succ);
            GameData.UnLockVehicle(GetCurrentPlayerIndex(), 1);
            GameData.UnLockVehicle(GetCurrentPlayerIndex(), 2);
            CheckPlayerDetail();
            instance.UpdateCurrency();
        }
        else
        {
            PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.insufficentCoins);
        }
    }
    public void OnWatchToUnlockCar()
    {
        rewardFor = "Car";
        // Resets the session count so a new chain starts from zero. In the editor the first
        // callback runs before carWatchCountLeft is recomputed below, so it uses the value from
        // the last CheckPlayerDetail.
        watchCount = 0;
        if(JAllCalls.instance)
        {
            JAllCalls.instance.GiveRewards();
        }
        if(Application.isEditor)
        {
            OnCallBackVideo();
        }
        carWatchCountLeft = watchNTime[GetCurrentPlayerIndex()] - GameData.AlreadyWatchVideo(GetCurrentPlayerIndex(), "Car");
        watchToUnlockCarNText.text = carWatchCountLeft + "X";
        // The wait popup is shown last, after any editor callback has already run.
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.retry, PopUpManager.TypeOfMessage.pleaseWait);
    }
    #endregion

    void CheckTap()
    {

    }

	// Update is called once per frame
	void Update () {
        // Escape, which is also the Android back key, toggles the exit page.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            HandleExitPage();
        }
	}

    void HandleExitPage()
    {
        // An active exitPage is hidden; otherwise the native exit is called.
        if (exitPage.activeInHierarchy)
        {
            HideExitPage();
        }
        else
        {
            ShowExitPage();
        }
    }
    void ShowExitPage2()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.ShowExitPage2();
        }
    }
    public void OnRate()
    {
        if(JAllCalls.instance)
        {
            JAllCalls.instance.OnRate();
        }
    }
    public void OnMoreGame()
    {
        if (JAdsHandler.instance)
        {
            JAdsHandler.instance.ShowMoreGame();
        }
    }

    void ShowCBigAd()
    {
        if (JAdsHandler.instance)
        {
            JAdsHandler.instance.ShowCBigAds();
        }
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

	void ShowAdvanceAd()
	{
		// A count of 0 shows the big ad, 1 to 3 show the "menu" placement, and 4 or more always
		// show the big ad. Over six menu showings this gives big, menu, menu, menu, big, big.
		if(countSBig == 0 || countSBig >= 4	)
		{
			ShowCBigAd();
		}
		else
		{
		
			StartCoroutine(ShowAd("menu", 2f, 2.45f));
		}

		countSBig++;
	}

	IEnumerator ShowAd(string at,float xval,float yval)
	{
		// Waiting zero seconds still defers the ad call to a later frame.
		yield return new WaitForSeconds(0f);
		if(JAllCalls.instance)
		{
			JAllCalls.instance.ShowAdAt(at , xval, yval);
		}
	}
	void SendDataToGoogle()
    {

    }


    #region FACEBOOK

    public void SignInGoogle()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.SignInGoogle();
        }
    }
    public void SignInFacebook()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.SignInFacebook();
        }
    }

    public void OnCallBackSignWithGoogle()
    {
        if(JAllCalls.instance)
        {
            if (JAllCalls.instance.IsConnectedWithGoogle())
            {
                // The credit flag is set before the coins are added, so the 250-coin bonus is
                // granted once per stored flag. The coin text is not refreshed here.
                if(!JAllCalls.IsSignInGoogleCreditGet())
                {
                    JAllCalls.SetIsSignInGoogleCreditGet("true");
                    PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.googleloginsucc);
                    GameData.SetCoins(GameData.GetCoins() + 250);
					JNotification.instance.ToastMessage("Successfully Rewarded 250 Coins");
                }
                // The sprite shows sign-out while connected and sign-in otherwise.
                signGImage.sprite = signOutG;
            }
            else
            {
                signGImage.sprite = signInG;
            }
        }
    }
    public void OnCallBackSignWithFacebook()
    {
        if (JAllCalls.instance)
        {
            if (JAllCalls.instance.IsConnectedWithFacebook())
            {
                signFImage.sprite = signOutFb;
            }
            else
            {
                signFImage.sprite = signInFb;
            }
            // The one-time Facebook bonus is given only once the connection succeeded.
            if (JAllCalls.instance.IsConnectedWithFacebook() && !JAllCalls.IsSignInFacebookCreditGet())
            {
				JAllCalls.SetIsSignInFacebookCreditGet("true");
                PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.facebookloginSucc);
                GameData.SetCoins(GameData.GetCoins() + 250);
				if(JNotification.instance)
				{
					JNotification.instance.ToastMessage("Successfully Rewarded 250 Coins");
				}
            }
        }
        else
        {
            // Without the helper, the button shows the sign-in state.
            signFImage.sprite = signInFb;
        }

    }

    public void CallBackInvite()
    {
    }
    void ShowGPlus()
    {
        if(JAllCalls.instance)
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
    void ShowBanner()
    {
        if(JAdController.instance)
        {
            JAdController.instance.ShowBanner();
        }
    }
    void HideBanner()
    {
        if (JAdController.instance)
        {
            JAdController.instance.HideBanner();
        }
    }
    public void OnNoAds()
    {
        if(JInApp.instance)
        {
            JInApp.instance.PurchaseItem(1);
        }
    }


    public void PurchaseItem(int ItemNo)
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.PurchaseItem(ItemNo);
        }
        // In the editor the purchase succeeds at once with no store involved.
        if (Application.isEditor)
        {
            OnCallBackPurchasedItem(ItemNo);
        }
    }

    public void OnVip()
    {
        if (JInApp.instance)
        {
            JInApp.instance.PurchaseItem(5);
        }
    }
    public void OnUnlockVechiclePurchase()
    {
        if (JInApp.instance)
        {
			JInApp.instance.PurchaseItem(2);
        }
    }
    public void OnCoinsPurchase()
    {
        if (JInApp.instance)
        {
			JInApp.instance.PurchaseItem(3);
        }
    }

    public void CallBackUnlockAllVehiclePurchased()
    {
        // Unlocks car indices 0 to 19 in both modes, then refreshes the displayed car.
        for (int i = 0; i < 20; i++ )
        {
            GameData.UnLockVehicle(i, 1);
            GameData.UnLockVehicle(i, 2);
        }
        CheckPlayerDetail();
    }
    public void OnCallBackPurchasedItem(int _itemNo)
    {
        switch (_itemNo)
        {
            case 1:
                //No ads
                PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.noAdsPurchased);
                break;
            case 2:
                //unlock all level
                int i;
                // Unlocks levels 0 to 19 in both modes, then every level button rechecks its lock.
                for (i = 0 ; i < 20; i++ )
                {
                    GameData.UnlockLevel(i, 1);
                    GameData.UnlockLevel(i, 2);
                }
                LevelButtons[] btns = FindObjectsOfType<LevelButtons>();
                foreach(LevelButtons lb in btns)
                {
                    lb.CheckLock();
                }
                PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.unlockAllLevelPurchased);
                break;
            case 3:
                //unlock all car
                PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.unlockAllPlayerPurchased);
                // The unlock runs 0.35 s after the message is shown.
                Invoke("CallBackUnlockAllVehiclePurchased", 0.35f);
                break;
            case 4:
                //coins
                GameData.SetCoins(GameData.GetCoins() + 15000*GameData.vipBonus);
                Invoke("UpdateCurrency", 1f);
                PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.purchasedCoins);
                break;
            case 5:
                //coins
                GameData.SetCoins(GameData.GetCoins() + 40000 * GameData.vipBonus);
                Invoke("UpdateCurrency", 1f);
                PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.purchasedCoins);
                break;
            case 6:
                //coins
                GameData.SetCoins(GameData.GetCoins() + 100000 * GameData.vipBonus);
                Invoke("UpdateCurrency", 1f);
                PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.purchasedCoins);
                break;
            case 7:
                //coins
                GameData.SetCoins(GameData.GetCoins() + 200000 * GameData.vipBonus);
                Invoke("UpdateCurrency", 1f);
                PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.purchasedCoins);
                break;
            case 8:
                //coins
                GameData.SetCoins(GameData.GetCoins() + 350000 * GameData.vipBonus);
                Invoke("UpdateCurrency", 1f);
                PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.purchasedCoins);
                break;
            case 9:
                // Item 9 only sets VIP and shows no message.
                GameData.SetVIPTo(1);
                break;
        }
    }
    public void CallBackPurchasedCoins()
    {
        // Adds 10500 × vipBonus and refreshes the coin text at once.
        GameData.SetCoins(GameData.GetCoins() + 10500*GameData.vipBonus);
        UpdateCurrency();
    }
    #endregion


	#region POPUP

	void LoadInAppPopup()
	{
		if(dealShowCount%2!=0)
		{
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.inAppDealAvailable);
		}
		dealShowCount++;
	}
	#endregion



	#region ShareWhatsApp

	public void OnShare()
	{
		if(JFacebook.instance)
		{
			JFacebook.instance.PostMsg();
		}

	}

	#endregion



	#region MISC

	 /// <summary>
	 /// Time.time of the last accepted click; 0 lets the first click through.
	 /// </summary>
	 private float clicktime=0;

	 private bool IsClickAble()
	 {
		// The click sound plays even when the click is rejected. A click is accepted once 0.35 s
		// have passed since the last accepted one: after one at 1.0 s, a tap at 1.2 s is refused
		// and one at 1.4 s is taken.
		OnClick();
		if (Time.time >= (clicktime + 0.35F))
		{
		   clicktime = Time.time;
		   return true;
		}
		else
			 return false;
	 }

	void OnClick()
	{
		if(PlayerPrefs.GetString("Sound")=="On")
		{
			// Spawns the "ButtonClick" resource at the main camera. DontDestroyOnLoad lets it
			// survive scene loads.
			GameObject g = Instantiate (Resources.Load ("ButtonClick"))as GameObject;
			g.transform.position = Camera.main.transform.position;
			DontDestroyOnLoad (g);
		}

	}
	#endregion



	#region YouTube Subscribe

	public void YouTubeScribeClick()
	{
		if(JAllCalls.instance)
		{
			JAllCalls.instance.OnYoutubeSubscribeClick();
		}
	}
	public void SetAvailablityList()
	{
		// Exactly one of the two objects is active: free credit after subscribing, the subscribe
		// button before.
		if(JAllCalls.IsSubscribeChannel())
		{
			youtubeSubs_LS.SetActive(false);
			freecredit_LS.SetActive(true);
		}
		else
		{
			youtubeSubs_LS.SetActive(true);
			freecredit_LS.SetActive(false);
		}
	}
	public void CallBackOnYouTubeSubscripe()
	{
		// Refreshes the list, shows the success popup and updates the coin text 0.8 s later.
		SetAvailablityList();
		if (PopUpManager.instance)
		{
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.youtubsubsSucc);
		}
		Invoke("UpdateCurrency",0.8F);
	}
	public void FreeCredit()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowFreeCredit();
		}
	}

	#endregion

	/// <summary>
	/// Declared here but used by SetAvailablityList above; field order does not matter in C#.
	/// </summary>
	public GameObject freecredit_LS,youtubeSubs_LS;

    #region WhatsApp
    public void OnCallBackWhatsAppGroupShare()
    {
        // The share callback only refreshes the coin text, so any coin grant happens in the helper
        // before this runs.
        UpdateCurrency();
    }
    public void OnWhatsAppShareGroup()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.WhatsAppGroupShareToGetCoins();
        }
    }

    public void OnWhatsAppShareNormal()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.WhatsAppNormalShareToGetCoins();
        }
    }
    #endregion
}
