/*
 * Reads ad settings and a list of promoted games from an XML document, downloads one image per
 * game and builds clickable full-screen ad pages from them. Initialize starts FetchData, which
 * copies the "noof" settings into JAdsHandler.instance and this object, and fills fetchedList from
 * the "bigAdToShow" nodes. StarCheckingUnInStallGames then copies that list and starts
 * CreateBigAd, which downloads the images one game at a time and then calls AddImages to clone the
 * page template. ShowBigAd reads allAdsPic, so it needs AddImages to have run first.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;
using System.Xml;
using UnityEngine.UI;


public class BigAd2017 : MonoBehaviour
{
    /// <summary>
    /// Games whose images CreateBigAd loads; entry i pairs with moreGamesTextues[i] and
    /// allAdsPic[i] in AddImages.
    /// </summary>
    private List<JMoreGameClass> _UnInstalledList = new List<JMoreGameClass>();

    [HideInInspector]
    public bool canShow;

    GUITexture[] moreGamesTextues;
    public GameObject GuiTextuerHolder;

    public List<JMoreGameClass> fetchedList;


    private string images_Link = "https://adimages.example/allurl-mg/";
	private string market_Link = "market://details?id=";
    public string playMod;
    /// <summary>
    /// Static, so it is shared by every instance; this class only ever sets it to true.
    /// </summary>
    public static bool showInvalid;
    public bool canclickable;
    /// <summary>
    /// Static, so OnClickAble opens the store URL only once while the app runs, not once per ad
    /// object.
    /// </summary>
    public static int noOfClickDone;

    public GameObject MObj;
    public GameObject[] allAdsPic;

    public int currentUrlNo;

    /// <summary>
    /// Replaced by the XML "noOfBigAd" value; it also sets how many pages AddImages builds.
    /// </summary>
    public int maxCount = 6;

	int _PackCheckCount;
	bool isGameAlreadyInsatll;
    public void Initialize(XmlDocument xmlDoc)
    {
        // Keeps this object, its running coroutines and its built pages alive across scene loads.
        DontDestroyOnLoad(gameObject);
        fetchedList = new List<JMoreGameClass>();
        StartCoroutine(FetchData(xmlDoc));
    }

    IEnumerator FetchData(XmlDocument xmlDoc)
    {
        XmlNode noofNode = xmlDoc.SelectNodes("GameName/noof")[0];

        // GetNamedItem returns null for a missing attribute, so every attribute read here must
        // exist in the XML or reading .Value throws.
        string max = noofNode.Attributes.GetNamedItem("noOfBigAd").Value;

        // An empty imgUrl keeps the default image base link.
        if (!string.IsNullOrEmpty(xmlDoc.SelectNodes("GameName/noof")[0].Attributes.GetNamedItem("imgUrl").Value))
        {
            images_Link = xmlDoc.SelectNodes("GameName/noof")[0].Attributes.GetNamedItem("imgUrl").Value;
        }

        string canClick = xmlDoc.SelectNodes("GameName/noof")[0].Attributes.GetNamedItem("canclickable").Value;
        string canShowInvalid = xmlDoc.SelectNodes("GameName/noof")[0].Attributes.GetNamedItem("canshowinvalid").Value;

        string showExit = xmlDoc.SelectNodes("GameName/noof")[0].Attributes.GetNamedItem("showexit").Value;
        string showBanner = xmlDoc.SelectNodes("GameName/noof")[0].Attributes.GetNamedItem("showbanner").Value;
        string showMoreGames = xmlDoc.SelectNodes("GameName/noof")[0].Attributes.GetNamedItem("showmoregames").Value;

        // int.Parse throws on non-numeric text, which ends this coroutine before any game is read.
        JAdsHandler.instance.showBanner = int.Parse(showBanner);
        JAdsHandler.instance.showExit = int.Parse(showExit);
        JAdsHandler.instance.showMoreGames = int.Parse(showMoreGames);

        // Only the exact text "1" turns a flag on; any other value leaves it unchanged.
        if (canShowInvalid == "1")
            showInvalid = true;
        maxCount = int.Parse(max);

        if (canClick == "1")
            canclickable = true;

        moreGamesTextues = new GUITexture[maxCount];
        // Pass i reads the i-th "bigAdToShow" node, so the XML lists maxCount games.
        for (int i = 0; i < maxCount; i++)
        {
            string appName = xmlDoc.SelectNodes("GameName/bigAdToShow")[i].Attributes.GetNamedItem("appName").Value;
            string shouldUse = xmlDoc.SelectNodes("GameName/bigAdToShow")[i].Attributes.GetNamedItem("shouldUse").Value;
            string appId = xmlDoc.SelectNodes("GameName/bigAdToShow")[i].Attributes.GetNamedItem("appId").Value;
            string comId = xmlDoc.SelectNodes("GameName/bigAdToShow")[i].Attributes.GetNamedItem("comId").Value;

            string _url = xmlDoc.SelectNodes("GameName/bigAdToShow")[i].Attributes.GetNamedItem("url").Value;


            // texture stays null; downloaded images go into GUITexture components instead.
            JMoreGameClass newMore = new JMoreGameClass()
            {
                comId = comId,
                gameId = appId,
                marketUrl = _url,
                texture = null
            };
            fetchedList.Add(newMore);
        }

        // Runs before the zero-second wait, so the build starts within the same frame.
        StarCheckingUnInStallGames();
        yield return new WaitForSeconds(.0f);
    }

    IEnumerator CreateBigAd()
    {
        // Sized by the game count, which may be smaller than maxCount.
        moreGamesTextues = new GUITexture[_UnInstalledList.Count];

        for (int i = 0; i < _UnInstalledList.Count; i++)
        {
            GameObject tempGameObject = Instantiate(GuiTextuerHolder);
            moreGamesTextues[i] = tempGameObject.GetComponent<GUITexture>();
            tempGameObject.transform.parent = GuiTextuerHolder.transform.parent;

            // Waiting on each download keeps loading sequential in list order. With gameId "g1"
            // and playMod "L" it tries images_Link + "g1BigAdL.jpg" and falls back to images_Link
            // + "g1.jpg".
            yield return StartCoroutine(LoadTextureSpecial(moreGamesTextues[i],
                images_Link + _UnInstalledList[i].gameId + "BigAd" + playMod + ".jpg",
                               images_Link + _UnInstalledList[i].gameId + ".jpg"));
          
        }
        // Runs only after every download has finished or failed.
        AddImages();
    }

    public void OnClickAble()
    {
        if (canclickable)
        {
          if (BigAd2017.noOfClickDone == 0)
          {
              Application.OpenURL(JAds.JAllIDS.moregameUrl);
		   BigAd2017.noOfClickDone = BigAd2017.noOfClickDone + 1;
          }

        }

    }

    private void AddImages()
    {
        // Always builds maxCount pages. If maxCount is 6 and only one game loaded, page 0 gets an
        // image and pages 1 to 5 get no sprite and no click listener.
        allAdsPic = new GameObject[maxCount];
        for (int i = 0; i < maxCount; i++)
        {
            GameObject adPage = Instantiate(MObj);
            adPage.name = "MoreGame" + i;
            adPage.transform.parent = MObj.transform.parent;
            adPage.transform.localPosition = MObj.transform.localPosition;
            adPage.transform.localScale = MObj.transform.localScale;
            adPage.GetComponentInChildren<RectTransform>().sizeDelta = Vector2.zero;
            allAdsPic[i] = adPage;

            Sprite adSprite = null;

            // The length check covers pages that have no matching game; a failed download leaves
            // that page blank.
            if (i < moreGamesTextues.Length && moreGamesTextues[i].texture != null)
            {
                ConvertTextureToSprite(moreGamesTextues[i].texture as Texture2D, out adSprite);
                adPage.GetComponentInChildren<Image>().sprite = adSprite;

                Button adButton = adPage.GetComponentInChildren<Image>().GetComponent<Button>();
                // Copied into a local so each listener keeps its own game's URL; capturing i would
                // hand every listener the final loop value.
                string currentGameUrl = _UnInstalledList[i].marketUrl;
                adButton.onClick.AddListener(delegate
                {
                    OpenUrl(currentGameUrl);
                });
                // Set once any page has an image; JAdsHandler.ShowCBigAds checks it.
                canShow = true;
            }
        }

    }

    public void ShowBigAd()
    {
        // Starting at 1 hides every page except page 0, which is shown next.
        for (int i = 1; i < allAdsPic.Length; i++)
        {
            allAdsPic[i].SetActive(false);
        }

        currentUrlNo = 0;
        allAdsPic[currentUrlNo].SetActive(true);

        // This URL is the Cross button Url
        JAdsHandler.instance.closeUrl = _UnInstalledList[currentUrlNo].marketUrl;

    }

    void ConvertTextureToSprite(Texture2D fromTexture, out Sprite toSprite)
    {
        // The sprite covers the whole texture, with its pivot at the centre.
        Rect rect = new Rect(0f, 0f, fromTexture.width, fromTexture.height);
        Vector2 pivot = new Vector2(0.5f, 0.5f);
        toSprite = Sprite.Create(fromTexture, rect, pivot);
    }

    void OpenUrl(string _url)
    {	
        Application.OpenURL(_url);
    }

	/// <summary>
	/// Tries imglink first and requests imglink2 only if the first fails; if both fail, the
	/// component's texture is left as it was.
	/// </summary>
	IEnumerator LoadTextureSpecial(GUITexture texture, string imglink, string imglink2)
	{
		WWW www = new WWW (imglink);
		yield return www;

		if (www.error == null) {
			texture.texture = www.texture;
		} else {
			WWW www2 = new WWW (imglink2);
			yield return www2;
			if (www2.error == null)
			{
				texture.texture = www2.texture;
			}
			
		}
		
	}

    void StarCheckingUnInStallGames()
    {
        // A copy, so CallBackFinishWork's Clear leaves fetchedList whole.
        _UnInstalledList = new List<JMoreGameClass>(fetchedList);
        StartCoroutine(CreateBigAd());
    }

    /// <summary>
    /// Rebuilds the ad from just the first game in JMoreGameList.instance's list, which must hold
    /// at least one entry or the Add below throws.
    /// </summary>
    public void CallBackFinishWork()
    {

        if (_UnInstalledList.Count > 0)
        {
            _UnInstalledList.Clear();
        }

        _UnInstalledList = new List<JMoreGameClass>();
        _UnInstalledList.Add(JMoreGameList.instance._UnInstalledList[0]);

        StartCoroutine(CreateBigAd());
    }

    /// <summary>
    /// Records a successful package check, counts the result and schedules a rebuild after 0.15 s.
    /// It then unsubscribes, so it handles one result for each subscription.
    /// </summary>
    void OnPackageCheckResult(AN_PackageCheckResult res)
    {
        if (res.IsSucceeded)
        {
            isGameAlreadyInsatll = true;
        }

        _PackCheckCount++;

        Invoke("StarCheckingUnInStallGames", .15f);
        AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
    }
}
