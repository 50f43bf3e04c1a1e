// Stand-in for the Google Mobile Ads SDK: an ad network that always fills. The arguments of a watched rewarded video's reward (the game reads none).
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
    }
}
