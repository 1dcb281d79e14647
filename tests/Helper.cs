/*
 * Shared base for the game tests: the static Host is reset before and after each test, and the
 * helpers wrap its scene loading, lookups and clicks. GameScene is the skeleton the room text is
 * appended to, and tests run one at a time because Host's state is shared.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The one shared helper: a fresh host for each test, the game scene's skeleton, short calls.
public abstract class GameTest : IDisposable
{
    // What the scripts of the game scene look up (see example/Scenes/2.scene); tests add rooms.
    public const string GameScene = @"
EventSystem
Canvas/Panel Image
Canvas/Panel/Mains
Canvas/Panel/Secondary
Canvas/Panel/Secondary/VagueMain Image
!Canvas/Panel/Using
Canvas/Panel/Using/Bg Image
!Canvas/Panel/TipsRoot
!Canvas/Panel/ShopRoot
!Canvas/Panel/BackToMain Image
!Canvas/Panel/Black Image
Canvas/Panel/Tools Tools activingIma=ToolActive unactivingIma=ToolInactive readingGlass=Canvas/Panel/Tools/Glass toolName=Canvas/Panel/Tools/ToolName
!Canvas/Panel/Tools/Glass Image
!Canvas/Panel/Tools/ToolName Text
Canvas/Panel/Tools/Viewport/Content
Canvas/Panel/CountText Text
Canvas/Panel/CountText UIDO
Save GameSave
Save EachSecondsDo
Save SaveBuy
";

    /// <summary>
    /// xUnit builds a new instance for each test, so this resets Host before every test and Dispose
    /// resets it after; English is fixed for all tests.
    /// </summary>
    protected GameTest()
    {
        Host.Reset();
        Host.Echo = false;
        Host.Language = SystemLanguage.English;
    }

    public void Dispose() { Host.Reset(); }

    protected static void Load(string scene, int index = 0)
    {
        Host.LoadSceneText(scene, index);
        // One Step after loading gives the scene a frame before the first assertion.
        Host.Step();
    }

    protected static GameObject Go(string path) { return Host.Find(path); }
    protected static T Get<T>(string path) { return Host.Find(path).GetComponent<T>(); }
    /// <summary>
    /// A missing object counts as inactive, and activeInHierarchy also makes a child under a hidden
    /// parent inactive.
    /// </summary>
    protected static bool Active(string path) { GameObject g = Host.Find(path); return g != null && g.activeInHierarchy; }

    protected static void Click(string path, float wait = 1)
    {
        Host.Click(path);
        Host.Run(wait);
    }

    protected static bool Logged(string text) { return Host.Logs.Exists(l => l.Contains(text)); }
}
