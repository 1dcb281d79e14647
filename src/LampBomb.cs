/*
 * Hides BackToMain and plays a warning animation, after which a click clears UIDO data and calls
 * Menu.PlayGame(1).
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class LampBomb : MonoBehaviour,IPointerClickHandler
{
    public Image lamp;//是灯泡时
    public bool isLamp = true;
    void Start()
    {
        PanelManager.GetInstance().BackToMain.SetActive(false);
        if (isLamp)
        {
            lamp.color = Color.red;
            // Flashes lamp between red and clear in 12 yoyo loops of 0.1 s. This image takes
            // raycasts only after child 0 scales up over 0.6 s, and that is what enables the
            // click.
            lamp.DOColor(Color.clear, 0.1f).SetLoops(12, LoopType.Yoyo).OnKill(() => { transform.GetChild(0).DOScale(1, 0.6f).OnKill(()=> { GetComponent<Image>().raycastTarget = true; }); });
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(true);
            // Child 1 fades out ten times and is hidden, then child 0 scales up the same way.
            transform.GetChild(1).GetComponent<Image>().DOFade(0,0.1f).SetLoops(10).OnKill(() => { transform.GetChild(1).gameObject.SetActive(false);transform.GetChild(0).DOScale(1, 0.6f).OnKill(() => { GetComponent<Image>().raycastTarget = true; }); });
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        GetComponent<UIDO>().ClearData();
        Menu.PlayGame(1);
    }
}
