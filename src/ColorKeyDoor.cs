/*
 * Colored tile puzzle door. Start gives each tile in gos a ClickToChangeColor with the shared
 * palette and paints it colors[startColor[i]], so startColor needs one valid palette index per
 * tile. OpenDoor opens once the tiles' color indices match correctOrder and Step_Need is met, then
 * adds Step_Add and hands the targets to ShowAndHide.ShowHide.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class ColorKeyDoor : MonoBehaviour {

    public Color[] colors;

    public GameObject[] gos;

    public int[] correctOrder;
    public int[] startColor;

    public bool doScale = true;

    public List<GameObject> closeTars;
    public List<GameObject> openTars;
    public List<string> Step_Need;
    public string Step_Add;
    public string sceneName;
    public List<string> closePath;
    public List<string> openPath;
    public bool doFade;

    private bool finish;
    public List<string> destoryToolNames;

	void Start () {
	    for (int i = 0; i < gos.Length; i++)
        {
            GameObject go = gos[i];
            ClickToChangeColor.AddClickToColor(go, this, colors);
            go.GetComponent<ClickToChangeColor>().x = startColor[i];
            go.GetComponent<Image>().color = colors[startColor[i]];
        }
	}

    public void OpenDoor()
    {
        if (finish)
        {
            return;
        }
        SoundsManager.PlaySound_Key();

        // Only the first correctOrder.Length tiles are compared, and the key sound has already
        // played. With correctOrder {2,0} and tile indices {2,1}, the check fails at the second
        // tile and the door stays shut.
        for (int i = 0; i < correctOrder.Length; i++)
        {
            if (gos[i].GetComponent<ClickToChangeColor>().x != correctOrder[i])
            {
                return;
            }
        }

        if (Step_Need.Count>0)
        {
            if (!Steps.CheckStep(Step_Need))
            {
                return;
            }
        }

        if (!string.IsNullOrEmpty(Step_Add))
        {
            Steps.AddStep(Step_Add);
        }

        SoundsManager.PlaySound_OpenDoor();
        
        finish = true;
        ShowAndHide.ShowHide(sceneName, closePath, openPath, openTars, closeTars, doFade, doScale,destoryToolNames);

    }

}
