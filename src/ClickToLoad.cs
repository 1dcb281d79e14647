/*
 * Opens a page or main panel from a prefab when clicked, after checking the selected tool and the
 * required steps. LoadScene hides every page under pageRoot except its first child, records
 * Step_Add and plays a sound. It then either replaces the main panels with a fade-in, or loads a
 * page that zooms out of the clicked button or fades in through FadeTrs_Show. vaguePicture is a
 * static backdrop shared by all instances.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class ClickToLoad : MonoBehaviour,IPointerClickHandler
{

    public string FolderName = string.Empty;//如果在主菜单的话，为空，如果不是在主菜单为Secondary
    public string LoadAssetName = string.Empty;

    public string usingName;//点击下部按钮后的名字
    public bool IsMain;
    public bool doScale;//打开的界面是否带打开动画
    public List<string> Step_Need;//点击下部按钮需要的Step，不满足的话不会加载页面
    public string Step_Add;//打开页面后自动加入的步骤名
    public Sprite vagueMain;

    private static GameObject _vaguePicture;

    /// <summary>
    /// Found by name under pageRoot on first use and cached. The setter lets other code replace or
    /// clear it, and after clearing, the next read searches again.
    /// </summary>
    public static GameObject vaguePicture
    {
        get
        {
            if (_vaguePicture == null)
            {
                _vaguePicture = PanelManager.pageRoot.Find("VagueMain").gameObject;
            }
            return _vaguePicture;
        }

        set
        {
            _vaguePicture = value;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        LoadScene();
    }


    public void LoadScene() {
        // Both gates run before anything is hidden, so a blocked click leaves the current page
        // untouched.
        if (usingName != string.Empty)
        {
            if (Tools.GetUsingName() != usingName)
            {
                return;
            }
        }

        if (Step_Need.Count > 0)
        {
            if (!Steps.CheckStep(Step_Need))
            {
                return;
            }
        }
        // Starts at index 1, keeping pageRoot's first child visible while every other page is
        // deactivated.
        for (int i = 1; i < PanelManager.pageRoot.childCount; i++)
        {
            PanelManager.pageRoot.GetChild(i).gameObject.SetActive(false);
        }
        if (!string.IsNullOrEmpty(Step_Add))
        {
            Steps.AddStep(Step_Add);
        }
        SoundsManager.PlaySound_LoadPanel();
        GameObject loading;
        if (IsMain)
        {
            PanelManager.DestoryMains();
            loading = PanelManager.GetInstance().Load(FolderName, LoadAssetName, PanelManager.mainRoot);
           Image[] images = loading.GetComponentsInChildren<Image>();
            // Every child image starts transparent and fades to full opacity over 0.2 seconds,
            // whatever its authored alpha was.
            foreach (var item in images)
            {
                Color c = item.color;
                item.color = new Color(c.r, c.g, c.b, 0);
                item.DOFade(1, 0.2f).SetEase(Ease.InOutQuart);
            }
            GameObject go = PanelManager.GetInstance().BackToMain;
            if (go.activeInHierarchy)
            {
                PanelManager.UnLoadScenes(true);
            }
        }
        else
        {
            loading = PanelManager.GetInstance().Load(FolderName, LoadAssetName, PanelManager.pageRoot);
            // The new page and the BackToMain button both start at the clicked button's position
            // with zero scale. They move back to BackToMain's original position in 0.4 seconds
            // while growing to full size in 0.8 seconds, so the page appears to expand out of the
            // button.
            if (doScale)
            {
                GameObject g = PanelManager.GetInstance().BackToMain;
                Vector3 toMoveOri = g.transform.position;
                vaguePicture.SetActive(true);
                Image vagueImage = vaguePicture.GetComponent<Image>();
                if (vagueMain != null)
                {
                    if (vagueImage.sprite != vagueMain)
                    {
                        vagueImage.sprite = vagueMain;
                    }
                }
                Image loadingImage = loading.GetComponent<Image>();
                Image BackMainImage = g.GetComponent<Image>();
                vagueImage.DOFade(1, 0.6f);
                if (loadingImage != null)
                {
                    loadingImage.color = Color.clear;
                    loadingImage.DOColor(Color.white, 0.8f);
                }
                if (BackMainImage!=null) {
                    BackMainImage.color = Color.clear;
                    BackMainImage.DOColor(Color.white, 0.6f);
                }
                loading.transform.position = this.transform.position;
                g.transform.position = this.transform.position;
                loading.transform.DOMove(toMoveOri, 0.4f);
                g.transform.DOMove(toMoveOri, 0.4f);
                loading.transform.localScale = new Vector3(0, 0, loading.transform.position.z);
                g.transform.localScale = new Vector3(0, 0, loading.transform.position.z);
                loading.transform.DOScale(Vector3.one, 0.8f);
                g.transform.DOScale(Vector3.one, 0.8f);
            }
            else
            {
                FadeTrs_Show(loading.transform, true);
            }
        }
   
    }

    /// <summary>
    /// Fades a graphic in from zero alpha to its own alpha over 0.4 seconds, then sets its active
    /// state and restores its color. The tween's OnKill runs on completion or on an early kill, and
    /// the null check skips destroyed objects. Transforms without a MaskableGraphic use a Z scale
    /// tween only as a 0.4 second timer. Children are handled recursively, always with true, and
    /// inactive transforms are skipped entirely.
    /// </summary>
    public static void FadeTrs_Show(Transform tr, bool active)
    {
        if (tr.gameObject.activeInHierarchy)
        {
            MaskableGraphic ima = tr.GetComponent<MaskableGraphic>();
            ima.DOKill();
            if (ima != null)
            {
                Color rawColor = ima.color;
                ima.color = new Color(rawColor.r, rawColor.g, rawColor.b, 0);
                ima.DOFade(rawColor.a, 0.4f).OnKill(() => {
                    if (tr != null)
                    {
                        tr.gameObject.SetActive(active);
                        ima.color = rawColor;
                    }
                });
            }
            else
            {
                tr.DOScaleZ(1, 0.4f).OnKill(() => {
                    if (tr != null)
                    {
                        tr.gameObject.SetActive(active);
                    }
                });
            }
            if (tr.childCount > 0)
            {
                for (int i = 0; i < tr.childCount; i++)
                {
                    FadeTrs_Show(tr.GetChild(i), true);
                }
            }
        }
    }
}
