using UnityEngine;
using System.Collections;
using JAds;

/// <summary>
/// The one door from the screens to the ads, the services and the stored flags. It lives on the
/// ads object, so every scene reaches it through the static instance set in Awake.
/// </summary>
public class JAllCalls : MonoBehaviour {
	public static JAllCalls instance;

	void Awake(){
		instance = this;
	}

	public void GiveRewards(){
		JAdController.instance.GiveRewards ();
	}
	public void ShowRewardedAdApplovin(){
		JAdController.instance.ShowRewardedAdApplovin ();
	}
	public void ShowDirectAds(){
		JAdController.instance.ShowDirectAds ();
	}

	/// <summary>
	/// Shows the ad slot "at" after a random wait between xval and yval seconds.
	/// </summary>
	public void ShowAdAt(string at, float xval, float yval){
		StartCoroutine (ShowAd (at, xval, yval));
	}
	IEnumerator ShowAd(string at, float xval, float yval){
		yield return new WaitForSeconds (Random.Range (xval, yval));
		JAdController.instance.ShowAd (at);
	}

	public void HideAll(){
		JAdsHandler.instance.HideAll ();
	}
	public void ShowExitPage2(){
		JAdsHandler.instance.ShowExitPage2 ();
	}
	public void ShowCSmallBanner(){
		JAdsHandler.instance.ShowCBannerAds ();
	}
	public void ShowMoreGames(){
		JAdsHandler.instance.ShowMoreGame ();
	}
	public void ShowFreeCredit(){
		JAdsHandler.instance.ShowFreeCredit ();
	}

	public void InitStore(){
		JInApp.instance.InitStore ();
	}
	public void PurchaseItem(int item){
		JInApp.instance.PurchaseItem (item);
	}

	/// <summary>
	/// Signs in, then hands the result to whichever screen is loaded.
	/// </summary>
	public void SignInGoogle(){
		JGameServices.instance.SignIn ();
		if (SignInPage.instance) {
			SignInPage.instance.OnCallBackSignWithGoogle ();
		} else if (Menu.instance) {
			Menu.instance.OnCallBackSignWithGoogle ();
		}
	}
	public bool IsConnectedWithGoogle(){
		return JGameServices.instance.IsSignedIn ();
	}
	public void ShowGPlus(){
		JGameServices.instance.ShowSignInButton ();
	}
	public void HideGPlus(){
		JGameServices.instance.HideSignInButton ();
	}
	public void SubmitScore(int score){
		JGameServices.instance.SubmitScore (score);
	}
	public void UnlockAchivments(int no){
		JGameServices.instance.UnlockAchievement (no);
	}
	public void ShowLeaderboard(){
		JGameServices.instance.ShowLeaderboard ();
	}
	public void ShowAchivements(){
		JGameServices.instance.ShowAchievements ();
	}

	public void SignInFacebook(){
		JFacebook.instance.LogIn ();
		if (Menu.instance) {
			Menu.instance.OnCallBackSignWithFacebook ();
		}
	}
	public bool IsConnectedWithFacebook(){
		return JFacebook.instance.IsLoggedIn ();
	}
	public void Share(){
		JFacebook.instance.PostMsg ();
	}

	public void OnRate(){
		GameData.SetIsRated ();
		Application.OpenURL (JAllIDS.moregameUrl);
	}

	/// <summary>
	/// Opens the channel; the first time it stores the subscription and adds the 1,000 coins that
	/// the success popup announces.
	/// </summary>
	public void OnYoutubeSubscribeClick(){
		Application.OpenURL (JAllIDS.youtubesubUrl);
		if (IsSubscribeChannel ()) {
			return;
		}
		PlayerPrefs.SetString ("IsSubscribeChannel", "true");
		GameData.SetCoins (GameData.GetCoins () + 1000);
		if (Menu.instance) {
			Menu.instance.CallBackOnYouTubeSubscripe ();
		} else if (GameManager.instance) {
			GameManager.instance.CallBackOnYouTubeSubscripe ();
		}
	}
	public static bool IsSubscribeChannel(){
		return PlayerPrefs.GetString ("IsSubscribeChannel") == "true";
	}

	public void WhatsAppGroupShareToGetCoins(){
		ShareOnWhatsApp ();
	}
	public void WhatsAppNormalShareToGetCoins(){
		ShareOnWhatsApp ();
	}
	/// <summary>
	/// Shares the game's link and adds the 500 coins a coin video gives.
	/// </summary>
	void ShareOnWhatsApp(){
		Application.OpenURL ("whatsapp://send?text=" + System.Uri.EscapeDataString (JAllIDS.moregameUrl));
		GameData.SetCoins (GameData.GetCoins () + 500);
		if (Menu.instance) {
			Menu.instance.OnCallBackWhatsAppGroupShare ();
		}
	}

	// Only the exact string "true" counts, as in GameData.
	public static bool IsSignInGoogleCreditGet(){
		return PlayerPrefs.GetString ("IsSignInGoogleCreditGet") == "true";
	}
	public static void SetIsSignInGoogleCreditGet(string val){
		PlayerPrefs.SetString ("IsSignInGoogleCreditGet", val);
	}
	public static bool IsSignInFacebookCreditGet(){
		return PlayerPrefs.GetString ("IsSignInFacebookCreditGet") == "true";
	}
	public static void SetIsSignInFacebookCreditGet(string val){
		PlayerPrefs.SetString ("IsSignInFacebookCreditGet", val);
	}
}
