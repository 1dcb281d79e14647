/*
 * Fetches a remote on/off flag once per app run and publishes it through the static switchOpen.
 * The first instance to run Start persists across scenes. It hands its Inspector addresses to UIDO
 * and starts two coroutines: UploadConfig, and the more-games info fetch on getMoreGameInFo. Code
 * reading switchOpen sees false until the reply arrives, and also after a failed request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PJSwitch : MonoBehaviour
{
    public string switchID;
    public string pjAddress;
    public string moreGameAddress;
    public string configAddress = "http://config.example/getgameinfo.php";

    public GetMoreGameInfo getMoreGameInFo;//more game panel information

    public static bool switchOpen = false;//default is not open

    public static PJSwitch instance;

    /// <summary>
    /// JSON reply shape parsed by JsonUtility; its field names must match the reply's keys.
    /// </summary>
    public class cofigInfo
    {
        public int state;//1:success
        public int comment;//1:download pj；2：proess；other not download
        public static cofigInfo CreateFromJSON(string jsonString)
        {
            return JsonUtility.FromJson<cofigInfo>(jsonString);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Later copies skip all setup, so the fetch runs only once.
        if (instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
            UIDO.pjAddress = pjAddress;
            UIDO.moreGameAddress = moreGameAddress;
            StartCoroutine(UploadConfig());
            // The coroutine handle is kept on getMoreGameInFo in its getInfoCor field.
            getMoreGameInFo.getInfoCor = StartCoroutine(getMoreGameInFo.GetInfo());
        }
    }

    IEnumerator UploadConfig()
    {
        yield return new WaitForEndOfFrame();
        // Plain GET request: configAddress with the query parameter gameid=switchID.
        WWW www = new WWW(configAddress + "?gameid=" + switchID);
        yield return www;
        // On a network error switchOpen is left unchanged.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(www.error);
        }
        else
        {
            cofigInfo info = cofigInfo.CreateFromJSON(www.text);

            // Both fields must be 1. For example, state 1 with comment 2 sets switchOpen to false.
            if (info.state == 1 && info.comment == 1)
            {
                switchOpen = true;
            }
            else
            {
                switchOpen = false;
            }
            Debug.Log("pj switch: " + info.state + " " + info.comment);
        }
    }
}
