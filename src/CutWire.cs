/*
 * A click activates o only when the tool in use is named toolName and the step stepNeed passes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CutWire : MonoBehaviour,IPointerClickHandler {
    public GameObject o;
    public string stepNeed;
    public string toolName;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (Tools.GetUsingName() == toolName)
            if (Steps.CheckStep(stepNeed))
                o.SetActive(true);
    }
}
