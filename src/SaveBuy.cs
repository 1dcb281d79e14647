/*
 * Keeps a persistent list of purchased item keys as JSON in the PlayerPrefs entry "SaveBuy". The
 * first instance to run Start becomes instance and loads any saved list. Save appends a key and
 * writes the whole list back. GetBuys returns the current list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveBuy : MonoBehaviour
{
    class SaveBuyData
    {
        public string[] names;
    }

    public static SaveBuy instance;

    private SaveBuyData data;

    // Use this for initialization
    void Start()
    {
        if (instance == null)
        {
            instance = this;
            // An empty or missing "SaveBuy" entry leaves data null; Save creates it on first use.
            if (PlayerPrefs.GetString("SaveBuy") != string.Empty)
            {
                instance.data = JsonUtility.FromJson<SaveBuyData>(PlayerPrefs.GetString("SaveBuy"));
            }
        }
    }

    public void Save(string str)
    {
        if (str==null)
        {
            return;
        }
        // Rebuilds the array through a list, because arrays cannot grow. There is no duplicate
        // check, so saving the same key twice stores it twice.
        List<string> buys = new List<string>();
        //load names 
        if (instance.data == null || instance.data.names == null || instance.data.names.Length == 0)
        {
            instance.data = new SaveBuyData();
            instance.data.names = new string[] { };
        }
        else if (instance.data.names.Length > 0)
        {
            buys.AddRange(instance.data.names);
        }
        buys.Add(str);
        instance.data.names = buys.ToArray();

        // Example: names ["ADS"] plus "TipsG2" is written as {"names":["ADS","TipsG2"]}.
        PlayerPrefs.SetString("SaveBuy", JsonUtility.ToJson(instance.data));
    }

    public string[] GetBuys()
    {
        // Never returns null: with no saved data the result is an empty array.
        if (instance.data == null|| instance.data.names==null)
        {
            return new string[] { };
        }
        else
        {
            return instance.data.names;
        }
    }
}
