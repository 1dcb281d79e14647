/*
 * Downloads a line-based config, keeps entries whose last three characters differ from the current
 * switch ID, then fetches one icon per kept entry as a sprite. Results live in static fields, and
 * requestFinish turns true when the coroutine ends. Start records the first instance, and a caller
 * must start GetInfo as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Net.NetworkInformation;
public class GetMoreGameInfo : MonoBehaviour
{
    public static string[] urls = null;
    public static List<Sprite> imas;
    public static bool requestFinish;
    public static GetMoreGameInfo instance;
    public Coroutine getInfoCor;
    public string serverAddress = "http://203.0.113.10";
    private void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    public IEnumerator GetInfo()
    {
        // The appended time of day changes the query string, so a cached copy is less likely to be
        // reused.
        WWW txt = new WWW(serverAddress + "/Android_google_1/config.txt?" + (DateTime.UtcNow.ToShortTimeString()));
        yield return txt;
        if (txt.error != null)
        {
            Debug.Log(txt.error);
            // An empty array lets the icon loop skip while requestFinish is still set.
            urls = new string[0];
        }
        else
        {
            Debug.Log(txt.text);
           
            List<string> otherGameUrls = new List<string>();
            string[] lines = txt.text.Split('\n');
            foreach (string line in lines)
            {
                string str = line.Trim();
                // Lines shorter than 5 characters are dropped; "game1_ab7" is kept unless switchID
                // is "ab7".
                if (str.Length >= 5 && str.Substring(str.Length-3, 3)!= PJSwitch.instance.switchID)
                {
                    otherGameUrls.Add(str);
                }
            }
            urls = otherGameUrls.ToArray();
        }
        imas = new List<Sprite>();
        for (int i = 0; i < urls.Length; i++)
        {
            // The icon name is the character five from the end, so "game1_ab7" yields "1.PNG".
            string addressIcon = serverAddress + "/Android_google_1/" + (urls[i].Substring(urls[i].Length - 5, 1)) + ".PNG?"+(DateTime.UtcNow.ToShortTimeString());
            WWW ima = new WWW(addressIcon);
            yield return ima;
            // Failed icons are skipped, so imas can be shorter than urls and their indices need
            // not match.
            if (ima.error != null)
            {
                Debug.Log(ima.error);
            }
            else
            {
                imas.Add(Sprite.Create(ima.texture, new Rect(0, 0, ima.texture.width, ima.texture.height), new Vector2(0.5f, 0.5f)));
            }
        }
        Debug.Log(imas.Count);

        requestFinish = true;
    }
}
