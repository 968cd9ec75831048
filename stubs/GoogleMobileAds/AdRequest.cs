// Stand-in for GoogleMobileAds.Api.AdRequest (Google Mobile Ads Unity plugin): an ad request made
// with new AdRequest.Builder().Build(). It carries nothing.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		private AdRequest()
		{
		}

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}
