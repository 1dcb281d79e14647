/*
 * Each click removes the step "MaskUp" through Steps.RemoveSteps.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class RemoveStep : MonoBehaviour,IPointerClickHandler {

    public void OnPointerClick(PointerEventData eventData)
    {
        Steps.RemoveSteps(new string[] { "MaskUp" });
    }
}
