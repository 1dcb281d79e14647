/*
 * A tool-bar slot whose first child, when present, is the tool itself. A click on a filled slot
 * either deselects it when it is already Tools.usingTool, merges it with the selected slot when
 * both carry the same non-empty combineName, or makes it the selected slot. Merging removes both
 * tools and adds one tool named after combineName. DecreaseUseTims and DestoryTool take tools
 * away, and the merge and removal paths ask GameSave.SaveTools to record the bar, which it does at
 * the end of the frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//道具栏格子：选中、合成、使用次数与移除
public class ClickOnTools : MonoBehaviour, IPointerClickHandler
{
    public int useTimes;
    public string combineName = string.Empty;
    public string readName = string.Empty;
    [HideInInspector]
    public ToolType toolType;

    public void SetUseTimes(int times)
    {
        useTimes = times;
    }

    public void SetToolType(ToolType t)
    {
        toolType = t;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (transform.childCount == 0)                  //空格子
        {
            return;
        }
        if (Tools.usingTool == transform)               //再次点击取消使用
        {
            Tools.instance.UnUsingTools();
            return;
        }
        // Both slots must carry the same non-empty combineName: two slots whose combineName is Key
        // give one new tool named Key, with one use and no combineName of its own.
        if (Tools.usingTool != null && !string.IsNullOrEmpty(combineName)
            && Tools.usingTool.GetComponent<ClickOnTools>().combineName == combineName)     //合成
        {
            string result = combineName;
            Tools.usingTool.GetComponent<ClickOnTools>().DestoryTool();
            DestoryTool();
            Tools.InitTool(result, result, ToolType.Untagged, 1, string.Empty, string.Empty);
            GameSave.instance.SaveTools();
            return;
        }
        Tools.UnactiveToolsIma();
        Tools.usingTool = transform;
        GetComponent<Image>().sprite = Tools.instance.activingIma;
        SoundsManager.PlaySound_UseTool();
        Tools.instance.readingGlass.gameObject.SetActive(toolType == ToolType.CanRead);
        if (toolType == ToolType.CanRead)
        {
            Tools.instance.readingGlass.position = transform.position;
        }
        if (!string.IsNullOrEmpty(readName))
        {
            Tools.instance.ShowToolName(readName);
        }
    }

    //减少一次使用次数并保存，用完移除
    public void DecreaseUseTims()
    {
        // Saving before a possible removal is fine, because SaveTools only writes at the end of
        // the frame, after DestoryTool has run.
        useTimes--;
        GameSave.instance.SaveTools();
        if (useTimes < 1)
        {
            DestoryTool();
        }
    }

    /// <summary>
    /// The tool leaves its slot at once; the slot stays for GetEmptyGrid to reuse.
    /// </summary>
    public void DestoryTool()
    {
        if (Tools.usingTool == transform)
        {
            Tools.instance.UnUsingTools();
        }
        if (transform.childCount > 0)
        {
            // DestroyImmediate, not Destroy, so childCount drops to 0 at once and a slot freed
            // during a merge already counts as empty when InitTool runs in the same frame.
            DestroyImmediate(transform.GetChild(0).gameObject);
        }
        GameSave.instance.SaveTools();
    }
}
