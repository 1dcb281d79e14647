/*
 * Runs a puzzle where the targets in tars must be clicked in the index sequence clickOrder, with
 * an optional tool needed per step. Each right click toggles that step's objects and records them
 * in GameSave. A wrong click shows failed, and the last step runs ShowAndHide.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClickByOrder : MonoBehaviour
{
    public List<GameObject> tars;
    public int[] clickOrder;
    int finishCount;
    public List<string> useToolName;
    public List<GameObject> showCorrect, hideCorrect,opens,hides;
    public string sceneName;
    public List<string> openPath,closePath,destroyToolName;
    public bool doScale, dofade;
    public GameObject failed;
    void Start()
    {
        // Resumes from the count saved under this object's name, so solved steps are not asked
        // again. It is 0 when nothing was saved.
        finishCount = PlayerPrefs.GetInt(name);
        for (int i = 0; i < tars.Count; i++)
            tars[i].AddComponent<ClickByOrder_Click>().Set(this, i);
    }

    public void Click(int i, Transform tr)
    {
        if (useToolName.Count > finishCount)
        {
            // An empty entry means any tool, or none, is accepted, but the click still goes
            // through Tools.UseTool before DoSteps.
            if (useToolName[finishCount] != string.Empty)
            {
                if (Tools.GetUsingName() != useToolName[finishCount])
                    return;
            }
            Tools.UseTool(tr, .1f, () => { DoSteps(i); });
        }
        else
        {
            DoSteps(i);
        }

    }

    void DoSteps(int i)
    {
        // E.g. with clickOrder {2,0,1} the first click must be on tars[2]. A wrong click leaves
        // finishCount unchanged.
        if (finishCount >= clickOrder.Length)
            return;
        if (i != clickOrder[finishCount])
        {
            failed.SetActive(true);
        }
        else
        {
            if (showCorrect[finishCount] != null)
            {
                showCorrect[finishCount].SetActive(true);
                GameSave.instance.SaveOpenPath(showCorrect[finishCount].transform);
            }
            if (hideCorrect[finishCount] != null)
            {
                hideCorrect[finishCount].SetActive(false);
                GameSave.instance.SaveSetFalse(GameSave.GetEntirePath(hideCorrect[finishCount].transform));
            }
            finishCount++;
            PlayerPrefs.SetInt(name, finishCount);
            if (finishCount >= clickOrder.Length)
            {
                ShowAndHide.ShowHide(sceneName, closePath, openPath, opens, hides, dofade, doScale, destroyToolName);

            }
        }
    }
}
