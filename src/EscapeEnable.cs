/*
 * On enable, plays the level-complete presentation for the scene named in sceneName. It shows the
 * optional DoorOpen object, drops the Escape texts in, and wires Back to UIDO.BackToMenu. An
 * optional Next button advances GameStart.level and reloads scene index 1, and a PlayerPrefs key
 * for the following level is written.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class EscapeEnable : MonoBehaviour
{
    public string sceneName = string.Empty;
    static UnityEngine.Events.UnityAction ea;
    void OnEnable()
    {
        SoundsManager.PlaySound_Congratulation();
        PanelManager.GetInstance().BackToMain.SetActive(false);

        if (PanelManager.mainRoot.Find(sceneName + "/DoorOpen") != null)
        {
            PanelManager.mainRoot.Find(sceneName + "/DoorOpen").gameObject.SetActive(true);
        }

        // Slides the text group to world y 0 over one second, bouncing at the end.
        PanelManager.mainRoot.Find(sceneName + "/Escape/Texts").DOMoveY(0, 1).SetEase(Ease.OutBounce);
        PanelManager.mainRoot.Find(sceneName + "/Escape/Texts/Back").GetComponent<Button>().onClick.AddListener(() =>
        {
            GetComponent<UIDO>().BackToMenu();
        });

        Transform next = PanelManager.mainRoot.Find(sceneName + "/Escape/Texts/Next");
        // Next is optional; when present, it gets a UIDO, and clicking raises GameStart.level by
        // one before loading build index 1.
        if (next != null)
            next.gameObject.AddComponent<UIDO>().GetComponent<Button>().onClick.AddListener(() =>
            {
                GameStart.level += 1;
                SceneManager.LoadScene(1);
            });

        // The key uses the following level number: with level 2 it writes "LevelOpen3".
        PlayerPrefs.SetInt("LevelOpen" + (GameStart.level + 1), 6);
    }
}
