/*
 * Kinds of native ad; CustomTemplate is the only value defined.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0,
    }
}
