/*
 * Handles a click that may need steps and a held tool, then records every resulting show, hide and
 * delete in GameSave up front. After that, FirstFade runs, either directly or as the callback of
 * Tools.UseTool when a tool is required. FirstFade fades showTars in and hideTars out. Their tween
 * callbacks call FinalFade, which runs once (guarded by hasWork) to reveal finalShowTars and fade
 * finalHideTars, and finally removes hideTars. The destory flag chooses Destroy over
 * SetActive(false) everywhere, and save controls whether the scene-path changes and list states
 * are recorded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 点击时启动工具当前协程或显示指定物体
/// </summary>
public class Put : MonoBehaviour, IPointerClickHandler
{
    public List<string> step_Need;

    public string usingName;

    /// <summary>
    /// When non-empty, this list is checked and usingName is ignored. Holding any one listed tool
    /// is enough.
    /// </summary>
    public List<string> usingNames;

    public string step_Add;

    /// <summary>
    /// 使用工具后显示的物体
    /// </summary>
    public List<GameObject> showTars;

    /// <summary>
    /// 使用工具后隐藏的物体
    /// </summary>
    public List<GameObject> hideTars;

    /// <summary>
    /// 最终显示的物体
    /// </summary>
    public List<GameObject> finalShowTars;

    /// <summary>
    /// 最终隐藏的物体
    /// </summary>
    public List<GameObject> finalHideTars;

    /// <summary>
    /// The duration of every fade in and out in this component.
    /// </summary>
    public float showTime = 1;

    public string sceneName = string.Empty;

    public string DestoryToolName = string.Empty;

    public List<string> showPaths;

    public List<string> hidePaths;

    /// <summary>
    /// These paths are only written to the save, as given, without touching live objects or adding
    /// a prefix.
    /// </summary>
    public List<string> showOtherPath ;

    public List<string> hideOtherPath ;

    /// <summary>
    /// Disables the image raycast after a successful use, so later clicks no longer reach this
    /// handler.
    /// </summary>
    public bool onlyOnce = true;

    /// <summary>
    /// 显示后再隐藏
    /// </summary>
    public bool willDisappear;

    /// <summary>
    /// FinalFade can be called from several tween callbacks; this flag lets only the first call
    /// act.
    /// </summary>
    bool hasWork;

    public bool save = true;

    public bool destory = false;

    /// <summary>
    /// 点击时执行
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        // The sound plays before any check, so rejected clicks also make it.
        SoundsManager.PlaySound_PutOrDoor();

        if (step_Need.Count > 0)//需要特定的步骤
        {
            if (!Steps.CheckStep(step_Need))
            {
                Debug.Log("Step not finish");
                return;
            }
        }

        // index counts mismatches and the click is rejected once every entry has failed. With
        // ["a","b"] and "c" held, index reaches 2 and the click returns. Holding "b", index is 1
        // at the second entry, which then matches and breaks.
        if (usingNames.Count > 0)
        {
            string thisName = Tools.GetUsingName();//检查使用的工具是否正确
            int index = 0;
            foreach (var item in usingNames)
            {
                if (thisName == item)
                {
                    break;
                }

                index++;
                if (index >= usingNames.Count)
                {
                    return;
                }
            }////使用工具不正确直接返回
        }
        else if (!string.IsNullOrEmpty(usingName))
        {
            if (Tools.GetUsingName() != usingName)//检查使用的工具是否正确
            {
                Debug.Log("NameWrong");
                return;
            }
        }

        if(onlyOnce)
        {
            GetComponent<Image>().raycastTarget = false;
        }

        if (!string.IsNullOrEmpty(step_Add))
        {
            Steps.AddStep(step_Add);
        }

        if(showOtherPath.Count>0)
        {
            foreach (var item in showOtherPath)
            {
                GameSave.instance.SaveOpenPath(item);
            }
        }

        if (hideOtherPath.Count > 0)
        {
            foreach (var item in hideOtherPath)
            {
                GameSave.instance.SaveSetFalse(item);
            }
        }

        // Paths are found under the sceneName child of mainRoot and saved with a "Mains/" prefix.
        // The Find result is used without a null check, so each path must exist.
        if (!string.IsNullOrEmpty(sceneName))
        {
            if (showPaths.Count > 0)
            {
                foreach (var item in showPaths)
                {
                    Transform tr = PanelManager.mainRoot.Find(sceneName + "/" + item);
                    tr.gameObject.SetActive(true);
                    if (save)
                    {
                        GameSave.instance.SaveOpenPath("Mains/" + sceneName + "/" + item);
                    }
                }
            }

            if (hidePaths.Count > 0)
            {
                foreach (var item in hidePaths)
                {
                    if (destory)
                    {
                        Destroy(PanelManager.mainRoot.Find(sceneName + "/" + item).gameObject);
                        if (save)
                        {
                            GameSave.instance.SaveDeletePath("Mains/" + sceneName + "/" + item);
                        }
                    }
                    else
                    {
                        PanelManager.mainRoot.Find(sceneName + "/" + item).gameObject.SetActive(false);
                        if (save)
                        {
                            GameSave.instance.SaveSetFalse("Mains/" + sceneName + "/" + item);
                        }
                    }
                }
            }
        }

        // The end state is saved now, before any animation runs. When willDisappear is set,
        // showTars are left out because they will be destroyed.
        if (save)
        {
            if (!willDisappear)
            {
                foreach (var item in showTars)
                {
                    if (item != null)
                    {
                        GameSave.instance.SaveOpenPath(GameSave.GetEntirePath(item.transform));
                    }
                }
            }

            foreach (var item in hideTars)
            {
                if (item != null)
                {
                    if (destory)
                    {
                        GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(item.transform));
                    }
                    else
                    {
                        GameSave.instance.SaveSetFalse(GameSave.GetEntirePath(item.transform));
                    }
                }
            }

            foreach (var item in finalShowTars)
            {
                if (item != null)
                {
                    GameSave.instance.SaveOpenPath(GameSave.GetEntirePath(item.transform));
                }
            }

            foreach (var item in finalHideTars)
            {
                if (item != null)
                {
                    if (destory)
                    {
                        GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(item.transform));
                    }
                    else
                    {
                        GameSave.instance.SaveSetFalse(GameSave.GetEntirePath(item.transform));
                    }
                }
            }
        }

        // When a tool is required, the tool animation runs first and FirstFade is its callback.
        // Otherwise the fades start right away.
        if (!string.IsNullOrEmpty(usingName) || usingNames.Count>0)
        {
            Tools.UseTool(this.transform, 0.01f, FirstFade);
        }
        else
        {
            FirstFade();
        }

        if (!string.IsNullOrEmpty(DestoryToolName))
        {
            // Looked up by name under Tools.ToolRoot and destroyed without a null check.
            Destroy(Tools.ToolRoot.Find(DestoryToolName).gameObject);
        }
    }

    /// <summary>
    /// Objects without an Image get no fade. Shown non-image objects are only activated, and hidden
    /// non-image objects are switched off at once when there are no final lists.
    /// </summary>
    void FirstFade()
    {
        if (showTars.Count > 0)
        {
            foreach (var item in showTars)
            {
                if (item != null)
                {
                    //若为空则无展示效果
                    item.SetActive(true);
                    Image imaShow = item.GetComponent<Image>();

                    if (imaShow != null)
                    {
                        // A clickable image is blocked during its fade-in and re-enabled
                        // afterwards. In this branch FinalFade runs before the optional fade-out;
                        // in the else branch it runs after starting it.
                        if(imaShow.raycastTarget)
                        {
                            imaShow.raycastTarget = false;
                            imaShow.DOFade(1, showTime).OnKill(() => {imaShow.raycastTarget = true; FinalFade();
                                if (willDisappear)
                                {
                                    imaShow.DOFade(0, showTime).OnKill(() => { Destroy(imaShow.gameObject)  ;});
                                }

                                GameSave.instance.SaveTools();
                            });
                        }    
                        else
                        {
                            imaShow.DOFade(1, showTime).OnKill(() => {
                                if (willDisappear)
                                {
                                    imaShow.DOFade(0, showTime).OnKill(() => { Destroy(imaShow.gameObject); });
                                }
                                FinalFade();

                                GameSave.instance.SaveTools();
                            });
                        }    
                    }
                }
            }
        }

        if (hideTars.Count > 0)
        {

            foreach (var item in hideTars)
            {
                if (item != null)
                {
                    Image imaHide = item.GetComponent<Image>();

                    if (imaHide != null)//判断消失物体是否是图片
                    {
                        imaHide.DOFade(0, showTime).OnKill(() => {

                            //消失后进入最终步骤
                            if (finalShowTars.Count <= 0 && finalHideTars.Count <= 0)
                            {
                                // With no final lists, each hidden image is removed as soon as its
                                // own fade ends. Otherwise FinalFade's callbacks remove it.
                                if (destory)
                                {
                                    Destroy(item);
                                }
                                else
                                {
                                    item.SetActive(false);
                                }

                                if (save)
                                {
                                    GameSave.instance.SaveTools();
                                }    
                                    
                            }

                            // Without showTars, the hide fades are what trigger FinalFade. hasWork
                            // keeps several hide targets from repeating it.
                            if (showTars.Count <= 0)
                            {
                                FinalFade();

                                GameSave.instance.SaveTools();
                            }    
                        });
                    }
                    else if (finalShowTars.Count <= 0 && finalHideTars.Count <= 0)
                    {
                        if (destory)
                        {
                            Destroy(item);
                        }
                        else
                        {
                            item.SetActive(false);
                        }
                    }
                    else if (showTars.Count <= 0)
                    {
                        // A non-image hide target triggers FinalFade immediately, but only when
                        // final lists exist and showTars is empty.
                        FinalFade();
                    }
                }
            }
        }    
    }

    /// <summary>
    /// Runs only on its first call. When FirstFade never reaches it, because both showTars and
    /// hideTars are empty or have no images, the final lists are not applied.
    /// </summary>
    void FinalFade()
    {
        if (!hasWork)
        {
            hasWork = true;

            if (finalShowTars.Count > 0)
            {
                foreach (var item in finalShowTars)
                {
                    if (item != null)
                    {
                        //若为空则无展示效果
                        item.SetActive(true);
                        Image imaShow = item.GetComponent<Image>();

                        if (imaShow != null)
                        {
                            // Only clickable final images remove all hideTars when their fade
                            // ends. A non-clickable one just fades in and leaves hideTars alone.
                            if(imaShow.raycastTarget)
                            {
                                imaShow.raycastTarget = false ;
                                imaShow.DOFade(1, showTime).OnKill(() => { imaShow.raycastTarget = true; 
                                    foreach (var hideItem in hideTars)
                                    {
                                        if (destory)
                                        {
                                            Destroy(hideItem);
                                        }
                                        else
                                        {
                                            hideItem.SetActive(false);
                                        }
                                    }
                                });
                            }    
                            else
                            {
                                imaShow.DOFade(1, showTime);
                            }    
                        }
                    }
                }
            }

            if (finalHideTars.Count > 0)
            {
                foreach (var item in finalHideTars)
                {
                    if (item != null)
                    {
                        Image imaShow = item.GetComponent<Image>();

                        if (imaShow != null)
                        {
                            imaShow.DOFade(0, showTime).OnKill(() => {
                                
                                // hideTars are removed here only when no finalShowTars exist,
                                // since otherwise the show branch above removes them.
                                if (hideTars.Count > 0 && finalShowTars.Count <= 0)
                                {
                                    foreach (var hideItem in hideTars)
                                    {
                                        if (destory)
                                        {
                                            Destroy(hideItem);
                                        }
                                        else
                                        {
                                            hideItem.SetActive(false);
                                        }
                                    }
                                }

                                if (destory)
                                {
                                    Destroy(imaShow.gameObject);
                                }
                                else
                                {
                                    imaShow.gameObject.SetActive(false);
                                }    
                            });
                        }
                        else
                        {
                            // Non-image final hide targets are removed at once, without waiting
                            // for a fade.
                            if (destory)
                            {
                                Destroy(item);
                            }
                            else
                            {
                                item.SetActive(false);
                            }    
                        }
                    }         
                }
            }
        }
    }
}
