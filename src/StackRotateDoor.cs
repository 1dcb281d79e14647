/*
 * Adds a ClickToRotate_Stack handler to each father transform. When a father is rotated, nearby
 * children in gos are reparented to it, snapped to a fixed radius and carried through a
 * 0.15-second Z rotation. After each rotation, every child is asked whether it is correct. Once
 * all are, ShowAndHide.ShowHide applies the configured outcome and further rotations are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

[System.Serializable]
public class StackRotateDoor : MonoBehaviour
{
    public List<Transform> gos;                                     //针对每个子物体添加点击物体
    public List<Transform> fathers;                                        //子物体们将围绕的父物体
    public float rotateAngle;                                       //父物体旋转角度
    public Transform disA;                                          //子物体距离父物体的两点
    public Transform disB;
    float _maxDistance;
    public List<GameObject> openTars;                                        //需要打开物体
    public List<GameObject> closeTars;                                       //需要关闭物体
    public string sceneName;                  //查找名称
    public List<string> path_Close;                                        //关闭子物体路径
    public List<string> path_Open;                                         //打开子物体路径
    public List<string> destoryToolNames;                                  //销毁工具名
    bool _finish;

    public bool drawC;
    public bool doFade;
    public bool doScale;

    // Use this for initialization
    void Start()
    {
        // The distance between disA and disB sets the radius used for grabbing, snapping and the
        // children's checks.
        _maxDistance = Vector3.Distance(disA.position, disB.position);
        for (int i = 0; i < fathers.Count; i++)
        {
            Transform father = fathers[i];
            var r = father.gameObject.AddComponent<ClickToRotate_Stack>();
            r.SetDoor(this);
        }
    }

    //所有孩子围绕父物体旋转
    public void FathersRotateChildren(Transform father)
    {
        if (_finish)
            return;
        // Clicks on this father are blocked until its tween completes, so a second rotation cannot
        // start on it mid-turn.
        father.GetComponent<Image>().raycastTarget = false;
        for (int i = 0; i < gos.Count; i++)
        {
            // A child within 1.2 times the radius is grabbed. For example, radius 100 grabs
            // children up to 120 units away and places them exactly 100 away along the same
            // direction.
            if (Vector3.Distance(father.position, gos[i].position) < _maxDistance * 1.2)
            {
                gos[i].SetParent(father);
                gos[i].position = father.position - (father.position - gos[i].position).normalized * _maxDistance;
            }
        }

        father.DORotate(new Vector3(0, 0, father.rotation.eulerAngles.z + rotateAngle), 0.15f).OnComplete(() =>
         {
             father.GetComponent<Image>().raycastTarget = true;
             TryToOpenDoor();
         });
    }

    //检查是否能开门
    private void TryToOpenDoor()
    {
        if (CheckIfCanOpen())
        {
            ShowAndHide.ShowHide(sceneName, path_Close, path_Open, openTars, closeTars, doFade, doScale, destoryToolNames);
            _finish = true;
            Debug.Log("Open");
        }
    }

    //检查子物体是否都正确
    private bool CheckIfCanOpen()
    {
        for (int i = 0; i < gos.Count; i++)
        {
            if (!gos[i].GetComponent<Children_StackRotate>().CheckIfCorrect(_maxDistance))
            {
                return false;
            }
        }
        return true;
    }


}
