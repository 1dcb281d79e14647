/*
 * Shows and hides a reward panel under the shop root. The panel is built once from a loaded
 * prefab, its buttons are wired then, and each later show replays a scale-in tween and refreshes
 * its texts. Two video buttons request a rewarded ad with counts 2 or 3. The second button is
 * hidden after use, and a timestamp stored in PlayerPrefs keeps it hidden until 15 minutes have
 * passed. The tr field is shared across methods and is set only in ShowCreateGoldPanel, so that
 * method must run before the click handlers or CloseGoldPanel use it.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class GetCreateGold : MonoBehaviour
{
    Transform tr;
    Transform btn_videoPlayOut;

    public void ShowCreateGoldPanel()
    {
        Debug.Log("c");
        SoundsManager.PlaySound_OpenTool();
        UIDO.UpdateGoldText();
        PanelManager.GetInstance().shopRoot.gameObject.SetActive(true);
        // The lookup by name means the panel is created and its listeners added only the first
        // time; later calls reuse the existing instance, so listeners do not stack.
        tr = PanelManager.GetInstance().shopRoot.Find("CreateGoldPanel");
        if (tr == null)
        {
            GameObject obj = PanelManager.GetInstance().Load(string.Empty, "CreateGoldPanel", PanelManager.GetInstance().shopRoot);
             tr = obj.transform;
            countText = tr.Find("Getting/Count").GetComponent<Text>();
            countText.text = "2";
            UpdateCountText();
            tr.Find("Video").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClickWatchVedio(2);
            });
            tr.Find("Video2").GetComponent<Button>().onClick.AddListener(() =>
            {
                ClickWatchVedio(3);
            });
            tr.Find("Video2").gameObject.SetActive(false);
            tr.Find("PJ").GetComponent<Button>().onClick.AddListener(() =>
            {
                UIDO.ToPJ();
                // Storing 6 and destroying the button keeps it from returning, since the later
                // block is skipped once Find returns null.
                PlayerPrefs.SetInt("PJ", 6);
                Destroy(tr.Find("PJ").gameObject);
            });
            tr.Find("PJ").gameObject.SetActive(false);
            tr.Find("Panel/Close").GetComponent<Button>().onClick.AddListener(() =>
            {
                CloseGoldPanel();
            });


        }
        tr.gameObject.SetActive(true);
        // Resetting to zero scale before the tween makes each opening grow from nothing.
        tr.localScale = Vector3.zero;
        tr.DOScale(1, 0.8f).SetEase(Ease.OutBack);
        UpdateExplainText();
        if (tr.Find("PJ") != null)
        {
            Text text = tr.Find("PJ/Text").GetComponent<Text>();
            text.font = Resources.Load<Font>("AaWanWan");
            if (PJSwitch.switchOpen)
            {
                text.text = Language.PJToGetCoins();
            }
            else
            {
                text.text = Language.PJToIfYouLike();
            }
            // PlayerPrefs.GetInt returns 0 for a missing key, so the button shows until the stored
            // value becomes 6.
            if (!tr.Find("PJ").gameObject.activeInHierarchy && PlayerPrefs.GetInt("PJ") != 6)
            {
                tr.Find("PJ").gameObject.SetActive(true);
            }
        }
        if (!tr.Find("Video2").gameObject.activeInHierarchy)
        {
            // With no stored time, the button shows whenever the switch is open; otherwise it
            // needs the switch open and more than 15 minutes since the stored time, e.g. a stored
            // 10:00 shows it only after 10:15.
            if (String.IsNullOrEmpty(PlayerPrefs.GetString("WatchTime")) && PJSwitch.switchOpen)
            {
                tr.Find("Video2").gameObject.SetActive(true);
            }
            else if (!String.IsNullOrEmpty(PlayerPrefs.GetString("WatchTime")))
            {
                if (DateTime.Now > Convert.ToDateTime(PlayerPrefs.GetString("WatchTime")).AddMinutes(15) && PJSwitch.switchOpen)
                {
                    tr.Find("Video2").gameObject.SetActive(true);
                }
            }
        }
    }

    void ClickWatchVedio(int counts)
    {
        SoundsManager.PLaySound_Bubble();
        // When no ad is ready the click only plays the sound, so no timestamp is saved and the
        // count text is untouched.
        if (!UnityAD.adReady)
        {
            return;
        }
        UnityAD.instance.ShowRewardedAd(counts);
        if (counts == 3)
        {
            tr.Find("Video2").gameObject.SetActive(false);
            // Written in the current culture's default format and read back with
            // Convert.ToDateTime when the panel is shown.
            PlayerPrefs.SetString("WatchTime", DateTime.Now.ToString());
        }
       
        UpdateCountText();
    }

    void CloseGoldPanel()
    {

        // The shop root and panel are deactivated only after the 0.5 second shrink completes,
        // while the gold text updates at once.
        tr.DOScale(0, 0.5f).OnComplete(() =>
        {
            PanelManager.GetInstance().shopRoot.gameObject.SetActive(false);
            tr.gameObject.SetActive(false);

        }).SetEase(Ease.InBack);
        UIDO.UpdateGoldText();
        Debug.Log("close");
    }

    void UpdateExplainText()
    {
        if (UnityAD.adReady)
        {
            tr.Find("Explain/Text").GetComponent<Text>().text = Language.GetEachTipsText();
        }
        else
        {
            tr.Find("Explain/Text").GetComponent<Text>().text = Language.ADNotReady();
        }
    }

    /// <summary>
    /// Assigned only when the panel is first built in ShowCreateGoldPanel.
    /// </summary>
    Text countText;
    public void UpdateCountText()
    {
        // Shows "2" until the stored WatchTimes reaches 2, then "?"; this class reads that key but
        // never writes it.
        if (PlayerPrefs.GetInt("WatchTimes") >= 2)
        {
            countText.text = "?";
        }
        else
        {
            countText.text = "2";
        }
    }
    
}
