// Stand-in for the Google Mobile Ads (AdMob) Unity plug-in: no ads are fetched; a banner and an
// interstitial only record that they were loaded and shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        public bool isLoaded, isShown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { isLoaded = true; }

        public void Show()
        {
            isShown = true;
            Debug.Log("[AdMob] banner shown");
        }
    }

    public class InterstitialAd
    {
        public bool isShown;
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            isShown = true;
            Debug.Log("[AdMob] interstitial shown");
        }
    }
}
