/*
 * On pick-up, makes the paired holder recompute its height and clears its saved weight name.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class S1FaMaGet : MonoBehaviour, IPointerClickHandler
{
    public S1FaMaPut fmp;
    public void OnPointerClick(PointerEventData eventData)
    {
        fmp.ChangeHeight();
        PlayerPrefs.SetString(GetComponent<PickUpTool>().rawParent.name, string.Empty);

    }
}
