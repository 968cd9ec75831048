// Stand-in for GoogleMobileAds.Api.AdSize (Google Mobile Ads Unity plugin): a banner size.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}
}
