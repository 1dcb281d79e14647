/*
 * Gathers the button handlers used across menus and panels, plus static helpers other scripts call
 * to refresh coin counters, open store pages and grant the rating bonus. Every Text named
 * CountText registers itself in GoldTextAll on Start. Each coin change elsewhere calls
 * UpdateGoldText, which rewrites all of them from the Counts pref. Because coins live only in
 * PlayerPrefs, any code that writes Counts needs UpdateGoldText afterwards for the display to
 * match.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


//关于UI控制的处理脚本
public class UIDO : MonoBehaviour
{
    void Start()
    {
        if (this.name == "CountText")
        {
            AddGoldText(transform);
        }
    }
    //关闭提示界面
    public void CloseTips()
    {
        PanelManager.GetInstance().tipsRoot.gameObject.SetActive(false);
    }

    //停止使用
    public void CloseUsing()
    {
        CloseUse();
    }
    /// <summary>
    /// Static so that scripts without a UIDO instance can also stop tool use.
    /// </summary>
    public static void CloseUse()
    {
        Tools.instance.UnUsingTools();
        PanelManager.UnLoadUsingTools(false);
    }

    //转到more game
    public void MoreGame()
    {
        ToMoreGame();
    }
    public static string pjAddress = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_STORE_ID";
    public static string moreGameAddress = "https://itunes.apple.com/cn/developer/example-developer/idYOUR_DEVELOPER_ID";

    public static void ToMoreGame()
    {
        Application.OpenURL(moreGameAddress);
    }
    public static void ToPJ()
    {
        // The 5-coin bonus is paid only while PJSwitch.switchOpen is set and HavePJ is not yet 6.
        // HavePJ is then set and saved even when the switch is off, so a later switch-on pays
        // nothing.
        if (PJSwitch.switchOpen)
        {
            if (PlayerPrefs.GetInt("HavePJ") != 6)
                PlayerPrefs.SetInt("Counts", (PlayerPrefs.GetInt("Counts") + 5));
        }
        Application.OpenURL(pjAddress);
        PlayerPrefs.SetInt("HavePJ", 6);
        if (SaveBuy.instance != null)
            SaveBuy.instance.Save("HavePJ");
        UpdateGoldText();
    }
    //前往评价
    public void PJ()
    {
        ToPJ();
    }


    //返回上一界面
    public void BackToMain(bool destory)
    {
        PanelManager.UnLoadScenes(destory);
        SoundsManager.PlaySound_Back();
    }

    //关闭自己
    public void CloseMyself()
    {
        Destroy(this.gameObject);
    }

    //收集所在界面的UI显示数字Text
    public static List<Text> GoldTextAll = new List<Text>();
    /// <summary>
    /// Nothing removes entries, so counters from earlier scenes stay in the list, and
    /// UpdateGoldText skips them once destroyed.
    /// </summary>
    public static void AddGoldText(Transform t)
    {
        GoldTextAll.Add(t.GetComponent<Text>());
		UpdateGoldText();
    }
    //更新界面上的UI显示数字Text
    public static void UpdateGoldText()
	{
		foreach(Text t in GoldTextAll){
			if(t.IsDestroyed()||t==null){
				continue;
			}else{
				//第一次添加时如果数量改变，会导致foreach中要改变内容，错误，所以使用destroy判断和转成null两种方式同时判断实时更新Text
				t.text = "X"+PlayerPrefs.GetInt("Counts");
			}	
		}
	}

    //转到界面选择
    public void BackToMenu()
    {
        SceneManager.LoadScene(0);
    }


    //显示go，并对其子物体（没有子物体时对其本身）做缩放弹出动画
    public void ShowByScale(GameObject go)
    {
        SoundsManager.PlaySound_OpenTool();
        go.SetActive(true);
        // The root's own scale is left untouched when it has children, so only its contents pop
        // in.
        if (go.transform.childCount > 0)
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Transform child = go.transform.GetChild(i);
                child.localScale = Vector3.zero;
                child.DOScale(1, 0.6f).SetEase(Ease.OutBack);
            }
        }
        else
        {
            go.transform.localScale = Vector3.zero;
            go.transform.DOScale(1, 0.6f).SetEase(Ease.OutBack);
        }
    }

    //参数为应该关闭物体的父层数
    public void CloseParent(int parent)
    {
        SoundsManager.PLaySound_Bubble();
        // Values outside 0 to 4 do nothing; for example, 2 hides the grandparent.
        switch (parent)
        {
            case 0: transform.gameObject.SetActive(false); break;
            case 1: transform.parent.gameObject.SetActive(false); break;
            case 2: transform.parent.parent.gameObject.SetActive(false); break;
            case 3: transform.parent.parent.parent.gameObject.SetActive(false); break;
            case 4: transform.parent.parent.parent.parent.gameObject.SetActive(false); break;
        }
    }

    //进入关卡
    public void PlayGame(int level)
    {
        Menu.PlayGame(level);
    }

    //清除数据
    public void ClearData()
    {
        // Purchases and the coin count are read before DeleteAll wipes every pref, then written
        // back, with each bought key set to 6. With 30 coins and one bought hint, only those two
        // values and the cleared steps remain.
        string[] boughtKeys = SaveBuy.instance.GetBuys();
        int count = PlayerPrefs.GetInt("Counts");
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Counts", count);
        Steps.ClearSteps();

        foreach (string key in boughtKeys)
        {
            Debug.Log(key);
            PlayerPrefs.SetInt(key, 6);
        }
        // Scene 0 is reloaded only from other scenes, so their screens rebuild from the cleared
        // prefs.
        if (SceneManager.GetActiveScene().buildIndex != 0)
        {
            SceneManager.LoadScene(0);
        }
    }

    //清除数据提示界面
    public void ShowClearDataPanel()
    {
        // The panel is parented under /Canvas/Panel with local layout kept, so that path must
        // exist in the current scene.
        GameObject go = Instantiate(Resources.Load<GameObject>("ClearDataPanel"), GameObject.Find("/Canvas/Panel").transform, false);
        go.transform.localScale = Vector3.zero;
        go.transform.DOScale(1, 0.2f).SetEase(Ease.OutBack);
    }

    //按钮点击直接观看
    public void WatchUnityAD()
    {
        // The argument 2 selects UnityAD's small-reward handler.
        UnityAD.instance.ShowRewardedAd(2);
    }

    //按钮点击了解更多
    public void ShowAboutMe()
    {
        Creator.New("AboutMe");
    }

	//游戏成功之后的按钮进入下一关
	public void NextLevel(){
		// The finished level is marked and the next one stored as GameStart before it loads.
		PlayerPrefs.SetInt("Level"+GameStart.level,6);
		PlayerPrefs.SetInt("GameStart",GameStart.level+1);
		PlayGame(GameStart.level+1);
	}

	//退出游戏
	public void ExitGame(){
		Application.Quit();
	}

}
