/*
 * AbacusDoor.Start adds this to each movable piece and calls SetParent. Every click goes to that
 * door, which advances and reads the slot index kept here.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Abacus_Child : MonoBehaviour, IPointerClickHandler
{
    private AbacusDoor _parent;
    private int _order;
    public int order
    {
        get { return _order; }
        set { _order = value; }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        _parent.ChildrenClick(this);
    }

    public void SetParent(AbacusDoor parent)
    {
        _parent = parent;
    }
}
