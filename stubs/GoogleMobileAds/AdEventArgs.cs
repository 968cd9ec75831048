// Stand-in for GoogleMobileAds.Api.AdFailedToLoadEventArgs, CustomNativeEventArgs and Reward
// (Google Mobile Ads Unity plugin): the event arguments of the ad events.
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }

		public double Amount { get; set; }
	}
}
