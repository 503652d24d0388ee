/*
 * Stretches the background over the screen, waits three seconds, then loads Menu or SignInPage
 * depending on the stored sign-in credit flag.
 */
using UnityEngine;
using System.Collections;

public class SplashLoader : MonoBehaviour
{
    public GUITexture bg;

    void Start()
    {
        bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        StartCoroutine(LoadMenu());
    }

    IEnumerator LoadMenu()
    {
        yield return new WaitForSeconds(3);
        if (JAllCalls.IsSignInGoogleCreditGet())
            Application.LoadLevel("Menu");
        else
            Application.LoadLevel("SignInPage");
    }

    void Update()
    {

    }
}
