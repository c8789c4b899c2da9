/*
 * Persistent loader that fills zone B from a server reply at startup. A reply under 1000
 * characters is parsed as XML. The first child of the second top-level node holds comma-separated
 * ids, and the second child holds one image URL. The image is downloaded once and cut into four
 * quarter sprites. setImage and ParseDataGame then alternate, pushing each id with the quarter of
 * the same index until every id is stored.
 */
using UnityEngine;
using System.Collections;

using System.IO;
using System.Xml;

public class LoadAdsInApp_ZoneB : MonoBehaviour 
{ 
	public string LinkServer;
	private string JsonData; 
	

	private float TimeRequest;
	
	private float timeRun;
	
	
	private bool Requested;	
	
	private Sprite mySprite;
	Sprite[] mSprites;
	private string GooglePlayID;
	private string ImageLink;
	
	private bool IsRequest = false;
	
	private bool CountTime = false;

	private string linkID;
	private string linkImg;	
	private string[] ListDatagame;
	private int indexGame;
	
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject); 
	}
	
	void Update()
	{					
	}	
	
	void Start()
	{
		RequestFromServer();	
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
			// Replies of 1000 characters or more are dropped without parsing.
			if(JsonData.Length < 1000)
			{
				ParseDataServer(JsonData);
			}
			
		} 
		
	}
	
	private IEnumerator WaitForGetImage(WWW www)
	{
		yield return www;		
		
		Debug.Log(www);
		// check for errors
		if (www.error == null) 
		{	
			Texture2D tex = www.texture;
			
			// Indexes 0 to 3 hold the top-left, top-right, bottom-left and bottom-right quarters,
			// since texture rects start at the bottom-left.
			mSprites = new Sprite[4];
			mSprites[2] =  Sprite.Create (tex, new Rect(0, 0, tex.width / 2, tex.height / 2), new Vector2(0.5f,0.5f));
			mSprites[3] =  Sprite.Create (tex, new Rect(tex.width / 2, 0, tex.width / 2, tex.height / 2), new Vector2(0.5f,0.5f));
			mSprites[0] =  Sprite.Create (tex, new Rect(0, tex.height / 2, tex.width / 2, tex.height / 2), new Vector2(0.5f,0.5f));
			mSprites[1] =  Sprite.Create (tex, new Rect(tex.width / 2, tex.height / 2, tex.width / 2, tex.height / 2), new Vector2(0.5f,0.5f));
			
			// Only a cut image is stored; on error nothing is, and the tiles find no entry.
			setImage();
		} 					
	}		
	
	void setImage()
	{
		AppInAppGetter.PushGame_ZoneB(linkID, mSprites[indexGame]);					
		
		indexGame++;
		// With ids a,b,c,d, a gets quarter 0 after the download. Each NONE call then sets the next
		// id and pushes at once, until indexGame reaches 4. More than four ids would index past
		// mSprites.
		if(indexGame < ListDatagame.Length)
		{
			ParseDataGame("NONE");
		}
	}
	
	private void ParseDataServer(string data)
	{
		XmlDocument xmldoc = new XmlDocument();
		// A null resolver stops the parser from fetching external resources named in the document.
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(data);
		
		//DATAGAME
		string dataGame = xmldoc.ChildNodes[1].ChildNodes[0].InnerText;
		
		ListDatagame = dataGame.Split(new char[] {','});
		
		AppInAppGetter.SetLengthGameZoneB(ListDatagame.Length);						
		
		ParseDataGame(xmldoc.ChildNodes[1].ChildNodes[1].InnerText);		
		
	}
	
	public void ParseDataGame(string imageLink)
	{		
		linkID = ListDatagame[indexGame];		
		if(imageLink == "NONE")
		{			
			setImage();
		}			
		else
		{
		  WWW www = new WWW(imageLink);		
		  StartCoroutine(WaitForGetImage(www));
		}
	}	
}
