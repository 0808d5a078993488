namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // The ad loader client interface.
    internal interface IAdLoaderClient
    {
        // Occurs when an ad loader failed to loads an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when a custom native template ad is loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad.
        void LoadAd(AdRequest request);
    }
}
