/*
 * Tests for saving and restoring level state, dialogue, item text, paid hints, the coin shop and
 * ad videos, level exits and timed effects. Each test builds a scene from a text layout via Load,
 * where each line gives a path, a component and its settings, and a leading "!" marks an object
 * that starts inactive, as the Box check shows. Tests then drive it with Click and Host.Run and
 * check objects, texts and PlayerPrefs. Saved data lives in PlayerPrefs, under keys such as
 * "GameSave1" for the level save and "Counts" for coins, so a second Load of the same layout acts
 * as a reload.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveAndPanelTests : GameTest
{
    const string S1 = "Canvas/Panel/Mains/S1/";
    const string Box = "Canvas/Panel/Secondary/C1/Box";
    const string Mask = "Canvas/Panel/DialogueMask";
    /// <summary>
    /// Text of the current dialogue line, read to see how far typing has got.
    /// </summary>
    const string Line = Mask + "/ContentMask/Content";
    const string TP = "Canvas/Panel/TipsRoot/TipsPanel/";
    const string Shop = "Canvas/Panel/ShopRoot/TipsShop/Panel/Image_you/";
    const string GP = "Canvas/Panel/ShopRoot/CreateGoldPanel/";
    const string ShopButton = "Canvas/Panel/Options/Mask/Things/ShopButton/ShopButton";

    /// <summary>
    /// Picking up Key sets step GotKey and gives a tool with two uses. Putting at Door shows Open,
    /// hides Lamp and also targets Box inside close-up C1, which Look loads later.
    /// </summary>
    const string Room = GameScene + @"
Canvas/Panel/Mains/S1 Image
Canvas/Panel/Mains/S1/Key Image
Canvas/Panel/Mains/S1/Key PickUpTool step_Add=GotKey useTimes=2
Canvas/Panel/Mains/S1/Lamp Image
!Canvas/Panel/Mains/S1/Open Image
Canvas/Panel/Mains/S1/Door Image
Canvas/Panel/Mains/S1/Door Put showTars=Canvas/Panel/Mains/S1/Open hideTars=Canvas/Panel/Mains/S1/Lamp showOtherPath=Secondary/C1/Box
Canvas/Panel/Mains/S1/Look Image
Canvas/Panel/Mains/S1/Look ClickToLoad LoadAssetName=C1
!Canvas/Panel/Secondary/C1 Image
!Canvas/Panel/Secondary/C1/Box Image
";

    [Fact]
    public void LevelComesBackOnReloadAndInCloseUpsLoadedLaterPerLevel()
    {
        // Chest takes the Key, which spends one of its two uses, so the reload below expects
        // useTimes 1.
        Load(Room + "Canvas/Panel/Mains/S1/Chest Image\nCanvas/Panel/Mains/S1/Chest Put usingName=Key\n", 2);
        Click(S1 + "Key");
        Click(S1 + "Door", 1.5f);
        // The door has targeted Box, but Box stays hidden until close-up C1 is loaded by Look. The
        // Active check after that shows the deferred show is applied when the close-up arrives.
        Assert.False(Go(Box).activeSelf);
        Click(S1 + "Look");
        Assert.True(Active(Box));
        // Selects the Key in the tool bar so the Chest click uses it.
        Click("Canvas/Panel/Tools/Viewport/Content/Key");
        Click(S1 + "Chest");

        // Reloading the same layout must restore everything. Key is destroyed because it was
        // picked up, Open is shown, Lamp is hidden, the step is set and one use is left.
        Load(Room, 2);
        Assert.Null(Go(S1 + "Key"));
        Assert.True(Active(S1 + "Open"));
        Assert.False(Active(S1 + "Lamp"));
        Assert.True(Steps.CheckStep("GotKey"));
        Assert.Equal(1, Tools.ToolRoot.Find("Key").GetComponent<ClickOnTools>().useTimes);

        // After switching GameStart.level, the reload finds none of that state: the key is back,
        // the step is clear and the tool bar is empty. So saves are kept per level.
        GameStart.level = 2;
        Load(Room, 2);
        Assert.True(Active(S1 + "Key"));
        Assert.False(Active(S1 + "Open"));
        Assert.False(Steps.CheckStep("GotKey"));
        Assert.Equal(0, Tools.ToolRoot.childCount);
    }

    [Fact]
    public void LaterOfOpenedAndHiddenWinsDestroyedStaysEmptyPathIgnoredToolRemovedThisFrameNotKept()
    {
        Load(Room, 2);
        GameSave s = GameSave.instance;
        // GetEntirePath drops the "Canvas/Panel/" prefix, which is the path form every Save call
        // below takes.
        Assert.Equal("Mains/S1/Door", GameSave.GetEntirePath(Go(S1 + "Door").transform));
        // For each path the later of open and hide wins. Lamp ends hidden here, and Open, hidden
        // then opened, ends shown.
        s.SaveOpenPath("Mains/S1/Lamp"); s.SaveSetFalse("Mains/S1/Lamp");
        s.SaveSetFalse("Mains/S1/Open"); s.SaveOpenPath("Mains/S1/Open");
        // A deleted path stays destroyed even if it is opened afterwards.
        s.SaveDeletePath("Mains/S1/Door"); s.SaveOpenPath("Mains/S1/Door");
        // Neither these four calls with empty, null or non-panel input, nor any other, may leave
        // an empty string or null in the stored JSON.
        s.SaveOpenPath(""); s.SaveSetFalse(null); s.SaveDeletePath(Go("Save").transform); s.SaveDeletePath((Transform)null);
        string json = PlayerPrefs.GetString("GameSave1");
        Assert.DoesNotContain("\"\"", json);
        Assert.DoesNotContain("null", json);

        Tools.InitTool("A", "A", ToolType.Untagged, 1, "", "");
        Tools.InitTool("B", "B", ToolType.Untagged, 1, "", "");
        // GameObject.Destroy only takes effect at the end of the frame, so B is still a child of
        // ToolRoot when SaveTools runs. The reload expecting no B checks that a tool destroyed
        // this frame is not kept.
        GameObject.Destroy(Tools.ToolRoot.Find("B").gameObject);
        s.SaveTools();
        Host.Step();

        Load(Room, 2);
        Assert.False(Active(S1 + "Lamp"));
        Assert.True(Active(S1 + "Open"));
        Assert.Null(Go(S1 + "Door"));
        Assert.NotNull(Tools.ToolRoot.Find("A"));
        Assert.Null(Tools.ToolRoot.Find("B"));
    }

    /// <summary>
    /// Man plays D1 then D2 in that order. At the end it opens Gift and closes, which destroys Man.
    /// </summary>
    const string Talk = GameScene + @"
Canvas/Panel/Mains/S1 Image
Canvas/Panel/Mains/S1/Man Image
Canvas/Panel/Mains/S1/Man ClickToShowDialogue dialogueIndexes=D1|D2 order=0|1 open=Canvas/Panel/Mains/S1/Gift close=Canvas/Panel/Mains/S1/Man
!Canvas/Panel/Mains/S1/Gift Image
";

    /// <summary>
    /// Text keys join the level, the index and a language tag. The item-text test shows this with
    /// level 2 and index 5 reading "25…" and not "15…".
    /// </summary>
    static void Texts()
    {
        ReadXml.tipsAll = new Dictionary<string, string> {
            { "1D1美国", "Hello there, traveller" }, { "1D2美国", "Bye" }, { "1D1日本", "Konnichiwa" } };
    }

    [Fact]
    public void DialogueTypesLinesClickCompletesThenAdvancesAndEndOpensClosesAndSaves()
    {
        Texts();
        Load(Talk, 2);
        // The full first line has 22 characters. Partway through typing the shown text holds
        // between 1 and 21 of them.
        Click(S1 + "Man", 1.8f);
        string typed = Get<Text>(Line).text;
        Assert.InRange(typed.Length, 1, 21);
        // Assert.StartsWith takes the expected start first, so this checks that the typed text is
        // a prefix of the full line.
        Assert.StartsWith(typed, "Hello there, traveller");
        // A click on the mask while typing shows the whole line at once. The next click moves on
        // to "Bye".
        Click(Mask, 0.1f);
        Assert.Equal("Hello there, traveller", Get<Text>(Line).text);
        Click(Mask, 1.5f);
        Assert.Equal("Bye", Get<Text>(Line).text);
        // The click after the last line ends the dialogue. It opens Gift, destroys Man and the
        // mask, and writes both paths into the level save.
        Click(Mask);
        Assert.True(Active(S1 + "Gift"));
        Assert.Null(Go(S1 + "Man"));
        Assert.Null(Go(Mask));
        string save = PlayerPrefs.GetString("GameSave1");
        Assert.Contains("Mains/S1/Gift", save);
        Assert.Contains("Mains/S1/Man", save);
    }

    [Fact]
    public void DialogueAutoStartsInLanguageUnsavedWithDoNotSaveAndRepeatsOnlyWhenAsked()
    {
        // Started with the level, the menu scene loaded first as the example does: the texts are ready.
        Host.LoadScene(0);
        Host.Run(1);
        // Reads the shipped level 2 scene from the data folder and adds a dialogue that starts by
        // itself with index 1.
        string level = System.IO.File.ReadAllText(System.IO.Path.Combine(Host.DataPath, "Scenes", "2.scene"))
            + "Canvas/Panel/Mains/S1/Auto ClickToShowDialogue dialogueIndexes=1 order=0 autoStart=true\n";
        Load(level, 2);
        Host.Run(6);
        Assert.Equal("Look closely at every corner of the room.", Get<Text>(Line).text);
        // Other languages read the English texts.
        Host.Language = SystemLanguage.German;
        Load(level, 2);
        Host.Run(6);
        Assert.Equal("Look closely at every corner of the room.", Get<Text>(Line).text);

        Texts();
        // Japanese reads the "1D1日本" entry, so the language tag follows Host.Language.
        Host.Language = SystemLanguage.Japanese;
        Load(GameScene + @"
Canvas/Panel/Mains/S1 Image
Canvas/Panel/Mains/S1/Auto ClickToShowDialogue dialogueIndexes=D1 order=0 autoStart=true doNotSave=true open=Canvas/Panel/Mains/S1/Gift
!Canvas/Panel/Mains/S1/Gift Image
Canvas/Panel/Mains/S1/Again Image
Canvas/Panel/Mains/S1/Again ClickToShowDialogue dialogueIndexes=D1 order=0 repeat=true
Canvas/Panel/Mains/S1/Once Image
Canvas/Panel/Mains/S1/Once ClickToShowDialogue dialogueIndexes=D1 order=0
", 2);
        Host.Run(3);
        Assert.Equal("Konnichiwa", Get<Text>(Line).text);
        Click(Mask);
        Assert.True(Active(S1 + "Gift"));
        Assert.Null(Go(Mask));
        // doNotSave lets the dialogue open Gift without recording it in the level save.
        Assert.DoesNotContain("Gift", PlayerPrefs.GetString("GameSave1"));

        // Each speaker is clicked twice. Once shows its line only the first time, and Again, which
        // has repeat set, shows it both times.
        foreach (string who in new[] { "Once", "Again" })
        {
            Click(S1 + who, 3);
            Assert.Equal("Konnichiwa", Get<Text>(Line).text);
            Click(Mask);
            Click(S1 + who, 3);
            Assert.Equal(who == "Again", Go(Mask) != null);
            // Closes Again's second dialogue so the mask is gone.
            if (Go(Mask) != null) Click(Mask);
        }
    }

    [Fact]
    public void ItemTextShowsTheLevelsTextThenFades()
    {
        // Only the level 2 key must be read. The level 1 text with the same index is a decoy.
        ReadXml.tipsAll = new Dictionary<string, string> { { "15美国", "wrong level" }, { "25美国", "An old vase" } };
        GameStart.level = 2;
        Load(GameScene + "Canvas/Panel/Mains/S1/Vase Image\nCanvas/Panel/Mains/S1/Vase ClickToShowText textIndex=5\n", 2);
        Click(S1 + "Vase", 0.1f);
        Assert.True(Active("Canvas/Panel/Tools/ToolName"));
        Assert.Equal("An old vase", Get<Text>("Canvas/Panel/Tools/ToolName").text);
        // After a few seconds the item name text hides again.
        Host.Run(3);
        Assert.False(Active("Canvas/Panel/Tools/ToolName"));
        // Other languages read the English texts.
        Host.Language = SystemLanguage.German;
        Load(GameScene + "Canvas/Panel/Mains/S1/Vase Image\nCanvas/Panel/Mains/S1/Vase ClickToShowText textIndex=5\n", 2);
        Click(S1 + "Vase", 0.1f);
        Assert.Equal("An old vase", Get<Text>("Canvas/Panel/Tools/ToolName").text);
    }

    const string Hints = GameScene + @"
ReadXml ReadXml
Canvas/Panel/TipsButton Image
Canvas/Panel/TipsButton Button
Canvas/Panel/TipsButton Tips
";

    /// <summary>
    /// Current coin count as stored in PlayerPrefs.
    /// </summary>
    static int Coins { get { return PlayerPrefs.GetInt("Counts"); } }

    [Fact]
    public void HintCostsFiveCoinsOnceAndPagesShowPictureAndText()
    {
        // Twelve coins cover two pages at five each: 12 − 5 = 7 on opening, then 7 − 5 = 2 on the
        // second page.
        PlayerPrefs.SetInt("Counts", 12);
        Load(Hints, 2);
        Host.Run(0.5f);
        Click("Canvas/Panel/TipsButton");
        Assert.Equal(7, Coins);
        Assert.Equal("X7", Get<Text>("Canvas/Panel/CountText").text);
        Assert.Equal("1/3", Get<Text>(TP + "PageText").text);
        // Page n shows sprite T(n−1) from the level's Tips1 folder.
        Assert.Same(Resources.Load<Sprite>("Tips1/T0"), Get<Image>(TP + "TipsPic").sprite);
        Assert.Equal("Look closely at every corner of the room.", Get<Text>(TP + "TipsText").text);
        // The back button is hidden on the first page and the next button on the last.
        Assert.False(Active(TP + "Last"));
        Assert.True(Active(TP + "Next"));

        Click(TP + "Next");
        Assert.Equal(2, Coins);
        Assert.Equal("2/3", Get<Text>(TP + "PageText").text);
        Assert.Same(Resources.Load<Sprite>("Tips1/T1"), Get<Image>(TP + "TipsPic").sprite);
        Assert.Equal("Items you pick up can be used on what you see.", Get<Text>(TP + "TipsText").text);
        Assert.True(Active(TP + "Last"));

        // Going back to a paid page costs nothing.
        Click(TP + "Last");
        Assert.Equal("1/3", Get<Text>(TP + "PageText").text);
        Click(TP + "Close");
        Assert.False(Active("Canvas/Panel/TipsRoot"));
        // Reopening the panel charges nothing either: coins stay at 2.
        Click("Canvas/Panel/TipsButton");
        Assert.True(Active(TP + "PageText"));
        Assert.Equal(2, Coins);
    }

    [Fact]
    public void HintWithoutTextInTheLanguageShowsPageAndPictureAndLogsTheMissingKey()
    {
        Host.Language = SystemLanguage.German;
        // A stored 6 under TipsG1 lets the pages open without paying, as the shop test also relies
        // on.
        PlayerPrefs.SetInt("TipsG1", 6);
        Load(Hints, 2);
        Host.Run(0.5f);
        Click("Canvas/Panel/TipsButton");
        Assert.Equal("1/3", Get<Text>(TP + "PageText").text);
        Assert.Same(Resources.Load<Sprite>("Tips1/T0"), Get<Image>(TP + "TipsPic").sprite);
        // With no German hint text the text field stays empty while the page and picture still
        // show.
        Assert.Equal("", Get<Text>(TP + "TipsText").text);
        Assert.True(Logged("not exist key__11"));
    }

    [Fact]
    public void TooFewCoinsOpensTheShopWhoseButtonsGoUnpaidAndBoughtHintsAreFree()
    {
        PlayerPrefs.SetInt("Counts", 4);
        // The same value under TipsG1T0 frees only page one. With four coins, below the price of
        // five, page one still opens.
        PlayerPrefs.SetInt("TipsG1T0", 6);
        Load(Hints + "PM PurchaseManager\n", 2);
        Host.Run(0.5f);
        Click("Canvas/Panel/TipsButton");
        Assert.Equal("1/3", Get<Text>(TP + "PageText").text);
        // Page two is neither bought nor affordable, so the hints panel closes, the tips shop
        // opens in its place and the page stays 1/3.
        Click(TP + "Next");
        Assert.False(Active("Canvas/Panel/TipsRoot"));
        Assert.True(Active("Canvas/Panel/ShopRoot/TipsShop"));
        Assert.Equal("1/3", Get<Text>(TP + "PageText").text);

        // Without payment, each purchase logs "not paid". It shows the spinner for a short while,
        // grants no hints and takes no coins.
        Click(Shop + "BuyLevelTips", 0.1f);
        Assert.True(Active("Canvas/Panel/Rotating"));
        Assert.True(Logged("Store: " + PurchaseProcess.Golds + " not paid"));
        Host.Run(0.6f);
        Assert.Null(Go("Canvas/Panel/Rotating"));
        Click(Shop + "BuyAllTips");
        Assert.True(Logged("Store: " + PurchaseProcess.AllTipsInGame + " not paid"));
        Assert.Equal(0, PlayerPrefs.GetInt("TipsG1"));
        Assert.Equal(4, Coins);

        // Once every page is freed, both next clicks reach 3/3 without charging.
        PlayerPrefs.SetInt("TipsG1", 6);
        Click("Canvas/Panel/TipsButton");
        Click(TP + "Next");
        Click(TP + "Next");
        Assert.Equal("3/3", Get<Text>(TP + "PageText").text);
        Assert.False(Active(TP + "Next"));
        Assert.Equal(4, Coins);
    }

    [Fact]
    public void CoinsPanelPaysVideosShowsVideo2AfterAQuarterHourAndRatingOnce()
    {
        // The rating button only pays while this switch is open.
        PJSwitch.switchOpen = true;
        Load(GameScene + @"
UnityAD UnityAD
Canvas/Panel/Options Image
Canvas/Panel/Options/Mask/Things/ADS Button
Canvas/Panel/Options/Mask/Things/Menu Button
Canvas/Panel/Options/Mask/Things/ShopButton/ShopButton Image
Canvas/Panel/Options/Mask/Things/ShopButton/ShopButton Button
Canvas/Panel/Options/Gear
Canvas/Panel/Options/Hide
Canvas/Panel/Options ClickToShowUI ts=Canvas/Panel/Options/Mask/Things pHide=Canvas/Panel/Options/Hide
", 2);
        // Gives the ads time to report ready. The next test shows the video button only appears
        // after this wait when an ad object is present.
        Host.Run(1.1f);
        Click(ShopButton);
        Assert.Equal("2", Get<Text>(GP + "Getting/Count").text);
        Assert.Equal(Language.GetEachTipsText(), Get<Text>(GP + "Explain/Text").text);
        Assert.Equal(Language.PJToGetCoins(), Get<Text>(GP + "PJ/Text").text);
        Assert.True(Active(GP + "Video2"));

        // Video2 hides itself once watched. Video then adds 2, taking the counter from X4 to X6,
        // and the reward count reads "?" afterwards.
        Click(GP + "Video2", 1.2f);
        Assert.False(Active(GP + "Video2"));
        Assert.Equal("X4", Get<Text>("Canvas/Panel/CountText").text);
        Click(GP + "Video", 1.2f);
        Assert.Equal("X6", Get<Text>("Canvas/Panel/CountText").text);
        Assert.Equal("?", Get<Text>(GP + "Getting/Count").text);

        // Rating opens a link, removes its button and adds 5 coins: X6 to X11.
        Click(GP + "PJ");
        Assert.True(Logged("OpenURL"));
        Assert.Null(Go(GP + "PJ"));
        Assert.Equal("X11", Get<Text>("Canvas/Panel/CountText").text);

        Click(GP + "Panel/Close");
        Assert.False(Active("Canvas/Panel/ShopRoot"));
        Click(ShopButton);
        Assert.False(Active(GP + "Video2"));
        // Moving WatchTime 16 minutes back, past a quarter hour, brings Video2 back on the next
        // opening.
        PlayerPrefs.SetString("WatchTime", DateTime.Now.AddMinutes(-16).ToString());
        Click(GP + "Panel/Close");
        Click(ShopButton);
        Assert.True(Active(GP + "Video2"));
    }

    [Fact]
    public void VideoButtonsFollowAdReadinessAndRatingPaysOnlyWithSwitchOpenOnce()
    {
        const string W = "Canvas/Panel/Watch";
        string scene = GameScene + W + " Image\n" + W + " UIDO\n" + W + " UnityADInteractable\n" + W + " VideoButtonShow\n"
            + W + " Button onClick=" + W + ":UIDO.WatchUnityAD\n";
        Load(scene, 2);
        // With no UnityAD object the video button is not interactable, and after a second it is
        // hidden.
        Assert.False(Get<Button>(W).interactable);
        Host.Run(1.1f);
        Assert.False(Active(W));

        Load("UnityAD UnityAD\n" + scene, 2);
        Host.Run(1.1f);
        Assert.True(Active(W));
        // Toggling it off and on makes it check ad readiness again, after which it is
        // interactable.
        Go(W).SetActive(false);
        Go(W).SetActive(true);
        Assert.True(Get<Button>(W).interactable);
        PlayerPrefs.SetInt("WatchTimes", 2);
        Click(W, 1.2f);
        // Each watch raises WatchTimes by one and pays between 1 and 3 coins.
        Assert.Equal(3, PlayerPrefs.GetInt("WatchTimes"));
        Assert.InRange(Coins, 1, 3);

        // coins is taken before both ToPJ calls. The first runs with the switch closed, and the
        // second runs after HavePJ is already set, so neither pays.
        int coins = Coins;
        UIDO.ToPJ();
        Assert.True(Logged("OpenURL: itms-apps://"));
        Assert.Equal(6, PlayerPrefs.GetInt("HavePJ"));
        PJSwitch.switchOpen = true;
        UIDO.ToPJ();
        Assert.Equal(coins, Coins);
    }

    /// <summary>
    /// Escape starts inactive with its Texts 500 units up. Putting at Door shows it.
    /// </summary>
    const string End = GameScene + @"
Canvas/Panel/Mains/S1 Image
!Canvas/Panel/Mains/S1/DoorOpen Image
!Canvas/Panel/Mains/S1/Escape EscapeEnable sceneName=S1
Canvas/Panel/Mains/S1/Escape UIDO
Canvas/Panel/Mains/S1/Escape/Texts Transform position=0,500,0
Canvas/Panel/Mains/S1/Escape/Texts/Back Image
Canvas/Panel/Mains/S1/Escape/Texts/Back Button
Canvas/Panel/Mains/S1/Escape/Texts/Next Image
Canvas/Panel/Mains/S1/Escape/Texts/Next Button
Canvas/Panel/Mains/S1/Door Image
Canvas/Panel/Mains/S1/Door Put showTars=Canvas/Panel/Mains/S1/Escape
";

    [Fact]
    public void EscapeShowsTextsOpensNextLevelAndItsButtonsLeave()
    {
        // Back and Next lead to scenes 0 and 1, which are checked by finding an object with that
        // scene name.
        Host.Scenes[0] = "Menu";
        Host.Scenes[1] = "Loading";
        Load(End, 2);
        Click(S1 + "Door", 1.5f);
        Assert.True(Active(S1 + "DoorOpen"));
        // Showing Escape slides Texts down to y 0, opens DoorOpen and unlocks the next level
        // through LevelOpen2.
        Assert.Equal(0, Go(S1 + "Escape/Texts").transform.position.y, 3);
        Assert.Equal(6, PlayerPrefs.GetInt("LevelOpen2"));
        Click(S1 + "Escape/Texts/Back", 0.1f);
        Assert.NotNull(Go("Menu"));

        Load(End, 2);
        Click(S1 + "Door", 1.5f);
        Click(S1 + "Escape/Texts/Next", 0.1f);
        // Next moves GameStart.level on to 2 and goes to the loading scene.
        Assert.Equal(2, GameStart.level);
        Assert.NotNull(Go("Loading"));
    }

    [Fact]
    public void NextLevelMarksAndPlaysTheNextAndLampBombClearsDataThenPlaysLevelOne()
    {
        const string Win = GameScene + @"
Canvas/Panel/Mains/S1 Image
Canvas/Panel/Mains/S1/Win Image
Canvas/Panel/Mains/S1/Win UIDO
Canvas/Panel/Mains/S1/Win Button onClick=Canvas/Panel/Mains/S1/Win:UIDO.NextLevel
Canvas/Panel/Mains/S1/Bomb Image raycastTarget=false
Canvas/Panel/Mains/S1/Bomb UIDO
Canvas/Panel/Mains/S1/Bomb LampBomb lamp=Canvas/Panel/Mains/S1/Bomb
Canvas/Panel/Mains/S1/Bomb/Glass Image
";
        Host.Scenes[1] = "Loading";
        GameStart.level = 2;
        Load(Win, 2);
        // NextLevel marks level 2 done, stores and plays level 3, and goes through the loading
        // scene.
        Click(S1 + "Win", 0.1f);
        Assert.Equal(6, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(3, PlayerPrefs.GetInt("GameStart"));
        Assert.Equal(3, GameStart.level);
        Assert.NotNull(Go("Loading"));

        PlayerPrefs.SetInt("Counts", 9);
        Load(Win, 2);
        // The bomb image is not a raycast target at first, so the click misses. After two seconds
        // it can be clicked.
        Assert.False(Host.Click(S1 + "Bomb"));
        Host.Run(2);
        // The bomb clears the level data but keeps the coins, then plays level one through
        // loading.
        Click(S1 + "Bomb", 0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(9, Coins);
        Assert.Equal(1, GameStart.level);
        Assert.NotNull(Go("Loading"));
    }

    [Fact]
    public void EffectsFadeScaleShakeTurnBobWobbleSlideAndSpinnerGoesAfter30s()
    {
        Load(GameScene + @"
Canvas/Panel/Fx/Fade Image
Canvas/Panel/Fx/Fade AutoFade startColor=1,1,1,0 time=1
Canvas/Panel/Fx/Scale AutoScale scaleValue=2 scaleTime=1
Canvas/Panel/Fx/Shake Shake shakeX=true shakeY=true randomDuration=false total=2 duration=2
Canvas/Panel/Fx/Turn Image
Canvas/Panel/Fx/Turn Move_Rotate_Auto rotateAngle=90 rotateTime=0.5 loopTimes=1 stay=true
Canvas/Panel/Fx/Bob Image
Canvas/Panel/Fx/Bob Move_Up_Down needToClick=true upDistance=10 moveTime=0.2 times=2
Canvas/Panel/Fx/Wobble Rotate_OnceEnable destory=true
Canvas/Panel/Fx/Slide NextMain
", 2);
        const string F = "Canvas/Panel/Fx/";
        Host.Run(0.4f);
        // At 0.4 s the wobble has turned and NextMain has moved the object sideways.
        Assert.NotEqual(0, Go(F + "Wobble").transform.eulerAngles.z);
        Assert.NotEqual(0, Go(F + "Slide").transform.position.x);
        Host.Run(0.6f);
        // At 1 s the fade is near full alpha, the scale near 2 and the shake still mid-swing. The
        // turn has finished at 90°, switched off raycasts and stored 6 under its name, and the
        // wobble has destroyed itself.
        Assert.InRange(Get<Image>(F + "Fade").color.a, 0.9f, 1f);
        Assert.InRange(Go(F + "Scale").transform.localScale.x, 1.9f, 2f);
        Assert.InRange(Go(F + "Shake").transform.localScale.x, 1.3f, 1.7f);
        Assert.Equal(90, Go(F + "Turn").transform.eulerAngles.z, 1);
        Assert.False(Get<Image>(F + "Turn").raycastTarget);
        Assert.Equal(6, PlayerPrefs.GetInt("Turn"));
        Assert.Null(Go(F + "Wobble"));
        Host.Run(1);
        // By 2 s the fade and scale have gone back to their start values.
        Assert.InRange(Get<Image>(F + "Fade").color.a, 0f, 0.1f);
        Assert.InRange(Go(F + "Scale").transform.localScale.x, 1f, 1.1f);
        // A click starts the bob upward. After its two moves the object is destroyed.
        Click(F + "Bob", 0.35f);
        Assert.True(Go(F + "Bob").transform.position.y > 0);
        Host.Run(1);
        Assert.Null(Go(F + "Bob"));

        // The spinner stays up through 29 s and is gone by 31 s.
        DoRotate.ShowRotate();
        Host.Run(29);
        Assert.True(Active("Canvas/Panel/Rotating"));
        Host.Run(2);
        Assert.Null(Go("Canvas/Panel/Rotating"));
    }
}
