/*
 * Builds the static lookup tipsAll, which maps a key made from game id, page and language to the
 * tip text. Start creates the dictionary and starts a coroutine. The coroutine loads Tips.xml from
 * StreamingAssets with WWW and walks a spreadsheet-style XML layout. It looks for the sheet whose
 * first attribute is "Sheet1" and reads its rows. Until the coroutine finishes, tipsAll is empty.
 * TipsInfo builds the same key, so lookups can build a matching key from ints and the system
 * language.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class ReadXml : MonoBehaviour
{
    public static Dictionary<string, string> tipsAll;

    // Use this for initialization
    void Start()
    {
        tipsAll = new Dictionary<string, string>();
        StartRead();
    }

    void StartRead()
    {
        StartCoroutine(OpenXML());
    }

    IEnumerator OpenXML()
    {
        // WWW is used so the file also loads on platforms where StreamingAssets sits inside a
        // compressed package.
        string path = Application.streamingAssetsPath + "/Tips.xml";
        XmlDocument xmlDoc = new XmlDocument();
        WWW www = new WWW(path);
        yield return www;
        xmlDoc.LoadXml(www.text);
        XmlNodeList nodes = null;

        // If several sheets match, the last one wins, because nodes is overwritten each time.
        foreach (XmlNode sheet in xmlDoc.LastChild.ChildNodes)
        {
            if (sheet.Attributes.Count > 0 && sheet.Attributes[0].Value == "Sheet1")
            {
                nodes = sheet.FirstChild.ChildNodes;
            }
        }

        if (nodes != null)
        {
            foreach (XmlNode row in nodes)
            {
                // A row needs at least four child nodes: language, game id, page and tip text, in
                // that order.
                if (row.ChildNodes.Count < 4)
                {
                    continue;
                }
                // Example: cells "L", "3", "2" and a text give key "32L", made by gameID + page +
                // language.
                TipsInfo info = new TipsInfo(row.ChildNodes[1].InnerText, row.ChildNodes[2].InnerText, row.ChildNodes[0].InnerText);
                // The first row with a given key wins; later duplicates are skipped rather than
                // throwing from Add.
                if (tipsAll.ContainsKey(info.total))
                {
                    continue;
                }
                tipsAll.Add(info.total, row.ChildNodes[3].InnerText);
            }
        }
        Debug.Log(tipsAll.Count);
    }

    /// <summary>
    /// Depth-first walk that appends each node before its descendants, in document order.
    /// </summary>
    void GetAllNodes(XmlNodeList xmlNodes, List<XmlNode> nodes)
    {
        foreach (XmlNode node in xmlNodes)
        {
            nodes.Add(node);
            if (node.HasChildNodes)
            {
                GetAllNodes(node.ChildNodes, nodes);
            }
        }
    }
}

public class TipsInfo
{
    public string gameID;
    public string page;
    public string language;

    public TipsInfo(string gameID, string page, string language)
    {
        this.gameID = gameID;
        this.page = page;
        this.language = language;
    }

    /// <summary>
    /// Builds the same key shape from ints and the running system language. Each Chinese variant
    /// maps to the same label.
    /// </summary>
    public TipsInfo(int gameID, int page, SystemLanguage language)
    {
        this.gameID = gameID.ToString();
        this.page = page.ToString();
        switch (language)
        {
            case SystemLanguage.ChineseSimplified:
                this.language = "中国";
                break;
            case SystemLanguage.ChineseTraditional:
                this.language = "中国";
                break;
            case SystemLanguage.Chinese:
                this.language = "中国";
                break;
            case SystemLanguage.English:
                this.language = "美国";
                break;
            case SystemLanguage.Japanese:
                this.language = "日本";
                break;
            // Other languages leave language null; string concatenation treats null as empty, so
            // total becomes just gameID + page.
            default:
                break;
        }
    }

    public string total
    {
        get
        {
            return this.gameID + this.page + language;
        }
    }
}
