/*
 * xUnit tests that run the game scripts frame by frame on the stub engine and check what a player
 * would see: light cycles, coin text, menu panels, ad calls, opened links and gear flags. Each
 * test builds its own objects and advances time with Step or Run, checking timings one frame
 * before and one frame after a change. The engine is static and its lists are shared, so test
 * parallelization is turned off for the assembly. Static fields outside the engine, such as
 * Time.timeScale, GUIManager.OnMain, the gear flags and the ad stub's state, are not reset between
 * tests.
 */
using System;
using admob;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this clears the engine's objects, scripts,
    /// waits, preferences and clock before every test.
    /// </summary>
    public ScriptTests() => Engine.Reset();

    /// <summary>
    /// The lights are active and in this order, matching the Green, Yellow, Red indexes that Lit
    /// and AssertCycle compare.
    /// </summary>
    static GameObject[] Lights() => new[] { new GameObject("Green"), new GameObject("Yellow"), new GameObject("Red") };

    static bool[] Lit(GameObject[] lights) => Array.ConvertAll(lights, l => l.activeSelf);

    // From Start in the first frame, one frame before and one after each change; red then stays.
    static void AssertCycle(float step, GameObject[] lights)
    {
        // Exactly one light must be on. 'G' expects index 0 only, and '-' matches none of them, so
        // all three must be off.
        void AssertLit(char lit) => Assert.Equal(new[] { lit == 'G', lit == 'Y', lit == 'R' }, Lit(lights));
        // Index 0 is the state before Start. The last R checks that red stays on instead of
        // wrapping back to green.
        string cycle = "-GYRGYRR";
        // Start runs in this frame, at 0.02 s. With a step of 0.8 s, each pass runs 39 frames and
        // checks the old light, then one frame more and checks the new light: green changes to
        // yellow at 0.82 s.
        Engine.Step();
        for (int i = 0; i < 7; i++)
        {
            Engine.Run(step - 0.02);
            AssertLit(cycle[i]);
            Engine.Step();
            AssertLit(cycle[i + 1]);
        }
    }

    [Fact]
    public void DrivingLightsAreFoundByNameAndCycleEvery08Seconds()
    {
        new GameObject("Blinks").AddComponent<blinksScript>();
        AssertCycle(0.8f, Lights());
    }

    [Fact]
    public void CheckloadingFalseHidesTheLightsInTheMiddleOfTheCycle()
    {
        GameObject[] lights = Lights();
        new GameObject("Blinks").AddComponent<blinksScript>();
        // At 1.20 s yellow is on: green came at 0.02 s and yellow at 0.82 s, so the flag is
        // cleared partway through the cycle.
        Engine.Run(1.2);
        blinksScript.checkloading = false;
        Engine.Step();
        // new bool[3] is all false, so every light is off. The check is repeated 0.5 s later so
        // that no pending wait lights one again.
        Assert.Equal(new bool[3], Lit(lights));
        Engine.Run(0.5);
        Assert.Equal(new bool[3], Lit(lights));
    }

    [Fact]
    public void LoadingLightsUseTheirFieldsEvenInactiveAndCycleEverySecond()
    {
        // An inactive "Green" is not found by name: only the field reaches it.
        GameObject[] lights = Lights();
        lights[0].SetActive(false);
        loadingblinks blinks = new GameObject("Blinks").AddComponent<loadingblinks>();
        (blinks.green, blinks.yellow, blinks.red) = (lights[0], lights[1], lights[2]);
        // The timings are the same as for the driving lights but with a 1 s step, so the inactive
        // green can only be turned on through its field.
        AssertCycle(1f, lights);
    }

    [Fact]
    public void CoinsShowTheStoredAmountOnTheNextFrameAndZeroWhenMissing()
    {
        Text money = new GameObject("Money").AddComponent<Text>();
        new GameObject("Coins").AddComponent<coinsvalue>().money = money;
        // The text appears only after a frame. With no stored key, GetInt gives 0, which is shown
        // as "0".
        Engine.Step();
        Assert.Equal("0", money.text);
        PlayerPrefs.SetInt("TotalAmount", 250);
        // The new amount shows on the next frame, not at the moment it is stored.
        Engine.Step();
        Assert.Equal("250", money.text);
    }

    [Fact]
    public void MenuEntryResetsTimeAndSoundAndItsOneInterstitialEndsTheLoading()
    {
        // These are the states the menu's first frame is expected to undo.
        Time.timeScale = 0f;
        AudioListener.pause = true;
        GUIManager.OnMain = true;
        mainmenu menu = Program.Menu();
        Engine.Step();
        Assert.True(Time.timeScale == 1f && !AudioListener.pause && !menu.carselection.activeSelf);
        Assert.False(GUIManager.OnMain || Admob.Instance().isInterstitialReady() || menu.loadingpanel.activeSelf);
        // OnMain is now false, so an interstitial loaded after the first frame stays ready and
        // unshown through another frame.
        Admob.Instance().loadInterstitial();
        Engine.Step();
        Assert.True(Admob.Instance().isInterstitialReady());
    }

    [Fact]
    public void PolicyPanelStaysUntilAcceptedAndDeclineShowsItsPanel()
    {
        mainmenu menu = Program.Menu();
        // Declining keeps the policy panel and shows the decline panel; ok hides only the decline
        // panel, and accept hides the policy panel on the next frame.
        menu.decline();
        Engine.Step();
        Assert.True(menu.policypanel.activeSelf && menu.declinepanel.activeSelf);
        menu.ok();
        Assert.False(menu.declinepanel.activeSelf);
        menu.accept();
        Engine.Step();
        Assert.False(menu.policypanel.activeSelf);
        menu.link();
        Assert.EndsWith("/privacy-policy.html", Application.openedURL);
    }

    [Fact]
    public void PlayShowsTheBannerAndTheLoadingPanelForFourSecondsAndLoadsLevelOne()
    {
        mainmenu menu = Program.Menu();
        Engine.Step();
        // The banner and level 1 come at once, at 0.02 s. The loading panel is still on at 3.92 s
        // and off by 4.12 s.
        menu.OnPlay();
        Assert.True(Admob.Instance().banners.Contains("carselectionbottom") && Application.loadedLevel == 1);
        Engine.Run(3.9);
        Assert.True(menu.loadingpanel.activeSelf);
        Engine.Run(0.2);
        Assert.False(menu.loadingpanel.activeSelf);
    }

    [Fact]
    public void BackToTheMenuSetsOnMainAndLoadsLevelZero()
    {
        // The test starts from the opposite states, so both changes can be seen to happen.
        GUIManager.OnMain = false;
        Application.LoadLevel(1);
        Program.Menu().onbacknew();
        Assert.True(GUIManager.OnMain && Application.loadedLevel == 0);
    }

    [Fact]
    public void StoreLinksOpenTheDeveloperAndRatingPages()
    {
        Program.Menu().OnMore();
        Assert.Contains("store/apps/developer?id=", Application.openedURL);
        Program.Menu().OnRate();
        Assert.Contains("store/apps/details?id=", Application.openedURL);
    }

    [Fact]
    public void ExitQuits()
    {
        Program.Menu().OnExit();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void AddWait3RemovesTheLoadingBanner()
    {
        // The banner is shown first so that its removal can be seen.
        Admob.Instance().showBannerRelative(new AdSize(468, 60), AdPosition.BOTTOM_CENTER, 0, "loadingmain1");
        Program.Menu().addwait3();
        Assert.DoesNotContain("loadingmain1", Admob.Instance().banners);
    }

    /// <summary>
    /// The order is parking, reverse, drive, matching the clicks below.
    /// </summary>
    static bool[] Gears() => new[] { togglebutton.onparking, togglebutton.onreverse, togglebutton.ondrive };

    [Fact]
    public void EachGearClickSetsOneFlagAndPlaysTheGearSoundForOneSecond()
    {
        GameObject sound = new GameObject("GearSound");
        togglebutton gears = new GameObject("Gears").AddComponent<togglebutton>();
        // GearSound starts active, and the first frame turns it off.
        Engine.Step();
        Assert.False(sound.activeSelf);
        gears.OnClickParking();
        // Each click sets its own flag and clears the other two.
        Assert.Equal(new[] { true, false, false }, Gears());
        gears.OnClickReverse();
        Assert.Equal(new[] { false, true, false }, Gears());
        gears.OnClickDrive();
        Assert.Equal(new[] { false, false, true }, Gears());
        // The clicks at 0.02 s turn the sound on. It is still on at 0.92 s and off by 1.12 s, one
        // second later.
        Engine.Run(0.9);
        Assert.True(sound.activeSelf);
        Engine.Run(0.2);
        Assert.False(sound.activeSelf);
    }
}
