/*
 * Switches the ad overlays on and off. Each Show method checks its readiness and config flags,
 * calls HideAllToShow, then turns on one panel plus the ads canvas and camera. Awake stores the
 * static instance and gets BigAd2017, SmallAd2017 and JMoreGameList from the same GameObject, so
 * those components must sit beside it. BigAd2017's XML parse fills showBanner, showExit and
 * showMoreGames, and a value of 0 blocks the matching page.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;
using UnityEngine.UI;

public class JAdsHandler : MonoBehaviour
{
    public Canvas canvas_Ads;
    /// <summary>
    /// Set in Awake; if several exist, the last one to wake is kept.
    /// </summary>
    public static JAdsHandler instance;

    private BigAd2017 _bigAd2017;
    private SmallAd2017 _smallAd2017;
    private JMoreGameList _moreGameList;

    [HideInInspector]
    public bool isShowing;

    [HideInInspector]
    public int showBanner;
    [HideInInspector]
    public int showExit;
    public GameObject exitPage;
    public GameObject bigAd;
    public GameObject smallAd;
    public GameObject camera_Ads;
    public GameObject exitpage2;
    public GameObject freeCreditPage;
    public GameObject[] moreGameContent;
    private string JPlusState;

    [HideInInspector]
    public int showMoreGames;
    public GameObject[] exitPageInfoContent;

    /// <summary>
    /// Set by BigAd2017.ShowBigAd to the first game's market URL; OnCloseBigAd opens it.
    /// </summary>
    public string closeUrl;

    public int noOfTimeClose;

    private void Awake()
    {
        instance = this;

        _bigAd2017 = GetComponent<BigAd2017>();
        _smallAd2017 = GetComponent<SmallAd2017>();
        _moreGameList = GetComponent<JMoreGameList>();
    }

    void Start()
    {

    }

    void CheckJPlusState()
    {
        if (JPlusState == "Show")
        {
          
        }

        // Clear the JPlusState
        JPlusState = string.Empty;
    }

    void HideGPlus()
    {
       

    }

    public void ShowExitPage()
    {
        // Does nothing until JMoreGameList reports the exit picture ready and showExit is nonzero.
        if (!_moreGameList.isExitPicReady || showExit == 0) return;
        HideAllToShow();

        exitPage.SetActive(true);
        canvas_Ads.enabled = true;
        camera_Ads.SetActive(true);

        isShowing = true;
    }

    public void ShowExitPage2()
    {
        if (!_moreGameList.isMoreGameReady || showMoreGames == 0) return;
        HideAllToShow();

        exitpage2.SetActive(true);
        canvas_Ads.enabled = true;
        camera_Ads.SetActive(true);
        isShowing = true;
    }
    void HideBanner()
    {
        if (JAdController.instance)
            JAdController.instance.HideBanner();


    }

    public void ShowCBigAds()
    {
        // An ad with no loaded image, or a purchase of no-ads, stops the big ad before anything is
        // hidden.
        if (!_bigAd2017.canShow) return;
        if (JAdController.IsNoAdsPurchased()) return;

        HideAllToShow();
        _bigAd2017.ShowBigAd();
        bigAd.SetActive(true);

        canvas_Ads.enabled = true;
        camera_Ads.SetActive(true);

        isShowing = true;
    }

    public void HideAll()
    {
        CheckJPlusState();
        HideMoreGame();
        smallAd.SetActive(false);
        _smallAd2017.DeTween();
        bigAd.SetActive(false);
        exitPage.SetActive(false);
        exitpage2.SetActive(false);
        camera_Ads.SetActive(false);
        canvas_Ads.enabled = false;
        freeCreditPage.SetActive(false);
         // The delay keeps isShowing true for a quarter second after everything is hidden.
         Invoke("ResetIsShowing", .25f);
    }
   
    public void ShowFreeCredit()
    {
        freeCreditPage.SetActive(true);
        canvas_Ads.enabled = true;
        camera_Ads.SetActive(true);
        isShowing = true;
    }

    void ResetIsShowing()
    {
        isShowing = false;
    }

    /// <summary>
    /// Unlike HideAll, this also hides the banner, skips DeTween, and leaves freeCreditPage and
    /// isShowing untouched.
    /// </summary>
    public void HideAllToShow()
    {
        HideBanner();
        HideMoreGame();
        smallAd.SetActive(false);
        bigAd.SetActive(false);
        exitPage.SetActive(false);
        exitpage2.SetActive(false);
        camera_Ads.SetActive(false);
        canvas_Ads.enabled = false;
        HideGPlus();
    }

    public void HideMoreGame()
    {
        for (int i = 0; i < moreGameContent.Length; i++)
        {
            moreGameContent[i].SetActive(false);
        }
    }

    public void OpenAppStore()
    {
        Application.OpenURL(JAds.JAllIDS.moregameUrl);
    }

    public void OnShowInfoExitPage()
    {
        // The first entry's state decides the toggle, so every entry is set to the opposite of
        // element 0; the array needs at least one element.
        if (exitPageInfoContent[0].activeInHierarchy) SetInfoContentVisibilityTo(false);
        else SetInfoContentVisibilityTo(true);
    }

    void SetInfoContentVisibilityTo(bool val)
    {
        foreach (GameObject obj in exitPageInfoContent)
        {
            obj.SetActive(val);
        }
    }

    public void ShowMoreGame()
    {
        // When the list isn't ready or is switched off, the store page opens instead.
        if (!_moreGameList.isMoreGameReady || showMoreGames == 0)
        {
            Application.OpenURL(JAds.JAllIDS.moregameUrl);
            return;
        }

        HideAllToShow();

        for (int i = 0; i < moreGameContent.Length; i++)
        {
            moreGameContent[i].SetActive(true);
        }

        canvas_Ads.enabled = true;
        camera_Ads.SetActive(true);
        isShowing = true;
    }

    public void ShowCBannerAds()
    {
        // Unlike the other pages, the banner does not set isShowing.
        if (!_smallAd2017.canShow || showBanner == 0) return;
        if (JAdController.IsNoAdsPurchased()) return;
        HideAllToShow();
        smallAd.SetActive(true);

        canvas_Ads.enabled = true;
        camera_Ads.SetActive(true);
    }

    public void OnCloseBigAd()
    {
        // The first close press opens closeUrl and leaves the ad up; the next press hides
        // everything. noOfTimeClose is never reset here, so this happens once per object lifetime.
        if (noOfTimeClose < 1 && _bigAd2017.canclickable)
        {
            noOfTimeClose++;
            OpenUrl(closeUrl);
        }
        else
        {
            HideAll();
        }

    }

    void OpenUrl(string _url)
    {
        Application.OpenURL(_url);
    }

    public void ChangePositionOfCBanner(string type)
    {
        // Both known types set the same position; any other string changes nothing.
        switch (type)
        {
            case "Fail":
                _smallAd2017.adPic.GetComponent<RectTransform>().anchoredPosition = new Vector3(115, -47, 0);
                break;
            case "Com":
                _smallAd2017.adPic.GetComponent<RectTransform>().anchoredPosition = new Vector3(115, -47, 0);
                break;
        }
    }

}
