/*
 * Cycles a text label through a door-supplied list of strings on each click, plays the key sound,
 * then has the NumKeyDoor re-read its key.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ClickToChangeText:MonoBehaviour,IPointerClickHandler
{
    private NumKeyDoor parent;
    private List<string> strs;
   private int index = 0;
    public static void AddClickToChangeText(GameObject go, NumKeyDoor parent,List<string> strs)
    {
        ClickToChangeText click = go.AddComponent<ClickToChangeText>();
        click.Sets(parent, strs);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        SoundsManager.PlaySound_Key();
        ChangeText();
        parent.UpdateNowKey();
    }

    private void Sets(NumKeyDoor parent, List<string> strs) {
        this.parent = parent;
        this.strs = strs;
    }

    private void ChangeText()
    {
        // The position is looked up from the current text on each click. Text not in the list
        // gives -1, which becomes 0 and shows the first entry, and with {"A","B"} the value "B"
        // wraps back to "A".
        index = strs.IndexOf(this.transform.GetComponent<Text>().text);
        index++;
        if (index >= strs.Count)
        {
            index = 0;
        }

        this.transform.GetComponent<Text>().text = strs[index];
    }
}
