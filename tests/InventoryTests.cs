using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : GameTest
{
    const string Room = GameScene + @"
Canvas/Panel/Mains/S1 Image
Canvas/Panel/Mains/S1/Key Image
Canvas/Panel/Mains/S1/Key PickUpTool useTimes=2
Canvas/Panel/Mains/S1/Door Image
Canvas/Panel/Mains/S1/Door Put usingName=Key showTars=Canvas/Panel/Mains/S1/Open
!Canvas/Panel/Mains/S1/Open Image
";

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
        Click("Canvas/Panel/Mains/S1/Door", 3);
        Assert.True(Active("Canvas/Panel/Mains/S1/Open"));
        Assert.Equal(1, slot.GetComponent<ClickOnTools>().useTimes);
        Assert.Equal(1, slot.childCount);
    }
}
