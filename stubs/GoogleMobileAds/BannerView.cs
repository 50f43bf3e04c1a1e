// Stand-in for the Google Mobile Ads SDK: an ad network that always fills. A banner: a load fills it on a
// later frame and shows it; Show and Hide set what the host reads as visible.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { BottomLeft }

    public class BannerView
    {
        /// <summary>Every banner made since the last engine reset (the host reads their visible).</summary>
        public static List<BannerView> list { get { return AdNetwork.Banners; } }

        /// <summary>Whether the banner is on screen.</summary>
        public bool visible { get; private set; }

        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            AdNetwork.Ensure();
            AdNetwork.Banners.Add(this);
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() =>
            {
                SetVisible(true);
                if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public void Show() { SetVisible(true); }

        public void Hide() { SetVisible(false); }

        void SetVisible(bool value)
        {
            if (visible == value) return;
            visible = value;
            Debug.Log(value ? "AdMob banner shown" : "AdMob banner hidden");
        }
    }
}
