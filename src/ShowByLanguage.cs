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
        if (lan == SystemLanguage.Chinese || lan == SystemLanguage.ChineseSimplified || lan == SystemLanguage.ChineseTraditional)
            chinese.SetActive(true);
        else if (lan == SystemLanguage.Japanese)
            japanese.SetActive(true);
        else
            english.SetActive(true);
    }

}
