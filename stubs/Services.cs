// Stand-ins for the ad, sign-in, billing and device services the game calls through its own
// wrappers. The services themselves can't be had here: each stand-in logs what it is asked to do.
// Rewarded videos report themselves finished a second later through JUnityAds.GiveSomeReward();
// sign-in succeeds; the store answers unpaid.
using UnityEngine;

/// <summary>Stands in for the Google Mobile Ads wrapper.</summary>
public class JGoogleAds : MonoBehaviour
{
	public static JGoogleAds instance;
	bool initialized;
	void Awake() { instance = this; }
	public void InitializeAll() { Debug.Log("JGoogleAds.InitializeAll"); initialized = true; }
	public void CreateBanner() { Debug.Log("JGoogleAds.CreateBanner"); }
	public void HideBanner() { Debug.Log("JGoogleAds.HideBanner"); }
	/// <summary>Shown only once the ads were initialized.</summary>
	public bool ShowInterstitialAd() { Debug.Log("JGoogleAds.ShowInterstitialAd"); return initialized; }
	public void ShowRewardedVideoAd() { Debug.Log("JGoogleAds.ShowRewardedVideoAd"); Invoke("VideoFinished", 1f); }
	void VideoFinished() { JUnityAds.instance.GiveSomeReward(); }
}

/// <summary>Stands in for the HeyZap ad network wrapper.</summary>
public class JHeyZap : MonoBehaviour
{
	public static JHeyZap instance;
	void Awake() { instance = this; }
	public void Initialize() { Debug.Log("JHeyZap.Initialize"); }
	public void FetchAd() { Debug.Log("JHeyZap.FetchAd"); }
	public void CreateBanner() { Debug.Log("JHeyZap.CreateBanner"); }
	public void HideBanner() { Debug.Log("JHeyZap.HideBanner"); }
	public void ShowFullAd() { Debug.Log("JHeyZap.ShowFullAd"); }
	public void ShowVideoAd() { Debug.Log("JHeyZap.ShowVideoAd"); }
	public void GiveRewards() { Debug.Log("JHeyZap.GiveRewards"); Invoke("VideoFinished", 1f); }
	void VideoFinished() { JUnityAds.instance.GiveSomeReward(); }
}

/// <summary>Stands in for the AppLovin video wrapper.</summary>
public class JRewardVideoHandler : MonoBehaviour
{
	public static JRewardVideoHandler instance;
	void Awake() { instance = this; }
	public void ShowRewardedAdApplovin() { Debug.Log("JRewardVideoHandler.ShowRewardedAdApplovin"); Invoke("VideoFinished", 1f); }
	public void ShowInterstitailAdAppLovin(bool tryDirectAdOnFail) { Debug.Log("JRewardVideoHandler.ShowInterstitailAdAppLovin " + tryDirectAdOnFail); }
	void VideoFinished() { JUnityAds.instance.GiveSomeReward(); }
}

/// <summary>Stands in for the Google Play Games sign-in, leaderboard and achievements wrapper.</summary>
public class JGameServices : MonoBehaviour
{
	public static JGameServices instance;
	bool signedIn;
	void Awake() { instance = this; }
	public void SetGPlus(float x, float y) { Debug.Log("JGameServices.SetGPlus " + x + "," + y); }
	public void SignIn() { Debug.Log("JGameServices.SignIn"); signedIn = true; }
	public bool IsSignedIn() { return signedIn; }
	public void SubmitScore(int score) { Debug.Log("JGameServices.SubmitScore " + score); }
	public void UnlockAchievement(int no) { Debug.Log("JGameServices.UnlockAchievement " + no); }
	public void ShowLeaderboard() { Debug.Log("JGameServices.ShowLeaderboard"); }
	public void ShowAchievements() { Debug.Log("JGameServices.ShowAchievements"); }
	public void ShowSignInButton() { Debug.Log("JGameServices.ShowSignInButton"); }
	public void HideSignInButton() { Debug.Log("JGameServices.HideSignInButton"); }
}

/// <summary>Stands in for the Facebook wrapper.</summary>
public class JFacebook : MonoBehaviour
{
	public static JFacebook instance;
	bool loggedIn;
	void Awake() { instance = this; }
	public void LogIn() { Debug.Log("JFacebook.LogIn"); loggedIn = true; }
	public bool IsLoggedIn() { return loggedIn; }
	public void PostMsg() { Debug.Log("JFacebook.PostMsg"); }
}

/// <summary>Stands in for the in-app billing wrapper. The store answers unpaid: nothing is granted
/// unless a test's own call sets reportsPurchase.</summary>
public class JInApp : MonoBehaviour
{
	public static JInApp instance;
	public static bool reportsPurchase;
	void Awake() { instance = this; }
	public void InitStore() { Debug.Log("JInApp.InitStore"); }
	public void PurchaseItem(int item)
	{
		Debug.Log("JInApp.PurchaseItem " + item + (reportsPurchase ? " purchased" : " not paid"));
		if (!reportsPurchase) return;
		if (item == 1 && JAdController.instance) JAdController.instance.NoAdsPurchasedSucc();
		if (Menu.instance) Menu.instance.OnCallBackPurchasedItem(item);
	}
}

/// <summary>Stands in for the Android toast and local notification wrapper.</summary>
public class JNotification : MonoBehaviour
{
	public static JNotification instance;
	void Awake() { instance = this; }
	public void ToastMessage(string message) { Debug.Log("Toast: " + message); }
	public void SetDailyRewardNotification(int seconds) { Debug.Log("JNotification.SetDailyRewardNotification due in " + seconds + " s"); }
}
