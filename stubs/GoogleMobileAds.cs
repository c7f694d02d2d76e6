// Stand-in for the Google Mobile Ads Unity plug-in and its Unity Ads adapter; it reaches no network.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        // Only tests set this: while true, no load fills, as when the network has no ad.
        public static bool NoFill = false;

        /// <summary>
        /// The body is empty, so the setting is ignored in this stub, unlike the plug-in, which
        /// applies it on iOS.
        /// </summary>
        public static void SetiOSAppPauseOnBackground(bool pause)
        {
        }

        public static void Initialize(string appId)
        {
            Console.WriteLine("MobileAds initialized " + appId);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public enum AdSize
    {
        SmartBanner
    }

    public enum AdPosition
    {
        Bottom
    }

    public class Reward : EventArgs
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public abstract class Ad
    {
        protected string adUnitId;
        private bool loaded = false;

        public event EventHandler OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler OnAdClosed;

        /// <summary>
        /// This stub fires OnAdLoaded or OnAdFailedToLoad before the call returns, unlike the
        /// plug-in, which reports the result later, once the network answers.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = !MobileAds.NoFill;
            if (loaded)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public virtual void Show()
        {
            print("shown");
        }

        public void Destroy()
        {
            print("destroyed");
        }

        protected void print(string what)
        {
            Console.WriteLine(GetType().Name + " " + adUnitId + " " + what);
        }

        // As a user who watches the ad to the end and closes it.
        protected void playThrough(EventHandler<Reward> rewarded)
        {
            loaded = false;
            rewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void Hide()
        {
            print("hidden");
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public override void Show()
        {
            base.Show();
            // The ad is played through and closed before Show returns, unlike the plug-in, which
            // fires OnAdClosed only when the user dismisses the ad.
            playThrough(null);
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            LoadAd(request);
        }

        public override void Show()
        {
            base.Show();
            playThrough(OnAdRewarded);
        }
    }
}

namespace GoogleMobileAds.Api.Mediation.UnityAds
{
    public static class UnityAds
    {
        public static void SetGDPRConsentMetaData(bool consent)
        {
        }
    }
}
