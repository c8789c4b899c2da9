// Base of the tests: each starts from an empty scene on the engine stand-in, with the game's
// global settings as they start.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		StandIn.Reset();
		paraGlobal.sound = paraGlobal.EnableParticle = paraGlobal.enablePress = true;
		foreach (var f in typeof(AppInAppGetter).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		Set(typeof(MyAdsManager), "numAdsShow", 0);
	}

	static FieldInfo FieldOf(object target, string name)
	{
		var flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		for (var type = target as Type ?? target.GetType(); ; type = type.BaseType)
			if (type.GetField(name, flags) is FieldInfo f) return f;
	}
	protected static void Set(object target, string field, object value) => FieldOf(target, field).SetValue(target is Type ? null : target, value);
	protected static object Get(object target, string field) => FieldOf(target, field).GetValue(target is Type ? null : target);

	// A file:// address that answers with the given text.
	protected static string Served(string text)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, text);
		return "file://" + path;
	}

	protected static bool Said(string line) => StandIn.log.Contains(line);

	protected static GameObject MainCamera()
	{
		var cam = Scenes.Make("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 0f, -10f);
		cam.AddComponent<Camera>();
		return cam;
	}

	// An object with a sprite and a box of the sprite's size.
	protected static GameObject Sprited(string name, float x = 0f, float y = 0f, bool trigger = false)
	{
		var g = Scenes.Make(name, null, x, y);
		g.AddComponent<SpriteRenderer>().sprite = Scenes.Blank(100, 100, name);
		g.AddComponent<BoxCollider2D>().isTrigger = trigger;
		return g;
	}
}
