// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized; Show plays the ad
// to the end and reports ShowResult.Finished when it ends, a second later.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;
        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady() { return initialized; }
        public static bool IsReady(string placementId) { return initialized; }
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ads: " + placementId + " plays");
            Engine.After(1f, () => { if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished); });
        }
    }
}
