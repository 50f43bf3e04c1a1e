// Stand-in for the Google Mobile Ads SDK: an ad network that always fills. This hidden helper is its
// side of the wire: it answers on a later frame than the call, from a runner object that survives scene
// loads; an engine reset destroys the runner, and with it the pending answers, the banners and the
// shared rewarded video.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    internal class AdNetwork : MonoBehaviour
    {
        static AdNetwork runner;
        static readonly List<BannerView> banners = new List<BannerView>();
        static RewardBasedVideoAd rewarded;

        readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();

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

        /// <summary>Runs the answer on a frame after this one.</summary>
        internal static void Later(Action answer)
        {
            Ensure();
            runner.pending.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
        }

        void Update()
        {
            List<KeyValuePair<int, Action>> due = pending.FindAll(p => p.Key < Time.frameCount);
            pending.RemoveAll(p => p.Key < Time.frameCount);
            foreach (KeyValuePair<int, Action> p in due)
                p.Value();
        }
    }
}
