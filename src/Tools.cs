/*
 * Keeps a scene-wide tool bar as a singleton with static accessors. Awake stores the instance and
 * the Viewport/Content root, so every static method depends on it having run. Tools go into empty
 * or new slots, and the tool in use is tracked in usingTool. UseTool animates the tool's image
 * onto a click target, runs a callback, decrements the tool's uses and then destroys or returns
 * the image. Tool names are shown from ReadXml.tipsAll using a language word chosen at Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class Tools : MonoBehaviour
{
    public static Tools instance = null;
    public static Transform ToolRoot;                                               //父物体
    public static Transform usingTool;                                              //正在使用的工具
    public Sprite activingIma;                                                      //使用图片
    public Sprite unactivingIma;                                                    //不使用图片
    public Transform rightTool;                                                     //右侧工具
    public Transform readingGlass;                                                  //放大镜
    int useTimes;
    public Text toolName;
    string language = string.Empty;

    // Use this for initialization
    void Awake()
    {
        instance = this;
        ToolRoot = this.transform.Find("Viewport/Content");             //查找预设体父物体，该物体有Scroll View组件,自已挂载该脚本
    }

    private void Start()
    {
        // The language string is part of the lookup key in ShowToolName, and the English word is
        // used for any language other than Chinese or Japanese.
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            language = "中国";
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            language = "美国";
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            language = "日本";
        }
        else
        {
            language = "美国";
        }
    }

    //初始化工具
    public static void InitTool(string name, string spriteName, ToolType t, int times, string combineName, string readName)
    {
        // A ToolPic is placed into the found slot, giving it the child that the sprite and
        // click-script setup below rely on.
        var tr = instance.GetEmptyGrid();           //查找空的位置
        GameObject g = null;
        if (tr != null)                             //如果找到了空的位置
        {
            g = tr.gameObject;
            Instantiate(Resources.Load<GameObject>("Tools/ToolPic"), g.transform, false);        //实例化预设体
        }
        else                                       //没找到空的
        {
            g = Instantiate(Resources.Load<GameObject>("Tools/Tool"), ToolRoot, false);      //实例化格子
        }

        g.name = name;                               //重命名 
        // The slot's first child must be the picture, since the sprite is set on GetChild(0).
        g.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Tools/" + spriteName);       //将图片给予  tool 子图片
        var clickOnTools = g.GetComponent<ClickOnTools>();                      //获取预制体物体中脚本
        clickOnTools.SetUseTimes(times);
        clickOnTools.combineName = combineName;
        clickOnTools.SetToolType(t);
        clickOnTools.readName = readName;

    }

    //不使用工具，更改其图片
    public static void UnactiveToolsIma()
    {
        if (usingTool != null)
            usingTool.GetComponent<Image>().sprite = instance.unactivingIma;
    }

    //获取使用名
    public static string GetUsingName()
    {
        if (usingTool == null)
            return string.Empty;
        return usingTool.name;
    }

    //取消使用工具
    public void UnUsingTools()
    {
        if (usingTool != null)
        {
            usingTool.GetComponent<Image>().sprite = this.unactivingIma;
            readingGlass.gameObject.SetActive(false);
            usingTool = null;
        }
    }

    //减少工具使用
    public static void DecreaseTool(string _name)
    {
        // Lookup is by the object name that InitTool assigns; an unknown name does nothing.
        var tr = ToolRoot.Find(_name);
        if (tr != null)
        {
            tr.GetComponent<ClickOnTools>().DecreaseUseTims();
        }
    }

    //正在使用的工具的读取命令
    public void ReadTool()
    {
        if (usingTool == null)
            return;
        PanelManager.UnLoadUsingTools(false);          //销毁其他工具
        PanelManager.GetInstance().usingRoot.gameObject.SetActive(true);
        GameObject g = null;
        // Both water tool names load a shared Warters panel, while any other tool loads a panel
        // named after itself.
        if (usingTool.name.Contains("BigWarter") || usingTool.name.Contains("SmallWarter"))
            g = PanelManager.GetInstance().Load("UsingThings", "Warters", PanelManager.GetInstance().usingRoot);
        else
            g = PanelManager.GetInstance().Load("UsingThings", usingTool.name, PanelManager.GetInstance().usingRoot);
        // Old tweens are killed and the scale reset to zero, so each read replays the 0.6-second
        // pop-in from nothing.
        g.transform.DOKill();
        g.SetActive(true);
        g.transform.localScale = Vector3.zero;
        g.transform.DOScale(Vector3.one, 0.6f).SetEase(Ease.OutBack);
    }

    //查找空的格子
    public Transform GetEmptyGrid()
    {
        // A slot counts as empty when it has no children. If none is empty, the root is nudged up
        // by 2 units and a new EmptyTool slot is appended.
        for (int i = 0; i < ToolRoot.childCount; i++)
        {
            Transform tr = ToolRoot.GetChild(i);
            if (tr.childCount == 0)
            {
                return tr;
            }
        }
        ToolRoot.DOKill();
        ToolRoot.DOMoveY(ToolRoot.position.y + 2f, 0.08f);
        return Instantiate(Resources.Load<GameObject>("Tools/EmptyTool"), ToolRoot, false).transform;
    }

    #region UserTool
    public static void UseTool(Transform clickTr, float stayTime, Action ac)
    {
        instance.readingGlass.gameObject.SetActive(false);            //取消放大镜
        instance.readingGlass.SetParent(instance.transform);
        // usingTool is captured in locals because the callbacks run later, when usingTool may have
        // changed.
        Transform rawParent = usingTool;
        var tr = usingTool.GetChild(0);
        Transform toolUsing = usingTool;
        tr.SetParent(PanelManager.panel);//找到该工具的Image图片
        tr.DOMove(clickTr.position, 0.2f).SetEase(Ease.OutQuint).OnKill(() =>    //保持stayTime后消失，在此期间触发使用效果
        {
            // This Z-scale tween serves as a stayTime-second delay before the callback runs.
            tr.DOScaleZ(1, stayTime).OnKill(() =>
           {
               if (ac != null)
                   ac.Invoke();
               toolUsing.GetComponent<ClickOnTools>().DecreaseUseTims();
               Debug.Log(tr.name);
               var clickOnUsingTool = toolUsing.GetComponent<ClickOnTools>();            //获取该工具的脚本
               // When uses drop below one, the image is destroyed; otherwise it returns to its
               // slot at the local origin.
               if (clickOnUsingTool.useTimes < 1)               //销毁该工具
               {
                   Debug.Log("des");
                   Destroy(tr.gameObject);
               }
               else
               {
                   tr.SetParent(rawParent);
                   tr.localPosition = Vector3.zero;
               }
           });
        });
    }
    #endregion

    #region 获取与道具的互动结果
    //展示工具名称
    public void ShowToolName(string _name)
    {
        toolName.DOKill();
        toolName.gameObject.SetActive(true);
        toolName.color = Color.clear;
        // The key joins the level, the tool name and the language word; for example, level 2 and a
        // tool named Key on an English system give "2Key美国".
        toolName.text = ReadXml.tipsAll[GameStart.level + _name + language];
        // The label fades in over 0.6 seconds, then moves to 0.8 alpha over 2 seconds, then hides.
        toolName.DOColor(Color.white, 0.6f).OnKill(() =>
        {
            toolName.DOFade(0.8f, 2f).OnKill(() =>
            {
                toolName.gameObject.SetActive(false);
            });
        });
    }
    #endregion
}
