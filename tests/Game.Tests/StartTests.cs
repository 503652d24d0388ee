using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void J1_SplashLoadsSignInPageAfterThreeSecondsOrMenuOnceTheBonusWasTaken()
	{
		UnityEngine.Engine.LoadNow("Splash");
		Do("wait 2.9");
		Assert.Equal("Splash", Scene);
		Do("wait 0.2");
		Assert.Equal("SignInPage", Scene);

		Restart();
		JAllCalls.SetIsSignInGoogleCreditGet("true");
		UnityEngine.Engine.LoadNow("Splash");
		Do("wait 3.1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void J2_GoogleSignInGivesTheBonusOnceAndLoadsMenu()
	{
		Start("SignInPage");
		Do("send SignInPage onSigIn");
		Assert.Equal(250, Coins);
		Assert.True(Obj("loadingObj").activeSelf);
		Assert.Contains("Successfully Get 250 Coins for Sign In", Log);
		Do("wait 0.1");
		Assert.Equal("Menu", Scene);

		UnityEngine.Engine.LoadNow("SignInPage");
		Do("send SignInPage onSigIn", "wait 0.1");
		Assert.Equal(250, Coins);
		Assert.Equal("Menu", Scene);
		NoExceptions();
	}

	[Fact]
	public void J3_GuestCallsTheNativeBannerAndLoadsMenuWithoutCoins()
	{
		Start("SignInPage");
		Do("send SignInPage OnGuest", "wait 0.1");
		Assert.Contains("AndroidJavaClass com.example.ucad.ADManager.ShowBanner", Log);
		Assert.Equal("Menu", Scene);
		Assert.Equal(0, Coins);
	}
}
