/*
 * Exercises the ad flow end to end through the GameTest harness. A fact points JAds.JAllIDS.urlxml
 * at XML from ServeXml or at an unreadable file, loads a scene, and drives it with Do commands
 * such as wait, send and click. It then checks the recorded Log, the scene objects reached through
 * Obj, and the JAdsHandler, JAdController and JMoreGameList singletons. Sections within a fact are
 * separated by Restart, and urlxml is set after Restart and before the scene is loaded again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// Image names handed to ServeXml alongside the XML; the tiles and exit pictures checked below
	/// expect sprites from them.
	/// </summary>
	static readonly string[] Pictures = { "sample.game1.jpg", "sample.game2.jpg", "sample.game3.jpg", "sample.game4.jpg" };

	[Fact]
	public void SetupReadsTheServedXmlElseTheBundledCopyAndABadBundledCopyStopsIt()
	{
		JAds.JAllIDS.urlxml = ServeXml("init=\"0\">init=\"1\"");
		Start("Splash");
		Assert.Contains("JHeyZap.Initialize", Log);
		Assert.Contains("JHeyZap.CreateBanner", Log);
		Assert.Contains("JGameServices.SetGPlus 9.5", Log);
		Assert.Contains("JHeyZap.FetchAd", Log);
		Assert.Equal(1, JAdsHandler.instance.showBanner);

		Restart();
		// A file URL that does not exist cannot be read, yet after 1.5 seconds the Google setup
		// and banner still happen, so setup goes on without the served XML.
		JAds.JAllIDS.urlxml = "file:///nonexistent/ads.xml";
		Engine.LoadNow("Splash");
		Do("wait 1.5");
		Assert.Contains("JGoogleAds.InitializeAll", Log);
		Assert.Contains("JGoogleAds.CreateBanner", Log);

		Restart();
		JAds.JAllIDS.urlxml = ServeXml("menu=\"c\" >");
		Start("Splash");
		Assert.Contains("JGoogleAds.CreateBanner", Log);
		// Assert.Single needs exactly one MoreGame0 object, so a setup that spawned a second tile
		// would fail here.
		Assert.Single(Engine.Objects, g => g.name == "MoreGame0");

		Restart();
		JAds.JAllIDS.urlxml = ServeXml("menu=\"c\" >");
		Engine.LoadNow("Splash");
		// The bundled copy is swapped for XML with no ad settings before the 2.5-second wait lets
		// setup run. An Exception must reach the log and no CreateBanner may appear from either
		// network.
		Obj("Ads").GetComponent<JAdController>().saved_xml = new TextAsset("<GameName/>");
		Do("wait 2.5");
		Assert.Contains("Exception", Log);
		Assert.DoesNotContain("CreateBanner", Log);
	}

	[Fact]
	public void SlotsShowThroughTheirNetworkWithCooldownsUntilNoAdsIsBought()
	{
		Start("Splash");
		// Two menu requests in a row after 121 seconds give one interstitial, so the first request
		// starts a cooldown that blocks the second.
		Do("wait 121", "send Ads ShowAd menu", "send Ads ShowAd menu");
		Assert.Equal(1, Count("JGoogleAds.ShowInterstitialAd"));
		// Between them, these requests and ShowDirectAds must produce the rewarded video, the
		// display ad and the Chart B load checked below.
		Do("send Ads ShowAd levelfail", "send Ads LoadAd menu");
		JAdController.instance.ShowDirectAds();
		Assert.Contains("Advertisement.Show rewardedVideo", Log);
		Assert.Contains("Advertisement.Show display", Log);
		Assert.Contains("Chart B load", Log);

		// The Log already holds Show lines from above, so Forget has to drop them for the
		// DoesNotContain check below to pass.
		Forget();
		// After the no-ads purchase, neither a slot request made 60 seconds later nor a direct
		// request shows anything.
		Do("send Ads NoAdsPurchasedSucc", "wait 60", "send Ads ShowAd levelsel");
		JAdController.instance.ShowDirectAds();
		Assert.DoesNotContain("Show", Log);

		Restart();
		// With this served variant, ShowDirectAds takes the Google interstitial instead of
		// Advertisement.Show and calls the AppLovin handler with False.
		JAds.JAllIDS.urlxml = ServeXml("init=\"0\">init=\"2\"");
		Start("Splash");
		JAdController.instance.ShowDirectAds();
		Assert.Contains("JGoogleAds.ShowInterstitialAd", Log);
		Assert.DoesNotContain("Advertisement.Show", Log);
		Assert.Contains("JRewardVideoHandler.ShowInterstitailAdAppLovin False", Log);
	}

	[Fact]
	public void BigPromoAdShowsFromTheMenuClosesAndOpensTheStoreOnce()
	{
		// Promo attributes for one game; Replace derives the other entries from them, e.g. game1
		// becomes game2 in both appId and url for the second big ad.
		const string promo = "shouldUse=\"1\" appId=\"sample.game1\" comId=\"com.example.\" url=\"market://details?id=com.example.sample.game1\"";
		string second = " /><bigAdToShow appName=\"Sample Game 2\" " + promo.Replace("game1", "game2");
		JAds.JAllIDS.urlxml = ServeXml("noOfBigAd=\"1\">noOfBigAd=\"2\"|" + promo + ">" + promo.Replace("id=com.example.sample.game1", "id=com.example.promo") + second, Pictures);
		Start("Menu");
		Assert.Contains("sample.game2", Obj("bigAd/MoreGame1/Picture").GetComponent<Image>().sprite.name);
		Assert.True(Obj("Ads/bigAd").activeSelf);
		Assert.True(Obj("MoreGame0").activeSelf);
		Assert.NotNull(Obj("MoreGame0/Picture").GetComponent<Image>().sprite);
		Do("click MoreGame0/Picture");
		Assert.Contains("OpenURL market://details?id=com.example.promo", Log);

		Forget();
		// The first OnCloseBigAd opens the promo store page again and keeps bigAd up; only the
		// second one hides it.
		Do("send Ads OnCloseBigAd");
		Assert.Contains("OpenURL market://details?id=com.example.promo", Log);
		Assert.True(Obj("Ads/bigAd").activeSelf);
		Do("send Ads OnCloseBigAd");
		Assert.False(Obj("Ads/bigAd").activeSelf);

		// Two OnClickAble messages open the more-games URL once, so a repeat is ignored.
		Do("send Ads OnClickAble", "send Ads OnClickAble");
		Assert.Equal(1, Count("OpenURL " + JAds.JAllIDS.moregameUrl));

		Do("wait 1", "send Ads CallBackFinishWork", "wait 0.2", "send Ads ShowCBigAds");
		Assert.Equal("market://details?id=com.example.sample.game1", JAdsHandler.instance.closeUrl);
	}

	[Fact]
	public void MoreGamesTilesExitPagesAndTheSmallAd()
	{
		JAds.JAllIDS.urlxml = ServeXml("", Pictures);
		Start("SignInPage");
		Do("wait 1");
		// Assert.Equal goes through the stub's exact Vector3.Equals, so a tile must land exactly
		// on 402 and not 401.999.
		Assert.Equal(new Vector3(402, 0, 0), Obj("MoreGame2").transform.localPosition);
		Assert.Equal(new Vector3(0, -320, 0), Obj("MoreGame3").transform.localPosition);
		Assert.NotNull(Obj("exitPic3").GetComponent<Image>().sprite);
		Do("send Ads ShowMoreGame");
		Assert.True(Obj("moreGameContent0").activeSelf && Obj("Ads/camera_Ads").activeSelf);
		Do("click MoreGame4/Picture");
		Assert.Contains("OpenURL market://details?id=com.example.sample.game4", Log);
		Do("send Ads ShowExitPage");
		Assert.True(Obj("Ads/exitPage").activeSelf && !Obj("moreGameContent0").activeSelf);
		Do("send Ads ShowExitPage2");
		Assert.True(Obj("exitpage2").activeSelf);
		Do("send Ads ShowCBannerAds");
		Assert.True(Obj("smallAd").activeSelf);
		// The small ad starts on the first more-game sprite; after Close it only has to be one of
		// the list's sprites, so the check allows it to change.
		Assert.Same(JMoreGameList.instance.moreGameSprite[0], Obj("adPic").GetComponent<Image>().sprite);
		Do("send Ads Close");
		Assert.Contains(Obj("adPic").GetComponent<Image>().sprite, JMoreGameList.instance.moreGameSprite);

		Do("send Ads OnShowInfoExitPage");
		Assert.True(Obj("exitPageInfoContent1").activeSelf);
		Do("send Ads OnShowInfoExitPage", "send Ads ChangePositionOfCBanner Fail", "send Ads OpenAppStore", "send Ads HideAll");
		Assert.False(Obj("exitPageInfoContent1").activeSelf);
		// Only y is compared: after the Fail message and the calls that follow, adPic's anchored y
		// must be -47.
		Assert.Equal(new Vector2(115, -47).y, Obj("adPic").GetComponent<RectTransform>().anchoredPosition.y);
		Assert.Contains("OpenURL " + JAds.JAllIDS.moregameUrl, Log);
		Assert.False(Obj("smallAd").activeSelf || Obj("Ads/camera_Ads").activeSelf);
		NoExceptions();
	}
}
