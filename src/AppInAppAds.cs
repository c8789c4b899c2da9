/*
 * Drives a tappable sprite tile. Once a second it reads an entry from AppInAppGetter: zone AC slot
 * 0 when isFirst is set, otherwise the AC-end slot. It cuts that entry's image into quarters and
 * steps through them, pairing each quarter with one id from the entry's comma-separated link, and
 * a tap opens the store page for the current id. Update blanks the tile and turns off its collider
 * and background while TestConnect reports no connection.
 */
using UnityEngine;
using System.IO;

using GoogleMobileAds.Api;

public class AppInAppAds : MonoBehaviour 
{
	private SpriteRenderer render;
	private BoxCollider2D myColl;
	public SpriteRenderer renderBG; 
	private TestConnect Connect;
	public string linkConnect;	
	public bool isFirst;
	
	private float TimeDelay; 
	private int numberToshow = 0; 
	
	private float timeRun;
	private bool GetTimeDelay;
	private bool IsLoadAds;
	
	void Awake()
	{	
		if(GameObject.Find("LoadAdsApp") != null)
		{
			Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
		}
		
		render = GetComponent<SpriteRenderer>();		
		myColl = GetComponent<BoxCollider2D>();			
		// ShowAds runs immediately and then every second for as long as the component is active.
		InvokeRepeating("ShowAds", 0f, 1f);						
	}
	
	public void ResetTime()
	{
		timeRun = 0.0f;		
	}
	
	void Update()
	{			
		// Awake fills Connect only when LoadAdsApp exists; without that object the tile is offline.
		if((Connect == null || Connect.Connected == false) && render.sprite != null)
		{			
			render.sprite = null;
			myColl.enabled = false;	
			renderBG.enabled = false;
		}	
	}
	
	void GetTimeDelayGame()
	{
		// The delay is copied only once, and only after a loader has set it above zero.
		if(GetTimeDelay == false && AppInAppGetter.TimeDelayImage_ZoneAC > 0)
		{			
			TimeDelay = AppInAppGetter.TimeDelayImage_ZoneAC;			
			GetTimeDelay = true;
		}					
	}	
	
	void ShowAds()
	{
		if(IsLoadAds == false)
		{
			string getLink = string.Empty;
			Sprite getImg = null;
			GameInit game;
			if(isFirst == true)
			    game = AppInAppGetter.GetGame_ZoneAC();
			else
				game = AppInAppGetter.GetGame_ZoneACEnd();
			
			if(game != null)
			{
				getLink = game.GetLink();
				getImg = game.GetImage();
			}
			
			if(Connect != null && Connect.Connected == true && getLink != null && getLink != string.Empty && getImg != null )
			{	
				renderBG.enabled =  true;	
						// numberToshow cycles 1, 2, 3, 4, 1: the fifth increment wraps back to 1,
						// so the tile moves to the next quarter each second.
						numberToshow++;
						if(numberToshow == 5)
							numberToshow = 1;
						Texture2D texture = getImg.texture;
						// The link must split into at least four ids, since the quarters read
						// link[0] to link[3].
						string[] link = getLink.Split(new string[] {","}, System.StringSplitOptions.None);
						if(numberToshow == 1)
						{
							// Texture rects start at the bottom-left, so quarter 1 is the
							// bottom-left of the image and pairs with link[2]. Ids 0 to 3
							// therefore map to top-left, top-right, bottom-left and bottom-right.
							render.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width / 2, texture.height/ 2), new Vector2(0.5f, 0.5f));	
							linkConnect = link[2];
						}
						else if(numberToshow == 2)
						{
							render.sprite = Sprite.Create(texture, new Rect(texture.width / 2, 0, texture.width / 2, texture.height/ 2), new Vector2(0.5f, 0.5f));
							linkConnect = link[3];
						}
						else if(numberToshow == 3)
						{
							render.sprite = Sprite.Create(texture, new Rect(0, texture.height / 2, texture.width / 2, texture.height / 2), new Vector2(0.5f, 0.5f));
							linkConnect = link[0];		
						}
						else if(numberToshow == 4)
						{
							render.sprite = Sprite.Create(texture, new Rect(texture.width / 2, texture.height / 2, texture.width / 2, texture.height/ 2), new Vector2(0.5f, 0.5f));
							linkConnect = link[1];	
						}
				myColl.enabled = true;				
			}
		}
	}
	
	void LoadRepeat()
	{
		// Clearing IsLoadAds first lets the following ShowAds call pass its guard.
		IsLoadAds = false;
		ShowAds();
	}
	
	void OnMouseDown()
	{				
		Application.OpenURL("market://details?id=" + linkConnect);
	}
}
