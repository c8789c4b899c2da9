using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour
{
	public static string BANNERID="ca-app-pub-0000000000000000/0000000000";
	public static string INTERSTITITALID="ca-app-pub-0000000000000000/0000000001";
	public static string myURL="market://search?q=pub:Sample+Games";

	private static BannerView bannerView;
	private static AdRequest request;
	public static InterstitialAd interstitial;

	private static int numAdsShow=0;

	public static int GetNumAdsShow(){
		return numAdsShow;
	}


	public static bool firstPlay;
	public static void ShowMoreGame(){
		Application.OpenURL(myURL);
	}
	private static bool created=false;
	void Awake ()
	{

		// Singleton
		if (bannerView != null) {
			return;
		}
	

		bannerView=new BannerView(BANNERID,AdSize.SmartBanner,AdPosition.Top);
		request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);

		 interstitial = new InterstitialAd(INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
         AdRequest request2 = new AdRequest.Builder().Build();
		interstitial.LoadAd(request2);
	}

	void Start ()
	{
		HideBanner ();


	}
	void NextScreen ()
	{
		Application.LoadLevel("Home");
	}
	void Update ()
	{

	}

	public static void ShowBanner ()
	{
		#if UNITY_ANDROID

		if (Application.isEditor) {
			return;
		}
		bannerView.Show ();
		#endif
	}


	public static void HideBanner ()
	{
		#if UNITY_ANDROID

		if (Application.isEditor) {
			return;
		}
		bannerView.Hide();
		#endif

	}

	public static void ShowInterStitial ()
	{
		#if UNITY_ANDROID

		if (Application.isEditor) {
			return;
		}
				

				if(numAdsShow<4 && interstitial.IsLoaded()){


						numAdsShow++;
						interstitial.Show ();
		}
		#endif
	}
	public void HandleInterstitialClosed(object sender, EventArgs args)
    {
		interstitial.Destroy();
        interstitial= new InterstitialAd(INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
        AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
        
		Debug.Log ("close called");
    }
	
	void OnDestroy ()
	{
		#if UNITY_ANDROID

		if (Application.isEditor) {
			return;
		}
		#endif
	}
}
