namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform-side banner bridge. A view is created with CreateBannerView before loading. Load
    /// results come back only through OnAdLoaded or OnAdFailedToLoad.
    /// </summary>
    internal interface IBannerClient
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

        // Create a banner ad view
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a banner ad.
        void LoadAd(AdRequest request);

        // Shows the banner ad on the banner view.
        void ShowBannerView();

        // Hides the banner ad on the banner view.
        void HideBannerView();

        // Destroys an ad view.
        void DestroyBannerView();
    }
}
