// Stand-in for the Google Mobile Ads SDK: an ad network that always fills. What a watched rewarded video earns.
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }
}
