using UnityEngine;

public class Admob : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	/// <summary>
	/// These calls hand on to MyAdsManager.
	/// </summary>
	public static void showInterBanner(){
		MyAdsManager.ShowInterStitial();
	}
	public static void showBanner(){
		MyAdsManager.ShowBanner();
	}
	public static void hideBanner(){
		MyAdsManager.HideBanner();
	}
}
