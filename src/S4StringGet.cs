/*
 * When step str passes, spins wheel one full linear turn as two 180-degree increments of 1 s each,
 * while s moves to p over the same 2 s.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class S4StringGet : MonoBehaviour,IPointerClickHandler
{
    public Transform wheel;
    public Transform s;
    public Transform p;
    public string str;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (Steps.CheckStep(str))
        {
            wheel.DORotate(new Vector3(0, 0, -180), 1).SetEase(Ease.Linear).SetLoops(2,LoopType.Incremental);
            s.DOMove(p.position, 2);
        }
    }
}
