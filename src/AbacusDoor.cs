/*
 * Runs a sliding-piece puzzle. Start snaps each piece in moveTars to the first slot in trs and
 * attaches click handlers, and each click moves one piece to its next slot. When stepNeed is met
 * and every slot index matches correctOrder, the door finishes once and ShowAndHide runs.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class AbacusDoor : MonoBehaviour
{
    public List<GameObject> moveTars;
    public List<Transform> trs;
    public bool _moveX;
    public string correctOrder;
    public string sceneName;
    public List<string> openPaths;
    public List<string> closePaths;
    public List<GameObject> openTars, closeTars;
    public bool doFade, doScale;
    public List<string> destoryToolNames;
    public List<string> stepNeed;
    bool _finish;

    public string stepAdd;


    private void Start()
    {
        float x = trs[0].position.x;
        float y = trs[0].position.y;
        for (int i = 0; i < moveTars.Count; i++)
        {
            GameObject temp = moveTars[i];
            temp.AddComponent<Abacus_Child>().SetParent(this);
            if (_moveX)
                temp.transform.position = new Vector3(x, temp.transform.position.y, temp.transform.position.z);
            else
                temp.transform.position = new Vector3(temp.transform.position.x, y, temp.transform.position.z);
        }
    }

    public void ChildrenClick(Abacus_Child ac)
    {
        if (_finish)
            return;
        // Wraps the index around: with three slots a piece goes 0, 1, 2, 0. Its default 0 matches
        // the slot Start placed it in.
        ac.order = ac.order >= trs.Count - 1 ? 0 : ac.order +1;
        if (_moveX)
            ac.transform.DOMoveX(trs[ac.order].position.x, 0.1f);
        else
            ac.transform.DOMoveY(trs[ac.order].position.y, 0.1f);

        if (!Steps.CheckStep(stepNeed))
            return;
        for (int i = 0; i < moveTars.Count; i++)
        {
            // Piece i is compared with character i of correctOrder, so the string needs one
            // single-digit entry per piece, e.g. "201" for three pieces.
            if (moveTars[i].GetComponent<Abacus_Child>().order.ToString() != correctOrder.Substring(i, 1))
                return;
        }
        // Latches the door so later clicks no longer move pieces.
        _finish = true;
        if (!string.IsNullOrEmpty(stepAdd))
            Steps.AddStep(stepAdd);
        ShowAndHide.ShowHide(sceneName,closePaths, openPaths, openTars, closeTars, doFade, doScale, destoryToolNames);
    }



    bool IsEqual(float a, float b)
    {
        float c = a - b;
        return c < 0.1f;
    }
}
