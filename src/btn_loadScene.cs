/*
 * Maps the chosen SCENE value to a scene name at Start and, once the click effect ends, re-enables
 * particles and loads that scene.
 */
using UnityEngine;

public class btn_loadScene : btn_click_effect {
	public enum SCENE {HOME, GAME2, GAME3, GAME4, GAME5, GAME6};
	public SCENE scene;
	/// <summary>
	/// Stays "home" if the switch matches no case.
	/// </summary>
	private string strScene = "home";

	void Start () {
		switch (scene) {
		case SCENE.HOME:		strScene = "home";
			break;
		case SCENE.GAME2:		strScene = "game2";				
			break;
		case SCENE.GAME3:		strScene="game3";
			break;
		case SCENE.GAME4:		strScene="game4";
			break;	
		case SCENE.GAME5:		strScene="game5";
			break;	
		case SCENE.GAME6:		strScene="game6";
			break;	
		}
	}

	public override void OnClicked ()
	{
		paraGlobal.EnableParticle = true;
		Application.LoadLevel (strScene);
	}
	
}
