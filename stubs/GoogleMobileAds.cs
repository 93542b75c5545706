// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), an ad service that can't be had here. A
// request loads at once unless no_fill says the service has no ads. Showing an ad prints a line; a
// rewarded video then gives its reward; both then close.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        /// <summary>Host or test: the service has no ads to give.</summary>
        public static bool no_fill;

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class Reward : EventArgs
    {
    }

    public class InterstitialAd
    {
        string ad_unit;
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { ad_unit = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = !AdRequest.no_fill; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            Console.WriteLine("ad: interstitial " + ad_unit + " shown");
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        string ad_unit;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            ad_unit = adUnitId;
            loaded = !AdRequest.no_fill;
            if (loaded)
            {
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            Console.WriteLine("ad: rewarded video " + ad_unit + " shown");
            loaded = false;
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
