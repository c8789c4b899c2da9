/*
 * A tappable tile that shows one zone B entry each time ShowAds is called from outside. It picks a
 * random entry through AppInAppGetter. If TestConnect reports a connection and the entry has both
 * a link and an image, it shows the image and enables the click that opens the store page for that
 * id. Otherwise it tells the DialogQuit object to run disableA.
 */
using UnityEngine;

public class AppInAppAdsZoneB : MonoBehaviour 
{
	private SpriteRenderer render;
	private BoxCollider2D myColl;
	private TestConnect Connect;
	public string linkConnect;
	
	private float TimeDelay;  
	
	private float timeRun;
	private bool CheckShow = false;
	private bool GetTimeDelay;
	private bool IsLoadAds = false;
	private bool Repeat = false;
	
	public float timeCheck;
	
	private int indexTest = 0;
	
	void Awake()
	{	
		// Awake needs an object named LoadAdsApp in the scene; without it, GetComponent is called
		// on null and throws.
		Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();		
		render = GetComponent<SpriteRenderer>();		
		myColl = GetComponent<BoxCollider2D>();		
	}
	
	public void ResetTime()
	{
		CheckShow = false;		
	}
	
	void Update()
	{			
	}				
	
	void GetTimeDelayGame()
	{
		if(GetTimeDelay == false && AppInAppGetter.TimeDelayImage_ZoneB > 0)
		{			
			TimeDelay = AppInAppGetter.TimeDelayImage_ZoneB;			
			GetTimeDelay = true;
		}					
	}
	
	public void disableShit()
	{
		// The component lookups cover a call that arrives before Awake has filled the fields.
		if(render == null)
		{
		    render = GetComponent<SpriteRenderer>();	
		}
		render.enabled = false;
		if(myColl == null)
		{
		   myColl = GetComponent<BoxCollider2D>();		
		}
		myColl.enabled = false;
	}
	
	public void ShowAds()
	{		
		if(myColl != null)
		{
			    myColl.enabled = false;
		}				
		string getLink = string.Empty;
		Sprite getImg = null;
		
		GameInit game = AppInAppGetter.GetGame_ZoneB();
		if(game != null)
		{
			getLink = game.GetLink();
			getImg = game.GetImage();
		}
		
		if(Connect == null)
		{			
			Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();		
		}
		
		if(render == null)
		{
		    render = GetComponent<SpriteRenderer>();	
		}
		if(myColl == null)
		{
		   myColl = GetComponent<BoxCollider2D>();		
		}
		
		if(Connect.Connected == true && getLink != null && getLink != string.Empty && getImg != null)
		{				
			if(Connect.Connected)
			{
			    render.sprite = getImg;			
			    myColl.enabled = true;			
			    linkConnect = getLink;	
			    render.enabled = true;
			}
			else
				render.enabled = false;
		}
		else
		{
			// DialogQuit must exist whenever the entry or the connection is missing, or Find
			// returns null and this line throws.
			GameObject.Find("DialogQuit").GetComponent<DialogQuit>().disableA();
		}
	}
	
	void OnEnable()
	{					
	}
	
	void OnMouseDown()
	{				
		Application.OpenURL("market://details?id=" + linkConnect);
	}
}
