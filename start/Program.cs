// The start: does the engine's part. It builds the first scene's objects, with the remote settings
// served from stubs/server, plays frames until the loading screen is done, then builds one dress-up
// scene, taps the tray item and lets it land on the hero, and presses Escape for the quit dialog.
using System;
using UnityEngine;

string server = Scenes.Serve();
StandIn.Scene(() => Scenes.LoadAdsApp(server));
StandIn.Play(0.5f);
Console.WriteLine("== the remote settings are in; the loading screen starts");
FullScreen full = null;
StandIn.Scene(() =>
{
	full = Scenes.Camera();
	Scenes.LoadingScreen();
});
GameObject screen = GameObject.Find("LoadingScreen");
for (int i = 0; i < 1000 && screen.activeSelf; i++) StandIn.Frame();
Console.WriteLine("== loading screen done: " + !screen.activeSelf + ", banner enabled: " + full.EnableBanner);

StandIn.Scene(Scenes.DressUp);
StandIn.Play(0.1f);
StandIn.Tap(GameObject.Find("item").transform.position);
StandIn.Play(1.5f);
var hair = GameObject.Find("toc_2").GetComponent<SpriteRenderer>().sprite;
Console.WriteLine("== the item landed on the hero: toc_2 shows " + (hair == null ? "nothing" : hair.name));

StandIn.Key(KeyCode.Escape);
StandIn.Frame();
Console.WriteLine("== quit dialog open: " + full.DialogQuit.activeSelf + ", time scale " + Time.timeScale);
