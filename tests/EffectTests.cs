using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	/// <summary>
	/// XOA_MO is expected to fade the alpha to 0 and LAM_SANG to raise it to 1.
	/// </summary>
	[Theory]
	[InlineData(CanTransItem.STYLE.XOA_MO, 0f)]
	[InlineData(CanTransItem.STYLE.LAM_SANG, 1f)]
	public void TouchFadesTheSpriteOverItsTimeThenSpawnsTheStarOnce(CanTransItem.STYLE style, float end)
	{
		CanTrans glass = null;
		int finished = 0;
		StandIn.Scene(() =>
		{
			glass = Sprited("glass", 0f, 0f, true).AddComponent<CanTrans>();
			(glass.style, glass.init, glass.colliderWithTag) = (style, true, "Player");
			glass.star = StandIn.Prefab(() => Scenes.Make("star"));
			glass.OnFinish = new EventDelegate(() => finished++);
			// The sponge carries the tag that colliderWithTag names; its overlap with the glass is
			// what starts the fade.
			Sprited("sponge").tag = "Player";
		});
		StandIn.Play(0.5f);
		float alpha = glass.GetComponent<SpriteRenderer>().material.color.a;
		// Halfway through, at 0.5 s, alpha is expected near 0.5, so the whole fade takes about a
		// second.
		Assert.InRange(alpha, 0.4f, 0.6f);
		Assert.Null(GameObject.Find("star"));
		// At 1.5 s the fade is expected to be done, the star spawned and OnFinish called once
		// only.
		StandIn.Play(1f);
		Assert.Equal(end, glass.GetComponent<SpriteRenderer>().material.color.a);
		Assert.NotNull(GameObject.Find("star"));
		Assert.Equal(1, finished);
	}

	[Fact]
	public void PaletteTakesTheColourUnderThePointerOrWhiteAndTintsTheSprite()
	{
		// The left half of the texture is red and the right half blue.
		var tex = new Texture2D(100, 100);
		for (int x = 0; x < 100; x++)
			for (int y = 0; y < 100; y++)
				tex.SetPixel(x, y, x < 50 ? new Color(1f, 0f, 0f) : new Color(0f, 0f, 1f));
		SpriteRenderer tinted = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			var palette = Scenes.Make("palette");
			palette.AddComponent<SpriteRenderer>().sprite = Sprite.Create(tex, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
			// The box is 2 units wide, wider than the sprite, so a tap can fall on the collider
			// but off the picture.
			palette.AddComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
			var target = Scenes.Make("target");
			tinted = target.AddComponent<SpriteRenderer>();
			var set = target.AddComponent<SetColor>();
			palette.AddComponent<ColorCode>().OnChoiseColor = new System.Collections.Generic.List<EventDelegate> { new EventDelegate(set.OnSetColor) };
		});
		// Select is lazy: the three taps run only when ToArray enumerates it in the assertion, in
		// order.
		var seen = new[] { -0.25f, 0.25f, 0.8f }.Select(x =>
		{
			StandIn.Tap(new Vector3(x, 0f, 0f));
			return tinted.material.color;
		});
		// At x = 0.8 the tap is inside the box but past the sprite's edge, where white is
		// expected.
		Assert.Equal(new[] { new Color(1f, 0f, 0f), new Color(0f, 0f, 1f), Color.white }, seen.ToArray());
	}

	[Fact]
	public void ParticlesSpawnUnderOnePoolWhileOnAndInRangeAndAreRemovedTogether()
	{
		StandIn.Scene(() =>
		{
			MainCamera();
			Scenes.Make("GM").AddComponent<GM>().particle = new[] { StandIn.Prefab(() => Scenes.Make("spark")) };
		});
		StandIn.Frame();
		GM.current.getParticle(0, new Vector3(1f, 2f, 0f));
		GM.current.getParticle(0, Vector3.zero);
		// Index 1 is past the single prefab, and the call after EnableParticle is turned off must
		// also spawn nothing; the pool therefore holds just the two sparks.
		GM.current.getParticle(1, Vector3.zero);
		paraGlobal.EnableParticle = false;
		GM.current.getParticle(0, Vector3.zero);
		var pool = GameObject.FindGameObjectWithTag("Particle");
		Assert.Equal(new[] { new Vector3(1f, 2f, 0f), Vector3.zero }, pool.transform.Cast<Transform>().Select(t => t.position));
		Scenes.Make("stuck").tag = "ParticleOnObject";
		GM.current.destroyParticles();
		// One frame for the deferred destroy of the pool, its sparks and the object tagged
		// ParticleOnObject.
		StandIn.Frame();
		Assert.True(pool == null && GameObject.Find("spark") == null && GameObject.Find("stuck") == null);
	}

	[Fact]
	public void DestroyAreaHandsOnlyObjectsOnTheObjectLayerToThePool()
	{
		// Names layer 8 so that LayerMask.LayerToName(8) gives object.
		StandIn.layers[8] = "object";
		GameObject onLayer = null, other = null;
		StandIn.Scene(() =>
		{
			Scenes.Make("pool").AddComponent<ObjectPool>();
			Sprited("area", 0f, 0f, true).AddComponent<DestroyArea>();
			onLayer = Sprited("rock");
			onLayer.layer = 8;
			other = Sprited("bird");
		});
		StandIn.Frame();
		// Only the rock on the object layer is expected to be handed to the pool and so turned
		// off; the bird stays active.
		Assert.False(onLayer.activeSelf);
		Assert.True(other.activeSelf);
	}

	Manager Scored(int change, out SpriteRenderer[] digits)
	{
		Manager manager = null;
		SpriteRenderer[] d = null;
		StandIn.Scene(() =>
		{
			manager = Scenes.Make("manager").AddComponent<Manager>();
			var show = Scenes.Make("score").AddComponent<ScoreShow>();
			// Ten digit sprites named 0 to 9, so Shown can read the digits back from the sprite
			// names.
			show.number = Enumerable.Range(0, 10).Select(i => Scenes.Blank(10, 10, i.ToString())).ToArray();
			d = Enumerable.Range(1, 3).Select(i => Scenes.Make("digit" + i).AddComponent<SpriteRenderer>()).ToArray();
			(show.score1, show.score2, show.score3) = (d[0], d[1], d[2]);
		});
		manager.addScore(change);
		StandIn.Frame();
		digits = d;
		return manager;
	}

	/// <summary>
	/// Reversed so the third renderer, the highest digit, comes first; an empty renderer shows as
	/// an underscore.
	/// </summary>
	static string Shown(SpriteRenderer[] digits) => string.Concat(digits.Reverse().Select(r => r.sprite == null ? "_" : r.sprite.name));

	[Fact]
	public void ScoreShowsTheManagersScoreInDigitsRedrawnOnlyWhenItRises()
	{
		var manager = Scored(0, out var digits);
		// With no change the manager's starting score is expected to read 123.
		Assert.Equal("123", Shown(digits));
		// The score falls to 23, but the display is expected to keep 123 because it redraws only
		// on a rise.
		manager.addScore(-100);
		StandIn.Frame();
		Assert.Equal("123", Shown(digits));
		// 23 + 877 = 900, a rise, so the digits are redrawn.
		manager.addScore(877);
		StandIn.Frame();
		Assert.Equal("900", Shown(digits));
	}

	[Theory]
	[InlineData(-78, "_45")]
	[InlineData(-118, "__5")]
	public void AShortScoreLeavesTheUpperDigitsEmpty(int change, string shown)
	{
		Scored(change, out var digits);
		Assert.Equal(shown, Shown(digits));
	}

	[Fact]
	public void HintsShowOneAtATimeBesideThePosition()
	{
		HintController hints = null;
		StandIn.Scene(() =>
		{
			hints = Scenes.Make("hints").AddComponent<HintController>();
			(hints.hint1, hints.hint2) = (Scenes.Make("hint1"), Scenes.Make("hint2"));
		});
		StandIn.Frame();
		HintController.current.showHintOne(new Vector3(1f, 1f, 0f));
		Assert.Equal((true, false), (hints.hint1.activeSelf, hints.hint2.activeSelf));
		// Hint one is expected one unit above the position, and showing hint two is expected to
		// hide it.
		Assert.Equal(new Vector3(1f, 2f, 0f), hints.hint1.transform.position);
		HintController.current.showHintTwo(new Vector3(1f, 1f, 0f));
		Assert.Equal((false, true), (hints.hint1.activeSelf, hints.hint2.activeSelf));
		// Hint two is expected 0.3 units to the left of the position.
		Assert.Equal(new Vector3(0.7f, 1f, 0f), hints.hint2.transform.position);
		Assert.True(HintController.current.isShow());
		HintController.current.hide();
		Assert.False(HintController.current.isShow());
	}

	[Fact]
	public void CameraUtilitySetsTheAspectAndOrientationOfItsMode()
	{
		StandIn.Scene(() =>
		{
			MainCamera();
			Scenes.Make("fit").AddComponent<CameraUtility>().screenMode = CameraUtility.ScreenMode.VERTICAL_4_3;
		});
		// Checked with no frame, so the aspect (3 : 4 = 0.75) and the orientation are expected to
		// be set when the script wakes.
		Assert.Equal(0.75f, Camera.main.aspect);
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
	}

	[Fact]
	public void ViewportFitsItsCameraToTheTwoPoints()
	{
		Camera view = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			var g = Scenes.Make("viewport");
			view = g.AddComponent<Camera>();
			var port = g.AddComponent<UIViewport>();
			(port.topLeft, port.bottomRight, port.fullSize) = (Scenes.Make("tl", null, -25f / 6f, 3f).transform, Scenes.Make("br", null, 25f / 6f, -3f).transform, 2f);
		});
		StandIn.Frame();
		Rect r = view.rect;
		// The two points are symmetric about x = 0, so the rect is centred across (0.25 + 0.5 / 2
		// = 0.5). Values are rounded to four places to absorb float error.
		Assert.Equal(new[] { 0.25f, 0.2f, 0.5f, 0.6f, 1.2f }, new[] { r.x, r.y, r.width, r.height, view.orthographicSize }.Select(f => (float)System.Math.Round(f, 4)));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void FullScreenSetsTheAspectMakesRaycastersBlockAndShowsTheBannerAsEnabled(bool banner)
	{
		UnityEngine.UI.GraphicRaycaster raycaster = null;
		StandIn.Scene(() =>
		{
			Scenes.Make("Ads").AddComponent<MyAdsManager>();
			Scenes.Camera().EnableBanner = banner;
			raycaster = Scenes.Make("canvas").AddComponent<UnityEngine.UI.GraphicRaycaster>();
		});
		StandIn.Frame();
		Assert.Equal(5f / 3f, Camera.main.aspect);
		Assert.Equal(UnityEngine.UI.GraphicRaycaster.BlockingObjects.All, raycaster.blockingObjects);
		// The banner is expected to be shown exactly when EnableBanner is set.
		Assert.Equal(banner, ((GoogleMobileAds.Api.BannerView)Get(typeof(MyAdsManager), "bannerView")).shown);
	}

	/// <summary>
	/// Counts the calls to endFrame so the test can see when the sprite sequence is expected to
	/// end.
	/// </summary>
	class Frames : changeSpriter
	{
		public int ends;
		public override void endFrame() => ends++;
	}

	[Fact]
	public void SmallBehavioursRemoveSortJumpLogAndStepFrames()
	{
		GameObject doomed = null, sorted = null, target = null;
		Frames frames = null;
		StandIn.Scene(() =>
		{
			(doomed = Scenes.Make("doomed")).AddComponent<Destroy>().lifeTime = 0.5f;
			sorted = Scenes.Make("sorted");
			sorted.AddComponent<SpriteRenderer>();
			var sort = sorted.AddComponent<SortingLayer>();
			(sort.IsSortLayer, sort.IsDestroy, sort.layer, sort.timeLife) = (true, true, 7, 1f);
			(target = Scenes.Make("target")).AddComponent<Target>().timeNextPos = 1f;
			Scenes.Make("log").AddComponent<NewBehaviourScript>();
			frames = Scenes.Make("frames").AddComponent<Frames>();
			frames.gameObject.AddComponent<SpriteRenderer>();
			frames.sprite = new[] { Scenes.Blank(), Scenes.Blank(), Scenes.Blank() };
		});
		// Checked before any frame, so the sorting order is expected to be set when the script
		// wakes.
		Assert.Equal(7, sorted.GetComponent<SpriteRenderer>().sortingOrder);
		StandIn.Play(0.3f);
		Vector3 first = target.transform.position;
		Assert.NotEqual(Vector3.zero, first);
		// 0.3 s is 15 frames, and one line is expected from each Update.
		Assert.Equal(15, StandIn.log.Count(l => l == "fdsf"));
		StandIn.Play(0.3f);
		// At 0.6 s the 0.5 s lifetime is past but the 1 s one is not.
		Assert.True(doomed == null);
		Assert.False(sorted == null);
		StandIn.Play(0.7f);
		Assert.True(sorted == null);
		// Target is expected to have jumped again by 1.3 s, after its timeNextPos of 1 s.
		Assert.NotEqual(first, target.transform.position);
		frames.nextSprite();
		frames.nextSprite();
		// Two steps are expected to reach the last sprite and count one end; the third step is
		// expected to count a second.
		Assert.Equal((frames.sprite[2], 1), (frames.GetComponent<SpriteRenderer>().sprite, frames.ends));
		frames.nextSprite();
		Assert.Equal(2, frames.ends);
	}
}
