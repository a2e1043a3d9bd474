// Stand-in for Google Mobile Ads (namespace GoogleMobileAds.Api).
// No ad is fetched: LoadAd raises OnAdLoaded at once, and showing, hiding or destroying
// a banner or an interstitial prints a line instead of drawing anything; a shown interstitial
// is closed at once.

using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();

        private AdSize()
        {
        }
    }

    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdFailedToLoadEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        // Never raised here: no ad fails, is opened or is clicked.
#pragma warning disable 0067
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore 0067

        public BannerView(string unitId, AdSize size, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public void Show()
        {
            UnityEngine.Debug.Log("Banner shown");
        }

        public void Hide()
        {
            UnityEngine.Debug.Log("Banner hidden");
        }

        public void Destroy()
        {
            UnityEngine.Debug.Log("Banner destroyed");
        }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        // Never raised here: no ad fails or is clicked.
#pragma warning disable 0067
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore 0067

        private bool loaded;

        public InterstitialAd(string unitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // An interstitial is shown once, and closed at once; it needs a new load to be shown again.
        public void Show()
        {
            UnityEngine.Debug.Log("Interstitial shown");
            loaded = false;
            if (OnAdOpening != null)
            {
                OnAdOpening(this, EventArgs.Empty);
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            UnityEngine.Debug.Log("Interstitial destroyed");
        }
    }
}
