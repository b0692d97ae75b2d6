// Stand-in for the ad SDK, plain: a load succeeds and raises OnAdLoaded (with ADS_OFFLINE=1 it fails
// as with no network); Show writes a line naming the ad, as the phone's screen would show it, raises
// the ad's events and unloads it.
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs { }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public abstract class Ad
    {
        protected string unitId;
        protected bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        protected void Load(string adUnitId)
        {
            unitId = adUnitId;
            loaded = Environment.GetEnvironmentVariable("ADS_OFFLINE") != "1";
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        protected bool Showing(string kind)
        {
            if (!loaded) return false;
            loaded = false;
            Console.WriteLine("[ad] " + kind + " " + unitId);
            return true;
        }

        protected void Closed() => OnAdClosed?.Invoke(this, EventArgs.Empty);
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => Load(adUnitId);

        public void Show()
        {
            if (!Showing("rewarded video")) return;
            OnAdRewarded?.Invoke(this, new Reward());
            Closed();
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { unitId = adUnitId; }

        public void LoadAd(AdRequest request) => Load(unitId);

        public void Show()
        {
            if (Showing("interstitial")) Closed();
        }
    }
}
