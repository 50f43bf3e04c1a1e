// Stand-in for the Google Mobile Ads SDK: an ad network that always fills. This hidden helper is its
// side of the wire: the ads answer on a later frame than the call (Engine.Later); a runner object that
// survives scene loads marks the engine's run, so an engine reset, which destroys it and drops the
// pending answers, also forgets the banners and the shared rewarded video.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    internal class AdNetwork : MonoBehaviour
    {
        static AdNetwork runner;
        static readonly List<BannerView> banners = new List<BannerView>();
        static RewardBasedVideoAd rewarded;

        /// <summary>The banners made since the last engine reset.</summary>
        internal static List<BannerView> Banners
        {
            get
            {
                if (runner == null) banners.Clear();
                return banners;
            }
        }

        internal static RewardBasedVideoAd Rewarded
        {
            get { Ensure(); return rewarded ?? (rewarded = new RewardBasedVideoAd()); }
        }

        internal static void Ensure()
        {
            if (runner != null) return;
            banners.Clear();
            rewarded = null;
            GameObject go = new GameObject("AdNetwork");
            DontDestroyOnLoad(go);
            runner = go.AddComponent<AdNetwork>();
        }
    }
}
