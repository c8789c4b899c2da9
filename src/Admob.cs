using UnityEngine;

public class Admob : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	/// <summary>
	/// These calls are empty, so callers get no advert.
	/// </summary>
	public static void showInterBanner(){
		
	}
	public static void showBanner(){
		
	}
	public static void hideBanner(){
		
	}
}
