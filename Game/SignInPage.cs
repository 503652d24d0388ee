/*
 * Handles the sign-in scene. Google sign-in goes through JAllCalls, and its callback grants a
 * one-time 250-coin bonus and loads Menu. Guests get an Android banner, then Menu.
 */
using UnityEngine;

public class SignInPage : MonoBehaviour {

	public static SignInPage instance;
	public GameObject loadingObj;

    void Awake()
    {
		Debug.LogError("=====SignInPage Awake========");
        instance = this;
    }

    public void onSigIn()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.SignInGoogle();
        }
    }
    public void OnCallBackSignWithGoogle()
    {
        // The flag is set before the coins are added, so the bonus is paid once; SplashLoader also
        // reads this flag to skip this page.
        if(!JAllCalls.IsSignInGoogleCreditGet()){
            JAllCalls.SetIsSignInGoogleCreditGet("true");
            if(JNotification.instance)
            {
			    JNotification.instance.ToastMessage("Successfully Get 250 Coins for Sign In");
            }
			GameData.SetCoins(GameData.GetCoins() + 250);
        }
		loadingObj.SetActive (true);
		Application.LoadLevel("Menu");
    }
	public void OnGuest(){
		// Calls a static Java method through Unity's Android bridge.
		new AndroidJavaClass("com.example.ucad.ADManager").CallStatic("ShowBanner");
		loadingObj.SetActive (true);
		Application.LoadLevel ("Menu");
	}
}
