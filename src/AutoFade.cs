/*
 * Resets the graphic to startColor, then loops its alpha to fully opaque and back forever, each
 * leg lasting time seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AutoFade : MonoBehaviour
{
    public Color startColor;
    public float time;
    void Start()
    {
        var mask = GetComponent<MaskableGraphic>();
        mask.DOKill();
        mask.color = startColor;
        mask.DOFade(1, time).SetLoops(-1, LoopType.Yoyo);
    }

}
