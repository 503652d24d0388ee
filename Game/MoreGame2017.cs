/*
 * Builds a cross-promotion panel from an XML document. Initialize keeps the object across scene
 * loads and starts FetchData, which reads the game count, a feature entry, numbered mg entries and
 * an exit entry. Each entry gets a cloned GUITexture holder whose image is downloaded one at a
 * time, and its store link is built from comId and appId. Once all downloads finish, the feature
 * and exit images become button sprites and AddToScroller lays the game tiles out in the scroll
 * content. The first tile with an image also seeds SmallAd2017, so that component must have run
 * its Awake by then.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

public class MoreGame2017 : MonoBehaviour {
	public static MoreGame2017 instance;
	public int noOfImage;
	public GameObject ContentScorller, ParentObj, MObj;
	/// <summary>
	/// Replaced by the noof attribute in FetchData; loops use indexes 1 to noOfMoreGames-1, so a
	/// value of 5 yields four game tiles.
	/// </summary>
	private int noOfMoreGames = 5;
	 
    string url = "http://games.example/mobilegames/datagames/trainsimulatorindiafreegames.xml";

	string images_Link = "https://images.example/allurl-mg/";
	string market_Link = "market://details?id=";
	/// <summary>
	/// Read only by CreateMoreGamesStuff, where texture slot 1 pairs with entry 0 of moreGamesList.
	/// </summary>
	int moreGameStartingIndex = 1;

	public List<MoreGameClass> moreGamesList;
	private GUITexture[] moreGamesTextues;
	private GUITexture exitTexture;

	private GUITexture featureTexture;
	public GameObject GuiTextuerHolder;

	private string exitMarketUrl;
	string featureMarketUrl;

	public Image exitSprite, featureSprite;

	[HideInInspector]
	public bool isExitPicReady, isFeaturePicReady;

	public bool isMoreGameReady;

	public Sprite[] moreGameSprite;

	private bool isPortrait;

	private void Awake(){
		instance = this;
	}

	/// <summary>
	/// Must be called with the parsed document before any tile exists; the list is recreated on
	/// every call.
	/// </summary>
	public void Initialize(XmlDocument xmlDoc){
	    
		DontDestroyOnLoad (gameObject);
	    moreGamesList = new List<MoreGameClass>();

		StartCoroutine(FetchData(xmlDoc));
	}

	/// <summary>
	/// A missing node makes the indexer return null, and a missing attribute makes GetNamedItem
	/// return null, so the next .Attributes or .Value throws and ends the coroutine before any
	/// picture is shown.
	/// </summary>
	IEnumerator FetchData(XmlDocument xmlDoc){
	    XmlNode node = xmlDoc.SelectNodes("GameName/noof")[0];
		string noofs = node.Attributes.GetNamedItem("noof").Value;
		noOfMoreGames = int.Parse(noofs);

		XmlNode featureNode = xmlDoc.SelectNodes("GameName/featureimage")[0];
		string featureappName=featureNode.Attributes.GetNamedItem("appName").Value;
		string featureAppId=featureNode.Attributes.GetNamedItem("appId").Value;
		string featurecomId=featureNode.Attributes.GetNamedItem("comId").Value;
		string appExtraImageName = featureNode.Attributes.GetNamedItem("appextraname").Value;
		// The store link is the prefix followed by comId then appId, with no separator added
		// between them.
		string marketUrlF=market_Link+featurecomId+featureAppId;
	    GameObject newFeatureTexture = Object.Instantiate(GuiTextuerHolder) ;
		featureTexture = newFeatureTexture.GetComponent<GUITexture> ();
		featureTexture.transform.parent = GuiTextuerHolder.transform.parent;
		featureMarketUrl = marketUrlF;
		// Waiting on each download makes them strictly sequential: feature first, then each game,
		// then exit.
		yield return StartCoroutine (LoadTexture (featureTexture, (images_Link+featureAppId+appExtraImageName+".jpg" )));

		moreGamesTextues = new GUITexture[noOfMoreGames];
		moreGameSprite = new Sprite[noOfMoreGames];
	    // Entry mg i fills texture slot i and moreGamesList index i-1; slot 0 stays empty.
	    for (int i = 1; i < noOfMoreGames; i++)
		{
		    XmlNode gameNode = xmlDoc.SelectNodes("GameName/mg" + i)[0];
	        string appName=gameNode.Attributes.GetNamedItem("appName").Value;
			string appId=gameNode.Attributes.GetNamedItem("appId").Value;
			string comId=gameNode.Attributes.GetNamedItem("comId").Value;
			string appExtraImageName1 = gameNode.Attributes.GetNamedItem("appextraname").Value;
			string marketUrl=market_Link+comId+appId;
		    GameObject newMoreGameTexture = Object.Instantiate(GuiTextuerHolder) ;
			moreGamesTextues[i] = newMoreGameTexture.GetComponent<GUITexture> ();
			newMoreGameTexture.transform.parent = GuiTextuerHolder.transform.parent;
			yield return StartCoroutine (LoadTexture (moreGamesTextues[i], (images_Link+appId+appExtraImageName1+".jpg" )));
			MoreGameClass newClass = new MoreGameClass();
			newClass.comId = comId;
			newClass.gameId = appId;
			newClass.marketUrl = marketUrl;
			newClass.texture = moreGamesTextues[i].texture as Texture2D;
			// Added even when the download failed, so list index i-1 stays aligned with texture
			// slot i.
			moreGamesList.Add(newClass);
		}

		XmlNode exitNode = xmlDoc.SelectNodes("GameName/exitpic")[0];
		string exitappName=exitNode.Attributes.GetNamedItem("appName").Value;
		string exitAppId=exitNode.Attributes.GetNamedItem("appId").Value;
		string exitcomId=exitNode.Attributes.GetNamedItem("comId").Value;
		string exitappExtraImageName = exitNode.Attributes.GetNamedItem("appextraname").Value;
		string exitMarketUrlF=market_Link+exitcomId+exitAppId;
	    GameObject newExitTexture = Object.Instantiate(GuiTextuerHolder) ;
		exitTexture = newExitTexture.GetComponent<GUITexture> ();
		exitTexture.transform.parent = GuiTextuerHolder.transform.parent;
		exitMarketUrl = exitMarketUrlF;
		yield return StartCoroutine (LoadTexture (exitTexture, (images_Link+exitAppId+exitappExtraImageName+".jpg" )));

		// Runs only after every download has been awaited, so a null texture here means that
		// request failed.
		SetFeaturePic ();
		SetExitPic ();
		AddToScroller ();
	}

	void SetFeaturePic(){
		if (featureTexture && featureTexture.texture) {
			isFeaturePicReady = true;
			Sprite newSprite = null;
			ConvertTextureToSprite (featureTexture.texture as Texture2D, out newSprite);
			featureSprite.sprite = newSprite;

			Button btn = featureSprite.GetComponent<Button> ();
			btn.onClick.AddListener (delegate {
				OpenUrl (featureMarketUrl);
			});
		}
	}
	void SetExitPic(){
		if (exitTexture && exitTexture.texture) {
			isExitPicReady = true;
			Sprite newSprite = null;
			ConvertTextureToSprite (exitTexture.texture as Texture2D, out newSprite);
			exitSprite.sprite = newSprite;

			Button btn = exitSprite.GetComponent<Button> ();
			btn.onClick.AddListener (delegate {
				OpenUrl (exitMarketUrl);
			});
		}
	}

	/// <summary>
	/// On error the target keeps its previous texture, which for a fresh clone is null, and later
	/// steps then skip that entry.
	/// </summary>
	IEnumerator LoadTexture(GUITexture texture, string imglink){
		WWW www = new WWW (imglink);
		yield return www;
		if (www.error == null) {
			texture.texture = www.texture;
		}
	}

	void AddToScroller(){

		// Landscape height uses integer division: with 5 games, 5/2*340+340 = 1020; portrait gives
		// 5*430 = 2150.
		if(isPortrait){
			ContentScorller.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0F, noOfMoreGames * 430);

		}
		else{
			ContentScorller.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0F, noOfMoreGames /2 * 340F + 340F);
		}
		GameObject lastMG = null;
		for (int i = 1; i < noOfMoreGames; i++) {
			GameObject newMoreGame = Instantiate (MObj);
			newMoreGame.name = "MoreGame" + i;
			newMoreGame.transform.parent = MObj.transform.parent;
			newMoreGame.transform.localPosition = MObj.transform.localPosition;
			newMoreGame.transform.localScale  = MObj.transform.localScale ;
			newMoreGame.SetActive (true);


			Sprite newSprite = null;
			// Tiles whose download failed are still placed but get no sprite and no click handler.
			if (moreGamesTextues [i].texture) {
				ConvertTextureToSprite (moreGamesTextues [i].texture as Texture2D, out newSprite);
				moreGameSprite [i] = newSprite;
				newMoreGame.GetComponentInChildren<Image> ().sprite = newSprite;

				// Slot i corresponds to list entry i-1 because the list starts filling at mg1.
				string currentGameUrl = moreGamesList [i - 1].marketUrl;
				
				// The first successful tile also seeds the small ad.
				if(!SmallAd2017.instance.canShow){
					SmallAd2017.instance.SetPics(newSprite, currentGameUrl);
				}

				Button btn = newMoreGame.GetComponentInChildren<Image> ().GetComponent<Button> ();
				// currentGameUrl is declared inside the loop, so each delegate captures its own
				// tile's link.
				btn.onClick.AddListener (delegate {
					OpenUrl (currentGameUrl);
				});
				isMoreGameReady = true;
			}

			// In landscape, an even i puts the tile in the right column at x 402 on the previous
			// tile's row, and an odd i starts a new row 320 lower at x 0: tile 2 sits beside tile
			// 1, tile 3 goes under it.
			if (lastMG) {
				if(isPortrait){
					newMoreGame.transform.localPosition = lastMG.transform.localPosition + new Vector3(0F, -320F, 0F);
				}
				else{
					if(i % 2 == 0){
						newMoreGame.transform.localPosition = new Vector3(402F, lastMG.transform.localPosition.y, 0F);
					}
					else{
						newMoreGame.transform.localPosition = new Vector3(0F, lastMG.transform.localPosition.y - 320F, 0F);
					}
				}
			}

			lastMG = newMoreGame;
		}

		// Moved under the scroll content only after all tiles are created.
		ParentObj.transform.parent = ContentScorller.transform;
	}

	void OpenUrl(string _url){
		Application.OpenURL (_url);
	}

	void ConvertTextureToSprite(Texture2D fromTexture, out Sprite toSprite){
		// Uses the whole texture with a centre pivot.
		Rect rec = new Rect(0,0,fromTexture.width, fromTexture.height);
		Vector2 pos = new Vector2(0.5f,0.5f); // Pivot at center 
		toSprite = Sprite.Create(fromTexture, rec, pos);
	}

	void Update(){
	}

	IEnumerator CreateMoreGamesStuff(){
		GameObject newMoreGameTexture = Object.Instantiate(GuiTextuerHolder) ;
		moreGamesTextues[moreGameStartingIndex] = newMoreGameTexture.GetComponent<GUITexture> ();
		newMoreGameTexture.transform.parent = GuiTextuerHolder.transform.parent;
		yield return StartCoroutine (LoadTexture (moreGamesTextues[moreGameStartingIndex], (images_Link+moreGamesList[moreGameStartingIndex - 1].gameId+moreGamesList[moreGameStartingIndex - 1].appExtraImageName+".jpg" )));
	}

	/// <summary>
	/// Unsubscribes itself whatever the result, so it handles a single check.
	/// </summary>
	private void OnPackageCheckResult(AN_PackageCheckResult res) {
		if(res.IsSucceeded) {
			StartCoroutine (CreateMoreGamesStuff ());
		}
		AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
	}
}

public class MoreGameClass{
	public string marketUrl, gameId, comId, appExtraImageName;
	public Texture2D texture;
	public Button button;
}
