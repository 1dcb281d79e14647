/*
 * Single entry point that initializes the ads SDK with an app id.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }
}
