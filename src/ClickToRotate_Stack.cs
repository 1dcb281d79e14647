/*
 * Passes clicks to a StackRotateDoor's FathersRotateChildren with this transform; SetDoor must run
 * before the first click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickToRotate_Stack : MonoBehaviour,IPointerClickHandler
{

    private StackRotateDoor door;

    public void OnPointerClick(PointerEventData eventData)
    {
        door.FathersRotateChildren(this.transform);
    }

    public void SetDoor(StackRotateDoor door) {
        this.door = door;
    }
}
