/*
 * Internal contract: load an AdRequest, then report failure or a loaded custom native template ad
 * through events.
 */
using System;

namespace GoogleMobileAds.Common
{
    using Api;

    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
