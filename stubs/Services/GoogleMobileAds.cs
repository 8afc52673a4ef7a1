/*
 * Stand-in for the Google Mobile Ads SDK (an ad service, not rebuilt): the request and event
 * argument types that src/GoogleMobileAds names.
 */
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
