// Builds the objects that the game's scenes hold, as the engine would load them; the start and the
// tests share these.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0f);
		g.transform.parent = parent;
		return g;
	}

	// A blank sprite of w by h pixels, 100 pixels to a unit.
	public static Sprite Blank(int w = 100, int h = 100, string name = "blank")
	{
		Sprite s = Sprite.Create(new Texture2D(w, h), new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
		s.name = name;
		return s;
	}

	// Serves stubs/server, the stand-in of the game's remote server, from a folder of its own and
	// returns its address.
	public static string Serve()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-server-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string address = "file://" + dir;
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "server")))
		{
			string to = Path.Combine(dir, Path.GetFileName(file));
			if (file.EndsWith(".png")) File.Copy(file, to);
			else File.WriteAllText(to, File.ReadAllText(file).Replace("{server}", address));
		}
		return address;
	}

	// The LoadAdsApp object that the first scene holds.
	public static GameObject LoadAdsApp(string server)
	{
		var app = Make("LoadAdsApp");
		var policy = app.AddComponent<LoadRemotePolicy>();
		policy.LinkServer = server + "/policy.txt";
		policy.LinkServerForEnd = server + "/policy_end.txt";
		app.AddComponent<LoadAdsInApp>();
		app.AddComponent<LoadAdsInApp_ZoneB>().LinkServer = server + "/zoneb.xml";
		app.AddComponent<LoadXmlImage>();
		app.AddComponent<TestConnect>().LinkServer = server + "/connect.txt";
		app.AddComponent<MyAdsManager>();
		return app;
	}

	// The "Camera" with FullScreen and its quit dialog.
	public static FullScreen Camera()
	{
		var cam = Make("Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 0f, -10f);
		cam.AddComponent<Camera>();
		var full = cam.AddComponent<FullScreen>();
		full.DialogQuit = QuitDialog();
		return full;
	}

	public static GameObject QuitDialog()
	{
		var dialog = Make("DialogQuit");
		var quit = dialog.AddComponent<DialogQuit>();
		foreach (var f in typeof(DialogQuit).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			f.SetValue(quit, Make(f.Name, dialog.transform));
		foreach (var img in new[] { quit.img1, quit.img2 })
		{
			img.AddComponent<SpriteRenderer>();
			img.AddComponent<BoxCollider2D>();
			img.AddComponent<AppInAppAdsZoneB>();
		}
		dialog.SetActive(false);
		return dialog;
	}

	// The loading screen: Loading with its "bar" and "bars".
	public static Loading LoadingScreen()
	{
		var screen = Make("LoadingScreen");
		Make("bar", screen.transform);
		Make("bars", screen.transform).AddComponent<Animator>();
		var loading = Make("Loading").AddComponent<Loading>();
		loading.loadingDone = screen;
		return loading;
	}

	// One dress-up scene: the hero with a slot for each item kind, GM, and a tray item that sends a
	// TOC_2 hair to the hero.
	public static void DressUp()
	{
		var spark = StandIn.Prefab(() => Make("sparkle"));
		Make("GM").AddComponent<GM>().particle = new[] { spark };

		var hero = Make("Hero", null, 3f, 0f);
		var box = hero.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(2f, 5f);
		var person = hero.AddComponent<PersonController>();
		var slots = typeof(PersonController).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();
		for (int i = 0; i < slots.Length; i++)
		{
			var slot = Make(slots[i].Name, hero.transform, 3f, -2f + i * 0.25f);
			slot.AddComponent<SpriteRenderer>();
			slots[i].SetValue(person, slot);
		}
		var big = hero.AddComponent<BigHero>();
		big.scene = paraGlobal.SCENE.GAME2;
		big.alice_items = slots.Select(f => ((GameObject)f.GetValue(person)).transform).ToArray();

		var carry = StandIn.Prefab(() =>
		{
			var c = Make("Carry");
			c.AddComponent<SpriteRenderer>();
			c.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			c.AddComponent<ItemCarry>();
			return c;
		});
		var item = Make("item", null, -3f, 0f);
		item.AddComponent<SpriteRenderer>().sprite = Blank(100, 100, "hair2");
		item.AddComponent<BoxCollider2D>();
		var send = item.AddComponent<item_return_sprite>();
		send.carry = carry;
		send.tag = paraGlobal.ITEM_TAG.TOC_2;
	}
}
