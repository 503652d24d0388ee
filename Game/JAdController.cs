/*
 * Reads an ad configuration from a downloaded XML document, or from a bundled XML asset when that
 * fails, and uses it to route game events to ad SDK wrappers. Start reads the init type, a handler
 * name for each screen and the cooldowns from the first GameName/ads node. SetAdsSequenceVal then
 * starts the chosen wrappers, and CreatesAds places the banner. LoadAd and ShowAd send the
 * configured name, prefixed with "Show" for ShowAd, as a Unity message to this GameObject. For
 * example, the value "c" makes ShowAd run Showc. Each Show handler waits out its own cooldown,
 * measured in seconds of Time.time.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using JAds;

public class JAdController : MonoBehaviour {
	
	/// <summary>
	/// The field is public, so Unity still serializes it; HideInInspector only hides it in the
	/// Inspector.
	/// </summary>
	[HideInInspector]
	public string fbImageLink = "https://www.gamestudio.example/allurl-mg/";
	
	/// <summary>
	/// Set in Awake to the last instance that woke; there is no check for duplicates.
	/// </summary>
	public static JAdController instance;
	
	XmlNode adsNode;
    /// <summary>
    /// A static flag, so it holds across scenes and every instance; ShowAd and ShowDirectAds return
    /// early while it is true.
    /// </summary>
    public static bool IsAdsdisable = false;
	
	/// <summary>
	/// The fallback configuration, read only when the download errors or parsing it throws.
	/// </summary>
	public TextAsset saved_xml;
	
	/// <summary>
	/// Slots 0 to 6 hold the per-screen handler names and the adc flag, passed in that order to
	/// SetAdsSequenceVal; slots 7 and 8 hold the adtime and adctime cooldowns as text.
	/// </summary>
	string []nodeVal = new string[9];
	private string menu, levelsel, levelcom, levelfail, levelpas, gamewin, upgradepage, storepage,shouldShowAdcolony;
	
	string []nodeTime = new string[4];
	
	/// <summary>
	/// "0" starts JUnityAds and JGoogleAds, "1" starts JHeyZap, and "-1" turns banners, ShowAd,
	/// ShowDirectAds and GiveRewards into no-ops. Until Start has read the XML, the value is "0".
	/// </summary>
	string initializeType = "0";

	private float currentTime;
	/// <summary>
	/// Time.time stamps of the last show. They start at 0, so the first show of each handler waits
	/// until that many seconds after startup.
	/// </summary>
	private float previousTime;
	private float previousTimec;
	private float previousTimeu;

	/// <summary>
	/// Cooldowns in seconds; these defaults hold until an XML document parses.
	/// </summary>
	private int timeToLoad = 30;
	private int timeToC = 30;
	private int timeToU = 120;
	private int timeToAmz = 10;
	private int timeToLoadAdc = 150;

    void Awake()
    {
        instance = this;
    }


    public static void SetNoAdsPurchased()
    {
        PlayerPrefs.SetInt("NoAds", 1);
    }

    public static bool IsNoAdsPurchased()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so this stays false until
        // SetNoAdsPurchased writes 1, and it persists between sessions.
        if (PlayerPrefs.GetInt("NoAds") == 1)
        {
            return (true);
        }
        else
        {
            return false;
        }
    }


    public void NoAdsPurchasedSucc()
    {
        SetNoAdsPurchased();
    }
	
	
	 IEnumerator Start()
	{
		// Keeps this controller and its sibling components alive across scene loads, so the
		// configuration is read once.
		DontDestroyOnLoad(gameObject);
		
			
			// The coroutine resumes after the request completes, so nothing below runs before the
			// response is known.
			WWW serverData = new WWW(JAllIDS.urlxml);
			 yield return serverData;
			 // Stays false on a network error or on any exception inside the try, which sends
			 // control to the bundled copy.
			 bool loaded = false;
			 if (serverData.error == null)
			{
				try
				{
				previousTime = Time.time;
				
				XmlDocument doc = new XmlDocument();
				// With no resolver, the parser fetches no external resources that the downloaded
				// text refers to.
				doc.XmlResolver = null;
				doc.LoadXml(serverData.text);
				
				
				// The bundled and downloaded XML share one layout: the first "GameName/ads" node
				// must exist and carry every attribute read below. A page that is no XML, or a
				// missing or non-numeric attribute, throws, and the bundled copy is read instead.
				adsNode = doc.SelectNodes("GameName/ads") [0];
					
				nodeVal[0] = (adsNode.Attributes.GetNamedItem("menu")).Value;
				nodeVal[1] = (adsNode.Attributes.GetNamedItem("levelsel")).Value;
				nodeVal[2] = (adsNode.Attributes.GetNamedItem("levelcom")).Value;
				nodeVal[3] = (adsNode.Attributes.GetNamedItem("levelfail")).Value;
				nodeVal[4] = (adsNode.Attributes.GetNamedItem("levelpas")).Value;
				nodeVal[5] = (adsNode.Attributes.GetNamedItem("gamewin")).Value;
				nodeVal[6] = (adsNode.Attributes.GetNamedItem("adc")).Value;
				
				nodeVal[7] = (adsNode.Attributes.GetNamedItem("adtime")).Value;
				nodeVal[8] = (adsNode.Attributes.GetNamedItem("adctime")).Value;
				upgradepage = (adsNode.Attributes.GetNamedItem("upgradepage")).Value;
				storepage = (adsNode.Attributes.GetNamedItem("storepage")).Value;
				
				
				initializeType = (adsNode.Attributes.GetNamedItem("init")).Value;
				
				
				// int.Parse throws on empty or non-numeric text, which counts as a failed
				// download.
				timeToLoad = int.Parse(nodeVal[7]);
				timeToLoadAdc = int.Parse(nodeVal[8]);
				
				nodeTime[0] = (adsNode.Attributes.GetNamedItem("ctime")).Value;
				nodeTime[1] = (adsNode.Attributes.GetNamedItem("utime")).Value;
				nodeTime[2] = (adsNode.Attributes.GetNamedItem("utime")).Value;
	
				timeToC = int.Parse(nodeTime[0]);
				timeToU = int.Parse(nodeTime[1]);
				timeToAmz = int.Parse(nodeTime[2]);
				
				// If a later step throws, these components are initialised a second time below,
				// from the bundled document.
				GetComponent<BigAd2017>().Initialize(doc);
				GetComponent<JMoreGameList>().Initialize(doc);
				SetAdsSequenceVal(nodeVal[0],nodeVal[1],nodeVal[2],nodeVal[3],nodeVal[4],nodeVal[5],nodeVal[6]);	
				loaded = true;
				}
				catch (System.Exception)
				{
				}
			}
			// This path has no try: a bundled copy without a required attribute ends the coroutine
			// with an exception.
			if (!loaded)
			{
				
				// Unlike the download path, this initialises the two components before reading any
				// attributes.
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(saved_xml.text);
				
				
				GetComponent<BigAd2017>().Initialize(doc);
				GetComponent<JMoreGameList>().Initialize(doc);
				
				adsNode = doc.SelectNodes("GameName/ads") [0];
					
				nodeVal[0] = (adsNode.Attributes.GetNamedItem("menu")).Value;
				nodeVal[1] = (adsNode.Attributes.GetNamedItem("levelsel")).Value;
				nodeVal[2] = (adsNode.Attributes.GetNamedItem("levelcom")).Value;
				nodeVal[3] = (adsNode.Attributes.GetNamedItem("levelfail")).Value;
				nodeVal[4] = (adsNode.Attributes.GetNamedItem("levelpas")).Value;
				nodeVal[5] = (adsNode.Attributes.GetNamedItem("gamewin")).Value;
				nodeVal[6] = (adsNode.Attributes.GetNamedItem("adc")).Value;
				nodeVal[7] = (adsNode.Attributes.GetNamedItem("adtime")).Value;
				nodeVal[8] = (adsNode.Attributes.GetNamedItem("adctime")).Value;
				
				upgradepage = (adsNode.Attributes.GetNamedItem("upgradepage")).Value;
				storepage = (adsNode.Attributes.GetNamedItem("storepage")).Value;
				initializeType = (adsNode.Attributes.GetNamedItem("init")).Value;
				
				timeToLoad = int.Parse(nodeVal[7]);
				timeToLoadAdc = int.Parse(nodeVal[8]);
				
				nodeTime[0] = (adsNode.Attributes.GetNamedItem("ctime")).Value;
				nodeTime[1] = (adsNode.Attributes.GetNamedItem("utime")).Value;
				nodeTime[2] = (adsNode.Attributes.GetNamedItem("utime")).Value;
	
				timeToC = int.Parse(nodeTime[0]);
				timeToU = int.Parse(nodeTime[1]);
				timeToAmz = int.Parse(nodeTime[2]);
				
				SetAdsSequenceVal(nodeVal[0],nodeVal[1],nodeVal[2],nodeVal[3],nodeVal[4],nodeVal[5],nodeVal[6]);
			}
			
	}
	  
	/// <summary>
	/// Any value other than "0" or "1", including "-1", starts no SDK here.
	/// </summary>
	void InitializeAds()
	{
		switch(initializeType)
		{
			case "0":
				JUnityAds.instance.Initialize();
				JGoogleAds.instance.InitializeAll();
				break;
				
			case "1":
				JHeyZap.instance.Initialize();
				break;
		}
	}
	  
	void SetAdsSequenceVal(string m,string ls,string lc,string lf,string lp ,string gw ,string adc)
	{
		// Needs initializeType to be set already; Start reads it before this call on both paths.
		InitializeAds();
		menu = m;
		levelsel = ls;
		levelcom = lc;
		levelfail = lf;
		levelpas = lp;
		gamewin = gw;
		shouldShowAdcolony = adc;
		StartCoroutine(CreatesAds());
		
	}
	
	IEnumerator CreatesAds()
	{
		// The waits stagger the setup: the banner appears after 0.4 s and the G+ button after 0.9
		// s. A HeyZap fetch follows at 1.9 s.
		yield return new WaitForSeconds(.4f);
		CreateBanner();
		yield return new WaitForSeconds(.5f);
		// The position is a fraction of the screen size: on a 1920x1080 screen it is (9.6, 972),
		// near the bottom-left corner.
		float posx = Screen.width * 0.005f;
        float posy = Screen.height * 0.9f;
        JGameServices.instance.SetGPlus(posx, posy);
        yield return new WaitForSeconds(1f);
        if (initializeType == "1")
			JHeyZap.instance.FetchAd();
	}
	
	void menu0()
	{
	}
	/// <summary>
	/// A slot set to "0" makes ShowAd send "Show0" here, so that screen shows nothing.
	/// </summary>
	void Show0()
	{
	}
	
	public void LoadAd(string at)
	{
		
		switch(at)
				{
					// This SendMessage has no DontRequireReceiver option, unlike ShowAd. The value
					// "c" runs c(), "ad" runs ad(), and the key "Null" always runs ad().
					case "menu": 	Debug.Log(menu+"  adfadfadf");SendMessage(menu);break;
					case "levelsel":SendMessage(levelsel);break;
					case "levelcom":SendMessage(levelcom);break;
					case "levelfail":SendMessage(levelfail);break;
					case "levelpas":SendMessage(levelpas);break;
					case "gamewin":SendMessage(gamewin);break;
                    case "Null": SendMessage("ad"); break;
				}
		
	}
	
    public void ShowAd(string at)
    {
        // Any of the three switches suppresses every screen's ad, whichever handler is configured.
        if (IsAdsdisable == true || initializeType == "-1" || IsNoAdsPurchased() == true)
            return;
        switch (at)
        {
            case "menu": SendMessage("Show" + menu, SendMessageOptions.DontRequireReceiver); break;
            case "levelsel": SendMessage("Show" + levelsel, SendMessageOptions.DontRequireReceiver); break;
            case "levelcom": SendMessage("Show" + levelcom, SendMessageOptions.DontRequireReceiver); break;
            case "levelfail": SendMessage("Show" + levelfail, SendMessageOptions.DontRequireReceiver); break;
            case "levelpas": SendMessage("Show" + levelpas, SendMessageOptions.DontRequireReceiver); break;
            case "gamewin": SendMessage("Show" + gamewin, SendMessageOptions.DontRequireReceiver); break;
            case "upgradepage": SendMessage("Show" + upgradepage, SendMessageOptions.DontRequireReceiver); break;
        }

    }
	public void AddPushWoosh()
	{
		// Writes OnTimeAdd=1 once, the first time this is called with the saved Level at 3 or
		// more; later calls change nothing.
		if(PlayerPrefs.GetInt("Level")>=3 )
			{

				if(!(PlayerPrefs.GetInt("OnTimeAdd")>0))
				{
					PlayerPrefs.SetInt("OnTimeAdd",1);
				}

				
			}
	}
	
	// Load Ads
	void c()
	{
		LoadChartBoost();
	}
	void ad()
	{
		LoadAdmob();
	}
	void adc()
	{
		if(shouldShowAdcolony == "true")
		LoadAdColony();
	}
	// Show Ads
	
	
	
	void Showc()
	{
		// This is the time left on the cooldown. With timeToC=30 and a last show at 10 s, a call
		// at 25 s gives 15 and does nothing; a call at 41 s gives -1, shows the ad and restarts
		// the timer.
		currentTime = timeToC - (Time.time - previousTimec);
		if (currentTime <= 0)
		{
			ShowChartBoost();
			previousTimec = Time.time;
		}
	}
	void showmv()
	{
		// showmv and Showu share previousTimeu, so a show from either one restarts the other's
		// cooldown.
		currentTime = timeToU - (Time.time - previousTimeu);
		if (currentTime <= 0)
		{
			// With any other init type, the timer still resets but no video is shown.
			if(initializeType == "1")
			{
	
				if(JHeyZap.instance)
				JHeyZap.instance.ShowVideoAd();
				else
				{
					JUnityAds.instance.ShowAds();
				}
			}
			previousTimeu = Time.time;
		}
	} 
	void Showu()
	{
		currentTime = timeToU - (Time.time - previousTimeu);
		if (currentTime <= 0)
		{
				if(JUnityAds.instance)
					JUnityAds.instance.ShowAds();
				
			previousTimeu = Time.time;
		}
	} 
	void Showad()
	{
		currentTime = timeToLoad - (Time.time - previousTime);
		if (currentTime <= 0)
		{
			ShowAdmob();
			previousTime = Time.time;
		}
	} 
	void Showadc()
	{
		if(shouldShowAdcolony == "true")
		{
		// This shares previousTime with Showad and ShowChartBoost, so a show from any of them
		// restarts the others' cooldowns.
		currentTime = timeToLoadAdc - (Time.time - previousTime);
		if (currentTime <= 0)
		{
			ShowAdColony();
			previousTime = Time.time;
		}
		}
	} 
	 
	 void CreateFullAdmob()
	{
		
	}
	
	 
	  void LoadAdmob()
	{
		
	}
	/// <summary>
	/// Every type except "1", including "-1", goes to JGoogleAds.
	/// </summary>
	public void ShowRewardedAdGoolge()
	{
		if(initializeType == "1")
		{
			JHeyZap.instance.GiveRewards();
		}
		else
		{
			JGoogleAds.instance.ShowRewardedVideoAd();
		}
	}
	public void ShowRewardedAdApplovin()
	{
		if(initializeType == "1")
		{
			JHeyZap.instance.GiveRewards();
		}
		else
		{
			JRewardVideoHandler.instance.ShowRewardedAdApplovin();
		}
	}
	
	public void ShowInterstialAppLovin()
	{
		JRewardVideoHandler.instance.ShowInterstitailAdAppLovin(true);
	}

    /// <summary>
    /// The "1" path calls JHeyZap only; the other path tries each network in order until one
    /// reports success.
    /// </summary>
    public void ShowDirectAds()
    {
        if (IsAdsdisable == true || initializeType == "-1" || IsNoAdsPurchased() == true)
            return;
        if (initializeType == "1")
        {
            JHeyZap.instance.ShowFullAd();
        }
        else
        {
            // && short-circuits: JGoogleAds is tried only if JUnityAds returns false, and AppLovin
            // only if both return false.
            if (JUnityAds.instance.ShowInterstialAd() == false && JGoogleAds.instance.ShowInterstitialAd() == false)
                ShowInterstialAppLovin(false);
        }
    }

    /// <summary>
    /// A call with no argument binds to the parameterless overload above, which also passes true.
    /// </summary>
    public void ShowInterstialAppLovin(bool tryDirectAdOnFail = true)
    {
        JRewardVideoHandler.instance.ShowInterstitailAdAppLovin(tryDirectAdOnFail);
    }
	
	 void ShowAdmob()
	{
		if(initializeType == "1")
			JHeyZap.instance.ShowFullAd();
		else
			JGoogleAds.instance.ShowInterstitialAd();
		
	}
	
	 void LoadChartBoost()
	{
		Debug.Log("Chart B load");
	}
	
	 void ShowChartBoost()
	{
		// Resetting previousTime here also delays the next Showad and Showadc by their full
		// cooldowns.
		previousTime = Time.time;
		if(initializeType == "1")
			JHeyZap.instance.ShowFullAd();
		else
			JGoogleAds.instance.ShowInterstitialAd();
		
	}
	
	 void LoadAdColony()
	{
	}
	
	 void ShowAdColony()
	{
	}
	
	public void CreateBanner()
	{
		// Types other than "-1" and "1" all use JGoogleAds, even when InitializeAds started
		// nothing for them.
		if(initializeType == "-1")
			return;
		
		if(initializeType == "1")
		{
			JHeyZap.instance.CreateBanner();
		}
		else
		{
			JGoogleAds.instance.CreateBanner();
		}
	}
	public void HideBanner()
	{
		if(initializeType == "-1")
			return;
		if(initializeType == "1")
		{
			JHeyZap.instance.HideBanner();
		}
		else
		{
			JGoogleAds.instance.HideBanner();
		}
	}
	public void ShowBanner()
	{
        Debug.LogError("=====JAdController ShowBanner========");

        if (initializeType == "-1")
			return;
    }
	
	public void GiveRewards()
	{
			// Like CreateBanner, this sends type "1" to JHeyZap and every other value except "-1"
			// to JUnityAds.
			if(initializeType == "-1")
				return;
			if(initializeType == "1")
			{
					JHeyZap.instance.GiveRewards();
			}
			else
			{
				JUnityAds.instance.GiveRewards();
			}
	}
}
