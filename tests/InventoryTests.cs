/*
 * Drives the inventory through clicks on a built scene: picking up a tool fills a slot under
 * Tools.ToolRoot, selecting a slot sets Tools.usingTool, and using or combining tools changes use
 * counts, slot contents and the GameSave1 save. Each test loads its scene text first and then
 * clicks in order, because the selection and the use counts carry over from one click to the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : GameTest
{
    /// <summary>
    /// The key starts with two uses, and both the door and the lock accept it, but only the door
    /// lists Open to be shown.
    /// </summary>
    const string Room = GameScene + @"
Canvas/Panel/Mains/S1 Image
Canvas/Panel/Mains/S1/Key Image
Canvas/Panel/Mains/S1/Key PickUpTool useTimes=2
Canvas/Panel/Mains/S1/Door Image
Canvas/Panel/Mains/S1/Door Put usingName=Key showTars=Canvas/Panel/Mains/S1/Open
!Canvas/Panel/Mains/S1/Open Image
Canvas/Panel/Mains/S1/Lock Image
Canvas/Panel/Mains/S1/Lock Put usingName=Key
";
    const string Slots = "Canvas/Panel/Tools/Viewport/Content/";

    /// <summary>
    /// Builds three scene lines for one inventory slot: the slot image, its ClickOnTools with the
    /// given fields, and a Pic child image, which is the child the tests count on the slot.
    /// </summary>
    static string Slot(string name, string fields)
    {
        return Slots + name + " Image\n" + Slots + name + " ClickOnTools " + fields + "\n" + Slots + name + "/Pic Image\n";
    }

    [Fact]
    public void PickedUpToolIsSelectedUsedCountedDownAndRemoved()
    {
        Load(Room, 2);
        Click("Canvas/Panel/Mains/S1/Key");
        Transform slot = Tools.ToolRoot.Find("Key");
        Assert.NotNull(slot);
        Assert.Equal(2, slot.GetComponent<ClickOnTools>().useTimes);

        Click("Canvas/Panel/Tools/Viewport/Content/Key");
        Assert.Equal(slot, Tools.usingTool);
        // One use is spent here, so 2 becomes 1, the Pic child stays, and Open is shown.
        Click("Canvas/Panel/Mains/S1/Door", 3);
        Assert.True(Active("Canvas/Panel/Mains/S1/Open"));
        Assert.Equal(1, slot.GetComponent<ClickOnTools>().useTimes);
        Assert.Equal(1, slot.childCount);

        // The lock takes the last use, so the slot loses its Pic child, the selection is cleared,
        // and the saved game no longer names the key.
        Click("Canvas/Panel/Mains/S1/Lock");
        Assert.Equal(0, slot.childCount);
        Assert.Null(Tools.usingTool);
        Assert.DoesNotContain("\"name\":\"Key\"", PlayerPrefs.GetString("GameSave1"));
    }

    [Fact]
    public void SelectReadCloseUpToolNameAndCloseUsing()
    {
        // Removing the Empty/Pic line leaves a slot with no picture, and the first click shows
        // that such a slot cannot be selected.
        Load(GameScene + Slot("Empty", "").Replace("Empty/Pic Image", "") + Slot("Letter", "toolType=CanRead readName=Letter") + Slot("Map", "toolType=CanRead") + @"
Canvas/Panel/Tools/Viewport/Content/Map Transform position=100,0,0
Canvas/Panel/Tools/Glass Button onClick=Canvas/Panel/Tools:Tools.ReadTool
!Canvas/Panel/Using/Letter Image
!Canvas/Panel/Using/Map Image
Canvas/Panel/Using/Map/Stamp Image
Canvas/Panel/Using/Map/Stamp PickUpTool closeUsing=true
Canvas/Panel/CloseUsing Image
Canvas/Panel/CloseUsing UIDO
Canvas/Panel/CloseUsing Button onClick=Canvas/Panel/CloseUsing:UIDO.CloseUsing
", 2);
        // tipsAll is filled directly so the tool name label has a text for the Letter entry.
        ReadXml.tipsAll = new System.Collections.Generic.Dictionary<string, string> { { "1Letter美国", "An old letter" } };
        Click(Slots + "Empty");
        Assert.Null(Tools.usingTool);
        Click(Slots + "Map");
        Assert.True(Active("Canvas/Panel/Tools/Glass"));
        // Glass follows the clicked slot, which was placed at x 100.
        Assert.Equal(100f, Go("Canvas/Panel/Tools/Glass").transform.position.x);
        Click(Slots + "Letter", 0.5f);
        Assert.Equal("Letter", Tools.GetUsingName());
        Assert.Equal(Tools.instance.unactivingIma, Get<Image>(Slots + "Map").sprite);
        Assert.Equal(Tools.instance.activingIma, Get<Image>(Slots + "Letter").sprite);
        Assert.True(Active("Canvas/Panel/Tools/ToolName"));
        Assert.Equal("An old letter", Get<Text>("Canvas/Panel/Tools/ToolName").text);

        Click("Canvas/Panel/Tools/Glass");
        Assert.True(Active("Canvas/Panel/Using/Letter"));
        Assert.Equal(Vector3.one, Go("Canvas/Panel/Using/Letter").transform.localScale);
        Click("Canvas/Panel/CloseUsing");
        Assert.Null(Tools.usingTool);
        Assert.Null(Go("Canvas/Panel/Using/Letter"));
        Assert.False(Active("Canvas/Panel/Using"));

        // Map's close-up holds a Stamp pickup with closeUsing set, so taking it adds Stamp as the
        // first slot and hides Using.
        Click(Slots + "Map");
        Click("Canvas/Panel/Tools/Glass");
        Click("Canvas/Panel/Using/Map/Stamp");
        Assert.Equal("Stamp", Tools.ToolRoot.GetChild(0).name);
        Assert.False(Active("Canvas/Panel/Using"));
        Click(Slots + "Map");
        Assert.Null(Tools.usingTool);
    }

    [Fact]
    public void TwoToolsWithOneCombineNameBecomeThatTool()
    {
        Load(GameScene + Slot("Half1", "useTimes=1 combineName=Rod") + Slot("Stick", "useTimes=1") + Slot("Half2", "useTimes=1 combineName=Rod"), 2);
        // Half1 and Stick do not combine, so Stick simply becomes the selection.
        Click(Slots + "Half1");
        Click(Slots + "Stick");
        Assert.Equal("Stick", Tools.GetUsingName());
        // Both halves share combineName Rod, so the pair becomes Rod in Half1's place and Half2 is
        // emptied. Nothing stays selected, and the save keeps Rod but no Half.
        Click(Slots + "Half1");
        Click(Slots + "Half2");
        Assert.Equal(new[] { "Rod", "Stick", "Half2" }, new[] { Tools.ToolRoot.GetChild(0).name, Tools.ToolRoot.GetChild(1).name, Tools.ToolRoot.GetChild(2).name });
        Assert.Equal(0, Tools.ToolRoot.GetChild(2).childCount);
        Assert.Null(Tools.usingTool);
        string saved = PlayerPrefs.GetString("GameSave1");
        Assert.Contains("Rod", saved);
        Assert.DoesNotContain("Half", saved);
    }
}
