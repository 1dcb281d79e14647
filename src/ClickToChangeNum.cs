/*
 * Turns a click on a digit label into either a panel rotation or a one-step digit change, and
 * reports back to the owning NumKeyDoor. AddClickToChangeNum attaches the handler and stores the
 * door, so it must run before the first click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ClickToChangeNum : MonoBehaviour,IPointerClickHandler
{
    private NumKeyDoor parent;

    public static void AddClickToChangeNum(GameObject go,NumKeyDoor parent)
    {
      ClickToChangeNum click =  go.AddComponent<ClickToChangeNum>();
        click.parent = parent;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A door with key panels rotates the clicked panel instead of editing text; only otherwise
        // does the digit change and the door re-read its key.
        if (parent.keysPanels != null && parent.keysPanels.Count > 0)
        {
            parent.RotatePanel(this.gameObject);
        }
        else
        {
            ChangText(this.transform);
            parent.UpdateNowKey();
        }
    }

    public static void ChangText(Transform t) {
        // Steps the digit forward with wraparound, so "4" becomes "5" and "9" becomes "0"; any
        // text that is not a single digit is left unchanged.
        Text text = t.GetComponent<Text>();
        switch (text.text)
        {
            case "0":
                text.text = "1";
                break;
            case "1":
                text.text = "2";
                break;
            case "2":
                text.text = "3";
                break;
            case "3":
                text.text = "4";
                break;
            case "4":
                text.text = "5";
                break;
            case "5":
                text.text = "6";
                break;
            case "6":
                text.text = "7";
                break;
            case "7":
                text.text = "8";
                break;
            case "8":
                text.text = "9";
                break;
            case "9":
                text.text = "0";
                break;
        }
    }
}
