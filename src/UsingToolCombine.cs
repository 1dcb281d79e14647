/*
 * Multi-tool interaction: each click with a tool named in usingToolNames uses up one use of that
 * tool. It opens and destroys the matching index of the target lists and, when sceneName is set,
 * of the path lists under PanelManager.mainRoot. After usingToolNames.Count matched clicks, it
 * adds step_Add, applies the final lists and destroys itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class UsingToolCombine : MonoBehaviour, IPointerClickHandler
{
    public List<string> usingToolNames;
    public string step_Add;
    public List<GameObject> openTars;
    public List<GameObject> closeTars;
    public List<GameObject> finalOpenTars;
    public List<GameObject> finalCloseTars;
    public string sceneName;
    public List<string> openTarsPaths;
    public List<string> closeTarsPaths;
    public List<string> finalOpenTarsPaths;
    public List<string> finalCloseTarsPaths;
    /// <summary>
    /// When true, entries are matched in order from index, so one tool can fill repeated entries.
    /// When false, the search restarts at 0 on each click, so tools can come in any order.
    /// </summary>
    public bool SameTool;
    private int remainTimes;
    private int index;
    public float fadeTime=0.6f;
    public bool NotFade;//False:加渐变效果

    void Start()
    {
        remainTimes = usingToolNames.Count;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!SameTool)//如果每个步骤会用到不同的工具
            index = 0;
        
        // Example with SameTool false and names A, B: a click with B logs the mismatch at 0,
        // matches 1, and drops remainTimes to 1. A later click with A matches 0 and triggers the
        // final stage.
        for (int i = index; i < usingToolNames.Count; i++)
        {
            if (string.Equals(Tools.GetUsingName(), usingToolNames[i]))
            {
                // An entry whose target is already showing has been done, so using that tool again
                // does nothing.
                if (openTars.Count > i && openTars[i].activeInHierarchy)//防止连点
                    return;
                index++;
                Tools.usingTool.GetComponent<ClickOnTools>().DecreaseUseTims();//消耗一次使用次数
                if (openTars.Count > i)
                {
                    openTars[i].SetActive(true);
                    // The target needs an Image; its alpha fades to 1 over fadeTime.
                    if (NotFade==false)
                        openTars[i].GetComponent<Image>().DOFade(1, fadeTime);
                }
                if (closeTars.Count > i)
                    Destroy(closeTars[i]);
                if (!string.IsNullOrEmpty(sceneName))//如果是二级节点
                {
                    if (openTarsPaths.Count > i)
                        PanelManager.mainRoot.Find(sceneName + "/" + openTarsPaths[i]).gameObject.SetActive(true);
                    
                    if (closeTarsPaths.Count > i)
                        Destroy(PanelManager.mainRoot.Find(sceneName + "/" + closeTarsPaths[i]).gameObject);
                }
                remainTimes--;
                // Counts matched clicks rather than distinct entries, and reaching zero finishes
                // the sequence.
                if (remainTimes < 1)
                {
                    if (!string.IsNullOrEmpty(step_Add))
                        Steps.AddStep(step_Add);
                    if (finalOpenTars.Count > 0)
                        for (int j = 0; j < finalOpenTars.Count; j++)
                            finalOpenTars[j].SetActive(true);
                    
                    if (finalCloseTars.Count > 0)
                        for (int j = 0; j < finalCloseTars.Count; j++)
                            Destroy(finalCloseTars[j]);
                    
                    if (!string.IsNullOrEmpty(sceneName))//如果是二级节点
                    {
                        if (finalOpenTarsPaths.Count > 0)
                            for (int j = 0; j < finalOpenTarsPaths.Count; j++)
                                PanelManager.mainRoot.Find(sceneName + "/" + finalOpenTarsPaths[j]).gameObject.SetActive(true);
                        
                        if (finalCloseTarsPaths.Count > 0)
                            for (int j = 0; j < finalCloseTarsPaths.Count; j++)
                                Destroy(PanelManager.mainRoot.Find(sceneName + "/" + finalCloseTarsPaths[j]).gameObject);
                    }
                    Destroy(gameObject);
                }
                // Only the first matching entry is used on each click.
                break;
            }
            else
                Debug.Log(Tools.GetUsingName() + ":" + usingToolNames[i]);
        }
    }
}
