// Stand-in for the Google Mobile Ads plugin: one client per banner, interstitial or native ad.
using System;

namespace GoogleMobileAds.Common
{
    using Api;

    /// <summary>
    /// Draws nothing: a view stays hidden until it is shown, a load always succeeds once the ad is
    /// created, and a shown interstitial is used up until the next load.
    /// </summary>
    internal class AdMobClient : IBannerClient, IInterstitialClient, INativeExpressAdClient
    {
        /// <summary>
        /// What the output lines call the ad, set by the Create call; null before it and after a
        /// Destroy call.
        /// </summary>
        private string name;

        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public event EventHandler<EventArgs> OnAdOpening;

        public event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Never raised: nothing is drawn, so nothing is clicked.
        /// </summary>
        public event EventHandler<EventArgs> OnAdLeavingApplication
        {
            add { }
            remove { }
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            name = "AdMob banner";
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y)
        {
            name = "AdMob banner";
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            name = "AdMob interstitial";
        }

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position)
        {
            name = "AdMob native ad " + adUnitId;
        }

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y)
        {
            name = "AdMob native ad " + adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            if (name == null)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad was created." });
                return;
            }

            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            if (!loaded)
            {
                return;
            }

            loaded = false;
            Console.WriteLine("[ads] " + name + " shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void ShowBannerView()
        {
            ShowView();
        }

        public void ShowNativeExpressAdView()
        {
            ShowView();
        }

        public void HideBannerView()
        {
            HideView();
        }

        public void HideNativeExpressAdView()
        {
            HideView();
        }

        public void DestroyBannerView()
        {
            Destroy();
        }

        public void DestroyInterstitial()
        {
            Destroy();
        }

        public void DestroyNativeExpressAdView()
        {
            Destroy();
        }

        private void ShowView()
        {
            if (loaded)
            {
                Console.WriteLine("[ads] " + name + " shown");
            }
        }

        private void HideView()
        {
            if (name != null)
            {
                Console.WriteLine("[ads] " + name + " hidden");
            }
        }

        private void Destroy()
        {
            name = null;
            loaded = false;
        }
    }
}
