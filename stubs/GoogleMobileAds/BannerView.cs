// Stand-in for the Google Mobile Ads plugin's banner API: no network and no ad. LoadAd raises
// OnAdLoaded at once with the banner shown; Show and Hide only change IsShown.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public event EventHandler<EventArgs> OnAdLoaded;

        public bool IsShown { get; private set; }

        public void LoadAd(AdRequest request)
        {
            IsShown = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show() => IsShown = true;

        public void Hide() => IsShown = false;
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;

            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
