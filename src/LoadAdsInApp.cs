/*
 * Persistent loader that turns one id and one image URL into a zone AC or AC-end entry.
 * ParseDataServer and ParseDataServerEnd pack the pair into an id###url| record, size the matching
 * AppInAppGetter array from the split, and start a download. The finished image becomes a
 * full-size sprite pushed with the stored id, or an empty entry on error. RequestFromServer only
 * stores the response text in JsonData.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Net.Sockets;

public class LoadAdsInApp : MonoBehaviour 
{ 
	public string LinkServer;
	private string JsonData; 
	

	private float TimeRequest;
	
	private float timeRun; 	
	private bool Requested;	
	
	private string GooglePlayID;
	private string ImageLink;
	
	private bool IsRequest = false;
	
	private bool CountTime = false;

	private string linkID;
	private string linkImg;	
	private string[] ListDatagame;
	private string[] ListDatagameEnd;
	private string linkIDEnd;
	private string linkImgEnd;
	private int indexGame = 0;
	
	void Awake()
	{
		// Keeps this object, and the coroutines it runs, alive across scene loads.
		DontDestroyOnLoad(this.gameObject); 
	}
	
	void Update()
	{	
	}		 
	
	public void RequestFromServer ()
	{
		WWW www = new WWW(LinkServer);
		StartCoroutine(WaitForRequestData(www));				
	}
	
	private IEnumerator WaitForRequestData(WWW www)
	{
		yield return www;	
		
		// check for errors
		if (www.error == null) 
		{			
		    JsonData = www.text.ToString();			
		} 		
	}
	
	private IEnumerator WaitForGetImage(WWW www)
	{
		yield return www;		
				
		// check for errors
		if (www.error == null) 
		{
			Texture2D tex = www.texture;
			Sprite mySprite =  Sprite.Create (tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f));
		    // linkID is read when the download ends, so it pairs with the id from the latest
		    // ParseDataGame call.
		    AppInAppGetter.PushGame_ZoneAC(linkID, mySprite);		    			
		} 
		else
		{		
			AppInAppGetter.PushGame_ZoneAC(string.Empty, null);
		}		
	}
	
	//============================================= ZONE AC End
	public void ParseDataServerEnd(string gifID1, string gifimg1)
	{
		// Splitting x###y| on the pipe gives two records, x###y and an empty string, so the zone
		// array is sized 2.
		string datagame = gifID1 + "###" + gifimg1 + "|"; 
		ListDatagameEnd = datagame.Split(new char[] {'|'});
		
		AppInAppGetter.SetLengthGameZoneACEnd(ListDatagameEnd.Length);
		
		ParseDataGameEnd();
	}
	
	public void ParseDataGameEnd()
	{
		string[] parts = ListDatagameEnd[0].Split(new string[] {"###"}, System.StringSplitOptions.None);			
		linkIDEnd = parts[0];
		linkImgEnd = parts[1];				
		WWW www = new WWW(parts[1]);		
		StartCoroutine(WaitForGetImageEnd(www));
	}
	
	private IEnumerator WaitForGetImageEnd(WWW www)
	{
		yield return www;		
		
		// check for errors
		if (www.error == null) 
		{
			Texture2D tex = www.texture;
			Sprite mySprite =  Sprite.Create (tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f));
		    AppInAppGetter.PushGame_ZoneACEnd(linkIDEnd, mySprite);
		} 
		else
		{		
			AppInAppGetter.PushGame_ZoneACEnd(string.Empty, null);
		}	
	}

	//============================================= ZONE AC	
	public void ParseDataServer(string gifID1, string gifimg1)
	{
		// Zone AC tiles copy this delay through GetTimeDelayGame once it is above zero.
		AppInAppGetter.TimeDelayImage_ZoneAC = 2;
		string datagame = gifID1 + "###" + gifimg1 + "|"; 
		ListDatagame = datagame.Split(new char[] {'|'});
		
		AppInAppGetter.SetLengthGameZoneAC(ListDatagame.Length);
		
		ParseDataGame();
	}
	
	public void ParseDataGame()
	{
		string[] parts = ListDatagame[indexGame].Split(new string[] {"###"}, System.StringSplitOptions.None);			
		linkID = parts[0];
		linkImg = parts[1];		
		indexGame++;
				
		WWW www = new WWW(parts[1]);		
		StartCoroutine(WaitForGetImage(www));
	}	
}
