using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestBoot;

// The world menu's game init, daily counters, leaderboards and score entry against the
// game-server stand-in.
public class ServerTests
{
    const string NN = "ACarHDQ.DAT?tag=NN";

    static void Click(string name)
    {
        TestBoot.Click(name, 2);
    }

    // Another device's race score, posted as the game posts it.
    static void OtherPlayer(string name, int total, int daily, int car)
    {
        GameServer.Handle(S(184), new Dictionary<string, string>
            { { S(93), "0" }, { S(95), name }, { S(155), total.ToString() }, { S(156), daily.ToString() }, { S(157), car.ToString() } });
    }

    // Back from a race with this score: the score entry opens.
    static void AfterRace(int score)
    {
        XML_DB.g_GV_GameMode = 1;
        XML_DB.g_n_tmp_Acc_Score_Battle_New = score;
        XML_DB.g_n_WordGUIStatus = 1;
        Host.Frames(2);
        Assert.True(World.container19.enabled);
    }

    // The ranking rows shown: name, value and car picture (null when hidden).
    static string[] Rows()
    {
        var rows = new List<string>();
        for (int i = 0; i < 30; i++)
        {
            var name = Field<iGUI.iGUILabel>("label" + (216 + i));
            var value = Field<iGUI.iGUILabel>("label" + (246 + i));
            var pic = Field<iGUI.iGUIImage>("image" + (251 + i));
            if (!name.enabled) break;
            rows.Add(name.label.text + " " + value.label.text + (pic.enabled ? " " + pic.image.name : ""));
        }
        return rows.ToArray();
    }

    [Fact]
    public void GameInit_PostedOnceWithSaveFigures_SetsServerTime_NewerVersionLabel_Saved()
    {
        MainMenu();
        XML_DB.g_obs_nMoney = 777;
        XML_DB.Q_DataSave();
        GameServer.Posts.Clear();
        GameServer.ClockShift = 5000;
        GameServer.Handle(S(189), new Dictionary<string, string> { { S(94), "other device" }, { S(136), "1.2.0" } });

        NewRunToMenu();

        var mine = GameServer.Posts.Where(p => p.Key == S(189) && p.Value[S(94)] == XML_DB.g_strUDID).ToList();
        Assert.Single(mine);
        Dictionary<string, string> f = mine[0].Value;
        Assert.Equal("777", f[S(137)]);
        string key = Field<string>("g_secretKey");
        string signed = string.Concat(new[] { 94, 93, 97, 136, 137, 138, 139, 140, 141, 142, 143 }.Select(i => f[S(i)])) + key;
        Assert.Equal(World.Md5Sum(signed).ToLower(), f[S(146)]);
        long clientNow = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        Assert.InRange(XML_DB.g_nSysTimeDelta - (GameServer.Now - clientNow), -2, 2);
        Assert.True(XML_DB.g_b_ServerGameInit);
        Assert.True(World.label57.enabled);
        Assert.Contains("1.2.0", World.label57.label.text);
        Assert.Equal(777, (int)XML_DB.g_obs_nMoney);
        Assert.Contains("#28_" + XML_DB.g_nSysTimeDelta + "#", ES2.Load<string>(NN));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void GameInit_NoAnswer_ChangesNothing()
    {
        MainMenu();
        long delta = XML_DB.g_nSysTimeDelta;
        GameServer.ClockShift = 5000;
        GameServer.Handle(S(189), new Dictionary<string, string> { { S(94), "other device" }, { S(136), "1.2.0" } });
        GameServer.Offline = true;

        NewRunToMenu();

        Assert.Equal(delta, XML_DB.g_nSysTimeDelta);
        Assert.False(XML_DB.g_b_ServerGameInit);
        Assert.DoesNotContain("1.2.0", World.label57.label.text);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DailyCounters_ServerDayChanges_ZeroedAndSavedOnce()
    {
        MainMenu();
        XML_DB.g_nRec_Acc_Score = 1000;
        XML_DB.g_nRec_Daily_Score = 400;
        XML_DB.g_nRec_Daily_Cars = 2;
        XML_DB.g_nRec_GIFT_Daily = 3;
        XML_DB.g_nRec_Daily_Score_Online = 300;
        XML_DB.Q_DataSave();
        int dayStart = XML_DB.g_nRec_Daily_TimeStart;

        NewRunToMenu();
        Assert.Equal(400, XML_DB.g_nRec_Daily_Score);

        GameServer.ClockShift = 86400;
        NewRunToMenu();

        Assert.Equal(dayStart + 86400, XML_DB.g_nRec_Daily_TimeStart);
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { XML_DB.g_nRec_Daily_Score, XML_DB.g_nRec_Daily_Cars, XML_DB.g_nRec_GIFT_Daily, XML_DB.g_nRec_Daily_Score_Online });
        Assert.Equal(1000, (int)XML_DB.g_nRec_Acc_Score);
        Assert.Contains("#19_0#20_" + (dayStart + 86400) + "#", ES2.Load<string>(NN));
        XML_DB.g_nRec_Daily_Score = 9;
        Host.Frames(10);
        Assert.Equal(9, XML_DB.g_nRec_Daily_Score);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Leaderboards_CategoriesAndDropdown_FillRowsFromServer_EmptyAndNoAnswer()
    {
        MainMenu();
        OtherPlayer("Bob", 900, 90, 2);
        OtherPlayer("Cid", 5000, 50, 1);
        OtherPlayer("Dan", 2500000, 10, 3);

        Click("image296");
        Click("button45");
        Assert.Equal(new[] { "Dan 2500k rank_car3", "Cid 5000 rank_car1", "Bob 900 rank_car2" }, Rows());
        Click("button46");
        Assert.Equal(new[] { "Bob 90 rank_car2", "Cid 50 rank_car1", "Dan 10 rank_car3" }, Rows());

        Assert.Equal("", Host.Value("dropDownList1", 14));
        Host.Frames(2);
        Assert.Equal(1, XML_DB.g_nRec_rank_sel_type);
        Assert.Equal(3, Rows().Length);
        Click("button48");
        Assert.Equal(14, XML_DB.g_nRec_rank_sel_type);
        Assert.Equal(Array.Empty<string>(), Rows());
        Assert.Equal(Field<string>("g_str_LB_T_17_2"), World.label17.label.text);
        Click("button47");
        Assert.Equal(1, XML_DB.g_nRec_rank_sel_type);
        Assert.Equal(3, Rows().Length);

        GameServer.Offline = true;
        Click("button49");
        Assert.Empty(Rows());
        Assert.True(World.image201.enabled);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ScoreEntry_AfterRace_NameSavedAndPosted_UidStored_ScoreInNextFetch()
    {
        MainMenu();
        OtherPlayer("Bob", 900, 90, 2);
        AfterRace(1200);

        Assert.Equal("", Host.Execute("text textfield1 Ann"));
        Click("button41");
        Assert.Equal(2, XML_DB.g_nRec_UID);
        Assert.Equal("Ann", ES2.Load<string>("ACarHDQ.DAT?tag=S0"));
        Host.Frames(40);
        Assert.Contains("#27_2#", ES2.Load<string>(NN));
        Assert.False(World.container19.enabled);
        Assert.Equal("8.1", World.g_str_Menu_Cur);

        NewRunToMenu();
        Click("image296");
        Click("button45");
        Assert.Equal(new[] { "Ann 1200 rank_car0", "Bob 900 rank_car2" }, Rows());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ScoreEntry_AfterShare_PostsIndividualType_UidStored_InSharesRanking()
    {
        MainMenu();
        Environment.SetEnvironmentVariable("GAME_FB_USER", "ann-fb");
        try
        {
            Click("button57");
            Host.Frames(2);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_FB_USER", null);
        }
        Assert.True(World.container19.enabled);

        Host.Execute("text textfield1 Ann");
        Click("button41");
        Assert.Equal(1, XML_DB.g_nRec_UID);
        Assert.False(World.container19.enabled);

        Click("image296");
        Assert.Equal("", Host.Value("dropDownList1", 3));
        Host.Frames(2);
        Assert.Equal(new[] { "Ann 1" }, Rows());
        Assert.Empty(Engine.Errors);
    }

    // A rejected name is not kept (nor saved by the next save).
    [Theory]
    [InlineData("Al")]
    [InlineData("Abcdefghijklm")]
    public void ScoreEntry_NameOutside3To12_PostsNothing_KeepsTheOldName(string name)
    {
        MainMenu();
        AfterRace(1200);
        GameServer.Posts.Clear();
        string before = XML_DB.g_Rec_Name;

        Host.Text("textfield1", name);
        Click("button41");
        Host.Frames(40);
        XML_DB.Q_DataSave();

        Assert.Empty(GameServer.Posts);
        Assert.True(World.container19.enabled);
        Assert.Equal(0, XML_DB.g_nRec_UID);
        Assert.Equal(before, XML_DB.g_Rec_Name);
        Assert.Equal(before, ES2.Load<string>("ACarHDQ.DAT?tag=S0"));
    }

    // Late in the (UTC) day the countdown to the next daily reset shows 0-23 hours.
    [Fact]
    public void ScoreEntry_DailyCountdown_LateInTheDay_ShowsHoursLeft()
    {
        MainMenu();
        long now = GameServer.Now;
        GameServer.ClockShift = ((19 * 3600 + 1800) - now % 86400 + 86400) % 86400;  // 19:30 UTC = 03:30 GMT+8
        NewRunToMenu();
        AfterRace(100);

        Assert.StartsWith(Field<string>("g_str_dailyTime_0") + "20 \" ", World.label51.label.text);
    }

    // "Next" steps onto the last ranking type (row 17) before wrapping to row 0.
    [Fact]
    public void Leaderboards_Next_ReachesLastRow_ThenWraps()
    {
        MainMenu();
        Click("image296");
        Host.Value("dropDownList1", 16);
        Host.Frames(2);

        Click("button48");
        Assert.Equal(17, World.dropDownList1.selectedIndex);
        Assert.Equal(18, XML_DB.g_nRec_rank_sel_type);
        Click("button48");
        Assert.Equal(0, World.dropDownList1.selectedIndex);
    }
}
