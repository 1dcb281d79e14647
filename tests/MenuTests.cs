/*
 * Exercises the menu, store, saved purchases, remote switch, language, sound, ads and loading
 * screens by loading scene text, clicking or keying through it, and checking objects, PlayerPrefs
 * and Host.Logs. Purchases are driven two ways: store buys, which log "not paid" and grant
 * nothing, and Pay, which hands ProcessPurchase a finished product and so grants. A local Server
 * answers the config, game list and icon requests over real HTTP, so the switch and more-games
 * code run against actual responses.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    const string P = "Canvas/Panel/", LC = P + "LC/", Things = P + "SomeThings/";
    /// <summary>
    /// Only L2 and L3 carry a hidden Buy child. Menu is wired to the level buttons, the close
    /// button, the unlock panel and the black background, and the SomeThings buttons route to
    /// PurchaseProcess and UIDO.
    /// </summary>
    const string MenuScene = @"
Purchase PurchaseManager
Purchase PurchaseProcess
Save SaveBuy
Canvas/Panel/SM/Play Button
Canvas/Panel/SM/ADS Button
Canvas/Panel/LC/L1 Button
Canvas/Panel/LC/L2 Button
!Canvas/Panel/LC/L2/Buy Button
Canvas/Panel/LC/L3 Button
!Canvas/Panel/LC/L3/Buy Button
Canvas/Panel/Close Button
Canvas/Panel/BlackBG
!Canvas/Panel/UnLock
Canvas/Panel/UnLock/Buy Button
Canvas/Panel/UnLock/Close Button
Canvas/Panel/SomeThings UIDO
Canvas/Panel/SomeThings/ADS Button
Canvas/Panel/SomeThings/ReBuy Button onClick=Purchase:PurchaseProcess.RestoreProducts
Canvas/Panel/SomeThings/ClearData Button onClick=Canvas/Panel/SomeThings:UIDO.ShowClearDataPanel
Canvas/Panel/SomeThings/About Button onClick=Canvas/Panel/SomeThings:UIDO.ShowAboutMe
Canvas/Panel/SomeThings/Exit Button onClick=Canvas/Panel/SomeThings:UIDO.ExitGame
Canvas Menu SM=Canvas/Panel/SM LC=Canvas/Panel/LC L1=Canvas/Panel/LC/L1 L2=Canvas/Panel/LC/L2 L3=Canvas/Panel/LC/L3 Close=Canvas/Panel/Close unLockText=Canvas/Panel/UnLock blackBG=Canvas/Panel/BlackBG
";
    /// <summary>
    /// Sound holds two AudioSources, one on Sound itself and one on Sound/Music, which
    /// SoundsManager is given as its music source, plus one clip name per effect.
    /// </summary>
    const string Sound = @"
Sound AudioSource
Sound/Music AudioSource clip=Music
Sound SoundsManager audiosource=Sound/Music Pick=Pick LoadPanel=LoadPanel Put=Put KeySound=KeySound InvokeTool=InvokeTool OpenTool=OpenTool Back=Back OpenDoor=OpenDoor Congratulations=Congratulations Bubble=Bubble
";

    /// <summary>
    /// Produces two scene lines that point GetMoreGameInfo and PJSwitch at the server URL;
    /// PJSwitch's configAddress is the /getgameinfo.php path there, which is the path the tests
    /// fill.
    /// </summary>
    static string Switch(string url)
    {
        return "PJSwitch GetMoreGameInfo serverAddress=" + url + "\nPJSwitch PJSwitch switchID=101 pjAddress=https://store.example/review moreGameAddress=https://store.example/dev configAddress=" + url + "/getgameinfo.php getMoreGameInFo=PJSwitch\n";
    }

    /// <summary>
    /// Completes a purchase of the given id without going through the store, by handing
    /// PurchaseManager a finished non-consumable product.
    /// </summary>
    static void Pay(string id)
    {
        PurchaseManager.instance.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(id, ProductType.NonConsumable))));
    }

    /// <summary>
    /// Zeroes GameStart.level first so that only the click can set it, then expects that level and
    /// build index 1, which the tests name Loading.
    /// </summary>
    static void Plays(string path, int level)
    {
        GameStart.level = 0;
        Click(path, 0.1f);
        Assert.Equal(level, GameStart.level);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    // Answers GETs from 127.0.0.1 with Pages by path, else 404.
    sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Pages = new Dictionary<string, byte[]>();
        public readonly string Url;

        public Server()
        {
            // Port 0 lets the OS pick a free loopback port, and the probe is stopped so that
            // HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            // The accept loop runs on a pool thread; when Dispose closes the listener, GetContext
            // throws and the empty catch ends the loop.
            Task.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = listener.GetContext();
                        byte[] b;
                        // Pages is locked here and in Set because the tests write it while this
                        // thread reads it. A missing path and a path set to null both yield null,
                        // and so a 404.
                        lock (Pages) Pages.TryGetValue(c.Request.Url.AbsolutePath, out b);
                        c.Response.StatusCode = b == null ? 404 : 200;
                        if (b != null) c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            });
        }

        public void Set(string path, string text) { lock (Pages) Pages[path] = text == null ? null : Encoding.UTF8.GetBytes(text); }
        public void Dispose() { listener.Close(); }
    }

    [Fact]
    public void LevelSelectPlaysOpenLevelsAndOffersLockedOnes()
    {
        // Build index 1 is named Loading so that Plays can check the scene switch.
        Host.Scenes[1] = "Loading";
        // Level 3 is open from the start, so only L2 shows its Buy button.
        PlayerPrefs.SetInt("LevelOpen3", 6);
        Load(MenuScene);
        Host.Run(0.2f);
        Assert.True(Active(LC + "L2/Buy"));
        Assert.False(Active(LC + "L3/Buy"));
        Click(LC + "L2");
        Assert.True(Active(P + "UnLock"));
        Click(P + "UnLock/Buy");
        Assert.False(Active(P + "UnLock"));
        Click(LC + "L2/Buy");
        // Buying through the unlock panel and through L2/Buy each log one store request for level
        // 2, giving two.
        Assert.Equal(2, Host.Logs.FindAll(l => l.StartsWith("Store: " + PurchaseProcess.Level2ID)).Count);

        // L3 is moved away so the Close click can be seen returning it to the origin.
        Go(LC + "L3").transform.position = new Vector3(300, 0, 0);
        Click(P + "Close", 0.5f);
        Assert.Equal(Vector3.zero, Go(LC + "L3").transform.position);
        Assert.True(Active(P + "SM"));
        Assert.False(Active(P + "LC"));
        Assert.False(Active(P + "BlackBG"));

        // With level 2 open as well, each button loads the level of its number, and Play starts
        // level 1.
        PlayerPrefs.SetInt("LevelOpen2", 6);
        foreach (var (path, level) in new[] { (P + "SM/Play", 1), (LC + "L1", 1), (LC + "L2", 2), (LC + "L3", 3) })
        {
            Load(MenuScene);
            Plays(path, level);
        }
    }

    [Fact]
    public void KeysClearPrefsAndStepsOrPlayLevels()
    {
        Host.Scenes[1] = "Loading";
        // A step is recorded in the game scene first, so the R key has something to clear.
        Load(GameScene, 2);
        Steps.AddStep("S1");
        Load(MenuScene);
        Host.Key(KeyCode.R);
        Host.Step();
        Assert.Empty(Steps.levelSteps);
        Assert.Equal("", Host.DumpPrefs());
        // Keys A to F start levels 1 to 6 in order, so index i gives level i + 1.
        KeyCode[] keys = { KeyCode.A, KeyCode.B, KeyCode.C, KeyCode.D, KeyCode.E, KeyCode.F };
        for (int i = 0; i < keys.Length; i++)
        {
            Load(MenuScene);
            GameStart.level = 0;
            Host.Key(keys[i]);
            Host.Step();
            Assert.Equal(i + 1, GameStart.level);
        }
    }

    [Fact]
    public void StoreGatesBuysMovesButtonsAndAnswersEveryBuyUnpaid()
    {
        // ADS set to 6 marks ads as removed, and the menu then hides the ADS button and shows
        // ReBuy.
        PlayerPrefs.SetInt("ADS", 6);
        Load(MenuScene);
        // A buy clicked straight after loading logs no store request and puts up no Rotating
        // overlay.
        Host.Click(LC + "L2/Buy");
        Assert.True(Active(Things + "ADS"));
        Host.Run(0.6f);
        Assert.False(Logged("Store:"));
        Assert.Null(Go(P + "Rotating"));
        Assert.False(Active(Things + "ADS"));
        Assert.True(Active(Things + "ReBuy"));

        // Prefs are snapshotted here so the end of the test can show that the unpaid buys granted
        // nothing.
        string prefs = Host.DumpPrefs();
        var buys = new (Action, string)[]
        {
            (PurchaseProcess.BuyAD, PurchaseProcess.ADID),
            (() => PurchaseProcess.BuyLevelTips(1), PurchaseProcess.AllTipsID1),
            (() => PurchaseProcess.BuyLevelTips(2), PurchaseProcess.AllTipsID2),
            (() => PurchaseProcess.BuyLevelTips(3), PurchaseProcess.AllTipsID3),
            (() => PurchaseProcess.BuyLevelTips(4), PurchaseProcess.AllTipsID4),
            (() => PurchaseProcess.BuyLevelTips(5), PurchaseProcess.AllTipsID5),
            (() => PurchaseProcess.BuyLevelTips(6), PurchaseProcess.AllTipsID6),
            (() => PurchaseProcess.BuyLevels(2), PurchaseProcess.Level2ID),
            (() => PurchaseProcess.BuyLevels(3), PurchaseProcess.Level3ID),
            (() => PurchaseProcess.BuyLevels(4), PurchaseProcess.Level4ID),
            (PurchaseProcess.BuyAllTips, PurchaseProcess.AllTipsInGame),
            (PurchaseProcess.BuyGolds, PurchaseProcess.Golds),
        };
        // Each buy puts up Rotating on the next frame, logs its product id as not paid, and has
        // Rotating gone within 0.6 seconds.
        foreach (var (buy, id) in buys)
        {
            Host.Logs.Clear();
            buy();
            Host.Step();
            Assert.True(Active(P + "Rotating"));
            Assert.True(Logged("Store: " + id + " not paid"));
            Host.Run(0.6f);
            Assert.Null(Go(P + "Rotating"));
        }
        Assert.Equal(prefs, Host.DumpPrefs());
    }

    [Fact]
    public void PaidPurchasesGrantAreRecordedAndRemoveAds()
    {
        // ADS and a CountText with UIDO are added so that the ad removal and the gold grant have
        // objects to act on.
        Load(MenuScene + Sound + "ADS ADS\nCanvas/Panel/CountText Text\nCanvas/Panel/CountText UIDO\n");
        Host.Run(0.2f);
        Click(P + "SM/ADS", 0.1f);
        Assert.True(Active(P + "Rotating"));
        // Paying for ADID closes Rotating, hides the banner, destroys the ADS object and writes 6
        // under ADS.
        Pay(PurchaseProcess.ADID);
        Host.Step();
        Assert.Null(Go(P + "Rotating"));
        Assert.True(Logged("Banner: hidden"));
        Assert.Null(Go("ADS"));
        Assert.Equal(6, PlayerPrefs.GetInt("ADS"));

        // A tips pack grants only its own level, while AllTipsInGame writes TipsG1 through TipsG6.
        Pay(PurchaseProcess.AllTipsID2);
        Assert.Equal(6, PlayerPrefs.GetInt("TipsG2"));
        Assert.Equal(0, PlayerPrefs.GetInt("TipsG1"));
        Pay(PurchaseProcess.AllTipsInGame);
        for (int i = 1; i <= 6; i++) Assert.Equal(6, PlayerPrefs.GetInt("TipsG" + i));
        Pay(PurchaseProcess.Level3ID);
        Assert.Equal(6, PlayerPrefs.GetInt("LevelOpen3"));
        // The Golds purchase shows X20 on CountText.
        Pay(PurchaseProcess.Golds);
        Assert.Equal("X20", Get<Text>(P + "CountText").text);
        // SaveBuy keeps every granted key in order with repeats, so TipsG2 appears twice, while
        // the level and gold buys add nothing to it.
        Assert.Equal(new[] { "ADS", "TipsG2", "TipsG1", "TipsG2", "TipsG3", "TipsG4", "TipsG5", "TipsG6" }, SaveBuy.instance.GetBuys());

        string prefs = Host.DumpPrefs();
        Host.Logs.Clear();
        // Restoring plays Congratulations and leaves every pref as it was.
        Click(Things + "ReBuy");
        Assert.True(Logged("Audio: plays Congratulations"));
        Assert.Equal(prefs, Host.DumpPrefs());
    }

    [Fact]
    public void BoughtKeysAreKeptAsJsonAndReadBackAtStart()
    {
        // A fresh SaveBuy starts empty, Save(null) adds nothing, and reloading reads TipsG3 back
        // from the SaveBuy pref.
        Load("Save SaveBuy");
        Assert.Empty(SaveBuy.instance.GetBuys());
        SaveBuy.instance.Save("TipsG3");
        SaveBuy.instance.Save(null);
        Load("Save SaveBuy", 2);
        Assert.Equal(new[] { "TipsG3" }, SaveBuy.instance.GetBuys());
        SaveBuy.instance.Save("ADS");
        // The pref holds a JSON object with a names array, and new keys are appended at the end.
        Assert.Equal("{\"names\":[\"TipsG3\",\"ADS\"]}", PlayerPrefs.GetString("SaveBuy"));
    }

    [Fact]
    public void RemoteSwitchFollowsTheAnswerSetsAddressesAndSurvivesScenes()
    {
        using (Server s = new Server())
        {
            // Each case gives the config answer, the switch state before loading and the state
            // expected after. Comment 1 opens the switch, comment 2 closes it, and no page (a 404)
            // leaves it closed.
            foreach (var (answer, before, after) in new[] { ("{\"state\":1,\"comment\":1}", false, true), ("{\"state\":1,\"comment\":2}", true, false), (null, false, false) })
            {
                Host.Reset();
                Host.Echo = false;
                s.Set("/getgameinfo.php", answer);
                PJSwitch.switchOpen = before;
                Load(Switch(s.Url));
                Host.Run(0.2f);
                Assert.Equal(after, PJSwitch.switchOpen);
            }
            // The 404 comes from the last case, and the two addresses come from the PJSwitch
            // fields set in Switch.
            Assert.True(Logged("404"));
            Assert.True(GetMoreGameInfo.requestFinish);
            Assert.Equal("https://store.example/review", UIDO.pjAddress);
            Assert.Equal("https://store.example/dev", UIDO.moreGameAddress);
            // PJSwitch is still present after another scene loads.
            Load("Game", 2);
            Assert.NotNull(Go("PJSwitch"));
        }
    }

    [Fact]
    public void MoreGamesListsOtherGamesWithIconsAndOpensTheAddress()
    {
        using (Server s = new Server())
        {
            // The list has two addresses; the first ends in 101, the same number as switchID, and
            // only the second is expected in urls.
            s.Set("/Android_google_1/config.txt", "https://store.example/details?id=game1_101\nhttps://store.example/details?id=game2_102\n");
            byte[] png = new byte[24];
            png[1] = (byte)'P'; png[2] = (byte)'N'; png[3] = (byte)'G'; png[19] = 4; png[23] = 3;
            // These bytes are served at the icon path, and the test expects exactly one sprite
            // back, with a texture 4 wide.
            lock (s.Pages) s.Pages["/Android_google_1/2.PNG"] = png;
            Load(MenuScene + Switch(s.Url));
            Host.Run(0.3f);
            Assert.True(GetMoreGameInfo.requestFinish);
            Assert.Equal(new[] { "https://store.example/details?id=game2_102" }, GetMoreGameInfo.urls);
            Assert.Equal(4, Assert.Single(GetMoreGameInfo.imas).texture.width);
            Assert.True(Active(P + "MoreGamePanel(Clone)"));
            // DownLoad opens the moreGameAddress from the switch config.
            Click(P + "MoreGamePanel(Clone)/DownLoad");
            Assert.True(Logged("OpenURL: https://store.example/dev"));
        }
    }

    [Fact]
    public void TextsAndPicturesFollowTheSystemLanguage()
    {
        const string scene = @"
Canvas/YesT Text
Canvas/YesT Language
Canvas/BuyLevelT Text
Canvas/BuyLevelT Language
Canvas/Other Text text=Keep
Canvas/Other Language
Canvas/Pic/C
Canvas/Pic/E
Canvas/Pic/J
Canvas/Pic ShowByLanguage chinese=Canvas/Pic/C english=Canvas/Pic/E japanese=Canvas/Pic/J
Canvas/Pic2/J
Canvas/Pic2 ShowByLanguage japanese=Canvas/Pic2/J
Canvas/BuyT Text
Canvas/BuyT Language
Canvas/ReBuyT Text
Canvas/ReBuyT Language
";
        // Each case gives the language, the expected Yes text, the expected level-tips text and
        // the picture that should show. German and Korean fall back to the English Yes and picture
        // but have their own tips text.
        var cases = new[]
        {
            (SystemLanguage.ChineseSimplified, "好的", "购买当前关卡的所有提示", "C"),
            (SystemLanguage.Japanese, "いい", "購入のヒントのすべての現在のレベル", "J"),
            (SystemLanguage.English, "Yes", "Buy all tips in this level", "E"),
            (SystemLanguage.German, "Yes", "All aktuelle Stand des Kauftipps", "E"),
            (SystemLanguage.Korean, "Yes", "구매 팁의 모든 현재 수준", "E"),
        };
        foreach (var (language, yes, buyLevel, pic) in cases)
        {
            Host.Language = language;
            Load(scene);
            Assert.Equal(yes, Get<Text>("Canvas/YesT").text);
            Assert.Equal(buyLevel, Get<Text>("Canvas/BuyLevelT").text);
            // A Text that already has text keeps it.
            Assert.Equal("Keep", Get<Text>("Canvas/Other").text);
            foreach (string p in new[] { "C", "E", "J" }) Assert.Equal(p == pic, Active("Canvas/Pic/" + p));
            // Pic2 has only a Japanese picture, which shows only under Japanese.
            Assert.Equal(pic == "J", Active("Canvas/Pic2/J"));
            Assert.NotEqual(Get<Text>("Canvas/ReBuyT").text, Get<Text>("Canvas/BuyT").text);
        }
        Assert.False(Logged("Exception"));
    }

    [Fact]
    public void OneSoundManagerSurvivesScenesStartsMusicAndPlaysEachClip()
    {
        // Music starts between 1.8 and 2.1 seconds after loading.
        Load(Sound);
        Host.Run(1.8f);
        Assert.False(Logged("Audio: plays Music"));
        Host.Run(0.3f);
        Assert.True(Get<AudioSource>("Sound/Music").isPlaying);
        SoundsManager first = SoundsManager.instance;
        // Loading the sound scene again leaves one Sound root and the first manager, and the music
        // has been started only once across both loads.
        Load(Sound, 2);
        Host.Run(2.5f);
        Assert.Single(Host.Roots, r => r.name == "Sound");
        Assert.Same(first, SoundsManager.instance);
        Assert.Single(Host.Logs, l => l == "Audio: plays Music");

        // Each static play method is paired with the clip its log line should name; note that
        // PutOrDoor plays Put.
        var sounds = new (Action, string)[]
        {
            (SoundsManager.PlaySound_Pick, "Pick"), (SoundsManager.PlaySound_LoadPanel, "LoadPanel"),
            (SoundsManager.PlaySound_PutOrDoor, "Put"), (SoundsManager.PlaySound_Key, "KeySound"),
            (SoundsManager.PlaySound_UseTool, "InvokeTool"), (SoundsManager.PlaySound_OpenTool, "OpenTool"),
            (SoundsManager.PlaySound_Back, "Back"), (SoundsManager.PlaySound_OpenDoor, "OpenDoor"),
            (SoundsManager.PlaySound_Congratulation, "Congratulations"), (SoundsManager.PLaySound_Bubble, "Bubble"),
        };
        foreach (var (play, clip) in sounds)
        {
            Host.Logs.Clear();
            play();
            Assert.Equal("Audio: plays " + clip, Host.Logs[0]);
        }
    }

    [Fact]
    public void VolumeSliderSetsTheChosenSource()
    {
        // game1BG0=1 points the Effects slider at the source on Sound, while the other VolumeSet
        // drives Sound/Music.
        Load(Sound + "Canvas/Music Slider\nCanvas/Music VolumeSet\nCanvas/Effects Slider\nCanvas/Effects VolumeSet game1BG0=1\n");
        Host.Run(0.6f);
        Host.Slide("Canvas/Music", 0.3f);
        Host.Slide("Canvas/Effects", 0.6f);
        Assert.Equal(0.3f, Get<AudioSource>("Sound/Music").volume);
        Assert.Equal(0.6f, Get<AudioSource>("Sound").volume);
    }

    [Fact]
    public void ClearDataKeepsCoinsAndPurchasesAndReloadsTheMenuFromOtherScenes()
    {
        // Coins and an open level 2 are set before clearing, and TipsG2 is recorded as bought.
        PlayerPrefs.SetInt("Counts", 30);
        PlayerPrefs.SetInt("LevelOpen2", 6);
        Load(MenuScene);
        SaveBuy.instance.Save("TipsG2");
        Click(Things + "ClearData");
        Click(P + "ClearDataPanel(Clone)/Yes");
        Assert.Null(Go(P + "ClearDataPanel(Clone)"));
        // Only Counts and TipsG2 (as 6) remain: the open level and the SaveBuy record are gone,
        // while the bought key is written back as an int.
        Assert.Equal("i\tCounts\t30\ni\tTipsG2\t6\n", Host.DumpPrefs());
        Assert.NotNull(Go(P + "SomeThings"));

        // Clearing from the game scene also empties the steps and returns to the menu at build
        // index 0.
        Load(GameScene, 2);
        Steps.AddStep("S1");
        Get<UIDO>(P + "CountText").ClearData();
        Host.Step();
        Assert.Empty(Steps.levelSteps);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Go(P + "SomeThings"));
    }

    [Fact]
    public void AboutShowsTheAboutMePanel()
    {
        Load(MenuScene);
        Click(Things + "About");
        Assert.True(Active(P + "AboutMe(Clone)"));
        Click(P + "AboutMe(Clone)/Close");
        Assert.Null(Go(P + "AboutMe(Clone)"));
    }

    [Fact]
    public void BannerShowsUnlessAdsWereRemovedAndHides()
    {
        // Without the ADS pref the banner shows and MobileAds initialisation reaches the Java
        // bridge; with ADS set to 6, neither happens.
        Load("ADS ADS");
        Assert.True(Logged("Banner: shown"));
        Assert.Contains(AndroidJavaObject.Calls, c => c.StartsWith("com.google.android.gms.ads.MobileAds.initialize(com.unity3d.player.UnityPlayer.currentActivity"));
        ADS.instance.HideBanner();
        Assert.True(Logged("Banner: hidden"));

        Host.Reset();
        Host.Echo = false;
        PlayerPrefs.SetInt("ADS", 6);
        Load("ADS ADS");
        Assert.False(Logged("Banner: shown"));
        Assert.Empty(AndroidJavaObject.Calls);
    }

    [Fact]
    public void ExitQuits()
    {
        Load(MenuScene);
        Click(Things + "Exit");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void LoadingTypesTurnsTheWheelAndLoadsTheGameAfterTwoSeconds()
    {
        // Loading is build index 1 and should move on to index 2, which is named Game.
        Host.Scenes[2] = "Game";
        Load("Canvas/Wheel/Wheel Image\nCanvas/Wheel/Text Text\nCanvas LoadingScene", 1);
        // At about half a second the wheel has turned 60 to 120 degrees, and the text is a prefix
        // of Loading... that grows by the next check.
        Host.Run(0.45f);
        string half = Get<Text>("Canvas/Wheel/Text").text;
        Assert.InRange(Go("Canvas/Wheel/Wheel").transform.eulerAngles.z, 60, 120);
        Host.Run(0.4f);
        string later = Get<Text>("Canvas/Wheel/Text").text;
        Assert.True(half.Length > 0 && later.Length > half.Length && "Loading...".StartsWith(later), half + "|" + later);
        // The scene is still index 1 at 1.85 seconds and has moved to Game by 2.05.
        Host.Run(1f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Host.Run(0.2f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Go("Game"));
    }
}
