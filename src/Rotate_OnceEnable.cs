/*
 * Wobbles the object about Z by rotateAngle and back, using four 0.2-second yoyo loops. These
 * start in Start or, when onEnable is set, on every enable, and destory removes the object
 * afterwards.
 */
using UnityEngine;
using DG.Tweening;

public class Rotate_OnceEnable : MonoBehaviour
{
    public bool onEnable;
    public bool destory;
    public float rotateAngle = 30;

    void Start()
    {
        if (!onEnable)
        {
            // An even number of yoyo loops ends back at the starting angle.
            transform.DORotate(new Vector3(0, 0, transform.rotation.eulerAngles.z + rotateAngle), 0.2f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
                {
                    if (destory)
                        Destroy(gameObject);
                });
        }
    }

    private void OnEnable()
    {
        if (onEnable)
        {
            transform.DORotate(new Vector3(0, 0, transform.rotation.eulerAngles.z + rotateAngle), 0.2f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
                {
                    if (destory)
                        Destroy(gameObject);
                });
        }
    }


}
