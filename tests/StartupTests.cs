using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class StartupTests : GameTest
{
	[Fact]
	public void RemoteSettingsAreParsedAndHandedOn()
	{
		string server = Scenes.Serve();
		GameObject app = null;
		StandIn.Scene(() => app = Scenes.LoadAdsApp(server));
		// Half a second is enough for the main settings. The end image and end promo are still
		// absent at that point and arrive within the next three seconds.
		StandIn.Play(0.5f);
		var policy = app.GetComponent<LoadRemotePolicy>();
		Assert.Equal((2, 3, 1), (policy.caseToUse, policy.loadTime, policy.showTime));
		Assert.Equal(LoadRemotePolicy.ParentsControl.On, policy.BtPrivacyShow);
		Assert.Equal("com.example.image", app.GetComponent<LoadXmlImage>().GooglePlayId);
		Assert.StartsWith("com.example.promo0,", AppInAppGetter.GetGame_ZoneAC().GetLink());
		Assert.Null(app.GetComponent<LoadXmlImage>().mySpriteEnd);
		StandIn.Play(3f);
		Assert.Equal("com.example.imageend", app.GetComponent<LoadXmlImage>().GooglePlayIdEnd);
		Assert.StartsWith("com.example.promoend0,", AppInAppGetter.GetGame_ZoneACEnd().GetLink());
	}

	/// <summary>
	/// Serves the given text as the main settings and the malformed "short" as the end settings. It
	/// plays 3.5 seconds so both reads have run before the caller checks.
	/// </summary>
	LoadRemotePolicy PolicyFrom(string text)
	{
		LoadRemotePolicy policy = null;
		StandIn.Scene(() =>
		{
			var app = Scenes.Make("LoadAdsApp");
			policy = app.AddComponent<LoadRemotePolicy>();
			policy.LinkServer = Served(text);
			policy.LinkServerForEnd = Served("short");
			app.AddComponent<LoadXmlImage>();
			app.AddComponent<LoadAdsInApp>();
		});
		StandIn.Play(3.5f);
		return policy;
	}

	[Theory]
	[InlineData("privacy=off|policy=off|case=1")]
	[InlineData("privacy=off|policy=off|case=x|loadtime=1|showtime=1|a=b|c=d|e=f|g=off")]
	public void SettingsThatAreShortOrNotNumericKeepThePreviousValues(string text)
	{
		// The first text stops after case, and the second has a non-numeric case. In both, even
		// the leading policy=off is not applied. Counting the end text "short", exactly two
		// coroutine exceptions are expected.
		var policy = PolicyFrom(text);
		Assert.Equal((2, 5, 2), (policy.caseToUse, policy.loadTime, policy.showTime));
		Assert.Equal(LoadRemotePolicy.PolicyControl.On, policy.PolicyShow);
		Assert.Equal(2, StandIn.log.Count(l => l.StartsWith("Exception in coroutine")));
	}

	[Fact]
	public void OnlyAnExactOnTurnsAFlagOnAndAnOffImageIsNotFetched()
	{
		// Only lowercase on counts: privacy=On leaves the privacy button Off, while policy=on
		// turns the policy On. Numbers are taken as given, including showtime 0. With image empty
		// and show=off, no Google Play id is set.
		var policy = PolicyFrom("privacy=On|policy=on|case=1|loadtime=4|showtime=0|ads=|image=|xml=" + Served("<a/>") + "|show=off");
		Assert.Equal((1, 4, 0), (policy.caseToUse, policy.loadTime, policy.showTime));
		Assert.Equal((LoadRemotePolicy.ParentsControl.Off, LoadRemotePolicy.PolicyControl.On), (policy.BtPrivacyShow, policy.PolicyShow));
		Assert.Null(policy.GetComponent<LoadXmlImage>().GooglePlayId);
	}

	[Fact]
	public void ConnectionFollowsTheAnswersAndTheDevice()
	{
		TestConnect connect = null;
		StandIn.Scene(() => connect = Scenes.Make("LoadAdsApp").AddComponent<TestConnect>());
		connect.LinkServer = Served("ok");
		// A readable answer marks the connection within 0.1 seconds.
		StandIn.Play(0.1f);
		Assert.True(connect.Connected);
		// Once the address breaks, the flag holds for at least one more second and drops within
		// two.
		connect.LinkServer = "file:///no/such/file";
		StandIn.Play(1f);
		Assert.True(connect.Connected);
		StandIn.Play(1f);
		Assert.False(connect.Connected);
		connect.Connected = true;
		// With no reachability, InternetConnect returns false and also clears Connected, even
		// though Connected was just set to true.
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(connect.InternetConnect());
		Assert.False(connect.Connected);
	}

	[Fact]
	public void PrivacyButtonAndPolicyFollowTheRemoteFlagsAndTheButtonHidesOffline()
	{
		GameObject button = null, popup = null;
		StandIn.Scene(() => Scenes.LoadAdsApp(Scenes.Serve()));
		StandIn.Play(0.5f);
		// Both controls start inactive, so seeing them active right after setup shows that
		// RemoteControlPolicy turned them on from the loaded flags.
		StandIn.Scene(() =>
		{
			var remote = Scenes.Make("Policy").AddComponent<RemoteControlPolicy>();
			remote.BtPrivacy = button = Scenes.Make("BtPrivacy");
			remote.PopUpPolicy_destroy = popup = Scenes.Make("PopUp");
			button.SetActive(false);
			popup.SetActive(false);
		});
		Assert.True(button.activeSelf && popup.activeSelf);
		Application.internetReachability = NetworkReachability.NotReachable;
		StandIn.Frame();
		Assert.False(button.activeSelf);
	}

	[Fact]
	public void PrivacyButtonHidesWithoutLoadAdsApp()
	{
		GameObject button = null;
		// With no LoadAdsApp to read, the button hides and nothing logs an exception.
		StandIn.Scene(() => Scenes.Make("Policy").AddComponent<RemoteControlPolicy>().BtPrivacy = button = Scenes.Make("BtPrivacy"));
		StandIn.Frame();
		Assert.False(button.activeSelf);
		Assert.DoesNotContain(StandIn.log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void LoadingRunsCaseTwoWithTheRemoteTimes()
	{
		StandIn.Scene(() => Scenes.LoadAdsApp(Scenes.Serve()));
		StandIn.Play(0.5f);
		FullScreen full = null;
		Loading loading = null;
		StandIn.Scene(() =>
		{
			full = Scenes.Camera();
			loading = Scenes.LoadingScreen();
		});
		// With the served times, the bar animator runs at speed 2/3.
		StandIn.Frame();
		var bars = GameObject.Find("bars").GetComponent<Animator>();
		Assert.True(bars.enabled);
		Assert.Equal(2f / 3f, bars.speed, 3);
		// No advert has shown by 0.9 seconds and one has by 1.3 seconds. By then the loading
		// screen has closed, the banner is enabled and "banner shown" has been logged.
		StandIn.Play(0.9f);
		Assert.Equal(0, MyAdsManager.GetNumAdsShow());
		StandIn.Play(0.4f);
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
		Assert.False(loading.loadingDone.activeSelf);
		Assert.True(full.EnableBanner);
		Assert.True(Said("banner shown"));
	}

	/// <summary>
	/// Points both settings addresses at a missing file, so the values set here stay in force, with
	/// showtime 1 and a MyAdsManager to count adverts. box and box2 start hidden so a test can see
	/// the special case turn them on. One frame runs before returning.
	/// </summary>
	Loading LoadingWith(int caseToUse, bool special, int loadTime = 2)
	{
		Loading loading = null;
		StandIn.Scene(() =>
		{
			var app = Scenes.Make("LoadAdsApp");
			var policy = app.AddComponent<LoadRemotePolicy>();
			policy.LinkServer = policy.LinkServerForEnd = "file:///no/such/file";
			(policy.caseToUse, policy.loadTime, policy.showTime) = (caseToUse, loadTime, 1);
			app.AddComponent<MyAdsManager>();
			Scenes.Camera();
			loading = Scenes.LoadingScreen();
			loading.isSpecialCase = special;
			loading.box = Scenes.Make("box");
			loading.box2 = Scenes.Make("box2");
			loading.box.SetActive(false);
			loading.box2.SetActive(false);
		});
		StandIn.Frame();
		return loading;
	}

	[Fact]
	public void LoadingCaseThreeShowsTheAdvertAndFinishesAtOnceWithTheSpecialBoxes()
	{
		// Case 3 with the special flag does several things in that first frame: it shows the
		// advert, closes the loading screen, shows both boxes and passes the flag to the camera's
		// FullScreen.
		var loading = LoadingWith(3, true);
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
		Assert.False(loading.loadingDone.activeSelf);
		Assert.True(loading.box.activeSelf && loading.box2.activeSelf);
		Assert.True(GameObject.Find("Camera").GetComponent<FullScreen>().isSpecialCase);
	}

	[Fact]
	public void LoadingCaseTwoWithNoLoadTimeShowsTheAdvertThenCloses()
	{
		// With a load time of 0, case 2 shows the advert in the first frame and closes within
		// another 0.3 seconds.
		var loading = LoadingWith(2, false, 0);
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
		StandIn.Play(0.3f);
		Assert.False(loading.loadingDone.activeSelf);
		Assert.True(GameObject.Find("Camera").GetComponent<FullScreen>().EnableBanner);
		Assert.True(Said("banner shown"));
	}

	[Fact]
	public void LoadingCaseOneShowsTheAdvertThenTheBarForLoadTime()
	{
		var loading = LoadingWith(1, false);
		// The first child of loadingDone is the bar. It is hidden while the advert shows, visible
		// after 0.5 seconds, still loading at 2.5 seconds and closed 0.3 seconds later, with box
		// left hidden.
		var bar = loading.loadingDone.transform.Cast<Transform>().First().gameObject;
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
		Assert.False(bar.activeSelf);
		StandIn.Play(0.5f);
		Assert.True(bar.activeSelf);
		StandIn.Play(2f);
		Assert.True(loading.loadingDone.activeSelf);
		StandIn.Play(0.3f);
		Assert.False(loading.loadingDone.activeSelf);
		Assert.False(loading.box.activeSelf);
	}

	[Fact]
	public void AdvertsShowHideAndReplaceTheInterstitialUpToFourTimes()
	{
		// bannerView is static, so it is cleared first and this MyAdsManager then makes a fresh
		// banner that the test can read.
		Set(typeof(MyAdsManager), "bannerView", null);
		StandIn.Scene(() => Scenes.Make("Ads").AddComponent<MyAdsManager>());
		var banner = (BannerView)Get(typeof(MyAdsManager), "bannerView");
		Admob.showBanner();
		Assert.True(banner.shown);
		Admob.hideBanner();
		Assert.False(banner.shown);
		// shownCount is static, so only the difference is checked. Five requests show four
		// interstitials, and a loaded interstitial is ready after each request.
		int before = InterstitialAd.shownCount;
		for (int i = 0; i < 5; i++)
		{
			Admob.showInterBanner();
			Assert.True(MyAdsManager.interstitial.IsLoaded());
		}
		Assert.Equal(4, InterstitialAd.shownCount - before);
		MyAdsManager.ShowMoreGame();
		Assert.True(Said("OpenURL market://search?q=pub:Sample+Games"));
	}

	[Fact]
	public void PromoTilesShowAQuarterASecondWithItsIdAndEmptyOffline()
	{
		string server = Scenes.Serve();
		GameObject tile = null, end = null;
		TestConnect connect = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			var app = Scenes.Make("LoadAdsApp");
			connect = app.AddComponent<TestConnect>();
			connect.LinkServer = server + "/connect.txt";
			var loader = app.AddComponent<LoadAdsInApp>();
			// Both loaders get four ids and the same image. The first tile moves to the next id
			// and quarter every second.
			loader.ParseDataServer("a,b,c,d", server + "/blank.png");
			loader.ParseDataServerEnd("e,f,g,h", server + "/blank.png");
			foreach (var first in new[] { true, false })
			{
				var g = Sprited(first ? "tile" : "end", first ? 0f : 3f);
				var ads = g.AddComponent<AppInAppAds>();
				ads.isFirst = first;
				ads.renderBG = Scenes.Make("bg").AddComponent<SpriteRenderer>();
				if (first) tile = g; else end = g;
			}
		});
		var seen = new System.Collections.Generic.List<string>();
		StandIn.Play(0.1f);
		for (int i = 0; i < 4; i++)
		{
			StandIn.Play(1f);
			// Unity rects count y from the bottom, so a and b sit in the top row at y 32, with c
			// and d below at y 0. The first quarter shown is c at (0, 0).
			Rect r = tile.GetComponent<SpriteRenderer>().sprite.rect;
			seen.Add(tile.GetComponent<AppInAppAds>().linkConnect + "@" + r.x + "," + r.y);
		}
		Assert.Equal(new[] { "c@0,0", "d@32,0", "a@0,32", "b@32,32" }, seen);
		Assert.Equal("f", end.GetComponent<AppInAppAds>().linkConnect);
		// The tap comes after b was shown, so b's store page opens.
		StandIn.Tap(tile.transform.position);
		Assert.True(Said("OpenURL market://details?id=b"));
		// Once the connection check fails, within two seconds the tile drops its sprite and
		// disables its collider.
		connect.LinkServer = "file:///no/such/file";
		StandIn.Play(2f);
		Assert.Null(tile.GetComponent<SpriteRenderer>().sprite);
		Assert.False(tile.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void PromoTilesWithoutLoadAdsAppStayEmpty()
	{
		// A zone-AC entry is stored, yet with no LoadAdsApp object both tiles stay empty and log
		// no exception. tile ends up holding the second tile built.
		AppInAppGetter.SetLengthGameZoneAC(1);
		AppInAppGetter.PushGame_ZoneAC("a,b,c,d", Scenes.Blank());
		GameObject tile = null;
		StandIn.Scene(() =>
		{
			foreach (var first in new[] { true, false })
			{
				tile = Sprited("tile");
				var ads = tile.AddComponent<AppInAppAds>();
				ads.isFirst = first;
				ads.renderBG = Scenes.Make("bg").AddComponent<SpriteRenderer>();
			}
		});
		StandIn.Play(1.5f);
		Assert.Null(tile.GetComponent<SpriteRenderer>().sprite);
		Assert.DoesNotContain(StandIn.log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void PromoSlotsWrapToTheFirstOnceFull()
	{
		// With two slots, pushing a, b and c fills slots 0 and 1, and then c overwrites slot 0.
		AppInAppGetter.SetLengthGameZoneAC(2);
		foreach (string id in new[] { "a", "b", "c" }) AppInAppGetter.PushGame_ZoneAC(id, null);
		Assert.Equal(new[] { "c", "b" }, AppInAppGetter.games_zoneAC.Select(g => g.GetLink()));
		Assert.Equal("c", AppInAppGetter.GetGame_ZoneAC().GetLink());
	}

	[Fact]
	public void ZoneBTilesInTheQuitDialogShowAStoredQuarterAndOpenIt()
	{
		GameObject dialog = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			Scenes.LoadAdsApp(Scenes.Serve());
			dialog = Scenes.QuitDialog();
		});
		StandIn.Play(0.5f);
		dialog.SetActive(true);
		var quit = dialog.GetComponent<DialogQuit>();
		var tile = quit.img1.GetComponent<AppInAppAdsZoneB>();
		// The tile takes one of the four stored ids and a 32-wide quarter of the image. Tapping it
		// opens that id.
		Assert.Matches("^com.example.b[0-3]$", tile.linkConnect);
		Assert.Equal(32f, quit.img1.GetComponent<SpriteRenderer>().sprite.rect.width);
		Assert.True(quit.bg1.activeSelf);
		StandIn.Tap(quit.img1.transform.position);
		Assert.True(Said("OpenURL market://details?id=" + tile.linkConnect));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void QuitDialogTakesItsOfflineLayoutOfflineOrWithNoZoneBEntry(bool connected)
	{
		GameObject dialog = null;
		StandIn.Scene(() =>
		{
			// No zone-B loader runs, so there is no zone-B entry and the offline layout is
			// expected either way. Only img1's visibility follows Connected.
			Scenes.Make("LoadAdsApp").AddComponent<TestConnect>().Connected = connected;
			dialog = Scenes.QuitDialog();
		});
		dialog.SetActive(true);
		var quit = dialog.GetComponent<DialogQuit>();
		Assert.True(quit.bg2.activeSelf && quit.no2.activeSelf);
		Assert.False(quit.bg1.activeSelf || quit.rateButt.activeSelf);
		Assert.Equal(connected, quit.img1.activeSelf);
	}

	[Fact]
	public void AZoneBImageThatFailsStoresNothingAndTheDialogTakesItsOfflineLayout()
	{
		GameObject dialog = null;
		StandIn.Scene(() =>
		{
			var app = Scenes.Make("LoadAdsApp");
			app.AddComponent<TestConnect>().Connected = true;
			// The zone-B text lists ids but points its image at a missing file.
			app.AddComponent<LoadAdsInApp_ZoneB>().LinkServer = Served("<?xml version=\"1.0\"?><zoneb><ids>a,b,c,d</ids><image>file:///no/such/file.png</image></zoneb>");
			dialog = Scenes.QuitDialog();
		});
		StandIn.Play(0.5f);
		dialog.SetActive(true);
		Assert.Null(AppInAppGetter.GetGame_ZoneB());
		Assert.True(dialog.GetComponent<DialogQuit>().bg2.activeSelf);
		Assert.DoesNotContain(StandIn.log, l => l.StartsWith("Exception"));
	}

	/// <summary>
	/// The first scene sets LoadXmlImage's sprites and ids directly. The second builds the XmlImage
	/// that reads them, rendering into a SpriteRenderer on its own object.
	/// </summary>
	GameObject XmlImageWith(bool connected, Sprite first, Sprite end, bool isFirst)
	{
		GameObject image = null;
		StandIn.Scene(() =>
		{
			var app = Scenes.Make("LoadAdsApp");
			app.AddComponent<TestConnect>().Connected = connected;
			var load = app.AddComponent<LoadXmlImage>();
			(load.mySprite, load.GooglePlayId, load.mySpriteEnd, load.GooglePlayIdEnd) = (first, "first", end, "end");
		});
		StandIn.Scene(() =>
		{
			image = Scenes.Make("image");
			var xml = image.AddComponent<XmlImage>();
			xml.isFirst = isFirst;
			xml.myXmlImage = image.AddComponent<SpriteRenderer>();
		});
		return image;
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void XmlImageShowsItsLoadedSpriteAndItsLinkOpensTheIdAndRemovesIt(bool isFirst)
	{
		Sprite first = Scenes.Blank(), end = Scenes.Blank();
		var image = XmlImageWith(true, first, end, isFirst);
		Assert.Same(isFirst ? first : end, image.GetComponent<SpriteRenderer>().sprite);
		// gotoLink opens the matching id. The frame lets Destroy, which Unity defers to the end of
		// the frame, take effect before image is compared with null.
		image.SendMessage("gotoLink", SendMessageOptions.RequireReceiver);
		StandIn.Frame();
		Assert.True(Said("OpenURL market://details?id=" + (isFirst ? "first" : "end")));
		Assert.True(image == null);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void XmlImageHidesItselfOfflineOrWithNothingLoaded(bool connected)
	{
		// Online with no first sprite, or offline with one, the image hides itself either way.
		var image = XmlImageWith(connected, connected ? null : Scenes.Blank(), null, true);
		Assert.False(image.activeSelf);
	}
}
