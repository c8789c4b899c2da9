/*
 * Polls LinkServer and keeps Connected current for the ad tiles. Update starts one check while
 * Tested is false. The check sets Connected from the request error and clears Tested 1.5 seconds
 * later, so a new check starts every request time plus 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class TestConnect : MonoBehaviour 
{	
	public bool Connected;	
	public string LinkServer = "http://google.com";
	
	bool Tested;
	void Start()
	{
	}
	
	void Update()
	{			
		if(Tested == false)
		{			
		    Tested = true;
		    StartCoroutine(checkInternetConnection());
		}
	}
	
	IEnumerator checkInternetConnection()
	{
	   WWW www = new WWW(LinkServer);
	   yield return www;
	   if (www.error == null)
	   {
			Connected = true;		
	   }
	   else
	   {			
		    Connected = false;		
			www = null;
	   }			
		Invoke("ActiveTest", 1.5f);
	}
	
	void ActiveTest()
	{
		Tested = false;		
	}
	
	/// <summary>
	/// InternetConnect can only clear Connected; a reachable network returns true without setting
	/// it.
	/// </summary>
	public bool InternetConnect()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			Connected = false;
			return false;
		}
		return true;
	}
}
