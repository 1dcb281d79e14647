/*
 * Added by StrongBox; a click cycles this image's sprite, then checks the combination.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SB_Ima : MonoBehaviour, IPointerClickHandler
{
    public StrongBox box;
    public void OnPointerClick(PointerEventData eventData)
    {
        box.ChangePic(GetComponent<Image>());
        box.CheckIfCorrect();
    }
}
