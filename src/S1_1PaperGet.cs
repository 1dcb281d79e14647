/*
 * Pulls the paper out over three clicks. The first two slide paperWhole down a third of the way to
 * downPos, with paperOut moving 1.4 times as far. The third records the changes with GameSave and
 * swaps the main-scene paper. It also finishes the slide while fading both images, and when the
 * fade ends it destroys the paper objects and fades JB in.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class S1_1PaperGet : MonoBehaviour,IPointerClickHandler {
    public Transform paperWhole;
    public Transform paperOut;
    public Transform JB;
    public Transform downPos;
    float distance;
    int clickTimes = 0;
    bool moving;
    void Start()
    {
        // Example: paperWhole at y 300 and downPos at 0 give 100, so three steps end exactly at
        // downPos.
        distance = (paperWhole.position.y- downPos.position.y) / 3;
        moving = false;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // Cleared only when the paperWhole tween ends; the third click leaves it set while the
        // objects are destroyed.
        if(moving)
            return;
        moving = true;
        clickTimes++;
        if (clickTimes < 3)
        {
            paperWhole.DOMoveY(paperWhole.position.y - distance, 0.6f).OnKill(()=> { moving = false; });
            paperOut.DOMoveY(paperOut.position.y - distance*1.4f, 0.6f);
        }
        else
        {
            GameSave.instance.SaveDeletePath("Secondary/S1_1Paper/S1_1PaperGetOut");
            GameSave.instance.SaveOpenPath(JB);
            GameSave.instance.SaveDeletePath("Secondary/S1_1Paper/S1_1PaperWhole");
            GameSave.instance.SaveDeletePath(transform);
            GameSave.instance.SaveDeletePath("Mains/S1_1/S1_1Paper");
            GameSave.instance.SaveOpenPath("Mains/S1_1/S1_1paper2");
            PanelManager.panel.Find("Mains/S1_1/S1_1paper2").gameObject.SetActive(true);
            Destroy(PanelManager.panel.Find("Mains/S1_1/S1_1Paper").gameObject);
            paperWhole.DOMoveY(paperWhole.position.y - distance, 0.2f);
            paperOut.DOMoveY(paperOut.position.y - distance * 1.4f, 0.2f);
            paperWhole.GetComponent<Image>().DOFade(0, 0.2f).OnKill(()=> { FinishClick(); });
            paperOut.GetComponent<Image>().DOFade(0, 0.2f);
        }
    }
    private void FinishClick()
    {
        Destroy(paperWhole.parent.parent.gameObject);
        Destroy(paperOut.parent.gameObject);
        Destroy(gameObject);
        JB.gameObject.SetActive(true);
        JB.GetComponent<Image>().DOFade(1, 0.1f);
    }
}
