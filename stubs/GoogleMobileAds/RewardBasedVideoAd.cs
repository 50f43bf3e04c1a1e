// Stand-in for the Google Mobile Ads SDK: an ad network that always fills. The shared rewarded video: a
// load fills it on a later frame; Show uses it up, the player earns the reward on a later frame and closes
// it on the frame after.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        /// <summary>The one shared instance (a new one after an engine reset).</summary>
        public static RewardBasedVideoAd Instance { get { return AdNetwork.Rewarded; } }

        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        internal RewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Engine.Later(() =>
            {
                loaded = true;
                if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("AdMob rewarded video shown");
            Engine.Later(() =>
            {
                if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
                Engine.Later(() => { if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); });
            });
        }
    }
}
