/*
 * Keeps the ad objects for a run behind a lazily created singleton. intializeAllAds preloads an
 * AppLovin interstitial, requests an AdMob interstitial and loads a bottom banner. It is guarded
 * by GameManager.Instance.isAdInialize, so later calls return at once. visibleAdmob shows that
 * banner only once it exists. Showing either kind of interstitial at once asks for the next one,
 * so a later call can have one ready.
 */
using GoogleMobileAds.Api;

public class adsManager
{
    // PLACEHOLDER AD IDS: PUT THE APP'S OWN ADMOB UNIT IDS HERE
    string bannerId = "ca-app-pub-0000000000000000/0000000000";
    string interstitialId = "ca-app-pub-0000000000000000/0000000001";

    public BannerView bannerView;
    public InterstitialAd interstitial;

    #region SINGLETON PATTERN
    static adsManager instance = null;

    private adsManager()
    {
    }

    public static adsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new adsManager();
            }
            return instance;
        }
    }
    #endregion

    // LOADING ALL ADS ONCE IN A RUN
    public void intializeAllAds()
    {
        if (GameManager.Instance.isAdInialize)
        {
            return;
        }
        // The flag is set before any loading starts, so a second call returns early even if this
        // one fails partway.
        GameManager.Instance.isAdInialize = true;
        AppLovin.PreloadInterstitial(null);
        requestInterstitial();
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    public void visibleAdmob()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }

    public void showAdmobIntertitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        // A new interstitial is requested whether or not one was shown, and it replaces the
        // previous object.
        requestInterstitial();
    }

    public void showAppLovin()
    {
        AppLovin.ShowInterstitial();
        AppLovin.PreloadInterstitial(null);
    }

    void requestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }
}
