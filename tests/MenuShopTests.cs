/*
 * Exercises the world menu through TestBoot, with a local Click that also fails on any engine
 * error. Expected texts are read from the language XML under Resources by the same Name and SEQ
 * keys the screens use, so the checks follow whichever language is active. Purchases, ads and
 * shares go through cdo_iap_work, cdo_adv_work, cdo_fb_work and GameServer, whose recorded lists
 * the tests inspect. Engine.Pause gives time away from the app. Most tests end with NewRunToMenu
 * to show that the change was written to the save.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static TestBoot;

// The world menu's settings, language, item shop, coin packs, free rewards and dialogs.
public class MenuShopTests
{
    /// <summary>
    /// Reads entry n of the base-value table; the pack and ad reward amounts come from it rather
    /// than being fixed.
    /// </summary>
    static int I(int n) { return XML_DB.g_lis_BaseValue_I[n].nValue; }

    static void Click(string name)
    {
        // Every click in this class also asserts that the engine logged no error, so a failing
        // handler fails the test at that step.
        TestBoot.Click(name, 2);
        Assert.Empty(Engine.Errors);
    }

    // Text of the world language table row Name/SEQ of the current language.
    static string Text(string name, int seq)
    {
        string xml = Resources.Load("xml/Language_world_" + XML_DB.g_str_Lang).ToString();
        // Within one tag the pattern needs Name, SEQ and TEXT in that order, and the quotes make
        // SEQ exact, so seq 1 does not match SEQ="10"; the table writes line breaks as ~.
        Match m = Regex.Match(xml, "Name=\"" + name + "\"[^>]*SEQ=\"" + seq + "\"[^>]*TEXT=\"([^\"]*)\"");
        Assert.True(m.Success, name + " " + seq + " missing in " + XML_DB.g_str_Lang);
        return m.Groups[1].Value.Replace("~", "\n");
    }

    // The sound setting: a menu click sounds (the host prints `sound NAME`) only while it is on.
    [Fact]
    public void SoundSetting_MenuClicksSoundOnlyWhileOn()
    {
        // The order matters: image295 sounds, the button22 click that turns sound off is silent,
        // button23 stays silent while sound is off, and the next button22 click turns it on and
        // sounds.
        MainMenu();
        Assert.Contains("sound ui_click", Printed(() => Click("image295")));
        Assert.DoesNotContain("sound", Printed(() => Click("button22")));
        Assert.DoesNotContain("sound", Printed(() => Click("button23")));
        Assert.Contains("sound ui_click", Printed(() => Click("button22")));
    }

    [Fact]
    public void Settings_EachButtonCyclesItsValue_ShowsAndSavesIt()
    {
        MainMenu();
        Click("image295");
        // Each expected value is computed when the list is built, before any click, which works
        // because each button changes only its own setting; the binary settings flip with 1 - x,
        // view and range step forward mod 3 (2 becomes 0), and quality steps back with (x + 2) %
        // 3, so 0 becomes 2.
        var settings = new List<(string button, Func<int> value, int next)>
        {
            ("button22", () => XML_DB.g_nSet_SW_Snd, 1 - XML_DB.g_nSet_SW_Snd),
            ("button23", () => XML_DB.g_nSet_SW_Vibra, 1 - XML_DB.g_nSet_SW_Vibra),
            ("button24", () => XML_DB.g_nSet_View, (XML_DB.g_nSet_View + 1) % 3),
            ("button25", () => XML_DB.g_nSet_SW_Music, 1 - XML_DB.g_nSet_SW_Music),
            ("button26", () => XML_DB.g_nSet_Ctrl, 1 - XML_DB.g_nSet_Ctrl),
            ("button27", () => XML_DB.g_nSet_3D_Quality, (XML_DB.g_nSet_3D_Quality + 2) % 3),
            ("button56", () => XML_DB.g_nAntiSO, 1 - XML_DB.g_nAntiSO),
            ("button80", () => XML_DB.g_nSet_viewrange, (XML_DB.g_nSet_viewrange + 1) % 3),
            ("button81", () => XML_DB.g_nSet_SW_fog, 1 - XML_DB.g_nSet_SW_fog),
        };
        foreach (var s in settings)
        {
            Click(s.button);
            Assert.Equal(s.next, s.value());
            // The button's own label must show the table text whose SEQ equals the new value.
            Assert.Equal(Text(s.button, s.next), Host.Element(s.button).label.text);
        }
        // The music player is checked after the loop's toggle and after a second toggle, so both
        // states are covered whichever one the run started in.
        Assert.Equal(XML_DB.g_nSet_SW_Music == 1, World.bgmMusic.isPlaying);
        Click("button25");
        Assert.Equal(XML_DB.g_nSet_SW_Music == 1, World.bgmMusic.isPlaying);

        // Captured after button25's second press, so the restart compares the final values.
        var shown = settings.ConvertAll(s => s.value());
        NewRunToMenu();
        Assert.Equal(shown, settings.ConvertAll(s => s.value()));
    }

    [Fact]
    public void Language_EachFlagSwitchesTexts_CloseSavesAndAsksForRefresh()
    {
        MainMenu();
        Click("image295");
        Click("image343");
        Assert.Equal("15", World.g_str_Menu_Cur);
        Assert.True(World.container25.enabled);
        // Flag images paired with language codes, split on spaces and walked two at a time; GER
        // comes last, so the closing checks expect German.
        string[] flags = ("image44 RUS image45 THAI image46 IND image47 BIG5 image50 GB image70 SPA image75 KOR image76 JAP "
            + "image281 TUR image282 FRE image284 NOR image43 ENG image283 GER").Split(' ');
        for (int i = 0; i < flags.Length; i += 2)
        {
            Click(flags[i]);
            Assert.Equal(flags[i + 1], XML_DB.g_str_Lang);
            Assert.Equal(Text("button57", 0), World.button57.label.text);
            // Dropdown option 17 is matched against DDL_T_1 SEQ 17, so lists must refresh as well
            // as labels.
            Assert.Equal(Text("DDL_T_1", 17), World.dropDownList1.options[17].text);
        }
        // button61 closes the language screen; a German label on the separate iGUI_pelsalia screen
        // shows the refresh reached it, and the menu state moves from 15 to 4.
        Click("button61");
        Assert.Equal("Erstellen", GameObject.Find("iGUI_pelsalia").GetComponent<iGUICode_pelsalia>().button1.label.text);
        Assert.Equal("4", World.g_str_Menu_Cur);
        Assert.True(World.container7.enabled);
        Assert.False(World.container25.enabled);

        NewRunToMenu();
        Assert.Equal("GER", XML_DB.g_str_Lang);
        Assert.Equal("Teilen", World.button57.label.text);
    }

    // Shop item 3 (mines) with money equal to one pack's total: it can be bought, one more can't. Quantity -/+ are
    // touches on image93/image94 (one step per frame held, minimum 1). Buying takes the total from the money.
    [Fact]
    public void ItemShop_PackAndTotal_QuantityDownToOne_BuyTakesTotal_Saves()
    {
        MainMenu();
        int price = XML_DB.g_lis_Item[3].Price, qty = XML_DB.g_lis_Item[3].Quantity, mines = XML_DB.g_nRec_Item_Mine;
        // Money equals exactly one pack's total, so the pack is affordable and one more unit is
        // not.
        XML_DB.g_obs_nMoney = qty * price;
        Click("button4");
        Click("button53");
        Assert.Equal(qty.ToString(), World.label13.label.text);
        Assert.Contains("label14: " + qty * price, Host.Show());
        Assert.True(World.button54.enabled);
        // Holding + for one frame raises the quantity by one, so the total exceeds the money and
        // the buy button can't be reached.
        Host.Down("image94");
        Host.Frames(1);
        Host.Up("image94");
        Assert.StartsWith("click did not reach button54", Host.Click("button54"));

        // Holding - for ten frames must bring the quantity down to 1 and keep it there, and the
        // total then shows one unit's price.
        Host.Down("image93");
        Host.Frames(10);
        Host.Up("image93");
        Assert.Equal("1", World.label13.label.text);
        Assert.Equal(price.ToString(), World.label14.label.text);
        Host.Down("image94");
        Host.Frames(1);
        Host.Up("image94");
        Assert.Equal("2", World.label13.label.text);
        // Two units are bought: mines rise by 2 and money drops to (qty - 2) * price; for example,
        // qty 5 at 100 leaves 300.
        Click("button54");
        Assert.Equal(mines + 2, (int)XML_DB.g_nRec_Item_Mine);
        Assert.Equal((mines + 2).ToString(), World.label11.label.text);
        Assert.Equal((qty - 2) * price, (int)XML_DB.g_obs_nMoney);

        NewRunToMenu();
        Assert.Equal(mines + 2, (int)XML_DB.g_nRec_Item_Mine);
        Assert.Equal((qty - 2) * price, (int)XML_DB.g_obs_nMoney);
    }

    // A pack (coins I[n]) and the daily sale (2 x I[5]).
    [Theory]
    [InlineData("button35", 5, 1)]
    [InlineData("image301", 5, 2)]
    public void CoinPack_StaysUnpaid_UntilCompleted_ThenCreditsOnce(string button, int n, int times)
    {
        MainMenu();
        int money = XML_DB.g_obs_nMoney;
        Click("button8");
        Assert.True(World.container21.enabled);
        Click(button);
        // The click only records a pending purchase: after 30 frames the money is unchanged until
        // Complete_Purchase is called with the order id.
        Assert.Single(cdo_iap_work.Purchases);
        Host.Frames(30);
        Assert.Equal(money, (int)XML_DB.g_obs_nMoney);

        Assert.True(cdo_iap_work.Complete_Purchase("GPA.1"));
        Host.Frames(30);
        Assert.Equal(money + times * I(n), (int)XML_DB.g_obs_nMoney);
        Assert.True(World.container19.enabled);
        // The completion posts to the server under key S(187), with the order id in field S(98).
        Assert.Contains(GameServer.Posts, p => p.Key == S(187) && p.Value[S(98)] == "GPA.1");

        NewRunToMenu();
        Assert.Equal(money + times * I(n), (int)XML_DB.g_obs_nMoney);
        // g_nRec_Acc_MoneyAdd equals exactly times * I(n), which shows the credit was added once.
        Assert.Equal(times * I(n), (int)XML_DB.g_nRec_Acc_MoneyAdd);
    }

    // An order the server has seen before is answered with the API error marker (S[243]).
    [Fact]
    public void CoinPack_VerifyErrorAnswer_CreditsNothing()
    {
        MainMenu();
        int money = XML_DB.g_obs_nMoney;
        Click("button8");
        Click("button36");
        // The order id reaches the server first, so the later completion of the same id is a
        // repeat.
        GameServer.Handle(S(187), new Dictionary<string, string> { { S(98), "GPA.2" } });
        cdo_iap_work.Complete_Purchase("GPA.2");
        Host.Frames(30);
        Assert.Equal(money, (int)XML_DB.g_obs_nMoney);
        Assert.False(World.container19.enabled);
    }

    [Fact]
    public void CoinPack_DeviceWarnLevel2_BlocksScreenAndPurchase()
    {
        // The setup action sets the device warn level; with 2, button34 does not open the coin
        // screen, button35 can't be reached and no purchase is recorded.
        MainMenu(() => XML_DB.g_nRec_Device_Warn_Level = 2);
        Click("button4");
        Click("button34");
        Assert.False(World.container21.enabled);
        Assert.StartsWith("click did not reach button35", Host.Click("button35"));
        Assert.Empty(cdo_iap_work.Purchases);
    }

    // Interstitial shown, app away 20 s: ad points and coins once, cooldown; 5 s: retry text.
    [Theory]
    [InlineData(20, 1, 2)]
    [InlineData(5, 0, 4)]
    public void AdForCoins_OnlyWhenAwayLongEnough_AddsOnce_StartsCooldown(int seconds, int added, int text)
    {
        MainMenu();
        int money = XML_DB.g_obs_nMoney, points = XML_DB.g_obs_Now_nAdvClick;
        Click("button146");
        Assert.True(World.container27.enabled);
        Click("button71");
        Assert.Equal(1, cdo_adv_work.InterstitialsShown);
        // The app is away for the given seconds, and 30 frames let the reward logic run.
        Engine.Pause(seconds);
        Host.Frames(30);
        // At 20 s, points rise by I(10) and coins by I(11), label126 shows SEQ 2 and button146
        // goes passive, which the restart keeps; at 5 s nothing is added and SEQ 4 is shown.
        Assert.Equal(points + added * I(10), (int)XML_DB.g_obs_Now_nAdvClick);
        Assert.Equal(money + added * I(11), (int)XML_DB.g_obs_nMoney);
        Assert.Equal(Text("label126", text), World.label126.label.text);
        Assert.Equal(added == 1, World.button146.passive);
        NewRunToMenu();
        Assert.Equal(money + added * I(11), (int)XML_DB.g_obs_nMoney);
        Assert.Equal(added == 1, World.button146.passive);
    }

    // Banner on screen, app away 12 s: an ad point, rank entry; 5 s: message dialog.
    [Theory]
    [InlineData(12, 1)]
    [InlineData(5, 0)]
    public void BannerReward_OnlyWhenAwayLongEnough(int seconds, int added)
    {
        MainMenu();
        int points = XML_DB.g_obs_Now_nAdvClick;
        // Only the pause and the frames run here: 12 s adds one point and opens container19, while
        // 5 s opens container24 showing LB_T_115 SEQ 0.
        Engine.Pause(seconds);
        Host.Frames(5);
        Assert.Equal(points + added, (int)XML_DB.g_obs_Now_nAdvClick);
        Assert.Equal(added == 1, World.container19.enabled);
        Assert.Equal(added == 0, World.container24.enabled);
        if (added == 0) Assert.Equal(Text("LB_T_115", 0), World.label115.label.text);
        NewRunToMenu();
        Assert.Equal(points + added, (int)XML_DB.g_obs_Now_nAdvClick);
    }

    [Theory]
    [InlineData("1001", 1)]
    [InlineData(null, 0)]
    public void Share_OnlySignedIn_CountsOnce_OpensRankEntry(string user, int added)
    {
        MainMenu();
        // The variable is process-wide, and null removes it, giving the signed-out row, while
        // "1001" gives a signed-in user.
        Environment.SetEnvironmentVariable("GAME_FB_USER", user);
        int shares = XML_DB.g_obs_Now_nFBShare;
        Click("button57");
        Host.Frames(10);
        // Only the signed-in row posts once, adds one share and opens container19.
        Assert.Equal(added, cdo_fb_work.Posts.Count);
        Assert.Equal(shares + added, XML_DB.g_obs_Now_nFBShare);
        Assert.Equal(added == 1, World.container19.enabled);
        NewRunToMenu();
        Assert.Equal(shares + added, XML_DB.g_obs_Now_nFBShare);
    }

    [Fact]
    public void ConvertShares_AddsCoinsPerShare_NothingForZero()
    {
        MainMenu();
        // With three shares, button76 and then button77 convert two of them at 20000 coins each
        // (money + 40000), leaving 1 and showing label136.
        XML_DB.g_obs_Now_nFBShare = 3;
        int money = XML_DB.g_obs_nMoney;
        Click("button70");
        Click("button85");
        Assert.Equal("3", World.label132.label.text);
        Click("button76");
        Click("button77");
        Assert.Equal(money + 2 * 20000, (int)XML_DB.g_obs_nMoney);
        Assert.Equal(1, XML_DB.g_obs_Now_nFBShare);
        Assert.True(World.label136.enabled);

        // In the second round label132 reads 0, and confirming adds no money, leaves the share
        // count at 1 and hides label136.
        Click("button76");
        Assert.Equal("0", World.label132.label.text);
        Click("button77");
        Assert.Equal(money + 2 * 20000, (int)XML_DB.g_obs_nMoney);
        Assert.Equal(1, XML_DB.g_obs_Now_nFBShare);
        Assert.False(World.label136.enabled);
    }

    [Fact]
    public void DailyReward_AddsItemsInRange_SavesShowsCountdown()
    {
        // Boots without MainMenu and runs 290 frames; button61 and 5 more frames then lead to the
        // reward panel container30.
        TestBoot.Boot();
        Host.Frames(290);
        int speed = XML_DB.g_nRec_Item_Speed, mine = XML_DB.g_nRec_Item_Mine;
        int missile = XML_DB.g_nRec_Item_Missile_SRAM_G, gun = XML_DB.g_nRec_Item_Gun_G;
        Click("button61");
        Host.Frames(5);
        Assert.True(World.container30.enabled);
        int[] got = { XML_DB.g_nRec_Item_Speed - speed, XML_DB.g_nRec_Item_Mine - mine,
            XML_DB.g_nRec_Item_Missile_SRAM_G - missile, XML_DB.g_nRec_Item_Gun_G - gun };
        // Each of the first three items must rise by 10 to 30, and the gun item by 50 to 150.
        for (int i = 0; i < 4; i++) Assert.InRange(got[i], i < 3 ? 10 : 50, i < 3 ? 30 : 150);
        Assert.Equal("+" + got[3], World.label144.label.text);
        // The countdown is label145 SEQ 0, then 23''59' with any seconds or exactly 24''0'0, then
        // SEQ 1, so a second passing either way still matches.
        Assert.Matches("^" + Regex.Escape(Text("label145", 0)) + "(23''59'[0-9]+|24''0'0) " + Regex.Escape(Text("label145", 1)) + "$",
            World.label145.label.text);

        // After the restart the gun count is kept and the panel does not open again.
        NewRunToMenu();
        Assert.Equal(gun + got[3], (int)XML_DB.g_nRec_Item_Gun_G);
        Assert.False(World.container30.enabled);
        Assert.Equal("1", World.g_str_Menu_Cur);
    }

    [Fact]
    public void UpgradeStatus_OpensBlockingDialog_WhoseButtonQuits()
    {
        // An upgrade status opens container24 with container2 passive behind it; button60 then
        // asks the engine to quit.
        MainMenu(() => XML_DB.g_str_Version_Status = "upgrade");
        Assert.True(World.container24.enabled);
        Assert.True(World.container2.passive);
        Assert.Equal(Text("LB_T_115", 1), World.label115.label.text);
        Assert.Equal(Text("button60", 1), World.button60.label.text);
        Click("button60");
        Assert.True(Engine.QuitRequested);
    }
}
