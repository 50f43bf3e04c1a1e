// Stand-in for the Google Mobile Ads SDK: an ad network that always fills. An ad request (no targeting).
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }
}
