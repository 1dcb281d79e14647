/*
 * Turns each object in fathers into a Radio at startup, linking it back to this checker. Later, it
 * checks whether each Radio's activeCount matches the key at the same index. Only when all of them
 * match, and any required steps are present, does it add a step, run ShowAndHide.ShowHide with its
 * paths and targets, and set finish.
 */
using System.Collections.Generic;
using UnityEngine;

public class RadioCheck : MonoBehaviour
{
    public int[] correctKey;                                                    //认为这组Radio正确的情况下，需要的Key值
    public bool finish;
    public List<GameObject> fathers;                                            //Radio父对象
    public List<string> step_need;                                                //对照的step
    public string step_add;                                                       //正确后添加的step
    public string sceneName;
    public List<string> closePath;                                              //直接查找关闭（方块）路径
    public List<string> openPath;                                               //直接查找打开（方块）路径
    public List<GameObject> openTars;                                           //需要打开物体
    public List<GameObject> closeTars;                                          //需要关闭物体
    public bool doFade;
    public bool doScale;
    public List<string> destoryToolNames;                                                     //需要关闭工具

    // Use this for initialization
    void Start()
    {
        //为每个需要作为Radio的物挂脚本组件
        for (int i = 0; i < fathers.Count; i++)
        {
            Radio r = fathers[i].AddComponent<Radio>();
            r.check = this;
        }
    }

    //检查并执行
    public void CheckIfCorrect()
    {
        for (int i = 0; i < fathers.Count; i++)
        {
            // correctKey is indexed by position in fathers, so it needs at least fathers.Count
            // entries. The first mismatch ends the check with no effect.
            if (fathers[i].GetComponent<Radio>().activeCount != correctKey[i])
            {
                return;
            }
        }

        // An empty step_need skips the step check entirely.
        if (step_need.Count > 0)
        {
            if (!Steps.CheckStep(step_need))
                return;
        }

        if (!string.IsNullOrEmpty(step_add))
            Steps.AddStep(step_add);

        ShowAndHide.ShowHide(sceneName, closePath, openPath, openTars, closeTars, doFade, doScale, destoryToolNames);

        finish = true;
    }
}
