/*
 * Shows Unity Ads video ads with a game id read from JAds.JAllIDS, initializing lazily on first
 * use. When no Unity ad is ready, the show methods hand off to JAllCalls instead. A rewarded video
 * that plays to the end calls GiveSomeReward, which tells whichever of Menu and GameManager
 * exists. The first call to any show method only initializes and returns, so the caller must ask
 * again to show an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class JUnityAds : MonoBehaviour
{
	public static JUnityAds instance;

	bool isInitialized = false;

	bool isRewarded = false;

	string zoneId = "rewardedVideo";

	string gameId = string.Empty;
	
	void Awake(){
		Debug.LogError("=====JUnityAds======="+name);
		instance=this;
	}
	/// <summary>
	/// isInitialized becomes true only on platforms that support ads, so elsewhere every show call
	/// retries Initialize and shows nothing.
	/// </summary>
	public void Initialize(){
		gameId = JAds.JAllIDS.unityId;
		if(Advertisement.isSupported)
        {
			isInitialized=true;
            Advertisement.Initialize (gameId);
        }
	}
	/// <summary>
	/// Returns true only when the "display" placement was ready and Show was called.
	/// </summary>
	public bool ShowInterstialAd(){
		if(!isInitialized){
			Initialize ();
			return false;
		}
		if (Advertisement.IsReady("display")) {
            Advertisement.Show("display");
		    return true;
		}
		return false;
	}
	public bool isReadyAds(){
		return Advertisement.IsReady();
	}
	public void GiveRewards(){
		isRewarded = true;
		JHeyZap.instance.GiveRewards ();
	}

    /// <summary>
    /// Shows the rewarded video in zoneId with HandleShowResults as the callback; if no ad is ready
    /// it asks JAllCalls for an Applovin rewarded ad.
    /// </summary>
    public void GiveRewardsByUnity()
    {
        if(!isInitialized){
			Initialize ();
			return;
		}
        if (Advertisement.IsReady())
        {
			isRewarded = true;
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResults;
             Advertisement.Show(zoneId, options);
        }else if(!Advertisement.IsReady()){
			if(JAllCalls.instance)
				JAllCalls.instance.ShowRewardedAdApplovin();
		}
    }

    /// <summary>
    /// Same flow as the rewarded path, but the result is only reported to HandleShowResultsJustAds,
    /// and with no ad ready JAllCalls shows its direct ads.
    /// </summary>
    public void ShowAds(){
		if(!isInitialized){
			Initialize ();
			return;
		}
		isRewarded = false;
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResultsJustAds;
            Advertisement.Show(zoneId, options);
        }else{
			if(JAllCalls.instance)
				JAllCalls.instance.ShowDirectAds();
		}
    }

	IEnumerator ShowAd(string at,float xval,float yval){
		yield return new WaitForSeconds(Random.Range(xval,yval));
	}
	void HandleShowResultsJustAds(ShowResult result)
    {
        if (result == ShowResult.Finished || result == ShowResult.Skipped)
        {
        }
        else if (result == ShowResult.Failed)
        {
        }
    }

    /// <summary>
    /// Only a finished video grants the reward; a skipped or failed one gives nothing.
    /// </summary>
    void HandleShowResults(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
			GiveSomeReward ();
        }
        else if (result == ShowResult.Skipped)
        {
            return;
        }
        else if (result == ShowResult.Failed)
        {
        }
    }

	/// <summary>
	/// Either singleton may be absent depending on the loaded scene, so each is checked before it
	/// is called.
	/// </summary>
	public void GiveSomeReward(){
		if(Menu.instance){
			Menu.instance.OnCallBackVideo();
		}
		if(GameManager.instance){
			GameManager.instance.OnCallBackVideo();
		}
	}

	public void VedioSucess()
    {
		GameManager.instance.VedioSucess();
    
    }
}
