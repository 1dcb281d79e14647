/*
 * Picture tiles forward clicks to a PictureKeyDoor. The object named SwitchButton asks the door to
 * try opening, and every other tile passes itself so the door can read its pictureID.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClickToChangePic : MonoBehaviour, IPointerClickHandler
{
    [HideInInspector]
    public int pictureID;
    private PictureKeyDoor _parent;

    public void ChangeSprite(Sprite s) {
        GetComponent<Image>().sprite = s;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (this.name == "SwitchButton")
        {
            _parent.TryToOpen();
        }
        else {
            _parent.ClickThePicture(this);
        }
    }

    public void Sets(PictureKeyDoor parent, Sprite sp, int id) {
        _parent = parent;
        // With a null sprite only the door is stored, and the sprite and pictureID keep their
        // current values.
        if (sp == null)
        {
            return;
        }
        GetComponent<Image>().sprite = sp;
        pictureID = id;
    }
}
