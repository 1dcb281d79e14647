/*
 * Keeps one save per level in PlayerPrefs, as JSON of SaveData under a key built from
 * GameStart.level when the scene awakes. Awake loads the record. Start rebuilds the static step
 * list and the tool bar from it and then replays its paths under PanelManager.panel: opened
 * objects are activated, destroyed ones destroyed and hidden ones deactivated. The Save methods
 * called during play change the lists and write the whole record at once. The tool bar is the
 * exception: SaveTools rebuilds it from the slots under Tools.ToolRoot at the end of the frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//游戏场景的存档：每关一条JSON（打开、隐藏、销毁的路径，步骤，道具）
public class GameSave : MonoBehaviour
{
    /// <summary>
    /// One filled slot, holding the arguments Start hands back to Tools.InitTool; name is the
    /// slot's name.
    /// </summary>
    [Serializable]
    public class ToolData
    {
        public string name;
        public string spriteName;
        public ToolType type;
        public int useTimes;
        public string combineName;
        public string readName;
    }

    /// <summary>
    /// The paths in these lists are relative to Canvas/Panel, as GetEntirePath gives them, and each
    /// list holds a path at most once.
    /// </summary>
    [Serializable]
    public class SaveData
    {
        public List<string> opened = new List<string>();
        public List<string> hidden = new List<string>();
        public List<string> destroyed = new List<string>();
        public List<string> steps = new List<string>();
        public List<ToolData> tools = new List<ToolData>();
    }

    public static GameSave instance;

    private SaveData data;
    private string key;
    /// <summary>
    /// True while a frame-end save is pending, so any number of SaveTools calls in one frame give
    /// one write.
    /// </summary>
    private bool savingTools;

    void Awake()
    {
        instance = this;
        PanelManager.GetInstance();
        // The key follows the level current at Awake: level 3 reads and writes GameSave3.
        key = "GameSave" + GameStart.level;
        // A level with no saved string starts from empty lists.
        data = PlayerPrefs.GetString(key) != string.Empty ? JsonUtility.FromJson<SaveData>(PlayerPrefs.GetString(key)) : new SaveData();
    }

    //进入场景时恢复本关
    void Start()
    {
        Steps.ClearSteps();
        // Iterates copies, so each loop stays valid even if AddStep or InitTool save back into
        // these lists.
        foreach (string step in data.steps.ToArray())
        {
            Steps.AddStep(step);
        }
        foreach (ToolData t in data.tools.ToArray())
        {
            Tools.InitTool(t.name, t.spriteName, t.type, t.useTimes, t.combineName, t.readName);
        }
        // Opening runs first and hiding last. A path that was opened and later hidden has already
        // left the opened list, so each path is replayed in its latest state.
        OpenOjs();
        DeletOjs();
        FalseOjs();
    }

    void Save()
    {
        // Writes the whole record on every change.
        PlayerPrefs.SetString(key, JsonUtility.ToJson(data));
    }

    /// <summary>
    /// The path below Canvas/Panel, e.g. Mains/S1/Door; empty when t is missing or not under it.
    /// </summary>
    public static string GetEntirePath(Transform t)
    {
        if (t == null)
            return string.Empty;
        // Builds the path upward. For Canvas/Panel/Mains/S1/Door it grows S1/Door, then
        // Mains/S1/Door, and returns when the parent is Panel under a root Canvas. Passing Panel
        // itself gives empty, since no ancestor of it matches.
        string path = t.name;
        for (Transform p = t.parent; p != null; p = p.parent)
        {
            if (p.name == "Panel" && p.parent != null && p.parent.name == "Canvas" && p.parent.parent == null)
                return path;
            path = p.name + "/" + path;
        }
        return string.Empty;
    }

    //打开与隐藏：后保存的为准
    public void SaveOpenPath(string path)
    {
        if (string.IsNullOrEmpty(path))
            return;
        // Each call takes the path off the other list, so opened and hidden never hold the same
        // path.
        data.hidden.Remove(path);
        if (!data.opened.Contains(path))
            data.opened.Add(path);
        Save();
    }

    public void SaveOpenPath(Transform t)
    {
        SaveOpenPath(GetEntirePath(t));
    }

    public void SaveSetFalse(string path)
    {
        if (string.IsNullOrEmpty(path))
            return;
        data.opened.Remove(path);
        if (!data.hidden.Contains(path))
            data.hidden.Add(path);
        Save();
    }

    public void SaveDeletePath(string path)
    {
        // Destroyed paths are only ever added; nothing removes one.
        if (string.IsNullOrEmpty(path) || data.destroyed.Contains(path))
            return;
        data.destroyed.Add(path);
        Save();
    }

    public void SaveDeletePath(Transform t)
    {
        SaveDeletePath(GetEntirePath(t));
    }

    public void SaveStep(string step)
    {
        // Steps keep the order of their first save, and Start restores them in that order.
        if (data.steps.Contains(step))
            return;
        data.steps.Add(step);
        Save();
    }

    /// <summary>
    /// Saved at the end of the frame, once this frame's Destroy calls have taken effect.
    /// </summary>
    public void SaveTools()
    {
        if (savingTools)
            return;
        savingTools = true;
        StartCoroutine(SaveToolsAtFrameEnd());
    }

    IEnumerator SaveToolsAtFrameEnd()
    {
        yield return new WaitForEndOfFrame();
        savingTools = false;
        // Rebuilt from scratch in slot order, so the saved order is the bar's order at the end of
        // the frame.
        data.tools.Clear();
        for (int i = 0; i < Tools.ToolRoot.childCount; i++)
        {
            Transform slot = Tools.ToolRoot.GetChild(i);
            ClickOnTools tool = slot.GetComponent<ClickOnTools>();
            // A slot without ClickOnTools is skipped. An empty slot is skipped unless it is still
            // the selected one, in which case it is saved with its slot name as sprite name.
            if (tool == null || (slot.childCount == 0 && slot != Tools.usingTool))
                continue;
            Image pic = slot.childCount > 0 ? slot.GetChild(0).GetComponent<Image>() : null;
            data.tools.Add(new ToolData
            {
                name = slot.name,
                spriteName = pic != null && pic.sprite != null ? pic.sprite.name : slot.name,
                type = tool.toolType,
                useTimes = tool.useTimes,
                combineName = tool.combineName,
                readName = tool.readName
            });
        }
        Save();
    }

    public void OpenOjs()
    {
        foreach (string path in data.opened.ToArray())
        {
            // Paths that no longer resolve under the panel are passed over without error.
            Transform t = PanelManager.panel.Find(path);
            if (t != null)
                t.gameObject.SetActive(true);
        }
    }

    public void DeletOjs()
    {
        foreach (string path in data.destroyed.ToArray())
        {
            Transform t = PanelManager.panel.Find(path);
            if (t != null)
                Destroy(t.gameObject);
        }
    }

    public void FalseOjs()
    {
        foreach (string path in data.hidden.ToArray())
        {
            Transform t = PanelManager.panel.Find(path);
            if (t != null)
                t.gameObject.SetActive(false);
        }
    }
}
