/*
 * Shows or hides the shared Black overlay under PanelManager.panel. At Start it is set to setBlack
 * unless needClick is true, and every click toggles it either way.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ControlBlack : MonoBehaviour, IPointerClickHandler
{
    private GameObject black;
    public bool needClick;
    public bool setBlack;//true--allOpen//false--allClose//For start
    void Start()
    {
        black = PanelManager.panel.Find("Black").gameObject;
        if (!needClick)
        {
            black.SetActive(setBlack);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        black.SetActive(!black.activeSelf);
    }
}
