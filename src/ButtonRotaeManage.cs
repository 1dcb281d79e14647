/*
 * Wires two buttons to turn rotationTar about Z by rotateAngle degrees. btn1 adds the angle and
 * btn2 subtracts it, and each turn takes 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ButtonRotaeManage : MonoBehaviour
{
    public Button btn1, btn2;
    public Transform rotationTar;
    public float rotateAngle = 90;

    void Start()
    {
        btn1.onClick.AddListener(() =>
        {
            // The button stays disabled until its tween completes, and a turn the other button
            // started is completed first, so no turn starts from a mid-turn angle.
            btn1.interactable = false;
            rotationTar.DOKill(true);
            rotationTar.DORotate(new Vector3(0, 0, rotationTar.rotation.eulerAngles.z + rotateAngle), 0.2f).OnComplete(
                () =>
                {
                    btn1.interactable = true;
                }
                );
        });
        btn2.onClick.AddListener(() =>
        {
            btn2.interactable = false;
            rotationTar.DOKill(true);
            rotationTar.DORotate(new Vector3(0, 0, rotationTar.rotation.eulerAngles.z - rotateAngle), 0.2f).OnComplete(() =>
            {
                btn2.interactable = true;
            }
            );
        });
    }

}
