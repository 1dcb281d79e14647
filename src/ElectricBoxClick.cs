/*
 * A click toggles each target image on or off with a 0.2 s fade. The end of each fade clears the
 * lock and asks CheckToOpenLamp whether all targets now match.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ElectricBoxClick : MonoBehaviour,IPointerClickHandler {
    public Image[] tars;
    /// <summary>
    /// This field is static, so one running fade blocks clicks on every ElectricBoxClick; each
    /// Start resets it.
    /// </summary>
    static bool fading;

    void Start()
    {
        fading = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (fading)//防止连点
            return;
        fading = true;
        for (int i = 0; i < tars.Length; i++)
        {
            if (tars[i].gameObject.activeInHierarchy)
            {
                tars[i].gameObject.SetActive(false);
                tars[i].DOFade(0, 0.2f).OnKill(() => { FadeOver(); });
            }
            else
            {
                tars[i].gameObject.SetActive(true);
                tars[i].DOFade(1, 0.2f).OnKill(() => { FadeOver(); });
            }
        }
    }
    void FadeOver()
    {
        fading = false;
        CheckToOpenLamp.instance.CheckIfCorrect();
    }
}
