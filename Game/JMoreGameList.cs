/*
 * Builds a cross-promotion panel of other games from an XML description: Initialize parses a
 * count, an image base URL, a feature entry, an exit entry and numbered game entries into
 * JMoreGameClass records. Images are downloaded with WWW into cloned GUITexture holders. The
 * feature and exit images start at once, and the list images load one after another after a
 * two-second delay. CreateMoreGames may then swap the feature or exit entry for list entry 0 or 1
 * if a package-check callback set the matching flag. It then turns the textures into sprites for
 * the feature and exit Images, the scroller tiles, the exit-page slots and SmallAd2017, each wired
 * to open a store URL.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class JMoreGameList : MonoBehaviour
{
	/// <summary>
	/// FetchData replaces this default with the noof attribute, and the numbered loop reads one
	/// entry fewer than this value.
	/// </summary>
	int noOfMoreGames = 5;
	/// <summary>
	/// Image URLs are built by plain concatenation onto this prefix, such as prefix + gameId +
	/// appExtraImageName + ".jpg". A non-empty imgUrl attribute replaces it.
	/// </summary>
	string images_Link = "https://assets.example/moregames/";
	string market_Link = "market://details?id=";

	/// <summary>
	/// Set in Awake, so with several instances the last one to wake wins.
	/// </summary>
	public static JMoreGameList instance;

	/// <summary>
	/// CreateMoreGames reallocates this to _UnInstalledList.Count, and slot i holds the image for
	/// list entry i.
	/// </summary>
	GUITexture[] moreGamesTextues;

	List<JMoreGameClass> fetchedList = new List<JMoreGameClass>();
	JMoreGameClass fetchedFeatureGame = new JMoreGameClass();
	JMoreGameClass fetchedExitGame = new JMoreGameClass();

	public Sprite[] moreGameSprite;

	public GameObject GuiTextuerHolder;

	/// <summary>
	/// Index into fetchedList of the entry that the next package-check result refers to.
	/// </summary>
	int _PackCheckCount = 0;

	GUITexture exitTexture;
	GUITexture featureTexture;

	string exitMarketUrl;
	string featureMarketUrl;



	/// <summary>
	/// Set by OnPackageCheckResultFeature. When true, CreateMoreGames replaces the feature entry
	/// with list entry 0.
	/// </summary>
	bool isFeatureGameAlreadyInsatll = false;
	bool isExitGameAlreadyInsatll = false;

	[HideInInspector]
	public bool isExitPicReady = false;
	[HideInInspector]
	public bool isFeaturePicReady = false;
	/// <summary>
	/// Becomes true as soon as any scroller tile receives a loaded image.
	/// </summary>
	public bool isMoreGameReady = false;
	public Image exitSprite;
	public Image featureSprite;

	bool isPortrait = false;

	int moreGameStartingIndex = 1;

	public GameObject ContentScorller;
	public GameObject ParentObj;
	public GameObject MObj;

	public Image[] exitPics;
	public Image[] downloadPics;

	/// <summary>
	/// After StarCheckingUnInStallGames runs, this is the same List object as fetchedList, so
	/// adding to either one changes both.
	/// </summary>
	public List<JMoreGameClass> _UnInstalledList = new List<JMoreGameClass>();

	void Awake()
	{
		instance = this;
	}

	public void Initialize( XmlDocument xmlDoc )
	{
		StartCoroutine( FetchData( xmlDoc ) );
	}

	IEnumerator FetchData( XmlDocument xmlDoc )
	{
		// Yielding first moves parsing to a later frame, so Initialize returns before any XML is
		// read.
		yield return new WaitForSeconds( 0 );

		// Paths are relative to the document, so the root element must be GameName. Each element
		// is taken from its first match.
		XmlNode node = xmlDoc.SelectNodes( "GameName/noof" )[0];
		string noof = ( (XmlElement)node ).GetAttributeNode( "noof" ).Value;
		noOfMoreGames = int.Parse( noof );

		string tempImagesLink = ( (XmlElement)node ).GetAttributeNode( "imgUrl" ).Value;
		if( !string.IsNullOrEmpty( tempImagesLink ) )
		{
			images_Link = tempImagesLink;
		}

		XmlNode featureNode = xmlDoc.SelectNodes( "GameName/featureimage" )[0];
		string featureAppName = ( (XmlElement)featureNode ).GetAttributeNode( "appName" ).Value;
		string featureAppId = ( (XmlElement)featureNode ).GetAttributeNode( "appId" ).Value;
		string featureComId = ( (XmlElement)featureNode ).GetAttributeNode( "comId" ).Value;
		string featureAppExtName = ( (XmlElement)featureNode ).GetAttributeNode( "appextraname" ).Value;
		string featureUrl = ( (XmlElement)featureNode ).GetAttributeNode( "url" ).Value;
		fetchedFeatureGame = new JMoreGameClass { comId = featureComId, gameId = featureAppId, marketUrl = featureUrl, appExtraImageName = featureAppExtName, texture = null };
		// The feature download starts before the numbered entries are parsed and runs alongside
		// the rest.
		StartCoroutine( CreateFeatureImage() );

		XmlNode exitNode = xmlDoc.SelectNodes( "GameName/exitpic" )[0];
		string exitAppName = ( (XmlElement)exitNode ).GetAttributeNode( "appName" ).Value;
		string exitAppId = ( (XmlElement)exitNode ).GetAttributeNode( "appId" ).Value;
		string exitComId = ( (XmlElement)exitNode ).GetAttributeNode( "comId" ).Value;
		string exitAppExtName = ( (XmlElement)exitNode ).GetAttributeNode( "appextraname" ).Value;
		string exitUrl = ( (XmlElement)exitNode ).GetAttributeNode( "url" ).Value;
		fetchedExitGame = new JMoreGameClass { comId = exitComId, gameId = exitAppId, marketUrl = exitUrl, appExtraImageName = exitAppExtName, texture = null };
		StartCoroutine( CreateExitImage() );

		moreGamesTextues = new GUITexture[noOfMoreGames];

		// Numbering starts at 1 and stops before the count: noof=5 reads mg1 to mg4, which gives
		// four entries.
		for( int i = 1; i < noOfMoreGames; i++ )
		{
			XmlNode gameNode = xmlDoc.SelectNodes( "GameName/mg" + i )[0];

			string appName = ( (XmlElement)gameNode ).GetAttributeNode( "appName" ).Value;
			string appId = ( (XmlElement)gameNode ).GetAttributeNode( "appId" ).Value;
			string comId = ( (XmlElement)gameNode ).GetAttributeNode( "comId" ).Value;
			string appExtName = ( (XmlElement)gameNode ).GetAttributeNode( "appextraname" ).Value;
			string url = ( (XmlElement)gameNode ).GetAttributeNode( "url" ).Value;
			fetchedList.Add( new JMoreGameClass { comId = comId, gameId = appId, marketUrl = url, appExtraImageName = appExtName, texture = null } );
		}

		StarCheckingUnInStallGames();
	}

	void StarCheckingUnInStallGames()
	{
		// Copies the reference, not the items.
		_UnInstalledList = fetchedList;
		StartCoroutine( CreateMoreGames() );
	}

	/// <summary>
	/// Covers the whole texture with a centre pivot. A null input, including a non-Texture2D that
	/// callers cast with "as", yields a null sprite.
	/// </summary>
	void ConvertTextureToSprite( Texture2D fromTexture, out Sprite toSprite )
	{
		if( fromTexture != null )
		{
			Rect rec = new Rect( 0, 0, fromTexture.width, fromTexture.height );
			Vector2 pivot = new Vector2( 0.5f, 0.5f );
			toSprite = Sprite.Create( fromTexture, rec, pivot );
		}
		else
		{
			toSprite = null;
		}
	}

	IEnumerator LoadTexture( GUITexture texture, string imglink )
	{
		WWW www = new WWW( imglink );
		yield return www;

		// If the request fails, the GUITexture keeps whatever texture the cloned holder already
		// had.
		if( www.error == null )
		{
			texture.texture = www.texture;
		}
	}

	/// <summary>
	/// Tries the dedicated image first and then the generic list image. If both fail, the texture
	/// is left unchanged.
	/// </summary>
	IEnumerator LoadTextureSpecial( GUITexture texture, string imglink, string imglink2 )
	{
		WWW www = new WWW( imglink );
		yield return www;

		if( www.error == null )
		{
			texture.texture = www.texture;
		}
		else
		{
			www = new WWW( imglink2 );
			yield return www;


			if( www.error == null )
			{
				texture.texture = www.texture;
			}
		}
	}

	IEnumerator CreateMoreGames()
	{
		// No list image is requested until this two-second wait ends.
		yield return new WaitForSeconds( 2 );

		moreGamesTextues = new GUITexture[_UnInstalledList.Count];

		for( int i = 0; i < _UnInstalledList.Count; i++ )
		{
			GameObject go = Instantiate( GuiTextuerHolder );
			moreGamesTextues[i] = go.GetComponent<GUITexture>();
			go.transform.parent = GuiTextuerHolder.transform.parent;
			// Yielding on each LoadTexture makes the downloads run one at a time, in list order.
			yield return StartCoroutine( LoadTexture( moreGamesTextues[i], images_Link + _UnInstalledList[i].gameId + _UnInstalledList[i].appExtraImageName + ".jpg" ) );
		}

		yield return new WaitForSeconds( 0 );
		// The feature swap needs at least one list entry, and the exit swap below needs at least
		// two.
		if( isFeatureGameAlreadyInsatll )
		{
			fetchedFeatureGame = _UnInstalledList[0];
			yield return StartCoroutine( CreateFeatureImage() );
		}

		if( isExitGameAlreadyInsatll )
		{
			fetchedExitGame = _UnInstalledList[1];
			yield return StartCoroutine( CreateExitImage() );
		}

		yield return new WaitForSeconds( 0 );
		// Runs only after every list download and any replacement download has finished.
		SetFeaturePic();
		SetExitPic();

		AddToScroller();
	}

	void OnPackageCheckResultMoreGames( AN_PackageCheckResult res )
	{
		if( res.IsSucceeded )
		{
		}
		else
		{
			_UnInstalledList.Add( fetchedList[_PackCheckCount] );
		}
		_PackCheckCount++;
		Invoke( "StarCheckingUnInStallGames", 0.1f );
		AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResultMoreGames;
	}

	IEnumerator CreateFeatureImage()
	{
		// Each call clones a new holder and overwrites featureTexture and featureMarketUrl, so a
		// second call leaves the first clone in the scene.
		GameObject go = Instantiate( GuiTextuerHolder );
		featureTexture = go.GetComponent<GUITexture>();
		featureTexture.transform.parent = GuiTextuerHolder.transform.parent;
		featureMarketUrl = fetchedFeatureGame.marketUrl;
		yield return StartCoroutine( LoadTextureSpecial( featureTexture, images_Link + fetchedFeatureGame.gameId + "feature.jpg", images_Link + fetchedFeatureGame.gameId + fetchedFeatureGame.appExtraImageName + ".jpg" ) );
	}
	void OnPackageCheckResultFeature( AN_PackageCheckResult res )
	{
		// Success only sets the flag that CreateMoreGames reads. Failure downloads the image
		// again. The handler then unsubscribes itself.
		if( res.IsSucceeded )
		{
			isFeatureGameAlreadyInsatll = true;
		}
		else
		{
			StartCoroutine( CreateFeatureImage() );
		}
		AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResultFeature;
	}

	IEnumerator CreateExitImage()
	{
		GameObject go = Instantiate( GuiTextuerHolder );
		exitTexture = go.GetComponent<GUITexture>();
		exitTexture.transform.parent = GuiTextuerHolder.transform.parent;
		exitMarketUrl = fetchedExitGame.marketUrl;
		yield return StartCoroutine( LoadTextureSpecial( exitTexture, images_Link + fetchedExitGame.gameId + "exitpic.jpg", images_Link + fetchedExitGame.gameId + fetchedExitGame.appExtraImageName + ".jpg" ) );
	}
	void OnPackageCheckResultExit( AN_PackageCheckResult res )
	{
		if( res.IsSucceeded )
		{
			isExitGameAlreadyInsatll = true;
		}
		else
		{
			StartCoroutine( CreateExitImage() );
		}
		AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResultExit;
	}

	void SetFeaturePic()
	{

		// Unity's Object bool check is false if the texture was never created or has been
		// destroyed. Each call adds another click listener, and the listener reads
		// fetchedFeatureGame when clicked, so a later swap changes its target.
		if( featureTexture )
		{
			isFeaturePicReady = true;

			Sprite newSprite = null;
			ConvertTextureToSprite( featureTexture.texture as Texture2D, out newSprite );
			featureSprite.sprite = newSprite;

			Button myButton = featureSprite.GetComponent<Button>();
			myButton.onClick.AddListener( () =>
			{
				OpenUrl( fetchedFeatureGame.marketUrl );
			} );
		}
	}

	void SetExitPic()
	{
		// Mirrors SetFeaturePic for the exit image and fetchedExitGame.
		if( exitTexture )
		{
			isExitPicReady = true;
			Sprite newSprite = null;
			ConvertTextureToSprite( exitTexture.texture as Texture2D, out newSprite );
			exitSprite.sprite = newSprite;

			Button myButton = exitSprite.GetComponent<Button>();
			myButton.onClick.AddListener( () =>
			{
				OpenUrl( fetchedExitGame.marketUrl );
			} );
		}
	}

	void AddToScroller()
	{
		if( isPortrait )
		{
			// Portrait height is 430 per entry; for four entries that is 1720. Landscape uses
			// integer division: four or five entries both give 2*340+680 = 1360.
			ContentScorller.GetComponent<RectTransform>().sizeDelta = new Vector2( 0, _UnInstalledList.Count * 430 );
		}
		else
		{
			ContentScorller.GetComponent<RectTransform>().sizeDelta = new Vector2( 0, ( ( _UnInstalledList.Count / 2 ) * 340 ) + 680 );
		}

		GameObject previousTile = null;

		moreGameSprite = new Sprite[_UnInstalledList.Count];

		// The loop is 1-based so tile names run MoreGame1, MoreGame2 and so on, and the arrays are
		// read at i-1.
		for( int i = 1; i <= _UnInstalledList.Count; i++ )
		{
			GameObject go = Instantiate( MObj );
			go.name = "MoreGame" + i;
			go.transform.parent = MObj.transform.parent;
			go.transform.localPosition = MObj.transform.localPosition;
			go.transform.localScale = MObj.transform.localScale;
			go.SetActive( true );

			// A tile whose image failed is still created and positioned, but it gets no sprite or
			// listener.
			if( moreGamesTextues[i - 1].texture )
			{
				Sprite newSprite = null;
				ConvertTextureToSprite( moreGamesTextues[i - 1].texture as Texture2D, out newSprite );
				moreGameSprite[i - 1] = newSprite;
				go.GetComponentInChildren<Image>().sprite = newSprite;
				// Copied into a local for each iteration so every lambda captures its own URL.
				string currentGameUrl = _UnInstalledList[i - 1].marketUrl;

				if( !SmallAd2017.instance.canShow )
				{
					SmallAd2017.instance.SetPics( newSprite, currentGameUrl );
				}
				Button myButton = go.GetComponentInChildren<Image>().GetComponent<Button>();
				// The exit-page slot index equals the list index, so a failed download leaves that
				// slot untouched.
				SetExitPage2Pics( i - 1, newSprite, currentGameUrl );
				myButton.onClick.AddListener( () =>
				{
					OpenUrl( currentGameUrl );
				} );
				isMoreGameReady = true;
			}
			// The first tile keeps MObj's position. In landscape, an even i sits at x=402 on the
			// previous row, and an odd i starts a new row at x=0, 320 lower: tile 2 is (402, y1),
			// tile 3 (0, y1-320), tile 4 (402, y1-320).
			if( previousTile )
			{
				if( isPortrait )
				{
					go.transform.localPosition = previousTile.transform.localPosition + new Vector3( 0, -320f, 0 );
				}
				else
				{
					if( i % 2 == 0 )
					{
						go.transform.localPosition = new Vector3( 402f, previousTile.transform.localPosition.y, 0 );
					}
					else
					{
						go.transform.localPosition = new Vector3( 0f, previousTile.transform.localPosition.y - 320, 0 );
					}
				}
			}
			previousTile = go;
		}
		ParentObj.transform.parent = ContentScorller.transform;
	}

	public void SetExitPage2Pics( int currentPic, Sprite newSprite, string urlToOpen)
	{
		// Only slots 0 to 3 are filled, so exitPics and downloadPics need at least four entries,
		// and later indexes are ignored.
		if( currentPic > 3 )
		{
			return;
		}
		exitPics[currentPic].sprite = newSprite;

		Button exitPicButton = exitPics[currentPic].GetComponent<Button>();
		Button downLoadPicButton = downloadPics[currentPic].GetComponent<Button>();

		// The picture and its download button both open the same URL, and each call adds one more
		// listener to each.
		exitPicButton.onClick.AddListener( () =>
		{
			OpenUrl(urlToOpen);
		} );
		downLoadPicButton.onClick.AddListener( () =>
		{
			OpenUrl( urlToOpen );
		} );
	}

	void OpenUrl( string _url )
	{
		Application.OpenURL( _url );
	}
}
