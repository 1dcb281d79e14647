/*
 * On each enable, shows showTars and hides hideTars only when every key in showPrefs holds the
 * value 6 in PlayerPrefs; if any key differs, the opposite is applied. An empty showPrefs leaves
 * all targets untouched.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowByPrefs : MonoBehaviour
{

    public List<string> showPrefs;
    public List<GameObject> showTars;
    public List<GameObject> hideTars;

    // Use this for initialization
    private void OnEnable()
    {
        if (showPrefs.Count > 0)
        {
            for (int i = 0; i < showPrefs.Count; i++)
            {
                // PlayerPrefs.GetInt returns 0 for a missing key, so an unset key counts as unmet,
                // and the method returns at the first such key.
                if (PlayerPrefs.GetInt(showPrefs[i]) != 6)
                {
                    for (int j = 0; j < showTars.Count; j++)
                    {
                        if (showTars.Count > 0 && showTars[j] != null)
                            showTars[j].SetActive(false);
                    }
                    for (int j = 0; j < hideTars.Count; j++)
                    {
                        if (hideTars.Count > 0 && hideTars[j] != null)
                            hideTars[j].SetActive(true);
                    }
                    return;
                }
            }
            for (int j = 0; j < showTars.Count; j++)
            {
                if (showTars.Count > 0 && showTars[j] != null)
                    showTars[j].SetActive(true);
            }
            for (int j = 0; j < hideTars.Count; j++)
            {
                if (hideTars.Count > 0 && hideTars[j] != null)
                    hideTars[j].SetActive(false);
            }
        }
    }
}
