/*
 * Keypad button for an InputDoor: a click flashes the button to its choosing color and passes its
 * key string to the door at once, without waiting for the flash. Pointer clicks are ignored when
 * the door uses colliders, and then the collider-driven OnMouseDown sends the key instead.
 * AddClickToInput must set the door, key and colors before any click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ClickToInput : MonoBehaviour ,IPointerClickHandler {

    private InputDoor parent;
    private string representKey;
    private Color nomalC;
    private Color choosingC;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (parent.useCollider)
        {
            return;
        }

        // Non-repeatable buttons stop taking raycasts, so each can be pressed only once, and they
        // end white rather than in the normal color.
        if (!parent.canRepeat)
        {
            this.GetComponent<Image>().raycastTarget = false;
        }

        this.GetComponent<Image>().DOColor(choosingC, 0.1f).OnComplete(() => {
            if (parent.canRepeat)
            {
                parent.ClearButtonColor();
                this.GetComponent<Image>().color = nomalC;
            }
            else
            {
                this.GetComponent<Image>().color = Color.white;
            }
        });
        parent.InputAKey(representKey);
    }

    public void Sets(InputDoor parent, string representKey,Color nomalC,Color choosingC)
    {
        this.parent = parent;
        this.representKey = representKey;
        this.nomalC = nomalC;
        this.choosingC = choosingC;
    }

    public static void AddClickToInput(InputDoor parent, string representKey, GameObject go, Color nomalC, Color choosingC)
    {
       ClickToInput cti = go.AddComponent<ClickToInput>();
       cti.Sets(parent, representKey,nomalC,choosingC);
    }

    private void OnMouseDown()
    {
        this.GetComponent<Image>().DOColor(choosingC, 0.1f).OnComplete(() => {
            this.GetComponent<Image>().color = nomalC;
        });
        parent.InputAKey(representKey);
    }
}
