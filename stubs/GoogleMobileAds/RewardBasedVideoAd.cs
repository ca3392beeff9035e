// Stands in for Google Mobile Ads (GoogleMobileAds.Api): a rewarded video loads on the next frame, then opens, rewards and closes.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd instance;
        private bool loaded;

        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd()); }
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            // The request and ad unit are ignored and the load succeeds on the next frame; the
            // real SDK loads over the network and can raise OnAdFailedToLoad.
            Engine.Post(() =>
            {
                loaded = true;
                if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }

        internal static void Reset() { instance = null; }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>Opens the loaded video on the next frame; it rewards and closes on the frames after.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Engine.Print("video ad: Google Mobile Ads");
            Engine.Post(() =>
            {
                if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
                if (OnAdStarted != null) OnAdStarted(this, EventArgs.Empty);
                Engine.Post(() =>
                {
                    // Fixed reward; the real SDK gives the ad unit's configured type and amount.
                    if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
                    Engine.Post(() =>
                    {
                        if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
                    });
                });
            });
        }
    }
}
