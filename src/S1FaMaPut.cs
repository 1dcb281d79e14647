/*
 * Weight-holder puzzle: placing a weight tool on a holder shows its icon as the parent's child 1
 * and saves that name in PlayerPrefs under the parent's name. The parent then drops by the weight
 * digit times the S1ZZDistance step. When each move ends, the holder is marked correct if the icon
 * is shown and named correctName. Once every holder in the shared list is correct, the drawer
 * objects are swapped and recorded through GameSave.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class S1FaMaPut : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Re-created in each Awake and filled in Start; CheckIfCorrect needs every entry to be
    /// correct.
    /// </summary>
    private static List<S1FaMaPut> main;
    private Vector3 rawPos;//初始坐标
    public bool correct;
    public string correctName;
    void Awake()
    {
        main = new List<S1FaMaPut>();
    }
    void Start()
    {
        for (int i = 0; i < 5; i++)
            main.Add(this);
        rawPos = transform.parent.position;
        //刚开始加载需要根据保存数据
        if (PlayerPrefs.GetString(transform.parent.name) != string.Empty)
        {
            var icon=transform.parent.GetChild(1);
            icon.gameObject.SetActive(true);
            icon.name= PlayerPrefs.GetString(transform.parent.name);
            icon.GetComponent<Image>().sprite= Resources.Load<Sprite>("Tools/" + icon.name);
        }
        ChangeHeight();
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (transform.parent.GetChild(1).gameObject.activeInHierarchy)//物品已经放置，拾起后会执行拿起操作
            return;
        var u = Tools.GetUsingName();
        if (u.Contains("砝码"))
        {
            // UseTool's callback shows the icon and then moves the holder, so ChangeHeight reads
            // the new name.
            Tools.UseTool(transform, 0.01f, () => { ShowTool(u); ChangeHeight(); });
        }
        else//否则是位移操作
            ChangeHeight();
    }
    private void ShowTool(string usingName)
    {
        var icon = transform.parent.GetChild(1);
        icon.name = usingName;
        icon.gameObject.SetActive(true);

        var ima = icon.GetComponent<Image>();
        // Disabled here and re-enabled when ChangeHeight's tween ends, so the icon can't be
        // clicked mid-move.
        ima.raycastTarget = false;
        ima.sprite = Resources.Load<Sprite>("Tools/" + usingName);
        PlayerPrefs.SetString(transform.parent.name, usingName);//存储数据
        GameSave.instance.SaveOpenPath(icon);
        GameSave.instance.SaveTools();
    }
    public void ChangeHeight()
    {
        //改变位置
        var icon = transform.parent.GetChild(1);
        var name = icon.name;
        // Weight is the last character of the icon name read as a digit, or 0 when no icon is
        // shown. A name that doesn't end in a digit makes int.Parse throw.
        var weight = icon.gameObject.activeInHierarchy ? int.Parse(name.Substring(name.Length - 1, 1)) : 0;
        float tarY = rawPos.y - S1ZZDistance.GetDistance() * weight;
        // Example: rawPos.y 100, distance 10 and weight 3 give 70; with a minimum of 80 the holder
        // stops at 80.
        tarY = tarY < S1ZZDistance.GetMinY() ? S1ZZDistance.GetMinY() : tarY;
        transform.parent.DOMoveY(tarY, 0.2f).OnKill(() => { var placed = transform.parent.GetChild(1); placed.GetComponent<Image>().raycastTarget = true; correct = placed.name == correctName && placed.gameObject.activeInHierarchy; CheckIfCorrect(); });
    }
    void CheckIfCorrect()
    {
        foreach (var a in main)
            if (!a.correct)
                return;
        GameSave.instance.SaveDeletePath("Secondary/S1DrawerUp/S1DrawerUpTop");
        GameSave.instance.SaveDeletePath("Secondary/S1DrawerUp/S1DrawerUpTopScale");
        GameSave.instance.SaveOpenPath("Secondary/S1DrawerUp/S1DrawerUpOpen");
        GameSave.instance.SaveOpenPath("Mains/S1/S1DrawerUpOpen");
        GameSave.instance.SaveOpenPath("Secondary/S1DrawerUp/S1DrawerFinish");
        GameSave.instance.SaveDeletePath("Secondary/S1DrawerUp/S1DrawerUpBegin");
        GameSave.instance.SaveDeletePath("Mains/S1/SZZ");
        GameSave.instance.SaveOpenPath("Mains/S1/SZZ2");
        //扫描所有数据完成后，判定为物品都放置正确
        Destroy(PanelManager.panel.Find("Secondary/S1DrawerUp/S1DrawerUpTopScale").gameObject);
        PanelManager.panel.Find("Secondary/S1DrawerUp/S1DrawerUpOpen").gameObject.SetActive(true);
        PanelManager.panel.Find("Mains/S1/S1DrawerUpOpen").gameObject.SetActive(true);
        Destroy(PanelManager.panel.Find("Secondary/S1DrawerUp/S1DrawerUpTop").gameObject);
        Destroy(PanelManager.panel.Find("Secondary/S1DrawerUp/S1DrawerUpBegin").gameObject);
        PanelManager.panel.Find("Secondary/S1DrawerUp/S1DrawerFinish").gameObject.SetActive(true);
        Destroy(PanelManager.panel.Find("Mains/S1/SZZ").gameObject);
        PanelManager.panel.Find("Mains/S1/SZZ2").gameObject.SetActive(true);
    }
}
