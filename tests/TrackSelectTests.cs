/*
 * Drives the single-player track screens with simulated clicks. After each step it checks the menu
 * state string, which panels are shown, and the money, lock, trial and score fields. TrackSelect
 * puts money in through the main-menu setup action and then clicks into a mode, and Next pages
 * forward, so each test starts from the first track of one mode. Host.Click returns an empty
 * string when a click lands and a reason when it does not, which lets a test assert a refusal.
 * Values that must persist are checked again after NewRunToMenu.
 */
using iGUI;
using UnityEngine;
using Xunit;
using static TestBoot;

// Game modes, track select, buying and unlocking tracks, starting a race and coming back.
public class TrackSelectTests
{
    // Main menu, single player, then the mode's button: track select.
    static void TrackSelect(string modeButton, int money)
    {
        // Money is set in the setup action, so the prices and buy buttons on the later screens
        // already see it.
        MainMenu(() => XML_DB.g_obs_nMoney = money);
        Click("button145");
        Click(modeButton);
    }

    /// <summary>
    /// Clicks image109, the forward arrow, the given number of times: from the first track, Next(2)
    /// selects index 2, the third track.
    /// </summary>
    static void Next(int times)
    {
        for (int i = 0; i < times; i++) Click("image109");
    }

    /// <summary>
    /// Each row pairs a mode button with the mode number it saves, its panel and its menu state
    /// string.
    /// </summary>
    [Theory]
    [InlineData("button12", 1, "container12", "8.1")]
    [InlineData("image320", 2, "container13", "8.2")]
    [InlineData("button14", 3, "container14", "8.3")]
    public void ChooseMode_ShowsItsPanel_IsSaved_BackReturnsToModes(string button, int mode, string panel, string state)
    {
        TrackSelect(button, 0);
        iGUIContainer container = Field<iGUIContainer>(panel);

        Assert.Equal(state, World.g_str_Menu_Cur);
        Assert.True(World.container11.enabled && container.enabled);
        Assert.False(World.container6.enabled);
        // button15 goes back: the state returns to "8" and container6 replaces container11 and the
        // mode panel.
        Click("button15");
        Assert.Equal("8", World.g_str_Menu_Cur);
        Assert.True(World.container6.enabled);
        Assert.False(World.container11.enabled || container.enabled);

        Assert.Empty(Engine.Errors);
        // The mode number must survive a fresh run, so it is read only after NewRunToMenu.
        NewRunToMenu();
        Assert.Equal(mode, XML_DB.g_GV_GameMode);
    }

    [Fact]
    public void Browse_ArrowsSliderSwipe_ShowTrack_ClampAtEnds_LockFrom17th()
    {
        // On the first track the back arrow image108 and button18 are hidden, and the price label
        // shows 500$.
        TrackSelect("button12", 0);
        Assert.False(World.image108.enabled);
        Assert.Equal("1", World.label58.label.text);
        Assert.Equal("500$", World.label23.label.text);
        // label286 zero-pads the one-based track number: index 0 shows "01" and index 2 shows
        // "03".
        Assert.Equal("01", World.label286.label.text);
        Assert.False(World.button18.enabled);

        Next(2);
        Assert.True(World.button18.enabled);
        Assert.Equal(2, XML_DB.g_nTrackSel);
        Assert.Equal("03", World.label286.label.text);
        Assert.EndsWith(" 3", World.label20.label.text);
        Assert.Equal("600$", World.label23.label.text);
        Assert.Equal("360$", World.label24.label.text);
        Assert.Equal("2", World.label58.label.text);
        // Track index 2 is locked, so image313 shows and the start button button16 is passive.
        Assert.True(World.image313.enabled && World.button16.passive);
        Click("image108");
        Assert.Equal(1, XML_DB.g_nTrackSel);

        // A swipe of 180 moves forward one track and a swipe of 0 moves back one, the same as the
        // arrows.
        Host.Execute("swipe 180");
        Assert.Equal(2, XML_DB.g_nTrackSel);
        Host.Execute("swipe 0");
        Assert.Equal(1, XML_DB.g_nTrackSel);

        // Setting the slider to 18 is accepted with an empty reply and takes effect on the next
        // frame as index 17, the end of the list, where the forward arrow hides.
        Assert.Equal("", Host.Value("intHorizontalSlider1", 18));
        Host.Frames(1);
        Assert.Equal(17, XML_DB.g_nTrackSel);
        Assert.False(World.image109.enabled);
        // At index 17 label178 shows and both buy buttons hide, because not all of the first 16
        // tracks are unlocked yet.
        Assert.True(World.label178.enabled);
        Assert.False(World.button68.enabled || World.button69.enabled);
        Assert.True(World.button16.passive);

        // All of the first 16 unlocked: the 17th can be bought.
        for (int i = 0; i < 16; i++) XML_DB.lis_SceneData[i].nLock = 0;
        // 20000 is enough money for button68 to be active rather than passive.
        XML_DB.g_obs_nMoney = 20000;
        Click("image108");
        Assert.Equal(16, XML_DB.g_nTrackSel);
        Assert.False(World.label178.enabled);
        Assert.True(World.button68.enabled && !World.button68.passive);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Mode 2 shows the best score in label29 and a target ending "1000M" in label31; mode 3 uses
    /// label35 and label36, with a target ending ": 40".
    /// </summary>
    [Theory]
    [InlineData(2, "label29", "label31", "1000M")]
    [InlineData(3, "label35", "label36", ": 40")]
    public void Browse_DistanceAndDuel_OwnedTrackHasNoBuyControls_ShowBestAndTargets(int mode, string best, string target, string text)
    {
        TrackSelect(mode == 2 ? "button13" : "button14", 0);
        // Track 1 is owned: no buy controls, no 1-16 notice.
        Assert.False(World.label178.enabled || World.label123.enabled || World.button17.enabled
            || World.button18.enabled || World.button68.enabled || World.button69.enabled);
        // Both score fields are set so that either mode finds its own. The best label still shows
        // "0" until moving to track index 1 refreshes it.
        XML_DB.lis_SceneData[1].nScore2 = 777;
        XML_DB.lis_SceneData[1].nScore3 = 777;
        Assert.Equal("0", Field<iGUILabel>(best).label.text);
        Assert.EndsWith(text, Field<iGUILabel>(target).label.text);
        Next(1);
        Assert.Equal("777", Field<iGUILabel>(best).label.text);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Rows trace the two ways to pay for track index 1: button68 takes 1500 money and no ad clicks
    /// (2000 to 500); button69 takes 1500 money and 2 ad clicks (1600 to 100, 3 to 1).
    /// </summary>
    [Theory]
    [InlineData("button68", 2000, 0, 500, 0)]
    [InlineData("button69", 1600, 3, 100, 1)]
    public void BuyTrack_MoneyGoesDown_TrackUnlocks_RankEntryOpens(string button, int money, int ads, int moneyAfter, int adsAfter)
    {
        TrackSelect("button12", money);
        XML_DB.g_obs_Now_nAdvClick = ads;
        Next(1);

        Click(button);

        Assert.Equal(moneyAfter, (int)XML_DB.g_obs_nMoney);
        Assert.Equal(adsAfter, (int)XML_DB.g_obs_Now_nAdvClick);
        // nLock 0 marks the track as bought; container19 opens for rank entry and the start button
        // becomes clickable.
        Assert.Equal(0, XML_DB.lis_SceneData[1].nLock);
        Assert.True(World.container19.enabled);
        Assert.False(World.button16.passive);
        Assert.Empty(Engine.Errors);
        // The same checks run again after NewRunToMenu to show the purchase persists.
        NewRunToMenu();
        Assert.Equal(0, XML_DB.lis_SceneData[1].nLock);
        Assert.Equal(moneyAfter, (int)XML_DB.g_obs_nMoney);
    }

    /// <summary>
    /// Each row is just short of its price: 1499 money for button68, and for button69 enough money
    /// but only 1 of the 2 ad clicks.
    /// </summary>
    [Theory]
    [InlineData("button68", 1499, 0)]
    [InlineData("button69", 1500, 1)]
    public void BuyTrack_TooLittle_ChangesNothing(string button, int money, int ads)
    {
        TrackSelect("button12", money);
        XML_DB.g_obs_Now_nAdvClick = ads;
        Next(1);

        Assert.Contains("passive", Host.Click(button));
        // The ClickUp handler is also called directly through reflection with a null sender, to
        // show the handler itself refuses and not only the passive button.
        typeof(iGUICode_World).GetMethod(button + "_ClickUp").Invoke(World, new object[] { null });

        Assert.Equal(money, (int)XML_DB.g_obs_nMoney);
        Assert.Equal(1, XML_DB.lis_SceneData[1].nLock);
        Assert.False(World.container19.enabled);
    }

    // (Shorter than 15 s away unlocks nothing: the same path for a car is in GarageTests.)
    [Fact]
    public void AdUnlock_WatchAd15sOrMore_OpensBuying()
    {
        // Next(3) reaches a track that offers the ad unlock button17 in place of button68.
        TrackSelect("button12", 5000);
        Next(3);
        Assert.True(World.button17.enabled);
        Assert.False(World.button68.enabled);

        Click("button17");
        Assert.True(World.container38.enabled);
        Click("button140");
        // The 20-second pause is longer than the 15-second minimum, and two frames let the return
        // be handled.
        Host.Execute("pause 20");
        Host.Frames(2);

        // EnB 0 on scene 3 is the unlock: buying becomes possible and the ad button hides.
        Assert.Equal(0, XML_DB.g_lis_Scene[3].EnB);
        Assert.True(World.button68.enabled && !World.button68.passive);
        Assert.False(World.button17.enabled);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StartRace_UnlockedTrack_HidesBanner_ShowsLoading_LoadsTrackLevel()
    {
        TrackSelect("button12", 0);
        // Track index 1 is locked, so start is refused; image108 goes back to track index 0 before
        // the real start.
        Next(1);
        Assert.Contains("passive", Host.Click("button16"));
        Click("image108");
        iGUIContainer loading = World.container22;
        // A banner is shown first so the start click can be seen to hide it, with
        // g_n_BannerReceive dropping to 0.
        cdo_adv_work.Act_Show_Banner();

        // The start click lands, shows container22 with the progress bar at 90, and one frame
        // later the level "Race_01" for the first track is loaded.
        Assert.Equal("", Host.Click("button16"));
        Assert.True(loading.enabled);
        Assert.Equal(90, World.progressBar1.value);
        Assert.Equal(0, cdo_adv_work.g_n_BannerReceive);
        Host.Frames(1);

        Assert.Equal("Race_01", Application.loadedLevelName);
        // After the level change the world screen object is gone, either as a null reference or as
        // an object that equals null.
        Assert.True(World == null || World.Equals(null));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TrialFlag_LeavesTrialOnce_JumpsToGarage()
    {
        TrackSelect("button12", 0);
        // image179 leaves the trial: it opens container15, hides the track screen and is disabled
        // afterwards, so it works only once.
        Click("image179");
        Assert.True(World.container15.enabled);
        Assert.False(World.container11.enabled);
        Assert.Contains("disabled", Host.Click("image179"));
        Assert.Empty(Engine.Errors);
        // After a fresh run the trial flag is 0 on scene 0 and still 1 on scene 1.
        NewRunToMenu();
        Assert.Equal(0, XML_DB.lis_SceneData[0].nTrial);
        Assert.Equal(1, XML_DB.lis_SceneData[1].nTrial);
    }

    /// <summary>
    /// Mode 1 with 250 pending opens rank entry at "8.1.5"; mode 2 with nothing pending opens its
    /// track panel at "8.2".
    /// </summary>
    [Theory]
    [InlineData(1, 250, "8.1.5", "container19")]
    [InlineData(2, 0, "8.2", "container13")]
    public void BackFromRace_AddsPendingScore_OrOpensTrackSelect(int mode, int score, string state, string screen)
    {
        TrackSelect(mode == 1 ? "button12" : "button13", 0);
        Click("button16");
        Assert.Equal("Race_01", Application.loadedLevelName);
        // Starting totals of 1000 and 100 make the sums visible: with 250 pending they become 1250
        // and 350.
        XML_DB.g_nRec_Acc_Score = 1000;
        XML_DB.g_nRec_Daily_Score = 100;
        // As the race screen's result button does.
        XML_DB.g_n_tmp_Acc_Score_Battle_New = score;
        XML_DB.g_n_WordGUIStatus = 1;
        // Saving, then loading level 1 and running 200 frames, plays the return from the race to
        // the world level.
        XML_DB.Q_DataSave();
        TestBoot.Load(1);
        Host.Frames(200);

        iGUIContainer container = Field<iGUIContainer>(screen);
        Assert.Equal(state, World.g_str_Menu_Cur);
        Assert.True(container.enabled);
        // The pending score is reset to 0 once it has been added, both before and after a fresh
        // run.
        Assert.Equal(0, XML_DB.g_n_tmp_Acc_Score_Battle_New);
        Assert.Empty(Engine.Errors);
        NewRunToMenu();
        Assert.Equal(1000 + score, (int)XML_DB.g_nRec_Acc_Score);
        Assert.Equal(100 + score, XML_DB.g_nRec_Daily_Score);
        Assert.Equal(0, XML_DB.g_n_tmp_Acc_Score_Battle_New);
    }
}
