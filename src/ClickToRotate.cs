/*
 * Rotates its object by a fixed angle on each collider-driven mouse press, then tells the
 * RotateKeyDoor to re-check its keys. finish blocks any further turns.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ClickToRotate : MonoBehaviour {

    private float angle;

    [HideInInspector]
    public bool finish;
    private RotateKeyDoor parent;
    [HideInInspector]
    public float nowRotate = 160;

    private void Start()
    {
        // The 160 default is replaced by the real starting Z angle. Unity reports Euler angles in
        // the range 0 to 360, so 350 plus a 20 step ends as 10.
        nowRotate = this.transform.eulerAngles.z;
    }

    public void OnMouseDown()
    {
        if (finish)
        {
            return;
        }

        this.transform.DORotate(new Vector3(0, 0, nowRotate + angle), 0.1f).OnComplete(() => {
            nowRotate = this.transform.eulerAngles.z;
            parent.UpdateNowKeys();
            nowRotate = this.transform.eulerAngles.z;
            Debug.Log(this.name + " " + nowRotate);
        });
    }

    public static void AddClickToRotate(GameObject go,float angle,RotateKeyDoor parent) {
        ClickToRotate rotate = go.AddComponent<ClickToRotate>();
        rotate.SetAngleAndParent(angle, parent);
    }

    public void SetAngleAndParent(float angle, RotateKeyDoor parent)
    {
        this.angle = angle;
        this.parent = parent;
    }
}
