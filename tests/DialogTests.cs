using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class DialogTests : GameTest
{
	/// <summary>
	/// Builds the shared quit-dialog scene: an app object holding TestConnect and MyAdsManager, and
	/// the camera's FullScreen. The banner flag is set inside the build, so it is already in place
	/// when Awake runs at the end of Scene.
	/// </summary>
	FullScreen QuitScene()
	{
		FullScreen full = null;
		StandIn.Scene(() =>
		{
			var app = Scenes.Make("LoadAdsApp");
			app.AddComponent<TestConnect>();
			app.AddComponent<MyAdsManager>();
			full = Scenes.Camera();
			full.EnableBanner = true;
		});
		return full;
	}

	static bool BannerShown => ((BannerView)Get(typeof(MyAdsManager), "bannerView")).shown;

	[Fact]
	public void EscapeClosesTheFirstOpenPopupInOrderThenTogglesTheQuitDialog()
	{
		var full = QuitScene();
		GameObject terms = null, xml = null;
		StandIn.Scene(() =>
		{
			terms = Scenes.Make("TermOfUse2");
			terms.AddComponent<TermOfUse>();
			xml = Scenes.Make("xmlTems");
		});
		// Gives every script its Start and a first Update with no key down before the Escape
		// presses begin.
		StandIn.Frame();
		var steps = new bool[4][];
		for (int i = 0; i < 4; i++)
		{
			// Each pass holds Escape for exactly one frame. Key queues it, the next Frame moves
			// the queue into Input.down and starts a new empty queue, so GetKeyDown is true in
			// that frame only.
			StandIn.Key(KeyCode.Escape);
			StandIn.Frame();
			steps[i] = new[] { terms.activeSelf, xml.activeSelf, full.DialogQuit.activeSelf };
		}
		// The expected order is that the first Escape closes the terms popup, the second the xml
		// popup, the third opens the quit dialog and the fourth closes it again.
		Assert.Equal(new[] { false, true, false }, steps[0]);
		Assert.Equal(new[] { false, false, false }, steps[1]);
		Assert.Equal(new[] { false, false, true }, steps[2]);
		Assert.Equal(new[] { false, false, false }, steps[3]);
		// Once the dialog is closed again, time is expected to run at normal speed and the banner
		// to be back.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(BannerShown);
	}

	[Fact]
	public void QuitDialogPausesTimeAndSoundAndHidesTheBanner()
	{
		var full = QuitScene();
		// Start runs first, so ShowBanner finds the manager ready; the Escape after it must hide
		// the banner while the dialog is up.
		StandIn.Frame();
		MyAdsManager.ShowBanner();
		StandIn.Key(KeyCode.Escape);
		StandIn.Frame();
		Assert.True(full.DialogQuit.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(BannerShown);
	}

	/// <summary>
	/// Each case pairs the message a dialog button sends with the log line expected from it. Null
	/// stands for the store details page built from DialogQuit.myURL.
	/// </summary>
	[Theory]
	[InlineData("QuitGame", "Quit")]
	[InlineData("ContinueGame", "banner shown")]
	[InlineData("MoreGame", null)]
	[InlineData("OtherGame", "OpenURL market://search?q=pub:Sample+Games")]
	public void QuitDialogButtonsSendTheirMessage(string message, string said)
	{
		var full = QuitScene();
		StandIn.Scene(() =>
		{
			// The button is made a child of the dialog at (4, -2), where the tap below lands on
			// its box collider.
			var button = Scenes.Make("button", full.DialogQuit.transform, 4f, -2f);
			button.AddComponent<BoxCollider2D>();
			var press = button.AddComponent<PressButtonInDialogQuit>();
			(press.mess, press.OJReceive) = (message, full.DialogQuit);
		});
		StandIn.Frame();
		// The dialog is opened directly, so the tap reaches a button that is active.
		full.showQuitDialog();
		// Tap presses for one frame and releases on the next. The release is over the same object,
		// so the button gets OnMouseDown and then OnMouseUpAsButton.
		StandIn.Tap(new Vector3(4f, -2f, 0f));
		Assert.True(Said(said ?? "OpenURL market://details?id=" + DialogQuit.myURL));
		// Only ContinueGame is expected to close the dialog.
		Assert.Equal(message != "ContinueGame", full.DialogQuit.activeSelf);
	}

	[Fact]
	public void EscapeOpensTheQuitPopupThatSlidesInAndNoSlidesItOut()
	{
		GameObject popup = null, midbg = null;
		StandIn.Scene(() =>
		{
			// The camera is moved to (1, 2), and the popup is expected to slide to a point taken
			// from it: (1, 2.5) rather than an x of 0.
			MainCamera().transform.position = new Vector3(1f, 2f, -10f);
			popup = Scenes.Make("popup", null, 0f, 10f);
			midbg = Scenes.Make("midbg");
			midbg.SetActive(false);
			popup.AddComponent<PopupAni>().midbg = midbg;
			var no = Sprited("no");
			no.transform.parent = popup.transform;
			no.AddComponent<btn_no>().popup = popup.GetComponent<PopupAni>();
			popup.SetActive(false);
			Scenes.Make("quit").AddComponent<QuitGame>().popup = popup;
		});
		StandIn.Key(KeyCode.Escape);
		StandIn.Frame();
		Assert.True(popup.activeSelf && midbg.activeSelf);
		// While the popup is open, presses elsewhere are expected to be blocked through
		// paraGlobal.enablePress.
		Assert.False(paraGlobal.enablePress);
		// Play(1.1f) runs 55 frames of 0.02 s; the 1e-4 margin in Play keeps float drift from
		// adding a 56th.
		StandIn.Play(1.1f);
		Assert.Equal(new Vector3(1f, 2.5f, 0f), popup.transform.position);
		StandIn.Tap(GameObject.Find("no").transform.position);
		Assert.True(paraGlobal.enablePress);
		StandIn.Play(1.1f);
		Assert.False(popup.activeSelf || midbg.activeSelf);
		// Sliding out is expected to end back at the popup's starting point, (0, 10).
		Assert.Equal(new Vector3(0f, 10f, 0f), popup.transform.position);
	}

	[Fact]
	public void YesQuitsAndExitQuitsOrOpensItsPopup()
	{
		GameObject popup = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			Sprited("yes").AddComponent<btn_yes>();
			Sprited("exit", 3f).AddComponent<Exit>();
			var open = Sprited("exitPopup", -3f).AddComponent<Exit>();
			open.allowPopup = true;
			open.popup = popup = Scenes.Make("popup");
			popup.SetActive(false);
		});
		// The tap at the origin hits yes and the one at x = 3 hits the plain exit; each is
		// expected to print Quit.
		StandIn.Tap(Vector3.zero);
		StandIn.Tap(new Vector3(3f, 0f, 0f));
		Assert.Equal(2, StandIn.log.Count(l => l == "Quit"));
		// This exit has allowPopup set, so it is expected to open the popup and leave the Quit
		// count at two.
		StandIn.Tap(new Vector3(-3f, 0f, 0f));
		Assert.True(popup.activeSelf);
		Assert.Equal(2, StandIn.log.Count(l => l == "Quit"));
	}

	[Fact]
	public void SceneButtonGrowsRemovesParticlesThenLoadsItsScene()
	{
		GameObject button = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			Scenes.Make("GM").AddComponent<GM>().particle = new[] { StandIn.Prefab(() => Scenes.Make("spark")) };
			Scenes.Make("stuck").tag = "ParticleOnObject";
			button = Sprited("button");
			button.AddComponent<btn_loadScene>().scene = btn_loadScene.SCENE.GAME3;
		});
		// One frame so GM's Start has run and GM.current can be used.
		StandIn.Frame();
		// Spawns a particle so that a pool tagged Particle exists for the button to remove.
		GM.current.getParticle(0, Vector3.zero);
		StandIn.Tap(Vector3.zero);
		// Ten frames after the tap the button is expected to have grown, particles to be off and
		// cleared, and no level to be loaded yet.
		StandIn.Play(0.2f);
		Assert.True(button.transform.localScale.x > 1.1f);
		Assert.False(paraGlobal.EnableParticle);
		Assert.Null(GameObject.FindGameObjectWithTag("Particle"));
		Assert.Null(GameObject.Find("stuck"));
		Assert.Null(StandIn.level);
		StandIn.Play(0.3f);
		// By about half a second after the tap the button is expected to have asked for game3, and
		// particles to be on again.
		Assert.Equal("game3", StandIn.level);
		Assert.True(paraGlobal.EnableParticle);
		// The button was a root object without keep, so the level change at the end of that frame
		// removed it.
		Assert.True(button == null);
	}

	[Fact]
	public void PressShrinksAndGrowsBackThenSendsItsCallback()
	{
		GameObject button = null, popup = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			popup = Scenes.Make("popup");
			popup.AddComponent<TermOfUse>();
			button = Sprited("button");
			var press = button.AddComponent<TweenPress2>();
			(press.timeEff, press.EnableCallback, press.OJCallback, press.MessageCallback) = (0.2f, true, popup, "ClosePopup");
		});
		StandIn.Tap(Vector3.zero);
		// After timeEff (0.2 s) the button is expected to be shrunk to 0.8 while the popup is
		// still open.
		StandIn.Play(0.2f);
		Assert.Equal(0.8f, button.transform.localScale.x, 2);
		Assert.True(popup.activeSelf);
		// By then it is expected back at full size, and its callback, ClosePopup, to have hidden
		// the popup.
		StandIn.Play(0.25f);
		Assert.Equal(1f, button.transform.localScale.x, 2);
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void MoreOpensTheDeveloperPageAndIntroPlaysItsSoundThenLoadsHome()
	{
		StandIn.Scene(() =>
		{
			MainCamera();
			Sprited("more").AddComponent<More>();
			var intro = Scenes.Make("intro");
			intro.AddComponent<AudioSource>();
			intro.AddComponent<intro>();
		});
		// The tap at the origin hits More, and the intro's Start has already logged its delayed
		// sound.
		StandIn.Tap(Vector3.zero);
		Assert.True(Said("OpenURL https://play.google.com/store/apps/developer?id=Sample+Games"));
		Assert.True(Said("AudioSource intro plays in 1.5 s"));
		// The tap's two frames plus 4.9 s come to 4.94 s, so Home is expected after that point and
		// by 5.04 s.
		StandIn.Play(4.9f);
		Assert.Null(StandIn.level);
		StandIn.Play(0.1f);
		Assert.Equal("Home", StandIn.level);
	}

	[Fact]
	public void TermsOfUseOpenThePrivacyPageCloseRemoveAndLoadHomeLoading()
	{
		TermOfUse terms = null;
		StandIn.Scene(() => terms = Scenes.Make("terms").AddComponent<TermOfUse>());
		terms.OpenLinkHome();
		Assert.True(Said("OpenURL http://www.app-maker.example/privacy/"));
		terms.ClosePopup();
		Assert.False(terms.gameObject.activeSelf);
		terms.DestroyPopup();
		StandIn.Frame();
		Assert.True(terms == null);
		// PressOK is still called on the destroyed script and is expected to load HomeLoading at
		// the end of the next frame.
		terms.PressOK();
		StandIn.Frame();
		Assert.Equal("HomeLoading", StandIn.level);
	}

	[Fact]
	public void SoundButtonsToggleTheSettingTheirIconAndTheVolume()
	{
		GameObject sound = null, off = null;
		Sprite on = Scenes.Blank(), mute = Scenes.Blank();
		StandIn.Scene(() =>
		{
			MainCamera();
			sound = Sprited("sound");
			sound.AddComponent<Sound>().sprite = new[] { on, mute };
			off = Scenes.Make("off");
			Sprited("btn_sound", 3f).AddComponent<btn_sound>().soundoff = off;
			Scenes.Make("audio").AddComponent<AudioContainer>().audio = new[] { new AudioClip { name = "click" } };
		});
		// Start is expected to show the sound-on icon and keep the off marker hidden.
		StandIn.Frame();
		Assert.Same(on, sound.GetComponent<SpriteRenderer>().sprite);
		Assert.False(off.activeSelf);
		AudioContainer.current.play(0);
		Assert.True(Said("PlayClipAtPoint click"));
		// The tap on the sound icon is expected to turn the setting off, set the volume to 0 and
		// swap in the mute icon.
		StandIn.Tap(Vector3.zero);
		Assert.Equal((false, 0f), (paraGlobal.sound, AudioListener.volume));
		Assert.Same(mute, sound.GetComponent<SpriteRenderer>().sprite);
		// The log is emptied so the next check proves that a play while muted prints nothing.
		StandIn.log.Clear();
		AudioContainer.current.play(0);
		Assert.Empty(StandIn.log);
		// The separate sound button at x = 3 is expected to turn the setting and volume back on
		// and keep the off marker hidden.
		StandIn.Tap(new Vector3(3f, 0f, 0f));
		Assert.Equal((true, 1f), (paraGlobal.sound, AudioListener.volume));
		Assert.False(off.activeSelf);
	}

	[Fact]
	public void EndMenuSlidesInLightsItsStarsOneByOneAndSlidesOut()
	{
		GameObject menu = null, bg = null;
		GameObject[] stars = null;
		StandIn.Scene(() =>
		{
			menu = Scenes.Make("menu", null, 0f, 5f);
			menu.AddComponent<MoveIn>();
			var m = menu.AddComponent<menuBase>();
			m.bg = bg = Scenes.Make("bg");
			m.star = stars = Enumerable.Range(0, 3).Select(i => Scenes.Make("star" + i)).ToArray();
			foreach (var g in stars.Append(bg)) g.SetActive(false);
		});
		// The first frame is expected to show the background.
		StandIn.Frame();
		Assert.True(bg.activeSelf);
		var lit = new int[3];
		foreach (int i in new[] { 0, 1, 2 })
		{
			// The first star is expected by 1.1 s and each further star 0.5 s after the one
			// before, giving counts 1, 2, 3.
			StandIn.Play(i == 0 ? 1.1f : 0.5f);
			lit[i] = stars.Count(s => s.activeSelf);
		}
		Assert.Equal(new[] { 1, 2, 3 }, lit);
		Assert.Equal(Vector3.zero, menu.transform.position);
		// animationOut is expected to slide the menu back to where it started, (0, 5).
		menuBase.current.animationOut();
		StandIn.Play(1.1f);
		Assert.Equal(new Vector3(0f, 5f, 0f), menu.transform.position);
	}

	[Fact]
	public void StarShowSetsItsLitSprite()
	{
		Sprite lit = Scenes.Blank();
		starShow star = null;
		StandIn.Scene(() =>
		{
			star = Scenes.Make("star").AddComponent<starShow>();
			star.gameObject.AddComponent<SpriteRenderer>();
			star.sprite = new[] { Scenes.Blank(), lit };
		});
		StandIn.Frame();
		// show is expected to put the second sprite, the lit one, on the renderer.
		star.show();
		Assert.Same(lit, star.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void ShareSavesAScreenPngAndSendsItOnceWhileBusy()
	{
		// A fresh temporary folder becomes persistentDataPath, so the screenshot is the only png
		// there.
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		Application.persistentDataPath = dir;
		GameObject share = null;
		StandIn.Scene(() => share = Scenes.Make("share"));
		share.AddComponent<Share>();
		// Two presses in the same frame; the second comes while the first share is still busy, so
		// only one png and one startActivity are expected.
		share.SendMessage("OnMouseDown", SendMessageOptions.RequireReceiver);
		share.SendMessage("OnMouseDown", SendMessageOptions.RequireReceiver);
		StandIn.Frame();
		byte[] png = File.ReadAllBytes(Directory.GetFiles(dir, "*.png").Single());
		// Checks that the saved file begins with the PNG file signature.
		Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, png.Take(4));
		Assert.Single(StandIn.log, l => l.Contains("startActivity"));
	}

	[Fact]
	public void PromoFramesStepOnEscapeWrapAndATapOpensTheFrameShown()
	{
		Sprite a = Scenes.Blank(), b = Scenes.Blank();
		GameObject frames = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			frames = Sprited("frames");
			frames.AddComponent<xmlBehavier>().texture = new[] { a, b };
		});
		// Escape is expected to step from the first frame to the second.
		StandIn.Key(KeyCode.Escape);
		StandIn.Frame();
		Assert.Same(b, frames.GetComponent<SpriteRenderer>().sprite);
		// The tap is expected to open the store page of the frame shown, the second one.
		StandIn.Tap(Vector3.zero);
		Assert.True(Said("OpenURL https://play.google.com/store/apps/details?id=com.example.game02"));
		// A second Escape past the last frame is expected to wrap back to the first.
		StandIn.Key(KeyCode.Escape);
		StandIn.Frame();
		Assert.Same(a, frames.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void HomePlaysTheEyeStopsTheHandAndShowsItsTextThreeSecondsIn()
	{
		HomeMNG home = null;
		StandIn.Scene(() =>
		{
			home = Scenes.Make("home").AddComponent<HomeMNG>();
			home.eye = Scenes.Make("eye").AddComponent<Animator>();
			home.hand = Scenes.Make("hand").AddComponent<Animator>();
			home.text = Scenes.Make("text");
			home.vetban = Scenes.Make("vetban");
			home.text.SetActive(false);
			home.vetban.SetActive(false);
		});
		// At 2.9 s the text banner is still hidden; by 3.1 s the eye is expected in state eye2,
		// the hand stopped and both texts shown.
		StandIn.Play(2.9f);
		Assert.False(home.vetban.activeSelf);
		StandIn.Play(0.2f);
		Assert.Equal("eye2", home.eye.state);
		Assert.False(home.hand.enabled);
		Assert.True(home.vetban.activeSelf && home.text.activeSelf);
	}
}
