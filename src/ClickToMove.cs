/*
 * Forwards a click to its MoveToOpen door as the clicked transform. order is a public per-target
 * string set together with the door through Sets.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class ClickToMove : MonoBehaviour,IPointerClickHandler
{
    private MoveToOpen parent;

    public string order;

    public static void AddClickToMove(GameObject go, MoveToOpen parent,string order)
    {
        ClickToMove click = go.AddComponent<ClickToMove>();
        click.Sets(parent, order);
    }

    public void Sets(MoveToOpen parent,string order) {
        this.parent = parent;
        this.order = order;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        parent.ClickATarget(this.transform);
    }
}
