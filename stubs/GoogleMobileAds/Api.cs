// Stand-in for the mobile ad service (GoogleMobileAds.Api): no ads are fetched; each one reports a line instead.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>
        /// Does nothing here, unlike the SDK, which starts itself up.
        /// </summary>
        public static void Initialize(string appId)
        {
        }
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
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

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[ad] banner");
        }

        public void Destroy()
        {
            Console.WriteLine("[ad] banner removed");
        }
    }

    /// <summary>
    /// Loaded once LoadAd is called; Show closes it at once.
    /// </summary>
    public class InterstitialAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("[ad] interstitial");
            loaded = false;
            // OnAdClosed is raised at once, inside Show; the real ad raises it only after the user
            // closes it.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
        }
    }
}
