/*
 * Internal contract for a platform banner. It is created at a preset AdPosition or at x/y
 * coordinates, loads an AdRequest, and can be shown, hidden or destroyed. Its lifecycle is
 * reported through events for load, load failure, open, close and leaving the application.
 */
using System;

namespace GoogleMobileAds.Common
{
    using Api;

    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
