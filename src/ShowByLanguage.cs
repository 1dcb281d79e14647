/*
 * Hides all three language variants, then shows the Chinese one for any Chinese system language,
 * the Japanese one for Japanese and the English one otherwise. A null variant simply leaves
 * nothing shown.
 */
using UnityEngine;

public class ShowByLanguage : MonoBehaviour
{

    public GameObject chinese;
    public GameObject english;
    public GameObject japanese;

    // Use this for initialization
    void Start()
    {
        if (chinese != null)
            chinese.SetActive(false);
        if (english != null)
            english.SetActive(false);
        if (japanese != null)
            japanese.SetActive(false);

        var lan = Application.systemLanguage;
        GameObject shown = english;
        if (lan == SystemLanguage.Chinese || lan == SystemLanguage.ChineseSimplified || lan == SystemLanguage.ChineseTraditional)
            shown = chinese;
        else if (lan == SystemLanguage.Japanese)
            shown = japanese;
        if (shown != null)
            shown.SetActive(true);
    }

}
