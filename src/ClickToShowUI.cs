/*
 * Slide-out menu toggled by clicking this object. ShowUI slides ts back to its recorded X position
 * and turns the gear to 0, and HideUI slides ts to pHide's X and turns the gear to 180. Start
 * wires the ads, menu and shop buttons found under Mask and subscribes HideUI to
 * EachSecondsDo.DoSeconds3_NotDoing. OnDestroy unsubscribes so the static event no longer calls a
 * destroyed object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClickToShowUI : MonoBehaviour, IPointerClickHandler
{

    public Transform ts;
    public Transform pHide;
    private bool show = true;
    private Vector3 pShow;
    private Vector3 pShow2;
    private GameObject mask;

    static UnityAction dl;

    void Start()
    {
        // The shown position is wherever ts sits at Start, so ts must start in its shown place.
        pShow = ts.position;
        mask = transform.Find("Mask").gameObject;

        this.transform.Find("Mask/Things/ADS").GetComponent<Button>().onClick.AddListener(() => {
            PurchaseProcess.BuyAD();
            PurchaseProcess.BuyAD();
        });

        this.transform.Find("Mask/Things/Menu").gameObject.GetComponent<Button>().onClick.AddListener(() => {
            this.GetComponent<UIDO>().BackToMenu();
            SoundsManager.PLaySound_Bubble();
        });

        Transform shopButton = this.transform.Find("Mask/Things/ShopButton/ShopButton");
        shopButton.gameObject.AddComponent<GetCreateGold>();
        shopButton.GetComponent<Button>().onClick.AddListener(() => {
            shopButton.GetComponent<GetCreateGold>().ShowCreateGoldPanel();
        });

        EachSecondsDo.DoSeconds3_NotDoing += HideUI;
    }

    void OnDestroy()
    {
        EachSecondsDo.DoSeconds3_NotDoing -= HideUI;
    }

    public void ShowUI()
    {
        mask.SetActive(true);
        this.transform.Find("Gear").DORotate(new Vector3(0, 0, 0), 0.6f).SetEase(Ease.OutBack);
        // Raycasts are off while sliding, so a second click cannot start the opposite tween
        // part-way through.
        this.GetComponent<Image>().raycastTarget = false;
        ts.DOMoveX(pShow.x, 0.6f).OnComplete(() => {
            this.GetComponent<Image>().raycastTarget = true;
        }).SetEase(Ease.OutBack);
        show = true;
    }

    public void HideUI()
    {
        this.GetComponent<Image>().raycastTarget = false;
        this.transform.Find("Gear").DORotate(new Vector3(0, 0, 180), 0.6f).SetEase(Ease.InBack);
        // OnKill, which also fires on completion, restores raycasts and hides the mask even if the
        // slide is cut short.
        ts.DOMoveX(pHide.position.x, 0.6f).SetEase(Ease.InBack).OnKill(() => {
            this.GetComponent<Image>().raycastTarget = true;
            mask.SetActive(false);
        });
        show = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (show)
        {
            HideUI();
        }
        else
        {
            ShowUI();
        }
        SoundsManager.PlaySound_Key();
    }
}
