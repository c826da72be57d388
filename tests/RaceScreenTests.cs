/*
 * Drives a race level from a fresh save and checks the race screen through its named iGUI elements
 * and the XML_DB globals. Race boots, loads the world menu so the game data exist, sets the mode
 * and track, lets an optional callback change saved data, then loads the track's scene and runs
 * one frame. Tests move time with Host.Frames, act with Host.Execute commands ("click", "down",
 * "up", "key down") and read labels by element name. NewRun restarts on the same save folder, so
 * assertions after it see only what was saved. Nearly every test ends by requiring Engine.Errors
 * to be empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;
using static TestBoot;

// The race screen iGUICode_Scence0 in race levels
// built by the host.
public class RaceScreenTests
{
    // The world menu (level 1) past its start steps: the game data loaded, the first save made.
    static void Data()
    {
        TestBoot.Load(1);
        // Callers read XML_DB right after this, so these thirty frames are the margin the tests
        // rely on for the menu's start steps to finish.
        Host.Frames(30);
    }

    // A new run of the program on the same save folder, with its data loaded.
    static void NewRun()
    {
        TestBoot.NewRun();
        // Data reloads the game data in the new run, so later checks read the saved values, not
        // the ones left in memory by the race.
        Data();
    }

    // Boots with a fresh save, picks the mode and track as the menu does, and starts that race level
    // (its first frame: texts, cars).
    static iGUICode_Scence0 Race(int mode, int track, Action before = null)
    {
        // A fresh boot per race keeps saves and globals from earlier tests out of each test.
        TestBoot.Boot();
        Data();
        // Mode and track are set after the menu's data load and before the level loads; the track
        // also indexes g_lis_Scene for the scene to load.
        XML_DB.g_GV_GameMode = mode;
        XML_DB.g_nTrackSel = track;
        // The callback runs with data loaded but before the race exists, so its changes are what
        // the race setup copies into the cars (nL_Engine = 2 shows up as g_n_CS1_Engine 2 in the
        // setup test).
        if (before != null) before();
        TestBoot.Load(XML_DB.g_lis_Scene[track].strLoadScene);
        Host.Frames(1);
        return iGUICode_Scence0.getInstance();
    }

    // Past the countdown's GO (5 s).
    static void Go()
    {
        // 55 + 10 + 30 + 30 + 20 + 15 = 160 frames is the point where the countdown test first
        // sees the GO image (image12) and cars free to move.
        Host.Frames(160);
    }

    static List<CarAI_CKIT> Cars()
    {
        return Engine.Behaviours().OfType<CarAI_CKIT>().ToList();
    }

    static CarAI_CKIT Player()
    {
        // Single throws when no car or more than one car has player control, so every caller
        // assumes exactly one player car.
        return Cars().Single(c => c.g_bPlayerControl);
    }

    static iGUIElement E(string name)
    {
        return Host.Element(name);
    }

    static string Text(string name)
    {
        return E(name).label.text;
    }

    // The player's car is far ahead of the others and stops: the result comes on the next 10th frame.
    static void Finish()
    {
        // A distance of 100000 puts the player ahead of every computer car, so it ranks 1;
        // stopping the car lets the screen end the race.
        Player().g_Race_fAccDistance = 100000;
        Player().g_bRun = false;
        Host.Frames(10);
    }

    // Modes 2 and 3 end on distance: the player's car passes it, still running; the result's score,
    // and the money before it.
    static int PastTheDistance(int mode, out int money)
    {
        Race(mode, 0);
        Go();
        money = XML_DB.g_obs_nMoney;
        // Unlike Finish, g_bRun stays true: in these modes passing the distance alone must bring
        // up the result.
        Player().g_Race_fAccDistance = 100000;
        Host.Frames(10);
        Assert.True(E("container2").enabled);
        // int.Parse throws if label6 does not hold a plain number.
        return int.Parse(Text("label6"));
    }

    [Fact]
    public void Setup_PlayerCarWithSavedPartsAndItems_TrackCars_LapsByMode_Texts()
    {
        int battles = 0;
        Race(1, 2, () =>
        {
            XML_DB.lis_CarData[0].nL_Engine = 2;
            XML_DB.g_nRec_Item_Speed = 7;
            // Read inside the callback so the count is taken before the race level adds its
            // battle.
            battles = XML_DB.g_n_BattleCount;
        });

        // Track 2 holds five cars: the player's plus four computer cars.
        Assert.Equal(5, Cars().Count);
        CarAI_CKIT player = Player();
        Assert.Equal(2, player.g_nRace_TotalCircle);
        Assert.Equal(2, player.g_n_CS1_Engine);
        Assert.Equal(7, player.g_nItem_Speed);
        // Computer cars get 1000 speed items rather than the saved count.
        Assert.All(Cars().Where(c => c != player), c => Assert.Equal(1000, c.g_nItem_Speed));
        Assert.Equal("7", Text("button10"));
        // The label is the track index plus one: index 2 shows "Track : 3".
        Assert.Equal("Track : 3", Text("label62"));
        Assert.Equal(battles + 1, XML_DB.g_n_BattleCount);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Countdown_3_2_1_Go_CarsHeldUntilGo_ThenTrapsAndMusic()
    {
        iGUICode_Scence0 screen = Race(1, 0, () => XML_DB.g_nSet_SW_Music = 1);
        Vector3 start = Player().transform.position;

        // No countdown image yet at frame 55; it appears by frame 65 and changes every 30 frames.
        Host.Frames(55);
        Assert.False(E("image11").enabled);
        Host.Frames(10);
        Assert.Equal("CoutDown_3", ((iGUIImage)E("image11")).image.name);
        Host.Frames(30);
        Assert.Equal("CoutDown_2", ((iGUIImage)E("image11")).image.name);
        Host.Frames(30);
        Assert.Equal("CoutDown_1", ((iGUIImage)E("image11")).image.name);
        Host.Frames(20);
        Assert.False(CreateTraps.g_b_Allow);
        Assert.False(E("image12").enabled);
        // Up to frame 145 the player's car has not moved at all from its start position.
        Assert.Equal(start, Player().transform.position);

        Host.Frames(15);
        Assert.True(E("image12").enabled);
        Assert.True(CreateTraps.g_b_Allow);
        Assert.True(screen.bgmMusic.isPlaying);
        Host.Frames(15);
        // Fifteen frames after GO the car has covered more than one unit.
        Assert.True(Vector3.Distance(start, Player().transform.position) > 1);
        Host.Frames(80);
        // GO hides again by frame 240, 80 frames after it showed.
        Assert.False(E("image12").enabled);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Drive_ArrowKeysAndLeftRightButtonsSteer_BrakeButtonSlows()
    {
        Race(1, 0);
        Go();
        // The steering checks read g_f_AutoSlip_DrivingRange: left lowers it and right raises it
        // by more than 0.5 in 15 frames.
        float lane = Player().g_f_AutoSlip_DrivingRange;
        Host.Execute("key down LeftArrow");
        Host.Frames(15);
        Host.Execute("key up LeftArrow");
        Assert.True(Player().g_f_AutoSlip_DrivingRange < lane - 0.5f, "left arrow");

        lane = Player().g_f_AutoSlip_DrivingRange;
        Host.Execute("down button2");
        Host.Frames(15);
        Host.Execute("up button2");
        Assert.True(Player().g_f_AutoSlip_DrivingRange > lane + 0.5f, "right button");

        Host.Frames(30);
        // Speed is measured after 30 more frames of driving; 20 frames of the brake button must
        // cut it by more than 1.
        float speed = Player().rigidbody.velocity.magnitude;
        Host.Execute("down button9");
        Host.Frames(20);
        Assert.True(Player().rigidbody.velocity.magnitude < speed - 1, "brake button");
        Host.Execute("up button9");
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Hud_LapSpeedTimeRank_WhileRacing()
    {
        Race(1, 0);
        Go();
        Host.Frames(30);

        // Track 0 in mode 1 is one lap, shown as lap 1 of 1.
        Assert.Equal("1  /  1", Text("label1"));
        Assert.Matches(@"^[1-9]\d* km/h$", Text("label4"));
        Assert.Matches(@"^0:0[1-9]:\d\d$", Text("label3"));
        // Four cars on track 0, so the rank can only be 1 to 4.
        Assert.Matches(@"^[1-4]$", Text("label2"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(2, @"^\d+ / 1000$")]
    [InlineData(3, @"^-?\d+ / 800M$")]
    public void Hud_LifeInMode2_DistanceInMode3(int mode, string distance)
    {
        Race(mode, 0);
        Go();
        Player().g_nLife = 321;
        Host.Frames(30);

        Assert.Matches(distance, Text("label2"));
        // The lap totals are 100 in mode 2 and 6 in mode 3, unlike the one lap of mode 1.
        Assert.Equal(mode == 2 ? 100 : 6, Player().g_nRace_TotalCircle);
        // The life bar follows the g_nLife value set above.
        if (mode == 2) Assert.Equal(321, ((iGUIProgressBar)E("progressBar1")).value);
        Assert.Empty(Engine.Errors);
    }

    // The computer cars are sped up, not the player's car.
    [Fact]
    public void Hud_Rank1_SpeedsUpTheComputerCars_NotThePlayer()
    {
        Race(1, 0);
        Go();
        // The last block is set just past half the waypoint list (100 waypoints give 51) so the
        // rank check takes the huge distance as this car's lead.
        Player().g_Race_nLastSetBlock = gDat_Battle.lis_WayPoint.Count / 2 + 1;
        Player().g_Race_fAccDistance = 100000;
        Host.Frames(25);

        Assert.Equal("1", Text("label2"));
        // Every computer car gets speed factor 1.5 while the player's stays at 1.0.
        Assert.All(Cars().Where(c => !c.g_bPlayerControl), c => Assert.Equal(1.5f, c.g_f_CPU_Car_Speed_T2));
        Assert.Equal(1.0f, Player().g_f_CPU_Car_Speed_T2);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Result_Mode1_Rank1_PrizeBestRankNextTrackUnlocked_Saved()
    {
        Race(1, 0);
        Go();
        int money = XML_DB.g_obs_nMoney;
        Finish();

        Assert.True(E("container2").enabled);
        Assert.False(E("container1").enabled);
        Assert.Equal("1", Text("label6"));
        // Rank 1 on track 0 in mode 1 pays 500, added to the money at once.
        Assert.Equal("500", Text("label8"));
        Assert.True(E("label22").enabled && E("button5").enabled);
        Assert.Equal(money + 500, (int)XML_DB.g_obs_nMoney);
        Assert.Empty(Engine.Errors);

        // After a restart the money, the best rank 1 on track 0 and the unlocked track 1 (nLock 0)
        // must all come from the save.
        NewRun();
        Assert.Equal(money + 500, (int)XML_DB.g_obs_nMoney);
        Assert.Equal(1, XML_DB.lis_SceneData[0].nRank);
        Assert.Equal(0, XML_DB.lis_SceneData[1].nLock);
    }

    [Fact]
    public void Result_Mode2_ScoreAndBest_PrizeWhileAlive()
    {
        int score = PastTheDistance(2, out int money);
        // The mode 2 score lands between 800 and 1000 and becomes the best score at once, since
        // the save is fresh.
        Assert.InRange(score, 800, 1000);
        Assert.Equal(score.ToString(), Text("label5"));
        Assert.Equal(money + 50, (int)XML_DB.g_obs_nMoney);
        Assert.Empty(Engine.Errors);

        NewRun();
        // The best mode 2 score is saved per track as nScore2.
        Assert.Equal(score, XML_DB.lis_SceneData[0].nScore2);
    }

    // The best-score label (label5) shows this race's score when it beats the old best.
    [Fact]
    public void Result_Mode3_Won_ShowsNewBestScore_Prize()
    {
        int score = PastTheDistance(3, out int money);
        Assert.True(score > 0);
        Assert.Equal(score.ToString(), Text("label5"));
        // The mode 3 best is stored in nScore3 straight away; the prize is 40.
        Assert.Equal(score, XML_DB.lis_SceneData[0].nScore3);
        Assert.Equal("40", Text("label8"));
        Assert.Equal(money + 40, (int)XML_DB.g_obs_nMoney);
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("button3", "World", 0, 1)]
    [InlineData("button4", "Race_01", 0, 1)]
    [InlineData("button5", "Race_02", 1, 1)]
    [InlineData("button5", "World", 0, 2)]
    public void ResultButtons_MenuRestartNext_NextLockedGoesToMenu(string button, string level, int track, int mode)
    {
        iGUICode_Scence0 screen = Race(mode, 0);
        Go();
        Finish();

        Assert.Equal("", Host.Execute("click " + button));
        Host.Frames(2);

        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(track, XML_DB.g_nTrackSel);
        // The menu return sets g_n_WordGUIStatus to 1; a reload must make a new screen instance.
        if (level == "World") Assert.Equal(1, XML_DB.g_n_WordGUIStatus);
        else Assert.NotSame(screen, iGUICode_Scence0.getInstance());
    }

    [Fact]
    public void FireItems_EachUsesOneAndShowsCount_IsHeard_RearViewMissileFromTrack17_EmptyOpensShop()
    {
        // Track index 16 is the seventeenth track; the launcher and each missile and gun stock of
        // 3 are set before the cars are built.
        Race(1, 16, () =>
        {
            XML_DB.lis_CarData[0].nWD_L_Launcher = 2;
            XML_DB.g_nRec_Item_Gun_S = XML_DB.g_nRec_Item_Missile_SRAM_S = XML_DB.g_nRec_Item_Missile_LRCM_G = 3;
            XML_DB.g_nRec_Item_Missile_LRCM_S = XML_DB.g_nRec_Item_Missile_AMM_G = XML_DB.g_nRec_Item_Missile_AMM_S = 3;
        });
        Go();
        // image44 switches the view (to 11, as the options test shows), and the missiles below
        // then fly backwards.
        Host.Execute("click image44");

        int bullets = Engine.Behaviours().OfType<bullet>().Count();
        string sounds = "";
        // Each of these ten buttons fires once and its label count must drop by exactly one.
        foreach (string button in new[] { "button10", "button11", "button12", "button13", "button23", "button24", "button25", "button26", "button27", "button28" })
        {
            int count = int.Parse(Text(button));
            // Printed gathers the engine's output during the press, which includes a "sound" line
            // when a shot is heard.
            sounds += Printed(() => Assert.Equal("", Host.Execute("down " + button)));
            Assert.Equal((count - 1).ToString(), Text(button));
        }
        // The shots are heard as they appear.
        Assert.Contains("sound Bullet(Clone)", sounds);
        Assert.Contains("sound Missile(Clone)", sounds);
        Assert.Equal(2, Player().g_nItem_Gun_S);
        Assert.Equal(2, (int)XML_DB.g_nRec_Item_Gun_S);
        // The two gun buttons add two bullets; the saved gun stock falls from 3 to 2 with the
        // car's.
        Assert.Equal(bullets + 2, Engine.Behaviours().OfType<bullet>().Count());
        Assert.Equal(int.Parse(Text("button13")), Player().g_nItem_Mine);
        Assert.Equal(int.Parse(Text("button13")), (int)XML_DB.g_nRec_Item_Mine);
        GameObject[] missiles = GameObject.FindGameObjectsWithTag("Missile");
        // Six buttons fire missiles, and each missile's velocity points against the car's forward
        // direction.
        Assert.Equal(6, missiles.Length);
        Assert.All(missiles, m => Assert.True(Vector3.Dot(m.rigidbody.velocity, Player().transform.forward) < 0));

        // With no mines left, pressing the mine button opens the shop, grows image38 to 1.5 and
        // slows time to 0.001.
        Player().g_nItem_Mine = 0;
        Host.Execute("down button13");
        Assert.True(E("container7").enabled);
        Assert.Equal(1.5f, E("image38").scale);
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Shop_AdAway10s_AddsFifth_TooShortSaysSo_IapStaysUnpaid_CloseResumes()
    {
        // Hiding the in-app purchase makes the shop offer the ad as its way to get items.
        Race(1, 0, () => XML_DB.g_b_Hide_Game_IAP = true);
        Go();
        int speed = XML_DB.g_nRec_Item_Speed;
        int shown = cdo_adv_work.InterstitialsShown;
        Player().g_nItem_Speed = 0;
        Host.Execute("down button10");
        // The offer is a fifth of base value 13, shown as "(+n)".
        Assert.Contains("(+" + XML_DB.g_lis_BaseValue_I[13].nValue / 5 + ")", Text("label25"));

        Host.Execute("click image35");
        Assert.Equal(shown + 1, cdo_adv_work.InterstitialsShown);
        // Three seconds of ad are too short: no items and a retry message.
        Engine.Pause(3);
        Host.Frames(10);
        Assert.Equal("Video too short.\nPlease try again.", Text("label60"));
        Assert.Equal(0, Player().g_nItem_Speed);

        Host.Execute("click image35");
        // Twelve seconds reach the ten needed; the car gets the fifth and container8 shows.
        Engine.Pause(12);
        Host.Frames(10);
        Assert.Equal(XML_DB.g_lis_BaseValue_I[13].nValue / 5, Player().g_nItem_Speed);
        Assert.True(E("container8").enabled);

        // button30 and button31 close the shop and restore normal time.
        Host.Execute("down button30");
        Host.Execute("down button31");
        Assert.False(E("container7").enabled);
        Assert.Equal(1f, Time.timeScale);

        // With purchases visible, the buy button adds a purchase record but the car's mines stay
        // unchanged while it is unpaid.
        XML_DB.g_b_Hide_Game_IAP = false;
        int bought = cdo_iap_work.Purchases.Count;
        int mines = Player().g_nItem_Mine;
        Host.Execute("click image5");
        Host.Execute("down button29");
        Host.Execute("click image38");
        Host.Frames(20);
        Assert.Equal(bought + 1, cdo_iap_work.Purchases.Count);
        Assert.Equal(mines, Player().g_nItem_Mine);
        Host.Execute("down button19");
        Assert.False(E("container7").enabled);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Options_ViewsControlAntiSlipSensitivityAxis_ChangeCarAndAreSaved_NotWhilePaused()
    {
        Race(1, 0);
        // Thirty frames is still before GO, so the options are changed before the race starts.
        Host.Frames(30);

        Host.Execute("click image3");
        Assert.Equal(1, XML_DB.g_nSet_View);
        Host.Execute("click image44");
        Assert.Equal(11, XML_DB.g_nSet_View);
        Host.Execute("click image37");
        Assert.Equal(1, Player().g_PlayerControlType);
        Host.Execute("click image29");
        Assert.Equal(0, Player().g_n_AnitSlipOut);

        Host.Execute("click image5");
        Host.Execute("click button20");
        Assert.Equal(1.25f, Player().g_f_Sensitive);
        Host.Execute("click button22");
        Assert.Equal(1, Player().g_nSet_Accelero_Axis_Swap);
        // While paused, the view and control buttons leave the settings at 11 and 1.
        Host.Execute("click image3");
        Host.Execute("click image37");
        Assert.Equal(11, XML_DB.g_nSet_View);
        Assert.Equal(1, XML_DB.g_nSet_Ctrl);
        Assert.Empty(Engine.Errors);

        NewRun();
        Assert.Equal(11, XML_DB.g_nSet_View);
        Assert.Equal(1, XML_DB.g_nSet_Ctrl);
        Assert.Equal(0, XML_DB.g_nAntiSO);
        // The car's sensitivity 1.25 is saved as record value 3.
        Assert.Equal(3, XML_DB.g_nRec_Sensitive);
        Assert.Equal(1, XML_DB.g_nSet_Accelero_Axis_Swap);
    }

    [Fact]
    public void Pause_StopsTime_ResumeContinues_RestartReloads_QuitSavesItemsToMenu()
    {
        // One saved missile is enough for the single missile fired before the restart.
        iGUICode_Scence0 screen = Race(1, 0, () => XML_DB.g_nRec_Item_Missile_SRAM_G = 1);
        Go();

        Host.Execute("click image5");
        Assert.True(E("container3").enabled);
        // Pause slows time to 0.001 rather than zero; resume sets it back to 1.
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Equal("Rank race", Text("label29"));
        Host.Execute("click button6");
        Assert.False(E("container3").enabled);
        Assert.Equal(1f, Time.timeScale);

        Host.Execute("down button12");
        Assert.Single(GameObject.FindGameObjectsWithTag("Missile"));
        Host.Execute("click image5");
        Host.Execute("click button14");
        Host.Frames(2);
        Assert.NotSame(screen, iGUICode_Scence0.getInstance());
        Assert.Equal("Race_01", Application.loadedLevelName);
        // The restart builds a new screen and four cars and leaves no missile from before.
        Assert.Equal(4, Cars().Count);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Missile"));

        Go();
        // Quitting from pause saves the car's items, so the nine mines survive a new run.
        Player().g_nItem_Mine = 9;
        Host.Execute("click image5");
        Host.Execute("click button15");
        Host.Frames(2);
        Assert.Equal("World", Application.loadedLevelName);
        Assert.Equal(1, XML_DB.g_n_WordGUIStatus);
        NewRun();
        Assert.Equal(9, (int)XML_DB.g_nRec_Item_Mine);
    }

    [Fact]
    public void Share_SignedIn_CapturesThenPosts_CountsShare_NotSignedInOrOffline_PostsNothing()
    {
        Race(1, 0);
        Go();
        Finish();
        // Without a signed-in user, Share captures nothing and keeps its label.
        int posts = cdo_fb_work.Posts.Count;
        Host.Execute("click button16");
        Host.Frames(80);
        Assert.False(E("image33").enabled);
        Assert.Equal("Share", Text("button16"));

        // The environment variable acts as the signed-in user; with no network, Share shows the
        // notice label23 instead.
        Environment.SetEnvironmentVariable("GAME_FB_USER", "1234");
        Application.internetReachability = NetworkReachability.NotReachable;
        Host.Execute("click button16");
        Host.Frames(2);
        Assert.Equal("Share", Text("button16"));
        Assert.True(E("label23").enabled);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        int shares = XML_DB.g_nRec_FBShare;
        Host.Execute("click button16");
        Host.Frames(80);
        // Online and signed in, the first click only captures the photo; the second posts it and
        // counts one share.
        Assert.True(E("image33").enabled);
        Assert.Equal("Post photo", Text("button16"));
        Assert.Equal(posts, cdo_fb_work.Posts.Count);
        Host.Execute("click button16");
        Host.Frames(2);
        Assert.Equal(posts + 1, cdo_fb_work.Posts.Count);
        Assert.Equal(shares + 1, (int)XML_DB.g_nRec_FBShare);
        Assert.Empty(Engine.Errors);
        Environment.SetEnvironmentVariable("GAME_FB_USER", null);
    }

    // The developer's waypoint export writes the markers' waypoints and road edges over the track's
    // file; the track then loads the same waypoints from it.
    [Fact]
    public void WaypointExport_WritesTheTracksWaypoints_TheTrackLoadsThemAgain()
    {
        Race(1, 0);
        // Centres and widths are copied before the export so the reload can be compared.
        var before = gDat_Battle.lis_WayPoint.Select(w => (w.v3Centre, w.fLeft_Width, w.fRight_Width)).ToList();
        string file = Application.dataPath + "/Resources/xml/WP_Race_01.XML";
        try
        {
            Assert.Equal("", Host.Click("button7"));
            // Splitting on "<WAYPOINT " gives one piece more than the number of waypoint entries.
            Assert.Equal(before.Count, File.ReadAllText(file).Split("<WAYPOINT ").Length - 1);
            // Reloading Race_01 reads the waypoints back from the written file.
            TestBoot.Load("Race_01");
            Host.Frames(5);
            Assert.Equal(before.Count, gDat_Battle.lis_WayPoint.Count);
            for (int i = 0; i < before.Count; i++)
            {
                gDat_Battle.clsWayPoint w = gDat_Battle.lis_WayPoint[i];
                // Small tolerances allow for the precision lost when values are written as text.
                Assert.True(Vector3.Distance(before[i].v3Centre, w.v3Centre) < 0.01f);
                Assert.True(Math.Abs(before[i].fLeft_Width - w.fLeft_Width) < 0.02f);
                Assert.True(Math.Abs(before[i].fRight_Width - w.fRight_Width) < 0.02f);
            }
            Assert.Empty(Engine.Errors);
        }
        finally
        {
            // The file is deleted in finally so the track's file is removed even when an assertion
            // fails.
            File.Delete(file);
        }
    }
}
