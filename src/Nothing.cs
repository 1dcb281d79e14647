/*
 * Empty click handler, so clicks that land here do nothing.
 */
using UnityEngine.EventSystems;
using UnityEngine;

public class Nothing : MonoBehaviour, IPointerClickHandler
{

    public void OnPointerClick(PointerEventData eventData)
    {

    }
}
