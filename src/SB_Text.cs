/*
 * Added by StrongBox; a click changes this number, then checks the combination.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SB_Text : MonoBehaviour, IPointerClickHandler
{
    public StrongBox box;

    public void OnPointerClick(PointerEventData eventData)
    {
        box.ChangNum(transform);
        box.CheckIfCorrect();
    }
}
