/*
 * Runs a sliding-block puzzle on a 4-column by 5-row grid. Once the panel reaches full scale, each
 * block gets an HRDClick with its starting cells, and Move checks every shift against a shared
 * list of occupied cells. After each move tween, the puzzle counts as solved when the important
 * block covers the goal cells, and ShowAndHide.ShowHide then swaps the listed objects. Re-enabling
 * rebuilds the layout and sends every block back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;


/// <summary>
/// A grid cell; default struct equality compares x and y, which Contains and Remove in Move rely
/// on.
/// </summary>
public struct HRDPos
{
    public int x;
    public int y;

    public HRDPos(int _x,int _y)
    {
        x = _x;
        y = _y;
    }
}

public class HuaRongDao : MonoBehaviour
{
    public List<GameObject> blocks;
    public GameObject important;
    public Transform dis1;
    public Transform dis2;

    /// <summary>
    /// World distance of one cell, measured between dis1 and dis2 in StartCor.
    /// </summary>
    [HideInInspector]
    public float moveDis;

    private int maxX;
    private int maxY;

    private List<HRDPos> correctPos;
    /// <summary>
    /// Every occupied cell across all blocks; Move keeps it in step with each HRDClick.posUsing.
    /// </summary>
    private List<HRDPos> posUsing = new List<HRDPos>();
    private List<List<HRDPos>> blocksPos;

    public List<GameObject> opens;
    public List<GameObject> closes;
    public string sceneName;

    public List<string> openPath;
    public List<string> closePath;

    public bool doScale = true;
    public bool doFade;

    private bool finish;
    private bool sets;

    public List<string> destoryToolNames;

    private void Awake()
    {
        Sets();
    }

    void OnEnable()
    {
        if (!sets)
            return;
        StartCoroutine(EnableCor());
    }


    IEnumerator EnableCor()
    {
        // Waits for full scale so the stored world positions match the ones captured in StartCor.
        while (transform.localScale != Vector3.one)
        {
            yield return null;
        }

        Sets();

        // The occupied list is refilled from the fresh layout while each block returns to its
        // begin position.
        posUsing = new List<HRDPos>();

        for (int i = 0; i < blocks.Count; i++)
        {
            blocks[i].GetComponent<HRDClick>().ReturnToBegin();
            posUsing.AddRange(blocksPos[i]);
        }
    }

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(StartCor());
    }

    IEnumerator StartCor()
    {
        while (transform.localScale != Vector3.one)
        {
            yield return null;
        }

        Debug.Log("Scale one");

        // One cell width in world units; vertical moves use the same distance.
        moveDis = Mathf.Abs(dis1.position.x - dis2.position.x);

        for (int i = 0; i < blocks.Count; i++)
        {
            // blocks[i] gets blocksPos[i], so the order of the blocks list must match the layout
            // order in Sets.
            HRDClick hrdc = blocks[i].AddComponent<HRDClick>();
            hrdc.Sets(this, blocksPos[i]);
            hrdc.SetBeginPos();
            posUsing.AddRange(blocksPos[i]);
        }

        sets = true;
    }

    //target: move target, x and y means move dis.
    public void Move(HRDClick target, int x, int y)
    {
        // Completing any running tween first snaps the block to its destination and fires its
        // check before the new move is tested.
        target.transform.DOKill(true);
        if (finish)
            return;

        List<HRDPos> tempPos = new List<HRDPos>();
        tempPos.AddRange(posUsing);
        List<HRDPos> newUsing = new List<HRDPos>();

        //delta pos
        foreach (HRDPos p in target.posUsing)
        {
            // The target's own cells are removed so it can slide into cells it is leaving.
            tempPos.Remove(p);
        }
        foreach (HRDPos p in target.posUsing)
        {
            // Grid y grows downward while screen y grows upward, hence the subtraction: an upward
            // drag (0,1) moves cell (1,1) to (1,0).
            HRDPos newPos = new HRDPos(p.x + x, p.y - y);
            Debug.Log(newPos.x + "_" + newPos.y);
            // Any occupied or out-of-range cell (x 0 to 3, y 0 to 4) rejects the whole move; only
            // copies were edited, so nothing changes.
            if (tempPos.Contains(newPos) || newPos.x > maxX
                || newPos.y > maxY || newPos.x < 0 || newPos.y < 0)
            {
                return;
            }
            tempPos.Add(newPos);
            newUsing.Add(newPos);
        }

        this.posUsing = tempPos;
        target.posUsing = newUsing;


        // A 0.1-second world move; CheckIfCorrect runs from OnKill when the tween completes or is
        // killed.
        target.transform.DOMove(new Vector3(target.transform.position.x + x * moveDis,
            target.transform.position.y + y * moveDis, target.transform.position.z), 0.1f).OnKill(
                () => { CheckIfCorrect(); });
    }

    void CheckIfCorrect()
    {
        // Solved when every cell of important lies in correctPos.
        List<HRDPos> importPos = important.GetComponent<HRDClick>().posUsing;

        foreach (HRDPos p in importPos)
        {
            if (!correctPos.Contains(p))
                return;
        }

        //if correct
        Debug.Log("correct");
        finish = true;
        ShowAndHide.ShowHide(sceneName, closePath, openPath, opens, closes,doFade,doScale,destoryToolNames);
    }

    void Sets()
    {
        //must at the end of the list
        blocksPos = new List<List<HRDPos>>();
        // The goal puts the 2x2 block on columns 1–2, rows 3–4.
        correctPos = new List<HRDPos>() { new HRDPos(1, 3), new HRDPos(1, 4),new HRDPos(2,3),new HRDPos(2,4)};
        maxX = 3;
        maxY = 4;

        // Starting layout: one 2x2 block, five two-cell blocks and four single cells fill 18 of
        // the 20 cells, leaving (1,4) and (2,4) empty.
        blocksPos.Add(new List<HRDPos>() { new HRDPos(1,0),new HRDPos(2,0),new HRDPos(1,1),new HRDPos(2,1)});
        blocksPos.Add(new List<HRDPos>() { new HRDPos(0,1),new HRDPos(0,2)});
        blocksPos.Add(new List<HRDPos>() { new HRDPos(3,1),new HRDPos(3,2)});
        blocksPos.Add(new List<HRDPos>() { new HRDPos(1,3),new HRDPos(2,3)});
        blocksPos.Add(new List<HRDPos>() { new HRDPos(0,3),new HRDPos(0,4)});
        blocksPos.Add(new List<HRDPos>() { new HRDPos(3,3),new HRDPos(3,4)});

        blocksPos.Add(new List<HRDPos>() { new HRDPos(1,2)});
        blocksPos.Add(new List<HRDPos>() { new HRDPos(2,2)});
        blocksPos.Add(new List<HRDPos>() { new HRDPos(3, 0) });
        blocksPos.Add(new List<HRDPos>() { new HRDPos(0, 0) });
    }
}
