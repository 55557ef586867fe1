// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api), not an ad service: a load makes
// the ad loaded and raises OnAdLoaded at once, or OnAdFailedToLoad while the host's FailLoads is
// set; Show raises OnAdClosed (the rewarded video OnAdRewarded first, unless the host's CloseEarly
// is set). Shows are recorded.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>Host: every load fails while set.</summary>
        public static bool FailLoads;
        /// <summary>Host: the rewarded video is closed before its reward while set.</summary>
        public static bool CloseEarly;
        /// <summary>Host: the ad units shown, in order.</summary>
        public static readonly List<string> Shown = new List<string>();
        public static void Initialize(string appId) { }
        internal static void Reset() { FailLoads = CloseEarly = false; Shown.Clear(); RewardBasedVideoAd.instance = null; }
        static MobileAds() { UnityEngine.Host.OnReset(Reset); }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd : Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdFailedToLoad, OnAdClosed;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { Load(OnAdLoaded, OnAdFailedToLoad); }
        public void Show() { if (Shows()) OnAdClosed?.Invoke(this, EventArgs.Empty); }
        public void Destroy() { loaded = false; }
    }

    public class RewardBasedVideoAd : Ad
    {
        internal static RewardBasedVideoAd instance;
        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }
        public event EventHandler<EventArgs> OnAdLoaded, OnAdFailedToLoad, OnAdRewarded, OnAdClosed;
        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Load(OnAdLoaded, OnAdFailedToLoad);
        }
        public void Show()
        {
            if (!Shows()) return;
            if (!MobileAds.CloseEarly) OnAdRewarded?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public abstract class Ad
    {
        internal string adUnitId;
        internal bool loaded;
        public bool IsLoaded() { return loaded; }
        internal void Load(EventHandler<EventArgs> onLoaded, EventHandler<EventArgs> onFailed)
        {
            loaded = !MobileAds.FailLoads;
            (loaded ? onLoaded : onFailed)?.Invoke(this, EventArgs.Empty);
        }
        internal bool Shows()
        {
            if (!loaded) return false;
            loaded = false;
            MobileAds.Shown.Add(adUnitId);
            return true;
        }
    }
}
