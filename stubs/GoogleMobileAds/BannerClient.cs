// Stand-in for a platform banner client behind IBannerClient: no ad network here, so the banner
// "loads" at once and showing or hiding it is printed.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public class BannerClient : IBannerClient
    {
        AdPosition position;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y) { }
        public void LoadAd(AdRequest request) { if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); }
        public void ShowBannerView() { Debug.Log("Banner: shown at " + position); }
        public void HideBannerView() { Debug.Log("Banner: hidden"); }
        public void DestroyBannerView() { }
    }
}
