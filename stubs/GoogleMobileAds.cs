// Stand-in for the AdMob SDK: no ad network can be reached here, so no interstitial ever loads.
// Only a test's own call sets InterstitialAd.loaded.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        TopRight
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
        /// <summary>
        /// The banners made and not yet destroyed.
        /// </summary>
        public static int live;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            live++;
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Destroy()
        {
            live--;
        }
    }

    public class InterstitialAd
    {
        public static bool loaded;
        string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("AdMob: show interstitial " + adUnitId);
        }

        public void Destroy()
        {
        }
    }
}
