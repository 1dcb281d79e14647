/*
 * Wraps Unity Ads for rewarded video. The first instance becomes a persistent singleton,
 * initializes the SDK, and refreshes the static adReady flag every 5 seconds for buttons to poll.
 * ShowRewardedAd counts views in the WatchTimes pref and picks a result handler by its argument.
 * Finished views add coins to Counts, restart ADS.instance.timePass and refresh the counter texts.
 * WatchUnityAD instead runs a caller's action on completion.
 */
using UnityEngine;
using UnityEngine.Advertisements;

//unityAD
public class UnityAD : MonoBehaviour
{
    public static bool adReady;
    public static UnityAD instance;
    void Start()
    {
        // Later copies return before DontDestroyOnLoad and initialization, so only the first
        // instance survives scene loads and polls readiness.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            return;
        }
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        InvokeRepeating("CheckIsReady", 1, 5);
    }
    void CheckIsReady()
    {
        adReady = Advertisement.IsReady();
    }
    public static void WatchUnityAD(System.Action ac)
    {
        // Does nothing, and never calls ac, when no ad is ready or the view ends without
        // finishing.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result == ShowResult.Finished)    //观看完成
                    {
                        ac();
                    }
                }
            };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    public void ShowRewardedAd(int counts)
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The value 2 uses the smaller-reward handler; any other value uses the doubled one.
            if (counts == 2)
            {
                var options = new ShowOptions
                {
                    resultCallback = HandleShowResult
                };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                var options = new ShowOptions
                {
                    resultCallback = HandleShowResult3
                };
                Advertisement.Show("rewardedVideo", options);
            }
            // WatchTimes is counted as the ad starts, before its result arrives, so the handlers
            // see a count that includes the current view: the first view reads 1.
            if (PlayerPrefs.GetInt("WatchTimes") != 0)
            {
                PlayerPrefs.SetInt("WatchTimes", (PlayerPrefs.GetInt("WatchTimes") + 1));
            }
            else
            {
                PlayerPrefs.SetInt("WatchTimes", 1);
            }
            Debug.Log(PlayerPrefs.GetInt("WatchTimes"));

        }
    }
    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)    //观看完成
        {
            Debug.Log("The ad was successfully shown.");
            // The first two finished views pay a flat 2 coins; from the third view on, the reward
            // is 1 to 3 at random.
            if (PlayerPrefs.GetInt("WatchTimes") > 2)
            {
                PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + GetRandomInt());
            }
            else
            {
                PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 2);
            }
            if (ADS.instance != null)
            {
                ADS.instance.timePass = (int)Time.time;  //看完视频广告再重新计时
            }
            UIDO.UpdateGoldText();
            PlayerPrefs.SetInt("WatchAD", 6);
            SaveBuy.instance.Save("WatchAD");
        }
    }
    private void HandleShowResult3(ShowResult result)
    {
        if (result == ShowResult.Finished)    //观看完成
        {
            Debug.Log("The ad was successfully shown.");
            // The threshold here is 2, so the second view already pays random coins doubled (2, 4
            // or 6), while the first pays a flat 4.
            if (PlayerPrefs.GetInt("WatchTimes") >= 2)
            {
                PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + GetRandomInt() * 2);
            }
            else
            {
                PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 4);
            }
            if (ADS.instance != null)
            {
                ADS.instance.timePass = (int)Time.time;  //看完视频广告再重新计时
            }
            UIDO.UpdateGoldText();
            PlayerPrefs.SetInt("WatchAD", 6);
        }
    }
    private int GetRandomInt()
    {
        System.Random rnd = new System.Random();
        // Next(1, 11) yields 1 to 10: 1 to 5 give 1 coin (50%), 6 to 7 give 2 (20%), and 8 to 10
        // give 3 (30%).
        int roll = rnd.Next(1, 11);  
        int getGoldCount = 2;
        if (roll <= 5)
        {
            getGoldCount = 1;
        }
        else if (roll > 5 && roll < 8)
        {
            getGoldCount = 2;
        }
        else
        {
            getGoldCount = 3;
        }
        return getGoldCount;
    }

}
