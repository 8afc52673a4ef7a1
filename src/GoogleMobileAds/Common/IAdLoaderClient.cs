/*
 * Defines the contract for an ad loader: LoadAd starts a request, and the result arrives through
 * either the failure event or the custom native template loaded event.
 */
namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    public interface IAdLoaderClient
    {
        // AdFailedToReceive callback
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Custom:HasContent callback
        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        // LoadAd method.
        void LoadAd(AdRequest request);
    }
}
