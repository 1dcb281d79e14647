/*
 * Builds one puzzle at a time in a room under Canvas/Panel/Mains or Secondary, then clicks,
 * mouse-downs or swipes its parts and checks what opens, what is destroyed or hidden, and what
 * GameSave1 records. The helpers share the static at prefix set by Room, so every short path is
 * relative to the room just loaded. Most tests first enter the right input without the puzzle's
 * step to show the gate holds, then add the step and enter it again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// G10-G23: each puzzle opens on the right input only, past its step gate, as the player sees it and GameSave keeps it.
public class PuzzleTests : GameTest
{
    /// <summary>
    /// This is the path prefix for the helpers below; Room sets it, and a test may point it
    /// elsewhere, as the NumKey test does for Secondary.
    /// </summary>
    static string at;

    static void Room(string s, string room = "S1")
    {
        at = "Canvas/Panel/Mains/" + room + "/";
        // In the scene text, ~ stands for the room path and ^ for Canvas/Panel/Secondary.
        Load(GameScene + s.Replace("~", "Canvas/Panel/Mains/" + room).Replace("^", "Canvas/Panel/Secondary"), 2);
        Host.Step(); // components added in a Start start the frame after
    }

    static void C(string p, float wait = 0.3f) { Click(at + p, wait); }
    static void Cn(string p, int n) { for (int i = 0; i < n; i++) C(p); }
    static bool On(string p) { return Active(at + p); }
    static bool Gone(string p) { return Go(at + p) == null; }
    static Transform T(string p) { return Go(at + p).transform; }
    /// <summary>
    /// Reads the game save back from GameSave1; its lists hold paths starting below Canvas/Panel,
    /// such as Mains/S1/Open.
    /// </summary>
    static GameSave.SaveData Saved { get { return JsonUtility.FromJson<GameSave.SaveData>(PlayerPrefs.GetString("GameSave1")); } }

    [Fact]
    public void AbacusOpensOnTheRightSlotsAfterItsStepThenHolds()
    {
        Room(@"
~/Ab AbacusDoor moveTars=~/Ab/A|~/Ab/B trs=~/Ab/T0|~/Ab/T1|~/Ab/T2 _moveX=true correctOrder=21 stepNeed=S stepAdd=Ab sceneName=S1 openPaths=Open closePaths=Lock
~/Ab/A Image
~/Ab/B Image
~/Ab/T0
~/Ab/T1 Transform position=10,0,0
~/Ab/T2 Transform position=20,0,0
~/Lock Image
!~/Open Image");
        // Two clicks take A to T2 at x 20, and with B one click in, the slots read 2 and 1 as
        // correctOrder asks, but step S is missing.
        C("Ab/A"); C("Ab/A"); C("Ab/B");
        Assert.Equal(20, T("Ab/A").position.x, 3);
        Assert.False(On("Open"));
        Steps.AddStep("S");
        // With three positions, B's next two clicks take it to 2 and then 0, and the fourth brings
        // it back to 1 and opens. The later click on A is then ignored, so A stays at x 20.
        C("Ab/B"); C("Ab/B");
        Assert.False(On("Open"));
        C("Ab/B"); C("Ab/A");
        Assert.True(On("Open") && Gone("Lock"));
        Assert.Equal(20, T("Ab/A").position.x, 3);
        Assert.Contains("Mains/S1/Open", Saved.opened);
        Assert.Contains("Mains/S1/Lock", Saved.destroyed);
        Assert.Contains("Ab", Saved.steps);
    }

    /// <summary>
    /// clickOrder 2|0|1 asks for X2, then X0, then X1, and hideCorrect lists what each correct
    /// click hides.
    /// </summary>
    const string ByOrder = @"
~/Key Image
~/Key PickUpTool useTimes=2
~/Cbo ClickByOrder tars=~/X0|~/X1|~/X2 clickOrder=2|0|1 useToolName=Key showCorrect=~/C0|~/C1|~/C2 hideCorrect=~/X2|~/X0|~/X1 failed=~/Fail opens=~/Open
~/X0 Image
~/X1 Image
~/X2 Image
!~/C0 Image
!~/C1 Image
!~/C2 Image
!~/Fail Image
!~/Open Image";

    [Fact]
    public void ClickByOrderNeedsTheStepToolShowsFailedAndResumes()
    {
        Room(ByOrder);
        // Without the key selected, a click on X2 shows nothing.
        C("X2");
        Assert.False(On("C0") || On("Fail"));
        C("Key", 1);
        Click("Canvas/Panel/Tools/Viewport/Content/Key");
        // X0 is out of order, so Fail shows and no progress is made.
        C("X0", 1);
        Assert.True(On("Fail"));
        Assert.False(On("C0"));
        C("X2", 1);
        Assert.True(On("C0"));
        Assert.False(On("X2"));
        // Progress is kept in the Cbo pref as the count of correct clicks, and the correct click
        // clears the selected tool.
        Assert.Equal(1, PlayerPrefs.GetInt("Cbo"));
        Assert.Null(Tools.usingTool);

        // Reloading resumes from that pref, with C0 shown, X2 hidden and Fail off. The two
        // remaining clicks then work with no tool selected and bring Cbo to 3.
        Room(ByOrder);
        Assert.True(On("C0"));
        Assert.False(On("X2") || On("Fail"));
        C("X0"); C("X1");
        Assert.True(On("C1") && On("C2") && On("Open"));
        Assert.Contains("Mains/S1/Open", Saved.opened);
        Assert.Contains("Mains/S1/X1", Saved.hidden);
        Assert.Equal(3, PlayerPrefs.GetInt("Cbo"));
    }

    [Fact]
    public void ColorKeyOpensOnTheRightColoursAfterItsStep()
    {
        // startColor makes A red and B blue, and correctOrder 1|0 wants A green and B red.
        Room(@"
~/Ck ColorKeyDoor colors=1,0,0,1|0,1,0,1|0,0,1,1 gos=~/Ck/A|~/Ck/B startColor=0|2 correctOrder=1|0 Step_Need=S openTars=~/Open closeTars=~/Ck
~/Ck/A Image
~/Ck/B Image
!~/Open Image");
        Assert.Equal(new Color(0, 0, 1, 1), Get<Image>(at + "Ck/B").color);
        // One click each makes A green and wraps B from blue to red, which are the right colours,
        // but step S is missing.
        C("Ck/A"); C("Ck/B");
        Assert.Equal(new Color(0, 1, 0, 1), Get<Image>(at + "Ck/A").color);
        Assert.False(On("Open"));
        Steps.AddStep("S");
        // After the step, B goes green, then blue, then red again on the third click, which opens
        // the door and destroys Ck.
        Cn("Ck/B", 2);
        Assert.False(On("Open"));
        C("Ck/B");
        Assert.True(On("Open") && Gone("Ck"));
        Assert.Contains("Mains/S1/Ck", Saved.destroyed);
    }

    [Fact]
    public void HuaRongDaoWaitsForFullScaleBlocksMovesAndOpensAtTheBottom()
    {
        string blocks = string.Join("|", Enumerable.Range(0, 10).Select(i => "~/H/B" + i));
        // Ten blocks sit under H, which starts at zero scale; D2 is 10 from D1, the distance each
        // block move covers.
        Room(string.Concat(Enumerable.Range(0, 10).Select(i => "~/H/B" + i + " Image\n")) + @"
~/H HuaRongDao blocks=" + blocks + @" important=~/H/B0 dis1=~/H/D1 dis2=~/H/D2 opens=~/Open
~/H Transform localScale=0,0,0
~/H/D1
~/H/D2 Transform localPosition=10,0,0
!~/Open Image");
        // Swipes a block 10 units right, left, up or down according to the direction letter, with
        // any other letter giving no movement, then waits for the move to finish.
        void Sw(int b, char d)
        {
            Host.Swipe(at + "H/B" + b, d == 'R' ? 10 : d == 'L' ? -10 : 0, d == 'U' ? 10 : d == 'D' ? -10 : 0);
            Host.Run(0.15f);
        }
        // While H is at zero scale, the swipe does not move B3.
        Sw(3, 'D');
        Assert.Equal(0, T("H/B3").position.y);
        T("H").localScale = Vector3.one;
        Host.Run(0.1f);
        // These four swipes are blocked or empty and move nothing.
        Sw(0, 'L'); Sw(9, 'U'); Sw(3, 'U'); Sw(3, '.');
        Assert.Equal(Vector3.zero, T("H/B0").position);
        Assert.Equal(Vector3.zero, T("H/B9").position);
        Assert.Equal(Vector3.zero, T("H/B3").position);
        Sw(3, 'D');
        Assert.Equal(-10, T("H/B3").position.y, 3);
        // The string is pairs of a block index and a direction letter, read two characters at a
        // time. After them the puzzle is still shut, and B0's move right takes it to (0, -30, 0)
        // and opens it.
        string moves = "6D7D0D8L2U5U3R6D7L9R1U4U6L7D0D8D9R1R4U4U0L5L2D9R8U5U3U7R6R7R6R0D1D4D8L8L9L2U9L5U3U6U6R";
        for (int i = 0; i < moves.Length; i += 2)
            Sw(moves[i] - '0', moves[i + 1]);
        Assert.False(On("Open"));
        Sw(0, 'R');
        Assert.Equal(new Vector3(0, -30, 0), T("H/B0").position);
        Assert.True(On("Open"));
        Assert.Contains("Mains/S1/Open", Saved.opened);
    }

    [Fact]
    public void InputDoorChecksTextStepClearOverflowAndOrderedColliderKeys()
    {
        Room(@"
~/In InputDoor keys=~/In/A|~/In/B|~/In/C inputText=a|b|c correctText=cab showNowText=~/In/T clearButton=~/In/X steps_Need=S openTars=~/Open
~/In/A Image
~/In/B Image
~/In/C Image
~/In/T Text
~/In/X Image
~/In/X Button
~/Co InputDoor keys=~/Co/A|~/Co/B|~/Co/C inputText=a|b|c correctText=cab mustCorrectOrder=true useCollider=true showNowText=~/Co/T openTars=~/Open2
~/Co/A Image
~/Co/B Image
~/Co/C Image
~/Co/T Text
!~/Open Image
!~/Open2 Image");
        // In checks its entry against cab, while Co also needs the keys in order and takes them by
        // mouse-down through colliders.
        Text t = Get<Text>(at + "In/T"), t2 = Get<Text>(at + "Co/T");
        C("In/C"); C("In/A");
        Assert.Equal("ca", t.text);
        // c, a, b spell the code, but step S is missing, so the entry is cleared without opening.
        C("In/B");
        Assert.Equal("", t.text);
        Assert.False(On("Open"));
        // The clear button empties the entry.
        C("In/C"); C("In/X");
        Assert.Equal("", t.text);
        Steps.AddStep("S");
        // Three wrong keys and one more leave the display empty again.
        C("In/A"); C("In/A"); C("In/A"); C("In/C");
        Assert.Equal("", t.text);
        C("In/C"); C("In/A"); C("In/B");
        Assert.True(On("Open"));
        Assert.Contains("Mains/S1/Open", Saved.opened);
        Assert.False(Host.Click(at + "In/A"));

        // Co uses colliders, so a UI click reports false, and its keys go through MouseDown
        // instead.
        Assert.False(Host.Click(at + "Co/C"));
        // After c and a, a second c is not the expected b, so the entry is left as c, and a then b
        // complete cab.
        foreach (string k in new[] { "C", "A", "C" }) { Host.MouseDown(at + "Co/" + k); Host.Run(0.2f); }
        Assert.Equal("c", t2.text);
        foreach (string k in new[] { "A", "B" }) { Host.MouseDown(at + "Co/" + k); Host.Run(0.2f); }
        Assert.True(On("Open2"));
    }

    [Fact]
    public void MoveToOpenSwapsNearTilesAndOpensInOrderAfterItsStep()
    {
        Room(@"
~/Mv MoveToOpen moveTars=~/Mv/A|~/Mv/B|~/Mv/C correctOrder=102 maxDistance=15 stepsNeeds=S stepsAdd=Mv openTars=~/Open
~/Mv/A Image
~/Mv/B Image
~/Mv/B Transform position=10,0,0
~/Mv/C Image
~/Mv/C Transform position=30,0,0
!~/Open Image");
        // One click selects A and turns it red, and a second click deselects it back to white.
        C("Mv/A");
        Assert.Equal(Color.red, Get<Image>(at + "Mv/A").color);
        C("Mv/A");
        Assert.Equal(Color.white, Get<Image>(at + "Mv/A").color);
        // C is 30 from A, past maxDistance 15, so it does not move and A stays selected; B, 10
        // away, then swaps with A.
        C("Mv/A"); C("Mv/C");
        Assert.Equal(30, T("Mv/C").position.x);
        C("Mv/B");
        Assert.Equal(10, T("Mv/A").position.x, 3);
        Assert.Equal(0, T("Mv/B").position.x, 3);
        // The order now reads B, A, C, that is 102, but step S is missing.
        Assert.False(On("Open"));
        Steps.AddStep("S");
        // Swapping back gives 012, which does not open; swapping again gives 102 and opens, after
        // which C no longer takes raycasts.
        C("Mv/A"); C("Mv/B");
        Assert.False(On("Open"));
        C("Mv/A"); C("Mv/B");
        Assert.True(On("Open"));
        Assert.False(Get<Image>(at + "Mv/C").raycastTarget);
        Assert.Contains("Mv", Saved.steps);
    }

    [Fact]
    public void NumKeyDigitsOpenAfterTheStepAndUnloadTheCloseUp()
    {
        Room(@"
^/N Image
^/N NumKeyDoor Keys=^/N/D0|^/N/D1 CorrectKey=12 Step_Need=S unloadScene=true closePath=N/Lock openPath=Note
^/N ClickToLoad LoadAssetName=Next
^/N/D0 Text text=0
^/N/D1 Text text=1
^/N/Lock Image
!^/Note Image
!^/Next Image");
        // The NumKey parts live under Secondary, so the prefix moves there.
        at = "Canvas/Panel/Secondary/";
        // D0 goes from 0 to 1 and D1 from 1 to 2, making 12, but step S is missing.
        C("N/D0"); C("N/D1");
        Assert.Equal("2", Get<Text>(at + "N/D1").text);
        Assert.False(On("Note"));
        Steps.AddStep("S");
        // Nine more clicks take D1 from 2 through 9 and 0 to 1, and it stays shut. The tenth click
        // returns it to 2, opens the door, hides N, and shows Note and Next.
        Cn("N/D1", 9);
        Assert.True(On("N"));
        C("N/D1", 1);
        Assert.False(On("N"));
        Assert.True(On("Note") && On("Next") && Gone("N/Lock"));
        Assert.Contains("Secondary/Note", Saved.opened);
        Assert.Contains("Secondary/N/Lock", Saved.destroyed);
    }

    [Fact]
    public void NumKeyTextsCycleAndRotatingPanelsTurnTheDigit()
    {
        Room(@"
~/Tx NumKeyDoor NotNums=true ChangeText=A|B|C Keys=~/Tx/K CorrectKey=C OpenTargets=~/Open
~/Tx/K Text text=A
~/Rp NumKeyDoor Keys=~/Rp/K keys2=~/Rp/E keysPanels=~/Rp/P rotatePanelY=~/Rp/Y CorrectKey=1 OpenTargets=~/Open2
~/Rp/K Text text=0
~/Rp/E Text text=5
~/Rp/P
~/Rp/Y Transform position=0,-5,0
!~/Open Image
!~/Open2 Image");
        // NotNums makes K cycle through ChangeText, from A to B to C, and C is the CorrectKey.
        C("Tx/K");
        Assert.Equal("B", Get<Text>(at + "Tx/K").text);
        Assert.False(On("Open"));
        C("Tx/K");
        Assert.True(On("Open"));

        // A click on Rp turns the panel; during the turn a second click is refused and K still
        // reads 0.
        Host.Click(at + "Rp/K");
        Host.Step();
        Assert.False(Host.Click(at + "Rp/K"));
        Assert.Equal("0", Get<Text>(at + "Rp/K").text);
        // After the turn K reads 1, its keys2 partner E has gone from 5 to 6, and P is at the
        // origin.
        Host.Run(0.3f);
        Assert.Equal("1", Get<Text>(at + "Rp/K").text);
        Assert.Equal("6", Get<Text>(at + "Rp/E").text);
        Assert.Equal(Vector3.zero, T("Rp/P").position);
        Assert.True(On("Open2"));
    }

    [Fact]
    public void PictureKeyWaitsForItsSwitchStepAndCheckedCount()
    {
        Room(@"
~/Pk PictureKeyDoor changeTars=~/Pk/A|~/Pk/B picStartNums=0|0 pictures=p0|p1|p2 CorrectKey=20 checkCounts=1 btnSwitch=~/Pk/Go Steps_Need=S OpenTars=~/Open CloseTars=~/Pk/Go
~/Pk/A Image
~/Pk/B Image
~/Pk/Go Image
~/Pp PictureKeyDoor changeTars=~/Pp/A|~/Pp/B picStartNums=0|0 pictures=p0|p1|p2 CorrectKey=11 OpenTars=~/Open2
~/Pp/A Image
~/Pp/B Image
!~/Open Image
!~/Open2 Image");
        C("Pk/A"); C("Pk/SwitchButton");
        Assert.False(On("Open"));
        C("Pk/A");
        Assert.Equal("p2", Get<Image>(at + "Pk/A").sprite.name);
        C("Pk/SwitchButton");
        Assert.False(On("Open"));
        // After the step, a click on B and a press of the switch open the door and remove the
        // switch.
        Steps.AddStep("S");
        C("Pk/B");
        Assert.False(On("Open"));
        C("Pk/SwitchButton");
        Assert.True(On("Open") && Gone("Pk/SwitchButton"));

        // Pp has no switch and checks on each click: A and then B make 11 and open it. The second
        // B click is ignored, so B still shows p1.
        C("Pp/A");
        Assert.False(On("Open2"));
        C("Pp/B"); C("Pp/B");
        Assert.True(On("Open2"));
        Assert.Equal("p1", Get<Image>(at + "Pp/B").sprite.name);
    }

    [Fact]
    public void RadioCheckCountsLitLampsAndOpensAfterItsStep()
    {
        Room(@"
~/Rc RadioCheck fathers=~/Rc/F0|~/Rc/F1 correctKey=2|1 step_need=S openTars=~/Open
~/Rc/F0 Image
!~/Rc/F0/a Image
!~/Rc/F0/b Image
~/Rc/F1 Image
!~/Rc/F1/a Image
!~/Rc/F1/b Image
!~/Open Image");
        // Each click lights the next lamp under a father, so F0 twice lights b and F1 once lights
        // a, giving 2|1 as in correctKey, but step S is missing.
        Cn("Rc/F0", 2); C("Rc/F1");
        Assert.True(On("Rc/F0/b") && On("Rc/F1/a"));
        Assert.False(On("Open"));
        Steps.AddStep("S");
        // Two more clicks take F1 to b and then to no lamp lit.
        Cn("Rc/F1", 2);
        Assert.False(On("Rc/F1/a") || On("Open"));
        Get<RadioCheck>(at + "Rc").openTars.Insert(0, null); // an unassigned slot
        // F1 back on a gives 2|1, and Open shows even with the null entry ahead of it.
        C("Rc/F1");
        Assert.True(On("Open"));
        // After opening, F0 ignores the click and keeps b lit.
        C("Rc/F0");
        Assert.True(On("Rc/F0/b"));
    }

    [Fact]
    public void RotateKeyOpensAtTheRightAnglesAfterItsStep()
    {
        Room(@"
~/Rk RotateKeyDoor gos=~/Rk/A|~/Rk/B rotateAngle=90 correctKeys=180|90 Step_Need=S Step_Add=Rk CloseTar=~/Lock OpenTar=~/Open
~/Rk/A Image
~/Rk/B Image
~/Lock Image
!~/Open Image");
        // Turns are driven by mouse-down, with time for each 90 degree turn to finish.
        void Turn(string k, int n) { for (int i = 0; i < n; i++) { Host.MouseDown(at + "Rk/" + k); Host.Run(0.2f); } }
        // A at 180 and B at 90 match correctKeys, but step S is missing.
        Turn("A", 2); Turn("B", 1);
        Assert.Equal(180, T("Rk/A").eulerAngles.z, 2);
        Assert.False(On("Open"));
        Steps.AddStep("S");
        // Three turns take B to 360, that is 0, and one more brings it back to 90 and opens.
        Turn("B", 3);
        Assert.False(On("Open"));
        Turn("B", 1);
        Assert.True(On("Open") && Gone("Lock"));
        Assert.Contains("Rk", Saved.steps);
        // After opening, A no longer turns.
        Turn("A", 1);
        Assert.Equal(180, T("Rk/A").eulerAngles.z, 2);
    }

    [Fact]
    public void StackRotateCarriesNearPiecesAndOpensWhenEachIsAtItsFather()
    {
        Room(@"
~/St StackRotateDoor gos=~/St/P fathers=~/St/F1|~/St/F2 rotateAngle=-90 disA=~/St/F1 disB=~/St/Q openTars=~/Open
~/St/F1 Image
~/St/F2 Image
~/St/F2 Transform position=20,0,0
~/St/Q Transform position=10,0,0
~/St/P Image
~/St/P Transform position=0,10,0
~/St/P Children_StackRotate father=~/St/F2
!~/Open Image");
        // P is about 22 from F2 and 10 from F1, and disA to disB spans 10; turning F2 leaves P in
        // place, while turning F1 carries it.
        C("St/F2");
        Assert.Equal(10, Go(at + "St/P").transform.position.y, 3);
        Assert.False(On("Open"));
        // Turning -90 degrees about F1 at the origin takes P from (0, 10) to (10, 0) and makes it
        // a child of F1.
        C("St/F1");
        Transform p = Go(at + "St/F1/P").transform;
        Assert.Equal(10, p.position.x, 3);
        Assert.Equal(0, p.position.y, 3);
        Assert.True(On("Open"));
        Assert.Contains("Mains/S1/Open", Saved.opened);
    }

    [Fact]
    public void StrongBoxOpensOnItsCodeOnlyWithBothSteps()
    {
        // The box is in room S3, and the first step added later has the same name as the picked-up
        // tool.
        Room(@"
~/方块2 Image
~/方块2 PickUpTool useTimes=2
~/Box StrongBox sp1=s1 sp2=s2 sp3=s3 sp4=s4 ima1=~/Box/I1 ima2=~/Box/I2 txt1=~/Box/T1 txt2=~/Box/T2 open=~/Box/Open close=~/Box/Shut
~/Box/I1 Image sprite=s3
~/Box/I2 Image sprite=s2
~/Box/T1 Text text=1
~/Box/T2 Text text=7
~/Box/Shut Image
!~/Box/Open Image
!~/S3SBO Image", "S3");
        C("方块2", 1);
        // One click each gives s4, s3, 2 and 8, the code that opens later, but neither step is
        // present yet.
        C("Box/I1"); C("Box/I2"); C("Box/T1"); C("Box/T2");
        Assert.Equal("s4", Get<Image>(at + "Box/I1").sprite.name);
        Assert.Equal("8", Get<Text>(at + "Box/T2").text);
        Assert.False(On("Box/Open"));
        Steps.AddStep("方块2");
        // With four sprites, four clicks bring I1 back to s4, and with only the first step the box
        // stays shut.
        Cn("Box/I1", 4);
        Assert.False(On("Box/Open"));
        Steps.AddStep("Flower8");
        // With Flower8 added as well, three clicks leave I1 on s3, and the fourth returns it to s4
        // and opens. The tool loses one of its two uses.
        Cn("Box/I1", 3);
        Assert.False(On("Box/Open"));
        C("Box/I1");
        Assert.True(On("Box/Open") && On("S3SBO") && Gone("Box/Shut"));
        Assert.Equal(1, Tools.ToolRoot.Find("方块2").GetComponent<ClickOnTools>().useTimes);
        Assert.Contains("Mains/S3/S3SBO", Saved.opened);
        Assert.Contains("Mains/S3/Box/Shut", Saved.destroyed);
    }

    [Fact]
    public void ElectricBoxLightsTheLampOnlyWhenAllWiresAreOn()
    {
        Room(@"
~/L CheckToOpenLamp tars=~/L/W0|~/L/W1|~/L/W2
~/L/Lamp Image
!~/L/Lamp2 Image
!~/L/EBC Image
!~/L/W0 Image
~/L/W1 Image
!~/L/W2 Image
~/L/S0 Image
~/L/S0 ElectricBoxClick tars=~/L/W0|~/L/W1
~/L/S1 Image
~/L/S1 ElectricBoxClick tars=~/L/W1|~/L/W2
~/S3ElectricBO Image
!~/S3ElectricBO2 Image", "S3");
        // S1 clicked in the same frame as S0 changes nothing, so only S0's toggle shows: W0 on and
        // W1 off.
        Host.Click(at + "L/S0");
        C("L/S1", 0.5f);
        Assert.True(On("L/W0"));
        Assert.False(On("L/W1") || On("L/W2") || On("L/Lamp2"));
        // S1 now turns W1 and W2 on, so all three wires are lit. The lamp is replaced by Lamp2,
        // EBC is recorded, and S3ElectricBO is hidden.
        C("L/S1", 0.5f);
        Assert.True(On("L/Lamp2") && On("L/EBC") && On("S3ElectricBO2") && Gone("L/Lamp"));
        Assert.False(On("S3ElectricBO"));
        Assert.True(Steps.CheckStep("EBC"));
        GameSave.SaveData s = Saved;
        Assert.Contains("Mains/S3/L/Lamp", s.destroyed);
        Assert.Contains("Mains/S3/S3ElectricBO", s.hidden);
        Assert.Contains("Mains/S3/L/EBC", s.opened);
    }

    [Fact]
    public void ButtonRotateTurnsBothWaysOneTurnAtATime()
    {
        Room(@"
~/Br ButtonRotaeManage btn1=~/Br/Up btn2=~/Br/Down rotationTar=~/Br/Dial
~/Br/Up Image
~/Br/Up Button
~/Br/Down Image
~/Br/Down Button
~/Br/Dial Image");
        // While a turn runs, the button that started it is not interactable.
        Host.Click(at + "Br/Up");
        Host.Step();
        Assert.False(Get<Button>(at + "Br/Up").interactable);
        C("Br/Up");
        Assert.Equal(90, T("Br/Dial").eulerAngles.z, 2);
        Assert.True(Get<Button>(at + "Br/Up").interactable);
        C("Br/Down");
        Assert.Equal(0, T("Br/Dial").rotation.eulerAngles.z % 360, 2);
        // A turn the other way while one is running starts from the end of that one.
        Host.Click(at + "Br/Up");
        Host.Step();
        C("Br/Down");
        Assert.Equal(0, T("Br/Dial").rotation.eulerAngles.z % 360, 2);
    }
}
