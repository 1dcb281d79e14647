using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;


public class DialogueControl : MonoBehaviour,IPointerClickHandler
{
    /// <summary>
    /// Speaker transforms, indexed by the values in order; rawPositions keeps their starting
    /// positions at the same indices.
    /// </summary>
    public List<Transform> characters;
    public Transform contentMask;

    public Transform posA;
    public Transform posB;

    public Text dialogueContent;
    List<Vector3> rawPositions;

    /// <summary>
    /// contents[i] is the text of line i and order[i] is the index into characters of its speaker,
    /// so order needs an entry for every content index.
    /// </summary>
    private List<string> contents;
    private List<int> order;

    private int speakingIndex;
    private int dialogueNum;

    /// <summary>
    /// Click gates: starting and ending block input during the mask fades, and speaking decides
    /// whether a click finishes the current line or advances.
    /// </summary>
    private bool ending;
    private bool starting;
    private bool speaking;

    public GameObject open;
    public GameObject close;
    /// <summary>
    /// When true, EndSpeak changes open and close without recording either in GameSave.
    /// </summary>
    private bool notSave;

    public void Set_Order_Contents(List<string> contents,List<int> order)
    {
        this.contents = contents;
        this.order = order;
    }


    public void Set_Order_Contents(List<string> contents,List<int>order,GameObject open,GameObject close,bool notSave)
    {
        this.contents = contents;
        this.order = order;
        this.open = open;
        this.close = close;
        this.notSave = notSave;
    }

	// Use this for initialization
	void Start ()
    {
        // Nothing is set up or shown when either list is empty.
        if (contents.Count <= 0 || order.Count <= 0)
        {
            Debug.Log("empty string or order");
            return;
        }

        dialogueContent.GetComponent<Text>().font = Resources.Load<Font>("AaWanWan");

        rawPositions = new List<Vector3>();
		// Positions are recorded before any move, so every reset can return the characters here.
		for (int i = 0; i < characters.Count; i++)
        {
            rawPositions.Add(characters[i].position);
        }
        StartSpeak();
        speaking = true;
    }
	
    void StartSpeak()
    {
        speakingIndex = 0;
        dialogueNum = 0;

        Image mask = contentMask.GetComponent<Image>();
        starting = true;
        mask.DOFade(1, 0.6f).OnKill(() => { Speaking(0); starting = false; });
    }

    void Speaking(int contentIndex)
    {
        speaking = true;
        speakingIndex = order[contentIndex];

        dialogueContent.DOKill();
        dialogueContent.text = string.Empty;

        string text = contents[contentIndex];
        // Even speaker indices go to posA and odd ones to posB: order {0,1,0} puts character 0 on
        // posA twice and character 1 on posB.
        Transform target = order[contentIndex] % 2 == 0 ? posA : posB;

        dialogueContent.DOKill();
        dialogueContent.text = string.Empty;

        characters[order[contentIndex]].DOMove(target.position, 0.4f).OnKill(
            () =>
            {
                // Typing runs at 0.1 s per character, so a 20-character line takes 2 seconds;
                // speaking clears only once the whole line is typed.
                dialogueContent.DOText(text, text.Length * 0.1f).SetEase(Ease.Linear).OnComplete(() => { speaking = false; });
            });
    }

    void FinishSpeak()
    {
        dialogueContent.DOKill();
        // Setting speakingIndex here tells NextSpeak which character to send back.
        speakingIndex = order[dialogueNum];

        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].DOKill();
            // All characters snap to their stored starts, and then the current speaker is placed
            // on its slot, doing at once what the move tween would do.
            characters[i].position = rawPositions[i];
        }
        Transform target = order[dialogueNum] % 2 == 0 ? posA : posB;
        characters[order[dialogueNum]].position = target.position;

        dialogueContent.text = contents[dialogueNum];
        speaking = false;
    }

    void NextSpeak()
    {
        dialogueContent.DOKill();
        dialogueContent.text = string.Empty;
        // The index advances before the bounds check, so a click after the last line ends the
        // dialogue.
        dialogueNum++;

        foreach(Transform trans in characters)
        {
            trans.DOKill();
        }

        if(dialogueNum >= contents.Count)
        {
            EndSpeak();
            return;
        }

        speaking = true;
        // The previous speaker walks back to its start, and the next line begins only in this
        // tween's callback.
        characters[speakingIndex].DOMove(rawPositions[speakingIndex], 0.4f).OnKill(
            () =>
            {
                Speaking(dialogueNum);
            });
    }

    public void EndSpeak()
    {
        ending = true;
        dialogueContent.DOKill();
        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].DOKill();
            characters[i].position = rawPositions[i];
        }

        dialogueContent.gameObject.SetActive(false);

        Image ima = contentMask.GetComponent<Image>();
        // The colour captured before the fade is restored afterwards, so the mask keeps its
        // original alpha if it is shown again.
        Color rawContentColor = ima.color;
        ima.DOFade(0, 0.4f).OnComplete(() =>
        {
            ima.color = rawContentColor;
            ima.gameObject.SetActive(false);
            ending = false;

            if (open != null)
            {
                open.SetActive(true);

                if(notSave == false)
                    GameSave.instance.SaveOpenPath(GameSave.GetEntirePath(open.transform));
            }
            if (close != null)
            {
                // Destroy takes effect after the current frame, so close.transform still yields
                // the path saved below.
                Destroy(close);

                if (notSave == false)
                    GameSave.instance.SaveDeletePath(GameSave.GetEntirePath(close.transform));
            }

            Destroy(gameObject);
        });
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks are ignored during the mask fades; otherwise a click while typing completes the
        // line, and a click after that advances.
        if (ending || starting)
            return;
    
        if (!speaking)
            NextSpeak();
        else
            FinishSpeak();
    }

}
