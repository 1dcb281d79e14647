// Plays Unity's part: loads the menu scene, runs frames, and turns the commands typed on standard
// input (one a line) into clicks, keys and waits, running one frame after each.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Printed at start and after every rejected command. Commands are split on spaces, so each
    /// PATH or NAME must be one word.
    /// </summary>
    const string Usage = "commands: click PATH, mousedown PATH, swipe PATH DX DY, key NAME, slide PATH VALUE, wait SECONDS, tree [PATH], prefs, quit";

    static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Host.PrefsFile = Path.Combine(AppContext.BaseDirectory, "prefs.txt");
        Host.LoadScene(0);
        for (int i = 0; i < 3; i++)
            Host.Step();
        Console.WriteLine(Usage);

        string line;
        // The loop stops on the quit command, at the end of input, or once Host.QuitRequested is
        // set. The flag is checked before each read, so a quit raised during the last frame ends
        // the loop without reading another line.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // A blank line, or one of spaces only, gives no words and is skipped with no echo and
            // no frame.
            string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0)
                continue;
            Console.WriteLine("> " + line);
            if (a[0] == "quit")
                break;
            // Only these three exception types are caught. They cover a missing argument
            // (IndexOutOfRangeException), a bad number (FormatException) and an unknown command or
            // key name (ArgumentException); any other exception ends the program.
            try
            {
                Run(a);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("bad command: " + e.Message);
                Console.WriteLine(Usage);
            }
            // One frame runs after every command that reaches this point, a failed one included,
            // so a wait is followed by one more frame.
            Host.Step();
        }
    }

    static void Run(string[] a)
    {
        switch (a[0])
        {
            case "click": Host.Click(a[1]); break;
            case "mousedown": Host.MouseDown(a[1]); break;
            case "swipe": Host.Swipe(a[1], Number(a[2]), Number(a[3])); break;
            // Key names ignore case: "key escape" gives KeyCode.Escape.
            case "key": Host.Key(Enum.Parse<KeyCode>(a[1], true)); break;
            case "slide": Host.Slide(a[1], Number(a[2])); break;
            case "wait": Host.Run(Number(a[1])); break;
            case "prefs": Console.Write(Host.DumpPrefs()); break;
            case "tree":
                if (a.Length > 1)
                {
                    GameObject go = Host.Find(a[1]);
                    // An inactive object is reported rather than passed to Tree, which would print
                    // nothing for it.
                    if (go == null)
                        Console.WriteLine("not found: " + a[1]);
                    else if (!go.activeInHierarchy)
                        Console.WriteLine("inactive: " + a[1]);
                    else
                        Tree(go.transform, 0);
                }
                else
                {
                    foreach (GameObject root in Host.Roots)
                        Tree(root.transform, 0);
                }
                break;
            default: throw new ArgumentException("unknown command " + a[0]);
        }
    }

    static float Number(string s)
    {
        // Parsed with the invariant culture, so the decimal mark is a point on every machine:
        // "wait 0.5" passes 0.5.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // Prints the active objects under tr, indented, with what each shows and, for what takes
    // pointer events, whether clicks reach it.
    static void Tree(Transform tr, int depth)
    {
        // A child of an inactive object is itself not active in the hierarchy, so this one check
        // prunes the whole subtree.
        if (!tr.gameObject.activeInHierarchy)
            return;
        var line = new StringBuilder(new string(' ', depth * 2)).Append(tr.name);
        Text text = tr.GetComponent<Text>();
        if (text != null)
            line.Append(" text=\"").Append(text.text).Append('"');
        Image image = tr.GetComponent<Image>();
        if (image != null)
            line.Append(" image=").Append(image.sprite == null ? "none" : image.sprite.name)
                .Append(" alpha=").Append(image.color.a.ToString("0.##", CultureInfo.InvariantCulture));
        if (tr.GetComponent<Graphic>() != null || tr.GetComponent<Selectable>() != null || tr.GetComponent<IEventSystemHandler>() != null)
            line.Append(Host.Reaches(tr.gameObject) ? " [click]" : " [no click]");
        Console.WriteLine(line);
        for (int i = 0; i < tr.childCount; i++)
            Tree(tr.GetChild(i), depth + 1);
    }
}
