// Stand-in for the Google Mobile Ads SDK (not the SDK itself): there is no ad network. LoadAd marks
// the ad loaded and raises OnAdLoaded; Show raises OnAdOpening then OnAdClosed and uses the ad up.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top }
    public enum Gender { Male }

    public sealed class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public sealed class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public sealed class Builder
        {
            /// <summary>
            /// The Builder methods ignore their arguments, so every AdRequest is the same.
            /// </summary>
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class Ad
    {
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            loaded = false;
        }
    }

    public sealed class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
    }

    public sealed class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { }
    }

    public sealed class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        /// <summary>
        /// OnAdStarted and OnAdRewarded are never raised in this stub, so no reward is ever given,
        /// unlike the SDK after a watched video.
        /// </summary>
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        /// <summary>
        /// The ad unit id is ignored.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId) { LoadAd(request); }
    }
}
