// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), not the ad service: no real ad is
// served. Ads load at once; a banner or an interstitial shows only once loaded, and what shows
// and hides is printed. ServerSideVerificationOptions is the project's own file, in src/.
using System;

namespace GoogleMobileAds.Api
{
    public class InitializationStatus { }

    public static class MobileAds
    {
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            Console.WriteLine("ads: initialised");
            initCompleteAction(new InitializationStatus());
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class BannerView
    {
        readonly string adUnitId;
        bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public void Show()
        {
            if (loaded)
                Console.WriteLine("ads: banner " + adUnitId + " shown");
        }

        public void Hide() => Console.WriteLine("ads: banner " + adUnitId + " hidden");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
                Console.WriteLine("ads: interstitial " + adUnitId + " shown");
            loaded = false;
        }
    }
}
