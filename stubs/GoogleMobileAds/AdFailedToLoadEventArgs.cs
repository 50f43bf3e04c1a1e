// Stand-in for the Google Mobile Ads SDK: an ad network that always fills, so a failed load never comes;
// this is only the type its handlers take.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
    }
}
