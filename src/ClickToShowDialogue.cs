/*
 * Shows a localized dialogue sequence in a DialogueMask panel, either when clicked or
 * automatically after delayTime on enable. Start builds the text list from keys in
 * ReadXml.tipsAll. StartDialogue loads the panel under PanelManager.panel and passes it the texts
 * and the order list, plus the open and close objects and doNotSave when either object is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Collections.Generic;

public class ClickToShowDialogue:MonoBehaviour,IPointerClickHandler
{
    public List<string> dialogueIndexes;
    public List<int> order;

    private List<string> contents;
    public bool autoStart;
    private bool _hasStarted=false;
    public bool repeat=false;
    public GameObject open;
    public GameObject close;
    public float delayTime = 0.5f;
    public bool doNotSave;

    private void OnEnable()
    {
        if (autoStart)
        {
            Invoke("StartDialogue", delayTime);
        }
    }

    private void Start()
    {
        contents = new List<string>();
        string lang = string.Empty;
        // Picks the key suffix from the system language; English and every unlisted language share
        // the same suffix.
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified
            || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            lang = "中国";
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            lang = "美国";
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            lang = "日本";
        }
        else
        {
            lang = "美国";
        }

        foreach (string index in dialogueIndexes)
        {
            // Keys join the current level, the index and the suffix, so level 2 with index "5"
            // looks up "25" followed by the suffix.
            string ind = GameStart.level.ToString() + index + lang;
            contents.Add(ReadXml.tipsAll[ind]);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!autoStart)
        {
            Invoke("StartDialogue", delayTime);
        }
    }

    private void StartDialogue()
    {
        if (!_hasStarted)
        {
            // Without repeat, the first run sets _hasStarted, so later clicks or re-enables do
            // nothing.
            if (!repeat)
            {
                _hasStarted = true;
            }
            if (open != null || close != null)
            {
                PanelManager.GetInstance().Load(string.Empty, "DialogueMask", PanelManager.panel).GetComponent<DialogueControl>().Set_Order_Contents(contents, order,open,close,doNotSave);
            }
            else
            {
                PanelManager.GetInstance().Load(string.Empty, "DialogueMask", PanelManager.panel).GetComponent<DialogueControl>().Set_Order_Contents(contents, order);
            }
        }
    }
}
