/*
 * Drives the dress-up, tray, bin, hold and erase behaviours one frame at a time through StandIn,
 * then checks what the scene shows. Each test builds its scene inside StandIn.Scene, then moves
 * the pointer, presses or waits with Frame and Play before it asserts. The helpers Drop, Tray,
 * Drag, Bin and Surface build setups that several tests share. Tray, Bin and Surface fill locals
 * inside the scene callback and hand them out afterwards, because C# lambdas cannot capture out
 * parameters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	/// <summary>
	/// Looks the object up by name, so a missing slot makes GetComponent run on null and throw a
	/// NullReferenceException.
	/// </summary>
	static SpriteRenderer Slot(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>();

	/// <summary>
	/// Splits the texture by column: with size 50, columns 0 to 24 take left and 25 to 49 take
	/// right, so pixel (10, 10) is left and (45, 45) is right. Sprite.Create's default of 100
	/// pixels per unit makes the 50-pixel sprite 0.5 units wide around its centre pivot.
	/// </summary>
	static Sprite Painted(Color left, Color right, int size = 50)
	{
		var tex = new Texture2D(size, size);
		for (int y = 0; y < size; y++)
			for (int x = 0; x < size; x++)
				tex.SetPixel(x, y, x < size / 2 ? left : right);
		return Sprite.Create(tex, new Rect(0, 0, size, size), new Vector2(0.5f, 0.5f));
	}

	/// <summary>
	/// Tapping the tray item starts a carry. At 0.3 seconds a Carry object holds TOC_2. One second
	/// later it is gone, toc_2 shows hair2 and the Particle parent has exactly one child.
	/// </summary>
	[Fact]
	public void TrayItemFliesToItsSlotAndReplacesTheSlotsSprite()
	{
		StandIn.Scene(() =>
		{
			MainCamera();
			Scenes.DressUp();
		});
		StandIn.Tap(GameObject.Find("item").transform.position);
		StandIn.Play(0.3f);
		Assert.Equal(paraGlobal.ITEM_TAG.TOC_2, GameObject.Find("Carry").GetComponent<ItemCarry>().getTag());
		StandIn.Play(1f);
		Assert.Equal("hair2", Slot("toc_2").sprite.name);
		Assert.Null(GameObject.Find("Carry"));
		Assert.Single(GameObject.FindGameObjectWithTag("Particle").transform.Cast<Transform>());
	}

	/// <summary>
	/// Spawns a carried item straight at a point instead of tapping a tray. Two frames run before
	/// the caller checks, so any slot it overlaps has already reacted.
	/// </summary>
	static GameObject Drop(paraGlobal.ITEM_TAG tag, Vector3 at, string name)
	{
		var item = Scenes.Make("Carry", null, at.x, at.y);
		item.AddComponent<SpriteRenderer>().sprite = Scenes.Blank(10, 10, name);
		item.AddComponent<BoxCollider2D>();
		item.AddComponent<ItemCarry>().setTag(tag);
		StandIn.Frame();
		StandIn.Frame();
		return item;
	}

	[Fact]
	public void HairsExcludeEachOtherAndSoDoTheHats()
	{
		StandIn.Scene(() =>
		{
			MainCamera();
			Scenes.DressUp();
		});
		StandIn.Frame();
		// Each slot gets a non-null blank sprite, so a slot that is cleared reads null. Dropping
		// TOC_1 and MU2 fills toc_1 and mu2 and nulls toc_2, toc_3 and mu, while giay keeps its
		// blank.
		foreach (var slot in new[] { "toc_2", "toc_3", "mu", "giay" }) Slot(slot).sprite = Scenes.Blank();
		Vector3 hero = GameObject.Find("Hero").transform.position;
		Drop(paraGlobal.ITEM_TAG.TOC_1, hero, "hair1");
		Drop(paraGlobal.ITEM_TAG.MU2, hero, "hat2");
		Assert.Equal(("hair1", "hat2"), (Slot("toc_1").sprite.name, Slot("mu2").sprite.name));
		Assert.Null(Slot("toc_2").sprite ?? Slot("toc_3").sprite ?? Slot("mu").sprite);
		Assert.NotNull(Slot("giay").sprite);
	}

	[Fact]
	public void SingleSlotTakesOnlyItsOwnTag()
	{
		StandIn.Scene(() =>
		{
			MainCamera();
			Scenes.Make("GM").AddComponent<GM>().particle = new GameObject[0];
			var slot = Scenes.Make("slot", null, 5f, 5f);
			slot.AddComponent<SpriteRenderer>();
			slot.AddComponent<BoxCollider2D>().isTrigger = true;
			slot.AddComponent<item_set_sprite>().tag = paraGlobal.ITEM_TAG.MAT;
		});
		// A QUAN item over the MAT slot leaves the slot empty and stays active. It is then hidden
		// so it cannot meet the slot again during the second drop at the same point.
		var wrong = Drop(paraGlobal.ITEM_TAG.QUAN, new Vector3(5f, 5f, 0f), "trousers");
		Assert.Null(Slot("slot").sprite);
		Assert.True(wrong.activeSelf);
		wrong.SetActive(false);
		var right = Drop(paraGlobal.ITEM_TAG.MAT, new Vector3(5f, 5f, 0f), "eyes");
		Assert.Equal("eyes", Slot("slot").sprite.name);
		// Unity's overloaded == reports a destroyed object as null, so this checks that the
		// matching item was destroyed.
		Assert.True(right == null);
	}

	[Fact]
	public void ItemKindButtonShowsItsTrayHighlightsItselfAndTheButtonsFlopFromOneSecond()
	{
		GameObject[] trays = null;
		Animator[] buttons = null;
		GameObject kind = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			var container = Scenes.Make("container");
			container.AddComponent<GMContainer_Scroll_Type_One>();
			container.AddComponent<Items_Choise_Container>().scene = paraGlobal.SCENE.GAME2;
			trays = Enumerable.Range(0, 17).Select(i => Scenes.Make("tray" + i, container.transform)).ToArray();
			buttons = Enumerable.Range(0, 17).Select(i => Scenes.Make("button" + i).AddComponent<Animator>()).ToArray();
			var choise = Scenes.Make("buttons").AddComponent<Items_choiseMNG>();
			(choise.scene, choise.ani) = (paraGlobal.SCENE.GAME2, buttons);
			kind = Scenes.Make("kind");
			kind.AddComponent<Item_choise>().tag = paraGlobal.ITEM_TAG.TOC_2;
		});
		StandIn.Frame();
		Assert.True(trays[0].activeSelf);
		// RequireReceiver makes a missing OnMouseDown handler get reported instead of being
		// ignored.
		kind.SendMessage("OnMouseDown", SendMessageOptions.RequireReceiver);
		// TOC_2 leaves tray 6 as the only one active. The tray starts at x = -10 and reaches the
		// origin within 0.6 seconds, while button 6 plays scale and button 0 stays normal.
		Assert.Equal(new[] { 6 }, Enumerable.Range(0, 17).Where(i => trays[i].activeSelf));
		Assert.Equal(-10f, trays[6].transform.position.x);
		Assert.Equal(("scale", "normal"), (buttons[6].state, buttons[0].state));
		StandIn.Play(0.6f);
		Assert.Equal(Vector3.zero, trays[6].transform.position);
		// At 1.1 seconds button 0 flops while button 1 is still normal, and by 1.2 seconds button
		// 1 flops as well, so the buttons start one after another.
		StandIn.Play(0.5f);
		Assert.Equal(("flop", "normal"), (buttons[0].state, buttons[1].state));
		StandIn.Play(0.1f);
		Assert.Equal("flop", buttons[1].state);
	}

	/// <summary>
	/// Adds a vertical scroll container at x = -6 to the dress-up scene, holding two MAT items.
	/// They reuse the carry of the scene's own item, so a tapped tray item flies to the same slot.
	/// Callers read positions only after the 0.6 seconds played here.
	/// </summary>
	GameObject[] Tray()
	{
		var items = new GameObject[2];
		StandIn.Scene(() =>
		{
			MainCamera();
			Scenes.DressUp();
			var container = Scenes.Make("container", null, -6f, 0f);
			container.AddComponent<BoxCollider2D>().size = new Vector2(2f, 8f);
			var scroll = container.AddComponent<GMContainer_Scroll_Type_One>();
			(scroll.type, scroll.init) = (MoveAndTouchContainerAbstract.SCROLLTYPE.VERTICAL, true);
			var kind = Scenes.Make("kind", container.transform, -6f, 0f);
			for (int i = 0; i < 2; i++)
			{
				items[i] = Scenes.Make("item" + i, kind.transform, -6f, 0f);
				items[i].AddComponent<SpriteRenderer>().sprite = Scenes.Blank(100, 100, "eyes" + i);
				var send = items[i].AddComponent<item_return_sprite>();
				(send.carry, send.tag) = (GameObject.Find("item").GetComponent<item_return_sprite>().carry, paraGlobal.ITEM_TAG.MAT);
			}
		});
		StandIn.Play(0.6f);
		return items;
	}

	/// <summary>
	/// Points at the first y before pressing, so the press starts there. It then moves through
	/// every y with one frame each, and runs one more frame after release so the release is seen.
	/// </summary>
	static void Drag(params float[] ys)
	{
		StandIn.PointAt(new Vector3(-6f, ys[0], 0f));
		StandIn.mouseButton = true;
		foreach (float y in ys)
		{
			StandIn.PointAt(new Vector3(-6f, y, 0f));
			StandIn.Frame();
		}
		StandIn.mouseButton = false;
		StandIn.Frame();
	}

	[Fact]
	public void TrayLaysOutItsItemsAndATapPressesTheItemUnderThePointer()
	{
		var items = Tray();
		Assert.Equal(new Vector3(-6f, 0.5f, 0f), items[0].transform.position);
		Assert.Equal(new Vector3(-6f, -0.7f, 0f), items[1].transform.position);
		var scroll = GameObject.Find("container").GetComponent<GMContainer_Scroll_Type_One>();
		Assert.Equal(-0.6f, (float)Get(scroll, "minBox"), 4);
		Assert.Equal(0.6f, (float)Get(scroll, "maxBox"), 4);
		// The tap lands on item1 at -0.7, so the mat slot must end up with eyes1, not eyes0.
		StandIn.Tap(new Vector3(-6f, -0.7f, 0f));
		StandIn.Play(1.5f);
		Assert.Equal("eyes1", Slot("mat").sprite.name);
	}

	[Fact]
	public void ADragMovesTheTrayTwiceThePointerAndAReleaseFlingsItOn()
	{
		Tray();
		var kind = GameObject.Find("kind").transform;
		Drag(0f, 0.06f);
		// 0.12 dragged, twice the pointer, and 0.15 flung in the release's frame.
		Assert.Equal(0.27f, kind.position.y, 3);
		// After release the tray keeps moving upward: past 0.3 within 0.06 seconds, and between
		// 0.6 and 1 after a further second. No Carry appears, so the drag is not taken as a tap.
		StandIn.Play(0.06f);
		Assert.True(kind.position.y > 0.3f);
		StandIn.Play(1f);
		Assert.True(kind.position.y > 0.6f && kind.position.y < 1f);
		Assert.Null(GameObject.Find("Carry"));
	}

	[Theory]
	[InlineData(0.25f, 0.6f)]
	[InlineData(-0.25f, -0.6f)]
	public void AReleaseOutsideTheBoundsSlidesTheTrayBackToTheNearerBound(float step, float bound)
	{
		// Drag(0, 0.25, 0.5) moves the pointer 0.5 and so the tray about 1.0 before any fling,
		// which is past the 0.6 bound. After 0.6 seconds the tray rests on the bound on the side
		// it left by.
		Tray();
		Drag(0f, step, 2 * step);
		StandIn.Play(0.6f);
		Assert.Equal(bound, GameObject.Find("kind").transform.position.y, 3);
	}

	/// <summary>
	/// Builds a trigger bin at (3, 0) with the given tag and a paper-tagged item at (-3, 0) that
	/// the bin lists. It presses on the item, moves onto the bin and plays 0.1 seconds with the
	/// button still held. The GM particle prefab is named spark, and the rac prefab has a
	/// SpriteRenderer child named look, which tests find by name.
	/// </summary>
	GameObject Bin(string tag, out GameObject item)
	{
		GameObject bin = null, thing = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			Scenes.Make("GM").AddComponent<GM>().particle = new[] { StandIn.Prefab(() => Scenes.Make("spark")) };
			var rac = StandIn.Prefab(() =>
			{
				var r = Scenes.Make("rac");
				r.AddComponent<vutrac>().render = Scenes.Make("look", r.transform).AddComponent<SpriteRenderer>();
				return r;
			});
			bin = Sprited("bin", 3f, 0f, true);
			bin.tag = tag;
			thing = Sprited("paper", -3f);
			thing.tag = "paper";
			thing.AddComponent<SpriteReturn>();
			var garbage = bin.AddComponent<Garbage>();
			(garbage.rac, garbage.items) = (rac, new[] { thing });
		});
		item = thing;
		StandIn.Frame();
		StandIn.PointAt(item.transform.position);
		StandIn.mouseButton = true;
		StandIn.Frame();
		StandIn.PointAt(bin.transform.position);
		StandIn.Play(0.1f);
		return bin;
	}

	[Fact]
	public void AnItemDraggedIntoItsBinSpawnsTheRacAndLeavesPlay()
	{
		// With a matching tag, the held item vanishes, look takes its sprite name, a spark appears
		// and the single listed item makes the bin full. Releasing afterwards must not bring the
		// item back.
		Bin("paper", out var item);
		Assert.False(item.activeSelf);
		Assert.Equal("paper", GameObject.Find("look").GetComponent<SpriteRenderer>().sprite.name);
		Assert.NotNull(GameObject.Find("spark"));
		Assert.True(Garbage.current.CheckFull());
		StandIn.mouseButton = false;
		StandIn.Play(0.6f);
		Assert.False(item.activeSelf);
	}

	[Fact]
	public void AWrongBinTakesNothingAndTheItemSlidesBackOnRelease()
	{
		// While held, the item follows the pointer onto the bin. After release it slides back to
		// its start within 0.6 seconds.
		Bin("glass", out var item);
		Assert.True(item.activeSelf);
		Assert.Equal(new Vector3(3f, 0f, 0f), item.transform.position);
		StandIn.mouseButton = false;
		StandIn.Play(0.6f);
		Assert.Equal(new Vector3(-3f, 0f, 0f), item.transform.position);
		Assert.False(Garbage.current.CheckFull());
	}

	[Fact]
	public void HoldableFollowsThePointerOnlyWhilePressesAreEnabled()
	{
		GameObject item = null;
		StandIn.Scene(() =>
		{
			MainCamera();
			item = Sprited("toy");
			item.AddComponent<CanHold>();
		});
		// With presses disabled, pressing and moving to (2, 1) leaves the item at the origin.
		paraGlobal.enablePress = false;
		StandIn.mouseButton = true;
		StandIn.Frame();
		StandIn.PointAt(new Vector3(2f, 1f, 0f));
		StandIn.Frame();
		Assert.Equal(Vector3.zero, item.transform.position);
		paraGlobal.enablePress = true;
		// The button is released for one frame first, so the next press is a fresh one on the item
		// at the origin.
		StandIn.mouseButton = false;
		StandIn.Frame();
		StandIn.PointAt(Vector3.zero);
		StandIn.mouseButton = true;
		StandIn.Frame();
		StandIn.PointAt(new Vector3(2f, 1f, 0f));
		StandIn.Frame();
		Assert.Equal(new Vector3(2f, 1f, 0f), item.transform.position);
	}

	/// <summary>
	/// Counts OnClearFinish in done[0] and OnFillFinish in done[1]. The shared array lets the
	/// delegates update counts that the test reads later.
	/// </summary>
	CanErase Surface(Sprite sprite, Texture2D cover, out Transform brush, out int[] done)
	{
		CanErase surface = null;
		Transform b = null;
		var count = new int[2];
		StandIn.Scene(() =>
		{
			surface = Scenes.Make("surface").AddComponent<CanErase>();
			surface.gameObject.AddComponent<SpriteRenderer>().sprite = sprite;
			surface.coverTex = cover;
			surface.posclear = b = Scenes.Make("brush").transform;
			surface.OnClearFinish = new EventDelegate(() => count[0]++);
			surface.OnFillFinish = new EventDelegate(() => count[1]++);
		});
		(brush, done) = (b, count);
		return surface;
	}

	[Fact]
	public void TheBrushClearsItsStrokeAndTheWholeSurfaceOnceTheSamplesAreClear()
	{
		var red = new Color(1f, 0f, 0f);
		var surface = Surface(Painted(red, red), null, out var brush, out var done);
		surface.canClear = true;
		StandIn.Frame();
		Texture2D tex = surface.GetComponent<SpriteRenderer>().sprite.texture;
		Assert.Equal(0.002f, tex.GetPixel(10, 10).a);
		Assert.Equal(1f, tex.GetPixel(45, 45).a);
		Assert.Equal(0, done[0]);
		// (0.25, 0.25) is the sprite's upper-right corner, so this stroke reaches pixel (49, 49).
		// Two frames later OnClearFinish has fired exactly once.
		brush.position = new Vector3(0.25f, 0.25f, 0f);
		StandIn.Frame();
		StandIn.Frame();
		Assert.Equal(0.002f, tex.GetPixel(49, 49).a);
		Assert.Equal(1, done[0]);
	}

	[Fact]
	public void TheBrushPaintsTheCoverInAndFinishesOnceFilled()
	{
		// No sprite is given. The brush paints in the cover texture, which is red on the left and
		// blue on the right.
		var surface = Surface(null, Painted(new Color(1f, 0f, 0f), new Color(0f, 0f, 1f)).texture, out var brush, out var done);
		surface.canFill = true;
		StandIn.Frame();
		Texture2D tex = surface.GetComponent<SpriteRenderer>().sprite.texture;
		Assert.Equal(new Color(1f, 0f, 0f), tex.GetPixel(10, 10));
		Assert.Equal(0.002f, tex.GetPixel(45, 45).a);
		Assert.Equal(0, done[1]);
		// Moving to the corner paints blue at (49, 49) within one frame and fires OnFillFinish
		// once.
		brush.position = new Vector3(0.25f, 0.25f, 0f);
		StandIn.Frame();
		Assert.Equal(new Color(0f, 0f, 1f), tex.GetPixel(49, 49));
		Assert.Equal(1, done[1]);
	}
}
