/*
 * Pulses the object's scale on one axis forever, yo-yoing between its starting scale and
 * scaleValue every scaleTime seconds.
 */
using UnityEngine;
using DG.Tweening;

public class AutoScale : MonoBehaviour
{
    public bool scaleY;
    public float scaleValue = 1.2f;
    public float scaleTime = .2f;
    public Ease scaleEase;
    void Start()
    {
        if (scaleY)
            transform.DOScaleY(scaleValue, scaleTime).SetLoops(-1, LoopType.Yoyo).SetEase(scaleEase);
        else
            transform.DOScaleX(scaleValue, scaleTime).SetLoops(-1, LoopType.Yoyo).SetEase(scaleEase);
    }
}
