/*
 * Event data carrying a text Message that describes an ad load failure.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
		
		public AdFailedToLoadEventArgs() : base ()
		{
		}
	}
}
