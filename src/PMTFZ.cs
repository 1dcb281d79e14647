/*
 * A click squeezes this object to zero width over 0.2 s and hides it, then grows show from zero
 * width to full.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class PMTFZ : MonoBehaviour,IPointerClickHandler
{
    public GameObject show;
    public void OnPointerClick(PointerEventData eventData)
    {
        transform.DOScaleX(0, 0.2f).OnKill(()=> { gameObject.SetActive(false);show.transform.localScale = new Vector3(0, 1, 1);show.SetActive(true);show.transform.DOScaleX(1, 0.2f); });
    }
}
