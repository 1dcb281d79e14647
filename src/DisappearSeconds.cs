/*
 * Fades a UI Image or Text to transparent and then destroys or hides it, either on its first
 * accepted click or by itself when enabled. Each removal records the object's path in GameSave,
 * and when the fade ends OpenOrClose activates the object at openPath and destroys the one at
 * closePath. The colour is captured in Awake and restored on every enable, so a hidden object
 * reappears at full colour. A click can also add a step through Steps.AddStep.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class DisappearSeconds : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// When non-empty, clicks count only while Tools.GetUsingName() returns exactly this name.
    /// </summary>
    public string UsingName = string.Empty;
    public bool FadeOrNot;
    public float SecondsToDisappear = 1f;
    public bool DisappearByMyself;
    /// <summary>
    /// Fade length for the self-removal path when IsDestory is set; the self-hide path uses
    /// SecondsToDisappear instead.
    /// </summary>
    public float DisappearMyselfTime = 3f;
    public float fadeNums = 0.8f;
    public AudioClip ac;
    public bool IsText;
    /// <summary>
    /// Chooses whether ac plays on every enable or on the click.
    /// </summary>
    public bool acPlayOnEnable = true;

    private Color normalColor;
    public bool IsDestory = true;
    public string stepAdd;
    public string openPath;
    public string closePath;
    /// <summary>
    /// Set at the end of the first accepted click; later clicks return at once.
    /// </summary>
    private bool click = false;

    /// <summary>
    /// The colour is read once, so OnEnable can undo a previous fade to zero alpha.
    /// </summary>
    private void Awake()
    {
        if (!IsText)
        {
            normalColor = GetComponent<Image>().color;
        }
        else
        {
            normalColor = GetComponent<Text>().color;
        }
    }

    private void Start()
    {
        if (FadeOrNot)
        {
            // SetLoops(-1) repeats forever with DOTween's default restart loop: each second the
            // alpha goes to fadeNums (0.8 by default) and then jumps back.
            GetComponent<Image>().DOFade(fadeNums, 1f).SetLoops(-1);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (click)
            return;

        if (!string.IsNullOrEmpty(UsingName) &&
            Tools.GetUsingName() != UsingName)
        {
            return;
        }
        if (!acPlayOnEnable)
            SoundsManager.PlayAClicp(ac);

        // With DisappearByMyself set, a click fades nothing because OnEnable already did; only the
        // step and the click flag apply.
        if (!DisappearByMyself)
        {
            if (IsDestory)
            {
                if (!IsText)
                {
                    // The object is destroyed only while it is active in the hierarchy;
                    // OpenOrClose runs either way once the fade is killed.
                    GetComponent<Image>().DOFade(0, SecondsToDisappear).OnKill(() => { if (gameObject.activeInHierarchy)Destroy(gameObject); OpenOrClose(); });
                }
                else
                {
                    GetComponent<Text>().DOFade(0, SecondsToDisappear).OnKill(() => { if (gameObject.activeInHierarchy)Destroy(gameObject); OpenOrClose(); });
                }
                // The deletion is written to the save at click time, not when the fade ends.
                GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(this.transform));
            }
            else
            {
                if (!IsText)
                {
                    GetComponent<Image>().DOFade(0, SecondsToDisappear).OnKill(() => { gameObject.SetActive(false); OpenOrClose(); });
                }
                else
                {
                    GetComponent<Text>().DOFade(0, SecondsToDisappear).OnKill(() => { gameObject.SetActive(false); OpenOrClose(); });
                }
            }
            // Hidden objects are recorded as set inactive rather than deleted.
            if (!IsDestory)
                GameSave.instance.SaveSetFalse(GameSave.GetEntirePath(this.transform));
        }
        if(!string.IsNullOrEmpty(stepAdd))
        {
            Steps.AddStep(stepAdd);
        }
        click = true;
    }

    void OnEnable()
    {
        if (!IsText)
            GetComponent<Image>().color = normalColor;
        else
            GetComponent<Text>().color = normalColor;
        if (DisappearByMyself)
        {
            // Self-removing objects record openPath and closePath as soon as they are enabled,
            // before their fade runs.
            GameSave.instance.SaveOpenPath(openPath);
            GameSave.instance.SaveDeletePath(closePath);
            if (IsDestory)
            {
                if (!IsText)
                    GetComponent<Image>().DOFade(0, DisappearMyselfTime).OnKill(() => { if (gameObject.activeInHierarchy)Destroy(gameObject); OpenOrClose(); });
                else
                    GetComponent<Text>().DOFade(0, DisappearMyselfTime).OnKill(() => { if (gameObject.activeInHierarchy)Destroy(gameObject); OpenOrClose(); });
                GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(this.transform));
            }
            else
            {
                if (!IsText)
                    GetComponent<Image>().DOFade(0, SecondsToDisappear).OnKill(() => { gameObject.SetActive(false); OpenOrClose(); });
                else
                    GetComponent<Text>().DOFade(0, SecondsToDisappear).OnKill(() => { gameObject.SetActive(false); OpenOrClose(); });
            }
        }
        if (ac != null && acPlayOnEnable)
            SoundsManager.PlayAClicp(ac);
    }

    void OpenOrClose()
    {
        if (!string.IsNullOrEmpty(openPath))
        {
            // Paths are resolved under PanelManager.panel; the open target is activated and the
            // close target destroyed, and each is recorded in GameSave.
            Transform tr = PanelManager.panel.Find(openPath);
            if (tr != null)
                tr.gameObject.SetActive(true);
            GameSave.instance.SaveOpenPath(GameSave.GetEntirePath(tr));
        }
        if (!string.IsNullOrEmpty(closePath))
        {
            Transform tr = PanelManager.panel.Find(closePath);
            if (tr != null)
                Destroy(tr.gameObject);
            GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(tr));
        }
    }

}
