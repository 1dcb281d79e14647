/*
 * Consumes tools from usingToolNames, one per click. Each matching click uses up one use of the
 * held tool, applies the entries at the matched position in the parallel open and close lists, and
 * counts remainTimes down. When it reaches zero, it adds the step, applies the final lists and
 * destroys itself. Progress is kept in PlayerPrefs under keys built from the object's name, and
 * GameSave records every scene change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class PutPicsWithTools : MonoBehaviour,IPointerClickHandler
{
    [Header("循环使用的工具列表")]

    public List<string> usingToolNames;

    public string step_Add;

    [Header("一个一个显示或隐藏物体(数量和工具数量一致)")]

    public List<GameObject> openTars;

    public List<GameObject> closeTars;
    /// <summary>
    /// 用完工具后，再显示的图片
    /// </summary>
    public List<GameObject> finalOpenTars;

    /// <summary>
    /// 用完工具后，再隐藏的图片
    /// </summary>
    public List<GameObject> finalCloseTars;

    public string sceneName;

    public List<string> openTarsPaths;

    public List<string> closeTarsPaths;

    /// <summary>
    /// 用完工具后，再显示的图片
    /// </summary>
    public List<string> finalOpenTarsPaths;

    /// <summary>
    /// 用完工具后，再隐藏的图片
    /// </summary>
    public List<string> finalCloseTarsPaths;

    public bool NotFade = false;

    /// <summary>
    /// True keeps index between clicks, so tools must be used in list order: with ["key","key"],
    /// the first click matches entry 0 and the second matches entry 1. False resets index to 0, so
    /// each click matches the first listed occurrence, and entry 0 is applied both times.
    /// </summary>
    public bool SameTool;

    public float fadeTime = 0.6f;

    /// <summary>
    /// Counts matching uses left. It starts at the list length and reaches zero after one matching
    /// click per listed tool.
    /// </summary>
    int remainTimes;

    int index;

    void Start()
    {
        remainTimes = usingToolNames.Count;
        // The keys use only the object name, so objects sharing a name share their saved progress.
        index = PlayerPrefs.GetInt(this.name + "index");

        // A stored 0 cannot be told apart from a missing key, so the count then falls back to the
        // list length.
        if (PlayerPrefs.GetInt(this.name + "remainTimes") != 0)
        {
            remainTimes = PlayerPrefs.GetInt(this.name + "remainTimes");
        }
    }

    //当点击后执行
    public void OnPointerClick(PointerEventData eventData)
    {
        if(!SameTool)
        {
            index = 0;
        }
        
        //遍历工具
        for (int i = index; i < usingToolNames.Count; i++)
        {
            if (string.Equals(Tools.GetUsingName(), usingToolNames[i]))
            {
                index++;
                PlayerPrefs.SetInt(this.name + "index", index);

                // Uses up one use of the tool currently held.
                Tools.usingTool.GetComponent<ClickOnTools>().DecreaseUseTims();
                
                //如果使用的工具对应着额外的物体
                if (openTars.Count> i)//使用工具后，不使用工具物品消失显示
                {
                    // Lists shorter than usingToolNames are simply skipped for the positions they
                    // lack.
                    openTars[i].SetActive(true);

                    GameSave.instance.SaveOpenPath(GameSave.GetEntirePath(openTars[i].transform));
                    if(!NotFade)
                    {
                        openTars[i].GetComponent<Image>().DOFade(1, fadeTime);
                    }    
                }

                if (closeTars.Count > i)//使用工具后，不使用工具物品消失显示
                {
                    Destroy(closeTars[i]);
                    // The path is read after Destroy, which works because the destruction is
                    // deferred to the end of the frame.
                    GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(closeTars[i].transform));
                }

                if (!string.IsNullOrEmpty(sceneName))//使用工具后，场景物品消失显示
                {
                    if (openTarsPaths.Count > i)
                    {
                        // Scene paths are found under the sceneName child of mainRoot and saved
                        // with a "Mains/" prefix. Find is used without a null check.
                        PanelManager.mainRoot.Find(sceneName + "/" + openTarsPaths[i]).gameObject.SetActive(true);
                        GameSave.instance.SaveOpenPath("Mains/" + sceneName + "/" + openTarsPaths[i]);
                    }

                    if (closeTarsPaths.Count > i)
                    {
                        Destroy(PanelManager.mainRoot.Find(sceneName + "/" + closeTarsPaths[i]).gameObject);
                        GameSave.instance.SaveDeletePath("Mains/" + sceneName + "/" + closeTarsPaths[i]);
                    }
                }

                remainTimes--;

                PlayerPrefs.SetInt(this.name + "remainTimes", remainTimes);

                //除去所有工具后关闭物体显现完成步骤，比如开门
                if (remainTimes < 1)
                {
                    // Completion adds the step first, then applies finalOpen and finalClose for
                    // live objects and for scene paths.
                    if(!string.IsNullOrEmpty(step_Add))
                    {
                        Steps.AddStep(step_Add);
                    }
                    
                    if (finalOpenTars.Count > 0)
                    {
                        for (int j = 0; j < finalOpenTars.Count; j++)
                        {
                            finalOpenTars[j].SetActive(true);
                            GameSave.instance.SaveOpenPath(GameSave.GetEntirePath(finalOpenTars[j].transform));
                        }
                    }

                    if (finalCloseTars.Count > 0)
                    {
                        for (int j = 0; j < finalCloseTars.Count; j++)
                        {
                            Destroy(finalCloseTars[j]);
                            GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(finalCloseTars[j].transform));
                        }
                    }

                    if (!string.IsNullOrEmpty(sceneName))
                    {
                        if (finalOpenTarsPaths.Count > 0)
                        {
                            for (int j = 0; j < finalOpenTarsPaths.Count; j++)
                            {
                                PanelManager.mainRoot.Find(sceneName + "/" + finalOpenTarsPaths[j]).gameObject.SetActive(true);
                                GameSave.instance.SaveOpenPath("Mains/" + sceneName + "/" + finalOpenTarsPaths[j]);
                            }
                        }

                        if (finalCloseTarsPaths.Count > 0)
                        {
                            for (int j = 0; j < finalCloseTarsPaths.Count; j++)
                            {
                                Destroy(PanelManager.mainRoot.Find(sceneName + "/" + finalCloseTarsPaths[j]).gameObject);
                                GameSave.instance.SaveDeletePath("Mains/" + sceneName + "/" + finalCloseTarsPaths[j]);
                            }
                        }
                    }

                    Destroy(gameObject);
                    // The deletion of this object is saved through the transform overload of
                    // SaveDeletePath.
                    GameSave.instance.SaveDeletePath(transform);
                }
                // Only one list entry is handled per click, even when the held tool appears more
                // than once.
                break;
            }
        }

        // The tool list is saved on every click, whether or not a tool matched.
        GameSave.instance.SaveTools();
    }
}
