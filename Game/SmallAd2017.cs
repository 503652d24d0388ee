/*
 * Shows one small promotional picture that SetPics seeds and enables; after that, each Close picks
 * a random index, shows that entry's sprite from JMoreGameList and rebinds the button to the same
 * index's market link.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmallAd2017 : MonoBehaviour {
	public static SmallAd2017 instance;
	
	[HideInInspector]
	public bool canShow;

	int currentMoreGameCount;

	public Image adPic;

	void Awake(){
		instance = this;
	}

	void Start () {
	}

	public void SetPics(Sprite newSprite, string urlToOpen){
		canShow = true;
		adPic.sprite = newSprite;
		Button btn = adPic.GetComponent<Button> ();
		btn.onClick.AddListener (delegate {
			OpenUrl (urlToOpen);
		});

		currentMoreGameCount = JMoreGameList.instance._UnInstalledList.Count;
	}

	void OpenUrl(string _url){
		Application.OpenURL (_url);
	}

	public void Close(){
		DeTween ();
	}

	public void DeTween(){
		GetANewPic ();
	}

	void GetANewPic(){
		if(!canShow){
			return;
		}

		// The upper bound is exclusive, so the index stays below the count saved in SetPics.
		int newPic = Random.Range(0, currentMoreGameCount);

		if (JMoreGameList.instance.moreGameSprite [newPic] == null) {
			return;
		} else {
			adPic.sprite = JMoreGameList.instance.moreGameSprite [newPic];
		}
		
		Button btn = adPic.GetComponent<Button> ();
		// Clearing first leaves a single link per click.
		btn.onClick.RemoveAllListeners ();
		btn.onClick.AddListener (delegate {
			OpenUrl (JMoreGameList.instance._UnInstalledList [newPic].marketUrl);
		});
		
	}
}
