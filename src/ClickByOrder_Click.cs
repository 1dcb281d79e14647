/*
 * Click handler that ClickByOrder.Start adds to each target. It passes its fixed index in tars and
 * its own transform back to the puzzle.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickByOrder_Click : MonoBehaviour, IPointerClickHandler
{
    public ClickByOrder p;
    public int index;
    public void OnPointerClick(PointerEventData eventData)
    {
        p.Click(index, transform);
    }

    public void Set(ClickByOrder p, int i)
    {
        this.p = p;
        index = i;
    }
}
