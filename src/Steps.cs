/*
 * Keeps the set of game steps reached during play as a static list of unique strings shared by all
 * scenes. AddStep records a new step and also saves it through GameSave. The checking, removal and
 * clearing methods change or read only the in-memory list.
 */
using System.Collections.Generic;
using UnityEngine;



public class Steps
{
    private static List<string> gameSteps = new List<string>();

    public static string[] levelSteps
    {
        get
        {
            // ToArray returns a copy, so callers cannot change the list through it.
            return gameSteps.ToArray();
        }
    }

    /// <summary>
    /// add a step
    /// </summary>
    /// <param name="str"></param>
    public static void AddStep(string str)
    {
        // Duplicates are ignored, so GameSave.SaveStep runs once per distinct step.
        if (!gameSteps.Contains(str))
        {
            gameSteps.Add(str);
            GameSave.instance.SaveStep(str);
            Debug.Log("Save& add: " + str);
        }
    }
    /// <summary>
    /// check steps
    /// </summary>
    /// <param name="strs"></param>
    /// <returns></returns>
    public static bool CheckStep(List<string> strs)
    {
        // True only if every string is present; an empty list returns true. The loop logs every
        // entry rather than stopping at the first miss.
        bool b = true;
        foreach (string s in strs)
        {
            if (!gameSteps.Contains(s))
            {
                b = false;
            }
            Debug.Log("check: " + s + "  " + b);
        }
        return b;
    }


    public static void ShowSteps()
    {
        string st = string.Empty;
        foreach (string s in gameSteps)
        {
            // Example: steps "a" and "b" log "All: _a_b".
            st = st + "_" + s;
        }
        Debug.Log("All: " + st);
    }

    public static bool CheckStep(string str)
    {
        return gameSteps.Contains(str);
    }

    public static void RemoveSteps(string[] removes)
    {
        foreach (string str in removes)
        {
            // Steps not present are skipped; nothing here calls GameSave.
            if (gameSteps.Contains(str))
            {
                gameSteps.Remove(str);
            }
        }
    }

    public static void ClearSteps()
    {
        // Menu's R shortcut calls this after deleting all PlayerPrefs.
        gameSteps = new List<string>();
    }
}
