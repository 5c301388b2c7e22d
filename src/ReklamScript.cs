using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Banner and interstitial ads. Set up in Awake, before the menu canvas's OnEnable shows the
/// banner; nothing is loaded once "noads" is saved as 1, so no ad shows.
/// </summary>
public class ReklamScript : MonoBehaviour
{
    static ReklamScript reklam;
    public string bannerid = "YOUR_BANNER_AD_UNIT_ID";
    public string interstitialid = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    BannerView banner;
    InterstitialAd interstitial;

    void Awake() {
        reklam = this;
        if (PlayerPrefs.GetInt("noads") == 1) {
            return;
        }
        MobileAds.Initialize(initStatus => { });
        banner = new BannerView(bannerid, AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(new AdRequest.Builder().Build());
        RequestInterstitial();
    }

    void RequestInterstitial() {
        interstitial = new InterstitialAd(interstitialid);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    //faydalı
    public static void BannerGoster() {
        if (reklam.banner != null) {
            reklam.banner.Show();
        }
    }

    //faydalı
    public static void BannerGizle() {
        if (reklam.banner != null) {
            reklam.banner.Hide();
        }
    }

    //faydalı
    public static void InsterstitialGoster() {
        if (reklam.interstitial != null && reklam.interstitial.IsLoaded()) {
            reklam.interstitial.Show();
            reklam.RequestInterstitial();
        }
    }
}
