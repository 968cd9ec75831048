// Stand-in for GoogleMobileAds.Api.AdSize (Google Mobile Ads Unity plugin): a banner size.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		private int width;
		private int height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int Width
		{
			get { return width; }
		}

		public int Height
		{
			get { return height; }
		}
	}
}
