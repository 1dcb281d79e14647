/*
 * Click target for a ColorKeyDoor piece. Each click cycles its Image through the given colours,
 * then calls the door's OpenDoor.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickToChangeColor : MonoBehaviour,IPointerClickHandler
{
    ColorKeyDoor parent;
    Color[] colors;
    [HideInInspector]
    public int x=0;
    public void OnPointerClick(PointerEventData eventData)
    {
        // Wraps to 0 after the last colour; x starts at 0, so the first click shows colors[1].
        x++;
        if (x >= colors.Length)
            x = 0;
        GetComponent<Image>().color = colors[x];
        parent.OpenDoor();
    }

    public void Sets(ColorKeyDoor parent,Color[] colors)
    {
        this.parent = parent;
        this.colors = colors;
    }

    public static void AddClickToColor(GameObject go,ColorKeyDoor parent, Color[] colors)
    {
        go.AddComponent<ClickToChangeColor>().Sets(parent, colors);
    }
}
