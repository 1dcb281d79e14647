/*
 * Drives the puzzle scripts end to end: each test builds the game scene skeleton plus a room from
 * compact scene text, clicks through it with Host, and checks activity, alpha, scale, positions,
 * steps and what lands in PlayerPrefs. X rewrites the shorthands $, ^, ~ and & over the whole
 * string, values included, so X("^Desk/Knob") is "Canvas/Panel/Secondary/Desk/Knob"; & has no
 * trailing slash. Tap waits one second by default so tweens finish before asserting, while bare
 * Host.Click with Host.Step or Host.Run is used where a test inspects the middle of an animation.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    // Short paths: $ a room view S1, ^ Secondary, ~ an inventory slot, & BackToMain.
    static string X(string p) { return p.Replace("$", "Canvas/Panel/Mains/S1/").Replace("^", "Canvas/Panel/Secondary/").Replace("~", "Canvas/Panel/Tools/Viewport/Content/").Replace("&", "Canvas/Panel/BackToMain"); }
    /// <summary>
    /// Every room gets a UIDO on the back button first and follows the fixed skeleton; GameScene
    /// ends with a newline, so the room text starts on a line of its own. The room always goes into
    /// slot 2.
    /// </summary>
    static void Scene(params string[] lines) { Load(GameScene + X("& UIDO\n" + string.Join("\n", lines)), 2); }
    static bool On(string p) { return Active(X(p)); }
    static GameObject G(string p) { return Go(X(p)); }
    static void Tap(string p, float wait = 1) { Click(X(p), wait); }
    /// <summary>
    /// The whole save record is one PlayerPrefs string, so Contains checks on it match raw JSON
    /// fragments such as "name":"Key".
    /// </summary>
    static string Prefs { get { return PlayerPrefs.GetString("GameSave1"); } }
    /// <summary>
    /// Parses afresh on every read, so tests that check several lists take it once into a local.
    /// </summary>
    static GameSave.SaveData Saved { get { return JsonUtility.FromJson<GameSave.SaveData>(Prefs); } }

    [Fact]
    public void CloseUpFadesInScaledPopAndRoomViewSwitchCloseByBack()
    {
        // ToS2 needs SawDesk, which only ToDesk adds, so the first tap on ToS2 must do nothing;
        // the back button's persistent call passes false, and the end of the test shows Desk then
        // survives being closed.
        Scene("!^VagueMain", "& Button onClick=&:UIDO.BackToMain(false)",
            "$ToDesk Image", "$ToDesk ClickToLoad LoadAssetName=Desk Step_Add=SawDesk",
            "$ToS2 Image", "$ToS2 ClickToLoad LoadAssetName=S2 IsMain=true Step_Need=SawDesk", "!Canvas/Panel/Mains/S2 Image",
            "!^Desk Image", "^Desk/Knob Image", "^Desk/Knob ClickToScale target=^Desk/Drawer openTar=^Desk/Shade doScale=true",
            "!^Desk/Drawer Image", "!^Desk/Shade Image");
        Tap("$ToS2");
        Assert.False(Active("Canvas/Panel/Mains/S2"));
        Tap("$ToDesk");
        Assert.True(On("^Desk") && On("&"));
        Assert.Equal(1f, Get<Image>(X("^Desk")).color.a);
        Assert.Contains("SawDesk", Prefs);

        // No time has passed: while the scale pop runs the EventSystem is off, so no other click
        // can land, and it is back once a second has run.
        Host.Click(X("^Desk/Knob"));
        Assert.False(Active("EventSystem"));
        Host.Run(1);
        Assert.True(Active("EventSystem") && On("^Desk/Drawer") && On("^Desk/Shade"));
        Assert.Equal(Vector3.one, G("^Desk/Drawer").transform.localScale);
        // Back unwinds one level per tap: first the drawer and shade opened from the knob, then
        // the desk itself together with the back button.
        Tap("&");
        Assert.False(On("^Desk/Drawer") || On("^Desk/Shade"));
        Assert.True(On("^Desk"));
        Tap("&");
        Assert.False(On("^Desk") || On("&"));
        Assert.NotNull(G("^Desk"));

        // With SawDesk now saved the same tap switches rooms, and the whole S1 view is gone rather
        // than hidden.
        Tap("$ToS2");
        Assert.True(Active("Canvas/Panel/Mains/S2"));
        Assert.Null(Go("Canvas/Panel/Mains/S1"));
    }

    [Fact]
    public void UsingNameGatesTheScalePopWithVagueMainAndBackDestroys()
    {
        // BackToMain(true), against false in the first test, is what makes the final back tap
        // destroy Box.
        Scene("& Button onClick=&:UIDO.BackToMain(true)",
            "$ToBox Image", "$ToBox ClickToLoad LoadAssetName=Box doScale=true usingName=Lamp vagueMain=Blur",
            "!^Box Image", "~Lamp Image", "~Lamp ClickOnTools", "~Lamp/Pic Image");
        // Without Lamp selected in the inventory the click opens nothing; tapping the Lamp slot
        // selects it, and the retry also shows VagueMain with the sprite named by vagueMain.
        Tap("$ToBox");
        Assert.False(On("^Box"));
        Tap("~Lamp");
        Tap("$ToBox");
        Assert.True(On("^Box") && On("^VagueMain") && On("&"));
        Assert.Equal("Blur", Get<Image>(X("^VagueMain")).sprite.name);
        Assert.Equal(Vector3.one, G("^Box").transform.localScale);
        Tap("&");
        Assert.Null(G("^Box"));
        Assert.False(On("&"));
    }

    [Fact]
    public void PopUpsOpenAndClose()
    {
        const string T = "Canvas/Panel/TipsRoot/";
        // Note is gated on step Lit, which only Lamp adds, and is onlyOnce with a closeTar; Show
        // carries two persistent calls, which UnityEvent.Invoke runs in list order.
        Scene("$Lamp Image", "$Lamp ClickToScale stepsAdd=Lit",
            "$Note Image", "$Note ClickToScale target=$Paper doFade=true stepNeed=Lit onlyOnce=true closeTar=$Note/Dust", "$Note/Dust",
            "!$Paper Image", "$Paper/X Image", "$Paper/X ClickToScale target=$Paper doScale=true closeOpen=Close notSecondary=true",
            "$Show Image", "$Show UIDO", "$Show Button onClick=$Show:UIDO.ShowByScale(Canvas/Panel/TipsRoot) onClick=$Show:UIDO.ShowByScale($Card)",
            "!$Card Image", T + "Ad Image", T + "Ad UIDO", T + "Ad Button onClick=" + T + "Ad:UIDO.CloseMyself",
            T + "Close Image", T + "Close UIDO", T + "Close Button onClick=" + T + "Close:UIDO.CloseTips",
            T + "Box/Shut Image", T + "Box/Shut UIDO", T + "Box/Shut Button onClick=" + T + "Box/Shut:UIDO.CloseParent(1)");
        Tap("$Note");
        Assert.False(On("$Paper"));
        Tap("$Lamp");
        Host.Click(X("$Note"));
        // One frame in, Paper is already active but still translucent; only after the Run does its
        // alpha reach 1, and Note then hides Dust and stops taking raycasts.
        Host.Step();
        Assert.True(On("$Paper") && Get<Image>(X("$Paper")).color.a < 1);
        Host.Run(1);
        Assert.Equal(1f, Get<Image>(X("$Paper")).color.a);
        Assert.False(On("$Note/Dust") || Get<Image>(X("$Note")).raycastTarget);
        // Closing with doScale blocks input like opening does: the EventSystem stays off until the
        // tween ends.
        Host.Click(X("$Paper/X"));
        Assert.False(Active("EventSystem"));
        Host.Run(1);
        Assert.True(Active("EventSystem"));
        Assert.False(On("$Paper"));

        Host.Click(X("$Show"));
        Host.Step();
        // Mid-tween, ShowByScale on TipsRoot shrinks its child Box while TipsRoot itself keeps
        // scale one; Card, shown directly, is the one scaled.
        Assert.True(G("$Card").transform.localScale.x < 1 && Go(T + "Box").transform.localScale.x < 1);
        Assert.Equal(Vector3.one, Go("Canvas/Panel/TipsRoot").transform.localScale);
        Host.Run(1);
        Assert.True(On("Canvas/Panel/TipsRoot") && On("$Card"));
        Assert.Equal(Vector3.one, G("$Card").transform.localScale);
        Assert.Equal(Vector3.one, Go(T + "Box").transform.localScale);
        // Three ways to close: CloseMyself destroys Ad, CloseParent(1) deactivates the parent Box,
        // and CloseTips deactivates TipsRoot.
        Tap(T + "Ad");
        Assert.Null(Go(T + "Ad"));
        Tap(T + "Box/Shut");
        Assert.False(Active(T + "Box"));
        Tap(T + "Close");
        Assert.False(On("Canvas/Panel/TipsRoot"));
    }

    [Fact]
    public void OptionsBarTogglesHidesWhenIdleAndItsButtonsWork()
    {
        const string O = "Canvas/Panel/Options";
        // Hide sits at x -300 so the two positions of Things can be told apart: the first click
        // leaves Mask off with Things at -300, a second shows it at 0, and 1.2 idle seconds hide
        // it again.
        Scene(O + " Image", O + " UIDO", O + "/Mask/Things/ADS Image", O + "/Mask/Things/ADS Button", O + "/Mask/Things/Menu Image", O + "/Mask/Things/Menu Button",
            O + "/Mask/Things/ShopButton/ShopButton Image", O + "/Mask/Things/ShopButton/ShopButton Button", O + "/Gear Image",
            O + "/Hide Transform position=-300,0,0", O + " ClickToShowUI ts=" + O + "/Mask/Things pHide=" + O + "/Hide", "Store PurchaseManager",
            "!$Escape EscapeEnable sceneName=S1", "$Escape UIDO", "$Escape/Texts/Back Button", "$Escape/Texts/Next Image", "$Escape/Texts/Next Button");
        int every75 = 0;
        // Counts DoSeconds75 firings; the later Run advances the clock to 151 seconds in total, by
        // which two firings are expected.
        EachSecondsDo.DoSeconds75 += () => every75++;
        Click(O);
        Assert.False(Active(O + "/Mask"));
        Assert.Equal(-300f, Go(O + "/Mask/Things").transform.position.x);
        Click(O, 2.5f);
        Assert.True(Active(O + "/Mask"));
        Assert.Equal(0f, Go(O + "/Mask/Things").transform.position.x);
        Host.Run(1.2f);
        Assert.False(Active(O + "/Mask"));
        Host.Run(151 - Time.time);
        Assert.Equal(2, every75);

        Click(O);
        // With nothing bought, ADS only logs through the PurchaseManager on Store that the ad id
        // is not paid; the shop button opens the gold panel.
        Click(O + "/Mask/Things/ADS");
        Assert.True(Logged("Store: " + PurchaseProcess.ADID + " not paid"));
        Click(O + "/Mask/Things/ShopButton/ShopButton");
        Assert.True(Active("Canvas/Panel/ShopRoot/CreateGoldPanel"));
        // The escape's Next loads the level itself: the new bar still hides when idle.
        G("$Escape").SetActive(true);
        // Slot 1 gets this room's text, so the level Next loads has the same options bar; after
        // the four-second wait it must be hidden and no exception logged.
        Host.Scenes[1] = Host.Scenes[2];
        Tap("$Escape/Texts/Next", 4);
        Assert.False(Active(O + "/Mask"));
        Assert.False(Logged("Exception"));
        // Slot 0 becomes the one-line scene Menu; the Menu button is expected to load it, leaving
        // a root named Menu and no Canvas.
        Host.Scenes[0] = "Menu";
        Click(O);
        Click(O + "/Mask/Things/Menu");
        Assert.NotNull(Go("Menu"));
        Assert.Null(Go("Canvas"));
    }

    [Fact]
    public void PickUpFillsTheFirstEmptySlotAndOpensAndClosesWhatItNames()
    {
        // Full already holds a Pic and Empty does not, so the pickup must fill Empty, child 1,
        // leaving it with one child, rather than adding a third slot.
        Scene("~Full Image", "~Full ClickOnTools", "~Full/Pic Image", "~Empty Image", "~Empty ClickOnTools",
            "$Key Image", "$Key PickUpTool type=CanOpen useTimes=3 combineName=Ring readName=KeyText step_Add=GotKey open=$Hole close=$Dust "
            + "dealSceneName=S1 openLoadPath=Lid closeLoadPath=Cover toolInScenePath=S1/Shadow", "!$Hole Image", "$Dust Image", "!$Lid Image", "$Cover Image", "$Shadow Image");
        Tap("$Key");
        Transform slot = Tools.ToolRoot.GetChild(1);
        ClickOnTools tool = slot.GetComponent<ClickOnTools>();
        Assert.Equal(2, Tools.ToolRoot.childCount);
        Assert.Equal("Key", slot.name);
        Assert.Equal(1, slot.childCount);
        Assert.Equal((3, ToolType.CanOpen, "Ring", "KeyText"), (tool.useTimes, tool.toolType, tool.combineName, tool.readName));
        // The slot takes over the PickUpTool settings, and the steps get both step_Add and the
        // object's own name.
        Assert.True(Steps.CheckStep("GotKey") && Steps.CheckStep("Key"));
        Assert.True(On("$Hole") && On("$Lid"));
        Assert.Null(G("$Dust") ?? G("$Cover") ?? G("$Shadow") ?? G("$Key"));
        // Each path is saved relative to Canvas/Panel, whether given as a target, as a load path
        // under dealSceneName, or as toolInScenePath.
        foreach (string saved in new[] { "Mains/S1/Hole", "Mains/S1/Lid", "Mains/S1/Dust", "Mains/S1/Cover", "Mains/S1/Shadow", "Mains/S1/Key", "\"name\":\"Key\"" })
            Assert.Contains(saved, Prefs);
    }

    [Fact]
    public void StepGateAutoPickupDealCountAndUnsavedCopy()
    {
        // Both coins share one deal with the same openDeal and closeDeal paths and are gated on
        // step Gift.
        string coin = " PickUpTool step_Need=Gift dealCount=0 openDeal=Mains/S1/Open closeDeal=Mains/S1/Shut";
        Scene("$Drawer/Coin1 Image", "$Drawer/Coin1" + coin, "$Drawer/Coin2 Image", "$Drawer/Coin2" + coin, "!$Open Image", "$Shut Image",
            "$Gift Image", "$Gift PickUpTool type=CanOpen autoPickupTime=0.5",
            "$Weight Image", "$Weight PickUpTool save=false destoryToolNames=Old", "~Old Image", "~Old ClickOnTools", "~Old/Pic Image");
        // Gift is picked up by autoPickupTime without a click and its raycast is already off at
        // 0.1 seconds; the coin tap came before Gift was owned, so the coin stays.
        Tap("$Drawer/Coin1", 0.1f);
        Assert.False(Get<Image>(X("$Gift")).raycastTarget);
        Host.Run(1.5f);
        Assert.NotNull(G("$Drawer/Coin1"));
        Assert.NotNull(Tools.ToolRoot.Find("Gift"));
        Tap("$Drawer/Coin1");
        Assert.False(On("$Open"));
        // Open shows only at the second coin, so one coin is not enough, and Shut is destroyed at
        // that point.
        Tap("$Drawer/Coin2");
        Assert.True(On("$Open"));
        Assert.Null(G("$Shut"));
        Assert.Contains("Mains/S1/Open", Prefs);

        // destoryToolNames=Old removes the only slot, Old, and Weight takes index 0; with
        // save=false the scene object is only deactivated and recorded under hidden, not
        // destroyed.
        Tap("$Weight");
        Assert.Equal("Weight", Tools.ToolRoot.GetChild(0).name);
        Assert.Null(Tools.ToolRoot.Find("Old"));
        Assert.False(G("$Weight").activeSelf);
        Assert.Contains("Mains/S1/Weight", Saved.hidden);
        Assert.DoesNotContain("Mains/S1/Weight", Saved.destroyed);
    }

    /// <summary>
    /// Builds an inventory slot with a ClickOnTools of the given use count and a Pic child; the
    /// tests read a slot with no children as a used-up tool.
    /// </summary>
    static string Tool(string name, int uses) { return "~" + name + " Image\n~" + name + " ClickOnTools useTimes=" + uses + "\n~" + name + "/Pic Image"; }

    [Fact]
    public void RightToolShowsHidesAndSavesWhatThePutNames()
    {
        // Vase accepts only Hammer, so the Rag tap leaves Shards hidden; its showTime of 0.2 fits
        // within the two-second wait.
        Scene(Tool("Hammer", 1), Tool("Rag", 1), "$Vase Image", "$Vase Put usingName=Hammer showTime=0.2 showTars=$Shards hideTars=$Whole finalShowTars=$Key "
            + "step_Add=Broke sceneName=S1 showPaths=Dent hidePaths=Lamp", "!$Shards Image", "$Whole Image", "!$Key Image", "!$Dent Image", "$Lamp Image",
            "$Box Image", "$Box Put usingName=Rag showTime=0.2 hideTars=$Lock finalShowTars=$Gem", "$Lock", "!$Gem Image");
        Tap("~Rag");
        Tap("$Vase");
        Assert.False(On("$Shards"));
        Tap("~Hammer");
        Tap("$Vase", 2);
        Assert.True(On("$Shards") && On("$Key") && On("$Dent"));
        Assert.False(On("$Lamp") || Get<Image>(X("$Vase")).raycastTarget);
        Assert.False(G("$Whole").activeSelf);
        Assert.True(Steps.CheckStep("Broke"));
        // Hammer had one use, so its Pic is gone after the Put.
        Assert.Equal(0, G("~Hammer").transform.childCount);
        GameSave.SaveData saved = Saved;
        // The saved lists keep this order: entries from showPaths and hidePaths first, then the
        // target objects, then final targets.
        Assert.Equal(new[] { "Mains/S1/Dent", "Mains/S1/Shards", "Mains/S1/Key" }, saved.opened);
        Assert.Equal(new[] { "Mains/S1/Lamp", "Mains/S1/Whole" }, saved.hidden);
        // Hide targets without an Image, and no show targets, still reach the final ones.
        Tap("~Rag");
        Tap("$Box");
        Assert.True(On("$Gem"));
    }

    [Fact]
    public void StepGateToolListDisappearDestroyAndUnsaved()
    {
        // Tree needs step Lit from Fire and takes Saw or Axe, not Knife; a rejected tap must leave
        // a tool's use count unchanged, as the checks on Axe and Knife show.
        Scene(Tool("Saw", 1), Tool("Axe", 2), Tool("Knife", 1), "$Fire Image", "$Fire Put step_Add=Lit",
            "$Tree Image", "$Tree Put step_Need=Lit usingNames=Saw|Axe onlyOnce=false willDisappear=true destory=true save=false showTime=0.2 "
            + "showTars=$Dust hideTars=$Trunk sceneName=S1 hidePaths=Stump DestoryToolName=Saw", "!$Dust Image", "$Trunk Image", "$Stump Image");
        Tap("~Axe");
        Tap("$Tree");
        Assert.Equal(2, G("~Axe").GetComponent<ClickOnTools>().useTimes);
        Tap("$Fire");
        Tap("~Knife");
        Tap("$Tree");
        Assert.Equal(1, G("~Knife").GetComponent<ClickOnTools>().useTimes);
        Tap("~Axe");
        // Run in two parts: Dust is visible at 0.4 seconds, and a second later Dust, Trunk, Stump
        // and the Saw slot are all gone.
        Host.Click(X("$Tree"));
        Host.Run(0.4f);
        Assert.True(On("$Dust"));
        Host.Run(1);
        Assert.Null(G("$Dust") ?? G("$Trunk") ?? G("$Stump") ?? G("~Saw"));
        // Axe goes from two uses to one, onlyOnce=false keeps the tree clickable, and save=false
        // leaves all three saved lists empty although objects were shown, hidden and destroyed.
        Assert.Equal(1, G("~Axe").GetComponent<ClickOnTools>().useTimes);
        Assert.True(Get<Image>(X("$Tree")).raycastTarget);
        GameSave.SaveData saved = Saved;
        Assert.Equal(0, saved.opened.Count + saved.hidden.Count + saved.destroyed.Count);
    }

    [Fact]
    public void PutPicsWithToolsKeepsProgressInPrefs()
    {
        // Kept as an array so the same room can be loaded twice; Nail is picked up with two uses
        // and usingToolNames lists Nail once per placement.
        string[] room = { "$Nail Image", "$Nail PickUpTool useTimes=2", "$Board Image", "!$N1 Image", "!$N2 Image", "!$Done Image", "$Hole Image",
            "$Board PutPicsWithTools usingToolNames=Nail|Nail SameTool=true NotFade=true openTars=$N1|$N2 closeTars=$Hole finalOpenTars=$Done step_Add=Hung" };
        Scene(room);
        Tap("$Nail");
        Tap("~Nail");
        Tap("$Board");
        Assert.True(On("$N1"));
        Assert.False(On("$N2") || On("$Done"));
        // Remaining placements are stored under the object's name plus remainTimes: two listed,
        // one done, so 1.
        Assert.Equal(1, PlayerPrefs.GetInt("BoardremainTimes"));
        // Reloading rebuilds the room from PlayerPrefs: N1 stays open, Hole stays destroyed, and
        // the Nail slot is back for the second placement.
        Scene(room);
        Assert.True(On("$N1"));
        Assert.Null(G("$Hole"));
        Tap("~Nail");
        Tap("$Board");
        // The last placement opens N2 and the final target, adds Hung and destroys Board, and
        // Nail's two uses are spent.
        Assert.True(On("$N2") && On("$Done") && Steps.CheckStep("Hung"));
        Assert.Null(G("$Board"));
        Assert.Equal(0, G("~Nail").transform.childCount);
    }

    [Fact]
    public void UsingToolCombineOpensAPartPerToolThenTheFinal()
    {
        // Three tools but only two openTars: Red and Blue each open their part in list order, and
        // Green, the last, triggers the final target, the step and the destruction of Pot.
        Scene(Tool("Red", 1), Tool("Blue", 1), Tool("Green", 1), "$Pot Image", "!$R Image", "!$B Image", "!$Done Image",
            "$Pot UsingToolCombine usingToolNames=Red|Blue|Green openTars=$R|$B finalOpenTars=$Done step_Add=Mixed");
        Tap("$Pot");
        Tap("~Red");
        Tap("$Pot");
        Assert.True(On("$R"));
        Assert.False(On("$Done") || On("$B"));
        Tap("~Blue");
        Tap("$Pot");
        Assert.True(On("$B"));
        Assert.False(On("$Done"));
        Tap("~Green");
        Tap("$Pot");
        Assert.True(On("$Done") && Steps.CheckStep("Mixed"));
        Assert.Null(G("$Pot"));
        Assert.Equal(0, G("~Green").transform.childCount);
    }

    [Fact]
    public void CutWireAndDisappearSeconds()
    {
        // Both wires need step Safe, which Dust adds only when used with Cloth.
        Scene(Tool("Cutter", 1), Tool("Cloth", 1), "$Wire Image", "$Wire CutWire o=$Spark toolName=Cutter stepNeed=Safe", "!$Spark Image",
            "$Wire2 Image", "$Wire2 CutWire o=$Spark2 toolName=Cutter stepNeed=Safe", "!$Spark2 Image", "$Web Image",
            "$Dust Image", "$Dust DisappearSeconds UsingName=Cloth SecondsToDisappear=0.5 stepAdd=Safe openPath=Mains/S1/Coin closePath=Mains/S1/Web",
            "!$Coin Image", "$Coin DisappearSeconds DisappearByMyself=true DisappearMyselfTime=0.5");
        Tap("$Wire");
        Assert.False(On("$Spark"));
        Tap("~Cutter");
        Tap("$Wire");
        // Cutter is still selected, so tapping Dust must not start its fade: its alpha stays 1.
        Tap("$Dust");
        Assert.False(On("$Spark"));
        Assert.Equal(1f, Get<Image>(X("$Dust")).color.a);
        Tap("~Cloth");
        // SecondsToDisappear of 0.5 fits inside the 0.7-second Run; Coin then removes itself after
        // its own 0.5 seconds.
        Host.Click(X("$Dust"));
        Host.Run(0.7f);
        Assert.True(On("$Coin") && Steps.CheckStep("Safe"));
        Assert.Null(G("$Dust") ?? G("$Web"));
        Host.Run(1);
        Assert.Null(G("$Coin"));
        // The order of the destroyed list is pinned: Dust, then Coin, then Web.
        Assert.Equal(new[] { "Mains/S1/Dust", "Mains/S1/Coin", "Mains/S1/Web" }, Saved.destroyed);
        // With Safe now set, the other wire cuts and shows its spark.
        Tap("~Cutter");
        Tap("$Wire2");
        Assert.True(On("$Spark2"));
    }

    [Fact]
    public void StepBlackPrefsAndNothingScripts()
    {
        // Set before loading so ShowByPrefs reads it when the room starts.
        PlayerPrefs.SetInt("Bought", 6);
        Scene("$Sign ShowAddStep stepAdd=MaskUp", "$Mask Image", "$Mask RemoveStep",
            "$Shade SetBlackByStep black=Canvas/Panel/Black stepBlack=MaskUp stepWhite=MaskUp", "$Shade2 SetBlackByStep black=$Dark stepBlack=MaskUp", "!$Dark Image",
            "$Lights ControlBlack setBlack=true", "$Switch Image", "$Switch ControlBlack needClick=true",
            "$Pa ShowByPrefs showPrefs=Bought showTars=$A hideTars=$B", "!$A Image", "$B Image",
            "$Pc ShowByPrefs showPrefs=Bought|Other showTars=$C hideTars=$D", "$C Image", "!$D Image",
            "$Box Image", "$Box ClickToScale stepsAdd=Opened", "$Box/Label Image", "$Box/Label Nothing");
        // At load ShowAddStep has already added MaskUp, and Pa, whose only key is set, shows A and
        // hides B; Pc also names Other, which is unset, so the opposite happens: C is hidden and D
        // shown.
        Assert.True(Active("Canvas/Panel/Black") && Steps.CheckStep("MaskUp"));
        Assert.True(On("$A") && On("$D"));
        Assert.False(On("$B") || On("$C"));
        // After 0.3 seconds Shade2 has shown Dark and Canvas/Panel/Black is off again; the Switch
        // with needClick turns Black back on.
        Host.Run(0.3f);
        Assert.True(On("$Dark"));
        Assert.False(Active("Canvas/Panel/Black"));
        Tap("$Switch");
        Assert.True(Active("Canvas/Panel/Black"));
        // Clicking Mask with RemoveStep drops MaskUp. Label carries Nothing, so a click on it adds
        // no step for Box; only a click on Box itself does.
        Tap("$Mask");
        Assert.False(Steps.CheckStep("MaskUp"));
        Tap("$Box/Label");
        Assert.False(Steps.CheckStep("Opened"));
        Tap("$Box");
        Assert.True(Steps.CheckStep("Opened"));
    }

    [Fact]
    public void RollBackPMTFZAndOrderClick()
    {
        // Cloth is destroyed along with Stain; Cloth2 sets destoryRaw=false and is only
        // deactivated, keeping scale one. Both open the shared Hid.
        Scene("$Cloth Image", "$Cloth RollBack changeObj=$Rolled open=$Hid close=$Stain", "!$Rolled Image", "!$Hid Image", "$Stain Image",
            "$Cloth2 Image", "$Cloth2 RollBack changeObj=$Rolled2 open=$Hid close=$Stain2 destoryRaw=false", "!$Rolled2 Image", "$Stain2 Image",
            "$Page Image", "$Page PMTFZ show=$Back", "!$Back Image",
            "$Order OrderClick imas=$O1|$O2|$O3 destory=true lastSpecial=true", "$O1 Image", "$O2 Image", "$O3 Image");
        Tap("$Cloth");
        Tap("$Cloth2");
        Assert.True(On("$Rolled") && On("$Rolled2") && On("$Hid"));
        Assert.Equal(1f, G("$Rolled").transform.localScale.x);
        Assert.Null(G("$Cloth") ?? G("$Stain") ?? G("$Stain2"));
        Assert.False(On("$Cloth2"));
        Assert.Equal(Vector3.one, G("$Cloth2").transform.localScale);
        // PMTFZ hides Page and shows Back at full scale once the wait is over.
        Tap("$Page");
        Assert.False(On("$Page"));
        Assert.True(On("$Back"));
        Assert.Equal(1f, G("$Back").transform.localScale.x);

        // OrderClick must be clicked in list order: Host.Click on O2 before O1 returns false. With
        // destory and lastSpecial, O1 and O2 are destroyed and O3 is kept.
        Assert.False(Host.Click(X("$O2")));
        Tap("$O1");
        Tap("$O2");
        Tap("$O3");
        Assert.Null(G("$O1") ?? G("$O2"));
        Assert.NotNull(G("$O3"));
    }

    [Fact]
    public void S1_1PaperGetAndS4StringGet()
    {
        const string M = "Canvas/Panel/Mains/S1_1/", P = "^S1_1Paper/";
        // P expands to Secondary/S1_1Paper/, and the roll starts at y 90.
        Scene(M + "S1_1Paper Image", "!" + M + "S1_1paper2 Image", P + "Holder/Roll/S1_1PaperWhole Image", P + "Holder/Roll/S1_1PaperWhole Transform position=0,90,0",
            P + "Slot/S1_1PaperGetOut Image", P + "Down", "!" + P + "JB Image", P + "Crank Image",
            P + "Crank S1_1PaperGet paperWhole=" + P + "Holder/Roll/S1_1PaperWhole paperOut=" + P + "Slot/S1_1PaperGetOut JB=" + P + "JB downPos=" + P + "Down",
            "$Oil Image", "$Oil Put step_Add=Oiled", "$Pulley Image", "$Pulley S4StringGet wheel=$Wheel s=$String p=$Top str=Oiled", "$Wheel", "$String", "$Top Transform position=0,50,0");
        // A click with no time passed, then a Tap, leave the roll at y 60; two more taps finish
        // it, opening JB and paper2 and destroying the main view's paper and the close-up's
        // Holder, Slot and Crank.
        Host.Click(X(P + "Crank"));
        Tap(P + "Crank");
        Assert.Equal(60f, G(P + "Holder/Roll/S1_1PaperWhole").transform.position.y, 3);
        Tap(P + "Crank");
        Tap(P + "Crank");
        Assert.True(On(P + "JB") && Active(M + "S1_1paper2"));
        Assert.Null(Go(M + "S1_1Paper") ?? G(P + "Holder") ?? G(P + "Slot") ?? G(P + "Crank"));
        // Close-up objects are saved under Secondary and room objects under Mains, both relative
        // to Canvas/Panel.
        Assert.Contains("Secondary/S1_1Paper/JB", Saved.opened);
        Assert.Contains("Mains/S1_1/S1_1Paper", Saved.destroyed);

        // The pulley needs str=Oiled: before Oil even two seconds leave the string at 0. After Oil
        // the wheel has turned to 180 degrees within a second, and one more second brings the
        // string to Top's y of 50.
        Tap("$Pulley", 2);
        Assert.Equal(0f, G("$String").transform.position.y);
        Tap("$Oil");
        Tap("$Pulley");
        Assert.Equal(180f, G("$Wheel").transform.eulerAngles.z, 1);
        Host.Run(1);
        Assert.Equal(50f, G("$String").transform.position.y, 3);
    }

    [Fact]
    public void WeightsOnThePanOpenTheDrawerOnlyWhenRight()
    {
        const string D = "^S1DrawerUp/";
        // The pan opens the drawer only for correctName; a placed weight appears under Scale under
        // its tool name, and tapping it there gives the weight back.
        Scene(Tool("砝码1", 1), Tool("砝码2", 1), "$Z S1ZZDistance tr1=$Z1 tr2=$Z2 zeroY=$Z0", "$Z1 Transform position=0,10,0", "$Z2 Transform position=0,9,0", "$Z0 Transform position=0,-100,0",
            D + "Scale/Pan Image", D + "Scale/Pan S1FaMaPut correctName=砝码2", "!" + D + "Scale/W Image", D + "Scale/W PickUpTool save=false", D + "Scale/W S1FaMaGet fmp=" + D + "Scale/Pan",
            D + "S1DrawerUpTopScale", D + "S1DrawerUpTop", D + "S1DrawerUpBegin", "!" + D + "S1DrawerUpOpen", "!" + D + "S1DrawerFinish", "!$S1DrawerUpOpen", "$SZZ", "!$SZZ2");
        Tap("~砝码1");
        Tap(D + "Scale/Pan");
        // The first weight lowers Scale to y -1 and is stored under the Scale key; taking it back
        // restores y 0, clears the key and puts its Pic back in the slot.
        Assert.Equal(-1f, G(D + "Scale").transform.position.y, 3);
        Assert.Equal("砝码1", PlayerPrefs.GetString("Scale"));
        Assert.False(On(D + "S1DrawerUpOpen"));
        Tap(D + "Scale/砝码1");
        Assert.Equal(0f, G(D + "Scale").transform.position.y, 3);
        Assert.Equal("", PlayerPrefs.GetString("Scale"));
        Assert.Equal(1, G("~砝码1").transform.childCount);

        Tap("~砝码2");
        Tap(D + "Scale/Pan");
        // The second weight lowers Scale to y -2 and, being the correct one, opens the drawer
        // pieces in both views and destroys the closed-state objects.
        Assert.Equal(-2f, G(D + "Scale").transform.position.y, 3);
        Assert.True(On(D + "S1DrawerUpOpen") && On(D + "S1DrawerFinish") && On("$S1DrawerUpOpen") && On("$SZZ2"));
        Assert.Null(G(D + "S1DrawerUpTop") ?? G(D + "S1DrawerUpTopScale") ?? G(D + "S1DrawerUpBegin") ?? G("$SZZ"));
    }
}
