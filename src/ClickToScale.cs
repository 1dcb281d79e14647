/*
 * Once the selected tool and the required step match, a click scales or fades a target in or out,
 * records steps, and switches closeTar off and openTar on. Scaling blocks all input by
 * deactivating the EventSystem until the tween ends. Opening a target not marked notSecondary also
 * stores it and openTar in PanelManager's closeSecondary and closeSecondaryBG.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickToScale : MonoBehaviour,IPointerClickHandler
{
    public enum CloseOrOpen { Close,Open}

    public Transform target;
    public Transform closeTar;
    public Transform openTar;
    public bool doScale;
    public bool doFade;
    public bool onlyOnce;
    public float time = 0.4f;
    public Ease easeType = Ease.OutBack;
    public CloseOrOpen closeOpen = CloseOrOpen.Open;
    public bool notSecondary;
    public string usingToolName;
    public string stepNeed;
    public List<string> stepsAdd;

    public void OnPointerClick(PointerEventData eventData)
    {
        DoThese();
    }

    private void DoThese()
    {
        if (!string.IsNullOrEmpty(usingToolName))
        {
            if (Tools.GetUsingName()!=usingToolName)
            {
                return;
            }
        }

        if (!string.IsNullOrEmpty(stepNeed))
        {
            if (!Steps.CheckStep(stepNeed))
            {
                return;
            }
        }
        if (doScale)
        {
            ScaleTr();
        }
        if (doFade) {
            FadeTr();
        }
        // onlyOnce stops this image from receiving raycasts, so later clicks never reach this
        // handler.
        if (onlyOnce)
        {
            this.GetComponent<Image>().raycastTarget = false;
        }

        if (stepsAdd.Count>0)
        {
            foreach (var item in stepsAdd)
            {
                Steps.AddStep(item);
            }
        }

        if (closeTar != null)
        {
            closeTar.gameObject.SetActive(false);
        }
        if (openTar != null)
        {
            openTar.gameObject.SetActive(true);
        }

    }

    private void ScaleTr() {
        // Killing first fires any running tween's OnKill, which reactivates the EventSystem.
        // GameObject.Find returns only active objects, so the lookup still succeeds when a
        // previous scale was part-way through.
        target.DOKill();
        GameObject es= GameObject.Find("/EventSystem");
        if (closeOpen == CloseOrOpen.Open)
        {
            es.SetActive(false);
            target.localScale = Vector3.zero;
            target.gameObject.SetActive(true);
            // OnKill also runs on normal completion, so input comes back whether the tween
            // finishes or is killed.
            target.DOScale(Vector3.one, time).SetEase(easeType).OnKill(()=> { es.SetActive(true); });
            if (!notSecondary) {
                PanelManager.GetInstance().closeSecondary = target;
                PanelManager.GetInstance().closeSecondaryBG = openTar;
            }
        }
        else
        {
            es.SetActive(false);
            target.DOScale(Vector3.zero, time).SetEase(easeType).OnKill(() => {
                target.gameObject.SetActive(false);
                es.SetActive(true);
                });
        }
    }

    private void FadeTr() {
        if (closeOpen == CloseOrOpen.Open)
        {
            target.gameObject.SetActive(true);
            // Opening forces alpha to 0 and fades it to 1, while closing fades to 0 and
            // deactivates the target when done.
            Image ima = target.GetComponent<Image>();
            ima.color = new Color(ima.color.r,ima.color.g,ima.color.b,0);
            ima.DOFade(1, time);
        }
        else
        {
            target.GetComponent<Image>().DOFade(0, time).OnComplete(()=> {
                target.gameObject.SetActive(false);
            });
        }
    }
}
