/*
 * Starts the Google Mobile Ads SDK on Android through Unity's Java bridge. Initialize gets the
 * current activity from the Unity player class and passes it, with the app id, to the static
 * initialize method of the Java MobileAds class.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    public class MobileAdsClient : IMobileAdsClient
    {
        /// <summary>
        /// Created when the class is first used; the private constructor leaves Instance as the
        /// only way to get a client.
        /// </summary>
        private static readonly MobileAdsClient instance = new MobileAdsClient();

        private MobileAdsClient()
        {
        }

        public static MobileAdsClient Instance
        {
            get
            {
                return instance;
            }
        }

        public void Initialize(string appId)
        {
            UnityEngine.AndroidJavaClass unityPlayer = new UnityEngine.AndroidJavaClass(
                    "com.unity3d.player.UnityPlayer");
            UnityEngine.AndroidJavaObject currentActivity = unityPlayer.GetStatic<UnityEngine.AndroidJavaObject>(
                    "currentActivity");
            UnityEngine.AndroidJavaClass mobileAds = new UnityEngine.AndroidJavaClass(
                "com.google.android.gms.ads.MobileAds");
            mobileAds.CallStatic("initialize", currentActivity, appId);
        }
    }
}
