// Stand-in for the Google Mobile Ads SDK: an ad network that always fills. The size of a banner.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }
}
