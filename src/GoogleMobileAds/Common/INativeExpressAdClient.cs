namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform-side bridge for a native express ad view. It mirrors the banner client: create the
    /// view, then load, show, hide or destroy it. Load outcomes come back only through OnAdLoaded
    /// or OnAdFailedToLoad.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Results when an ad request succeeds.
        event EventHandler<EventArgs> OnAdLoaded;

        // Results when an ad request fails.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This event is raised when the ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // This event is raised when the ad action will leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a NativeExpressAdView to show NativeExpressAds.
        void CreateNativeExpressAdView(
            string adUnitId, AdSize adSize, AdPosition position);

        // Creates an ad request of the ad to show.
        void LoadAd(AdRequest request);

        // Shows the NativeExpressAdView on the native express ad view.
        void ShowNativeExpressAdView();

        // Hides the NativeExpressAdView on the native express ad view.
        void HideNativeExpressAdView();

        // Destroys the NativeExpressAdView.
        void DestroyNativeExpressAdView();
    }
}
