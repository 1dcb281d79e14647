using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

//底部横幅广告
public class ADS : MonoBehaviour
{
    public static ADS instance;

    /// <summary>
    /// UnityAD writes Time.time here when a rewarded video ends.
    /// </summary>
    public int timePass;

    private IBannerClient banner;

    void Start()
    {
        // Kept across scenes as UnityAD keeps itself: later copies stay idle.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            return;
        }
        DontDestroyOnLoad(gameObject);
        if (PlayerPrefs.GetInt("ADS") == 6)
        {
            return;
        }
        GoogleMobileAds.Android.MobileAdsClient.Instance.Initialize("YOUR_ADMOB_APP_ID");
        banner = new BannerClient();
        banner.CreateBannerView("YOUR_ADMOB_BANNER_ID", AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(new AdRequest());
        banner.ShowBannerView();
    }

    public void HideBanner()
    {
        if (banner != null)
        {
            banner.HideBannerView();
        }
    }
}
