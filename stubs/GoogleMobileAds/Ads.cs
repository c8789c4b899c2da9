// Stand-in for the Google Mobile Ads plugin's missing types: a plain ad stand-in that shows no
// advert. The banner keeps whether it is shown; an interstitial is loaded after LoadAd, and Show
// counts it shown and closes it, raising OnAdClosed; Destroy unloads it and drops its handlers.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		public bool shown;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd(AdRequest request) { }
		public void Show()
		{
			shown = true;
			Debug.Log("banner shown");
		}
		public void Hide()
		{
			shown = false;
			Debug.Log("banner hidden");
		}
	}

	public class InterstitialAd
	{
		public static int shownCount;
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void Show()
		{
			shownCount++;
			loaded = false;
			Debug.Log("interstitial shown");
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
		public void Destroy()
		{
			loaded = false;
			OnAdClosed = null;
		}
	}
}
