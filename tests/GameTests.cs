/*
 * xUnit tests that run the game through Host and feed it typed commands such as click, down, up,
 * pick, show and wait, then check the open views, GameMgr fields, Time.timeScale,
 * AudioListener.volume and the console output. The View, Open, Text and Shown helpers find the
 * live ViewMono of a type and read its dictionaries of UI parts, so a name missing from a
 * dictionary fails with a key lookup error. Parallel runs are turned off for the assembly because
 * tests change static state, such as the console writer, Time.timeScale and InAppStore.Paid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game in scene 0 and drives it with the start's typed commands.
public class GameTests {
    /// <summary>
    /// Tests set fields such as coins, best and locked here before their commands to build a case.
    /// </summary>
    private GameMgr gameMgr;

    /// <summary>
    /// xUnit builds a new instance for each test, so Host.Start runs once before every test.
    /// </summary>
    public GameTests() {
        Host.Start();
        gameMgr = GameMgr.Instance;
    }

    /// <summary>
    /// Gives null when no such view exists, which the race-loading test checks; the other helpers
    /// would then throw.
    /// </summary>
    private static T View<T>() where T : ViewMono => UnityEngine.Object.FindObjectOfType<T>();
    /// <summary>
    /// Open uses activeSelf and ignores parents, while Shown uses activeInHierarchy, so a part
    /// under a hidden parent counts as not shown.
    /// </summary>
    private static bool Open<T>() where T : ViewMono => View<T>().ViewObject.activeSelf;
    private static string Text<T>(string name) where T : ViewMono => View<T>().TextDict[name].text;
    private static bool Shown<T>(string name) where T : ViewMono => View<T>().ImgDict[name].gameObject.activeInHierarchy;

    //runs the commands and answers what they printed
    private static string Run(params string[] commands) {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try {
            // Problems such as a missing button come back as printed text rather than exceptions,
            // and the finally step restores the console even if a command throws.
            foreach(string command in commands) Host.Command(command);
        }
        finally {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>
    /// The picker opens between 0.2 and 0.3 seconds after the first click, so waiting 0.4 lets the
    /// second click reach the picker's own btnPlay.
    /// </summary>
    private static void Race() => Run("click btnPlay", "wait 0.4", "click btnPlay");

    [Fact]
    public void ClickReachesHandButtonAndOnSendMessage() {
        List<ViewEvent> sent = new List<ViewEvent>();
        View<MenuView>().OnSendMessage += (viewEvent, data) => sent.Add(viewEvent);
        // Only the shop click reaches OnSendMessage, since btnBack1 belongs to the picker and only
        // prints a notice here.
        Assert.Contains("no visible button btnBack1", Run("click btnBack1", "click btnShop"));
        Assert.Equal(new[] { ViewEvent.Shop }, sent);
    }

    [Fact]
    public void UIAnimationEndsAfterItsDelayAndTime() {
        RectTransform rect = (RectTransform)new GameObject("rect").transform;
        // The waits total 0.08, 0.18 and 0.38 seconds; the asserts hold only if 0.1 is the delay
        // and 0.2 the travel time, because a 0.2 delay would leave y at 0 after 0.18 seconds.
        UIAnimation.Instance.TransformPosition(rect, Vector3.zero, new Vector3(0, 100, 0), 0.2f, 0.1f);
        Run("wait 0.08");
        Assert.Equal(0, rect.localPosition.y);
        Run("wait 0.1");
        Assert.InRange(rect.localPosition.y, 1, 99);
        Run("wait 0.2");
        Assert.Equal(100, rect.localPosition.y);
    }

    [Fact]
    public void MenuOpensAtStartWithItsFontPulse() {
        Assert.True(Open<MenuView>());
        Assert.Equal("1000", Text<MenuView>("txtPlayerCoins"));
        Assert.Equal("10", Text<MenuView>("txtPlayerTickets"));
        List<int> sizes = new List<int>();
        // Steps single frames so that the pulsing font size can be sampled; across 150 frames it
        // must reach exactly 25 and 35.
        for(int i = 0; i < 150; i++) {
            Engine.Frame(Host.Step);
            sizes.Add(View<MenuView>().txt.fontSize);
        }
        Assert.Equal(25, sizes.Min());
        Assert.Equal(35, sizes.Max());
    }

    [Fact]
    public void MenuPlayOpensThePickerAfterItsAnimation() {
        // At 0.2 seconds the picker is still closed and by 0.3 it is open.
        Run("click btnPlay", "wait 0.2");
        Assert.False(Open<MapView>());
        Run("wait 0.1");
        Assert.True(Open<MapView>());
        Assert.False(Open<MenuView>());
    }

    [Fact]
    public void MenuOpensTheShopAndThePrompts() {
        Run("click btnShop");
        Assert.True(Open<ShopView>());
        // btnMore opens the prompt without a yes button, while btnExit opens it with one.
        Run("click btnBack", "click btnMore");
        Assert.False(Open<ShopView>());
        Assert.Equal("MORE", Text<ShareView>("txtTitle"));
        Assert.False(View<ShareView>().ButtonDict["btnYes"].gameObject.activeSelf);
        Run("click btnClose", "click btnExit");
        Assert.Equal("QUIT", Text<ShareView>("txtTitle"));
        Assert.True(View<ShareView>().ButtonDict["btnYes"].gameObject.activeSelf);
    }

    [Fact]
    public void SharedEventsOpenTheServicesAndFreeCoinsPay() {
        // All output lands in one string, so this proves only that each name was printed, not the
        // order.
        string printed = Run("click btnGame1", "click btnRate", "click btnShare", "click btnRank", "click btnLevel", "click btnExit", "click btnRight");
        foreach(string line in new[] { gameMgr.game1Url, gameMgr.rateUrl, gameMgr.shareUrl, "leaderboard", "achievements", gameMgr.game2Url }) {
            Assert.Contains(line, printed);
        }
        // Free coins raise 1000 to 1200, a gain of 200.
        Run("click btnClose", "click btnGetFree");
        Assert.Equal("1200", Text<MenuView>("txtPlayerCoins"));
    }

    [Fact]
    public void PickerSelectsMapAndTypeAndGoesBack() {
        // best is indexed by type, so 77 shows up in the third type's score text.
        gameMgr.best[3] = 77;
        Run("click btnPlay", "wait 0.4", "click btnMap2", "click btnNext", "click btnType3");
        MapView map = View<MapView>();
        Assert.Equal((2, 3), (gameMgr.map, gameMgr.type));
        // Each selection moves its marker image onto the chosen button.
        Assert.Equal(map.ButtonDict["btnMap2"].transform.position, map.ImgDict["imgMapbg"].transform.position);
        Assert.Equal(map.ButtonDict["btnType3"].transform.position, map.ImgDict["imgMapbg2"].transform.position);
        Assert.Equal("77", Text<MapView>("txtTypeScore3"));
        Assert.Equal("5000", Text<MapView>("txtMapPrice1"));
        // btnBack1 steps back from types to the map scene, and btnBack leaves the picker.
        Run("click btnBack1");
        Assert.True(Shown<MapView>("imgScene"));
        Run("click btnBack");
        Assert.False(Open<MapView>());
        Assert.True(Open<MenuView>());
    }

    [Fact]
    public void UnlockNeedsThePriceElseTheTipShows() {
        // The starting 1000 coins are below the first map's price, so the tip opens and the map
        // stays locked.
        Run("click btnPlay", "wait 0.4", "click btnLocked0");
        Assert.True(Open<TipView>());
        Assert.Equal("Not enough coins", Text<TipView>("txtMessage"));
        Assert.True(gameMgr.locked[0]);
        Run("wait 0.3");
        Assert.Equal(Vector3.one, View<TipView>().ViewObject.transform.localScale);
        Run("wait 1.8");
        Assert.False(Open<TipView>());
        // 2500 less the price leaves 500, so unlocking costs 2000.
        gameMgr.coins = 2500;
        Run("click btnLocked0");
        Assert.False(gameMgr.locked[0]);
        Assert.Equal("500", Text<MapView>("txtPlayerCoins"));
        Assert.False(Shown<MapView>("btnLocked0"));
    }

    [Fact]
    public void PickerPlayLoadsTheRaceAndGetCoinsOpensTheShop() {
        Run("click btnPlay", "wait 0.4", "click btnGetCoins");
        Assert.True(Open<ShopView>());
        // Captured before play because the picker is gone once the race loads.
        GameObject load = View<MapView>().load;
        Run("click btnBack", "click btnPlay");
        Assert.True(load.activeSelf);
        Assert.True(Open<GameView>());
        Assert.Null(View<MapView>());
    }

    [Fact]
    public void ShopPaysOnlyAPaidPurchase() {
        // With Paid false the purchase fails and coins stay at 1000; with Paid true the second
        // item adds 3000.
        Run("click btnShop", "click btnShopItem2");
        Assert.Equal("Purchase not completed", Text<TipView>("txtMessage"));
        Assert.Equal(1000, gameMgr.coins);
        InAppStore.Paid = true;
        try {
            Run("click btnShopItem2");
        }
        finally {
            // Reset in finally so later tests do not inherit a paid store.
            InAppStore.Paid = false;
        }
        Assert.Equal("4000", Text<ShopView>("txtPlayerCoins"));
    }

    [Fact]
    public void PromptYesQuits() {
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        Run("click btnExit", "click btnYes");
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void PressAndReleaseReachOnSendMessageAndHoldTheControl() {
        Race();
        List<object> sent = new List<object>();
        View<GameView>().OnSendMessage += (viewEvent, data) => sent.Add((viewEvent, data));
        // Releasing the throttle removes it from held, leaving only Left.
        Run("down btnThrottleW", "down btnSteerLeft", "up btnThrottleW");
        Assert.Equal(new object[] { (ViewEvent.Throttle, (object)true), (ViewEvent.Left, (object)true), (ViewEvent.Throttle, (object)false) }, sent);
        Assert.Equal(new[] { ViewEvent.Left }, gameMgr.held);
    }

    [Fact]
    public void CameraCyclesAndNitroFills() {
        Race();
        // Two clicks give camera 2 and a third wraps to 0, so there are three modes; the camera
        // click also refreshes the nitro fill, which shows 5 as 0.5.
        Run("click btnCamera", "click btnCamera");
        Assert.Equal(2, gameMgr.camera);
        gameMgr.nitro = 5;
        Run("click btnCamera");
        Assert.Equal(0, gameMgr.camera);
        Assert.Equal(0.5f, View<GameView>().ImgDict["imgFull"].fillAmount);
    }

    [Fact]
    public void PauseStopsTimeUntilResume() {
        Race();
        gameMgr.score = 12;
        gameMgr.distance = 2;
        // With timeScale at 0 the wait passes no game time, and a distance of 2 prints as 2.0KM.
        Run("click btnPause", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("12", Text<PauseView>("txtScore"));
        Assert.Equal("2.0KM", Text<PauseView>("txtDistance"));
        Run("click btnResume");
        Assert.False(Open<PauseView>());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SettingsToggleAndPick() {
        Race();
        // pick sets the dropdown value, whose change event updates camera and control.
        Run("click btnPause", "click btnShowSet", "click btnSound", "click btnMirrors", "pick dropCamera 2", "pick dropControl 1");
        Assert.Equal(("OFF", "ON"), (Text<PauseView>("txtSound"), Text<PauseView>("txtMirrors")));
        Assert.Equal((0f, 2, 1), (AudioListener.volume, gameMgr.camera, gameMgr.control));
        Run("click btnSound", "click btnCloseSet");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown<PauseView>("imgPause"));
    }

    [Fact]
    public void PauseRestartAndMenuLoadTheirScenes() {
        Race();
        // Captured before restart, which loads the race scene again.
        GameObject load = View<PauseView>().load;
        Run("click btnPause", "click btnRestart");
        Assert.True(load.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Run("click btnPause", "click btnMenu");
        Assert.True(Open<MenuView>());
    }

    [Fact]
    public void GameOverShowsTheCrashThenTheResults() {
        Race();
        gameMgr.score = 50;
        gameMgr.best[0] = 30;
        // The crash image appears between 0.9 and 1.1 seconds and the game then freezes.
        Run("show OverView", "wait 0.9");
        Assert.False(Shown<OverView>("imgCrashed"));
        Run("wait 0.2");
        Assert.True(Shown<OverView>("imgCrashed"));
        Assert.Equal(0, Time.timeScale);
        Run("click btnCancel");
        // A score of 50 beats the best of 30, so it becomes the new best.
        Assert.Equal("50", Text<OverView>("txtHightScore"));
        Assert.Equal(50, gameMgr.best[0]);
        Run("click btnRestart");
        Assert.False(Open<OverView>());
    }

    [Fact]
    public void BrokenShowsTheResultsAtOnceAndKeepsAHigherBest() {
        Race();
        gameMgr.score = 50;
        gameMgr.best[0] = 100;
        // Show2 opens the results without the crash delay, and the higher best of 100 is kept.
        View<OverView>().Show2();
        Run("wait 0.1");
        Assert.Equal("100", Text<OverView>("txtHightScore"));
        Assert.Equal(0, Time.timeScale);
        Run("click btnMenu");
        Assert.True(Open<MenuView>());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FreeLifeLetsTheRaceGoOn() {
        Race();
        // Waiting 1.1 seconds gets past the crash image so that btnFree can be pressed.
        Run("show OverView", "wait 1.1", "click btnFree");
        Assert.False(Open<OverView>());
        Assert.Equal(1, Time.timeScale);
    }
}
