// Stand-in for GoogleMobileAds.Api.AdFailedToLoadEventArgs, CustomNativeEventArgs and Reward
// (Google Mobile Ads Unity plugin): the event arguments of the ad events.
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class Reward : EventArgs
	{
	}
}
