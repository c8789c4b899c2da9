/*
 * Shows a sprite held by LoadXmlImage on a SpriteRenderer, or deactivates itself when there is no
 * connection or no sprite and ID. isFirst picks which pair both Awake and gotoLink use: mySprite
 * with GooglePlayId, or mySpriteEnd with GooglePlayIdEnd. Both read from a GameObject named
 * LoadAdsApp, which must exist when Awake runs. gotoLink destroys the object and opens the Play
 * store page for the chosen ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class XmlImage : MonoBehaviour {
	public SpriteRenderer myXmlImage;
	public bool isFirst = false;
	private TestConnect Testconnect;
	private LoadXmlImage loadXmlImage;

	// Use this for initialization
	void Awake () {
		if(isFirst) {
			loadXmlImage =  GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
			Testconnect =  GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();

			// Deactivating here does not end the method, so the Connected check below still runs.
			if(!Testconnect.InternetConnect() || !Testconnect.Connected){
				gameObject.SetActive(false);
			}
			if(Testconnect.Connected) {
				// A missing sprite or a null or empty ID hides the object.
				if(loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == string.Empty || loadXmlImage.GooglePlayId == null) {
					gameObject.SetActive(false);
				}else{
					myXmlImage.sprite = loadXmlImage.mySprite;							
				}
			}
		}else{
			loadXmlImage =  GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
			Testconnect =  GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			
			if(!Testconnect.InternetConnect() || !Testconnect.Connected){
				gameObject.SetActive(false);
			}
			if(Testconnect.Connected) {
				if(loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty || loadXmlImage.GooglePlayIdEnd == null) {
					gameObject.SetActive(false);
				}else{
					myXmlImage.sprite = loadXmlImage.mySpriteEnd;							
				}
			}
		}	
	}
	void gotoLink () {
		if(isFirst) {
			if(loadXmlImage.mySprite != null && loadXmlImage.GooglePlayId != string.Empty && loadXmlImage.GooglePlayId != null) {
				Destroy(gameObject);
				// Unity applies Destroy at the end of the frame, so this call still runs after it.
				Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayId);
			}
		}else{
			if(loadXmlImage.mySpriteEnd != null && loadXmlImage.GooglePlayIdEnd != string.Empty && loadXmlImage.GooglePlayIdEnd != null) {
				Destroy(gameObject);
				Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayIdEnd);
			}
		}
	}
	
	void DestroyXmlImage () {
		Destroy(gameObject);
	}	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
