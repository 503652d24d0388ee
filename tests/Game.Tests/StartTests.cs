/*
 * Tests the game's start flow: splash timing, the one-time sign-in coin bonus, and the guest path.
 * Some tests run Program.Main on scripted input lines with a prefs file, and others use the
 * GameTest helpers Start and Do.
 */
using System;
using System.IO;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void SplashLoadsSignInPageAfterThreeSecondsOrMenuOnceTheBonusWasTaken()
	{
		// The random name gives each run its own prefs file, and reusing it after Restart lets the
		// second run see the coins kept from the first.
		string prefs = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N") + ".json");
		// At 2.9 seconds the splash still shows; after 0.2 more, the sign-in page has loaded.
		RunHost(prefs, "wait 2.9", "show", "wait 0.2", "show", "send SignInPage onSigIn", "wait 0.1");
		Assert.Contains("scene Splash ", Log);
		Assert.Contains("scene SignInPage ", Log);
		Assert.Equal(250, Coins);

		Restart();
		RunHost(prefs, "wait 3.1");
		Assert.Equal("Menu", Scene);
		Assert.Equal(250, Coins);
	}

	/// <summary>Starts the host with --prefs FILE and the given lines as its input.</summary>
	static void RunHost(string prefs, params string[] lines)
	{
		Console.SetIn(new StringReader(string.Join("\n", lines)));
		Program.Main(new[] { "--prefs", prefs });
	}

	[Fact]
	public void GoogleSignInGivesTheBonusOnceAndLoadsMenu()
	{
		Start("SignInPage");
		Do("send SignInPage onSigIn");
		Assert.Equal(250, Coins);
		Assert.True(Obj("loadingObj").activeSelf);
		Assert.Contains("Successfully Get 250 Coins for Sign In", Log);
		Do("wait 0.1");
		Assert.Equal("Menu", Scene);

		// Signing in again after reloading must not pay twice, so coins stay at 250.
		UnityEngine.Engine.LoadNow("SignInPage");
		Do("send SignInPage onSigIn", "wait 0.1");
		Assert.Equal(250, Coins);
		Assert.Equal("Menu", Scene);
		NoExceptions();
	}

	[Fact]
	public void GuestCallsTheNativeBannerAndLoadsMenuWithoutCoins()
	{
		Start("SignInPage");
		Do("send SignInPage OnGuest", "wait 0.1");
		Assert.Contains("AndroidJavaClass com.example.ucad.ADManager.ShowBanner", Log);
		Assert.Equal("Menu", Scene);
		Assert.Equal(0, Coins);
	}
}
