/*
 * Drives the garage screens with TestBoot's click helpers and checks the save fields in XML_DB
 * after each action. Every test starts at the main menu and opens the garage with button5, and
 * most then open car 0's detail screen with button74. The short helpers read money, ad points and
 * per-car records straight from XML_DB. The fixed sums assume a starting balance of 50000, so
 * 45000 after a purchase means a price of 5000. Tests that check saving call NewRunToMenu and read
 * the same fields again.
 */
using iGUI;
using UnityEngine;
using Xunit;
using static TestBoot;

// The garage: browse and buy cars, car colours, part levels and weapons.
public class GarageTests
{
    static int Money { get { return XML_DB.g_obs_nMoney; } }
    static int AdPoints { get { return XML_DB.g_obs_Now_nAdvClick; } }
    /// <summary>
    /// The index is the position in lis_CarData; the buy tests read nLock 1 as locked and 0 as
    /// unlocked.
    /// </summary>
    static XML_DB.clsCarData Car(int i) { return XML_DB.lis_CarData[i]; }

    static void Garage()
    {
        MainMenu();
        Click("button5");
    }

    // The car detail screen of car 0, with this many ad points.
    static void Detail(int adPoints)
    {
        Garage();
        // Set before button74 so the detail screen opens with this balance already in place.
        XML_DB.g_obs_Now_nAdvClick = adPoints;
        Click("button74");
    }

    static bool Shown(int car)
    {
        // A car counts as shown when the renderer on the object tagged S(78) followed by the car
        // index is enabled; if FindWithTag finds nothing it returns null, and the test fails here.
        return GameObject.FindWithTag(S(78) + car).GetComponent<Renderer>().enabled;
    }

    // The app is away this many seconds after the ad was shown (host `pause`), then a frame runs.
    static void AwayAfterAd(int seconds)
    {
        // button140 starts the ad, the host's pause marks the app away for the given seconds, and
        // one frame lets the game react on return.
        Click("button140");
        Host.Execute("pause " + seconds);
        Host.Frames(1);
    }

    [Fact]
    public void BrowseCars_ArrowsSliderAndSwipe_ShowThatCar_AndArrowsHideAtTheEnds()
    {
        Garage();
        // At car 0 the left arrow image142 is hidden; in these tests image146 shows only on locked
        // cars.
        Assert.False(World.image142.enabled);
        Assert.Equal("Rover", World.label47.label.text);
        Assert.False(World.image146.enabled);

        // The right arrow steps the selection from 0 to 1, and the take button button30 is off
        // because car 1 is locked.
        Click("image143");
        Assert.Equal(1, XML_DB.g_nCarSel);
        Assert.True(Shown(1) && !Shown(0));
        Assert.Equal("Badger", World.label47.label.text);
        Assert.EndsWith(" 120", World.label41.label.text);
        Assert.True(World.image146.enabled && !World.button30.enabled);

        // Setting the slider to 4 returns an empty string from the host and selects index 3, so
        // the right arrow hides and the left one shows.
        Assert.Equal("", Host.Value("intHorizontalSlider2", 4));
        Assert.Equal(3, XML_DB.g_nCarSel);
        Assert.Equal("Mammoth", World.label47.label.text);
        Assert.False(World.image143.enabled);
        Assert.True(World.image142.enabled);

        // A 180 swipe at index 3 leaves the selection there, while a 0 swipe steps back to 2 and
        // swaps which car renders.
        Host.Execute("swipe 180");
        Assert.Equal(3, XML_DB.g_nCarSel);
        Host.Execute("swipe 0");
        Assert.Equal(2, XML_DB.g_nCarSel);
        Assert.True(Shown(2) && !Shown(3));
        Assert.Equal("Hornet", World.label47.label.text);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BuyCar_WithCoins_TakesPrice_UnlocksIt_AndIsSaved_ThenTheCarCanBeTaken()
    {
        Garage();
        Click("image143");
        // Host.Click reports a blocked click as text instead of failing, so the locked car's take
        // button can be probed this way.
        Assert.StartsWith("click did not reach", Host.Click("button30"));

        // button66 buys with coins: 50000 minus car 1's 5000, nLock drops to 0 and container19
        // opens; after that, button30 takes the car and the menu state becomes "1".
        Click("button66");

        Assert.Equal(50000 - 5000, Money);
        Assert.Equal(0, Car(1).nLock);
        Assert.True(World.container19.enabled);
        Assert.False(World.image146.enabled);
        Click("image188");
        Click("button30");
        Assert.Equal("1", World.g_str_Menu_Cur);

        // After a fresh run the balance, the unlock and the selected car 1 all come back from the
        // save.
        NewRunToMenu();
        Assert.Equal(45000, Money);
        Assert.Equal(0, Car(1).nLock);
        Assert.Equal(1, XML_DB.g_nCarSel);
    }

    [Fact]
    public void BuyCar_WithCoinsAndAdPoints_TakesBoth()
    {
        Garage();
        // With 3 ad points, button67 takes the 5000 coins and 2 points, leaving 1.
        XML_DB.g_obs_Now_nAdvClick = 3;
        Click("image143");

        Click("button67");

        Assert.Equal(45000, Money);
        Assert.Equal(1, AdPoints);
        Assert.Equal(0, Car(1).nLock);
    }

    [Fact]
    public void BuyCar_TooLittleMoney_ButtonsStayPassive_AndNothingChanges()
    {
        Garage();
        // 4999 is one coin under the 5000 price, so both buttons are passive even with 5 ad
        // points; the handlers are called directly to show that they themselves change nothing.
        XML_DB.g_obs_nMoney = 4999;
        XML_DB.g_obs_Now_nAdvClick = 5;
        Click("image143");

        Assert.True(World.button66.passive && World.button67.passive);
        World.button66_ClickUp(World.button66);
        World.button67_ClickUp(World.button67);
        Assert.Equal(4999, Money);
        Assert.Equal(1, Car(1).nLock);
    }

    // The shop's car buy (image8) takes the car's price from the money.
    [Fact]
    public void ShopBuyCar_TakesThePrice()
    {
        MainMenu();
        // The shop buys the selected car, so g_nCarSel is set to 1 before button4 opens it.
        XML_DB.g_nCarSel = 1;
        Click("button4");

        Click("image8");

        Assert.Equal(45000, Money);
        Assert.Equal(0, Car(1).nLock);
    }

    [Theory]
    [InlineData(20, 0)]
    [InlineData(10, 1)]
    public void AdUnlock_ForALockedAdCar_MakesItBuyable_OnlyAfter15sAway(int away, int enB)
    {
        Garage();
        // Slider value 4 selects car 3, whose coin button stays off until an ad is watched.
        Host.Value("intHorizontalSlider2", 4);
        Assert.False(World.button66.enabled);

        // button31 opens the ad offer; 20 s away clears EnB to 0 and enables button66, while 10 s
        // leaves EnB at 1.
        Click("button31");
        Assert.True(World.container38.enabled);
        AwayAfterAd(away);

        Assert.Equal(1, cdo_adv_work.InterstitialsShown);
        Assert.Equal(enB, XML_DB.g_lis_Car[3].EnB);
        Assert.Equal(enB == 0, World.button66.enabled && !World.button66.passive);
        // In both rows nLock stays 1: the ad only makes the car buyable, and the purchase is still
        // separate.
        Assert.Equal(1, Car(3).nLock);
    }

    static string Skin(int car)
    {
        // Reads the texture name from the carSkin renderer under the car's tagged object, so the
        // preview and the saved colour can both be checked by name.
        GameObject o = GameObject.FindWithTag(S(78) + car);
        return o.GetComponentInChildren<carSkin>().renderer.material.mainTexture.name;
    }

    [Fact]
    public void Colour_PreviewAndBuy_TakesCoinsAndTokens_AndKeepsTheColour()
    {
        // Five ad points show both colour containers; button95 stays off until another colour is
        // previewed with image97.
        Detail(5);
        Assert.True(World.container32.enabled && World.container33.enabled);
        Assert.False(World.button95.enabled);

        Click("image97");
        Assert.Equal("car_skin_0_2", Skin(0));
        Click("button95");

        // Colour 2 costs 3000 coins and 3 ad points here: 50000 becomes 47000 and 5 becomes 2.
        Assert.Equal(47000, Money);
        Assert.Equal(2, AdPoints);
        Assert.Equal(2, Car(0).nColor);
        Assert.False(World.button95.enabled);
        NewRunToMenu();
        Assert.Equal(2, Car(0).nColor);
        Assert.Equal(47000, Money);
        Assert.Equal("car_skin_0_2", Skin(0));
    }

    [Theory]
    [InlineData("3000_3", 2)]
    [InlineData("2000_3", 5)]
    [InlineData("3000_2", 5)]
    public void Colour_Unaffordable_OrBelowTheMinimum_ChargesNothing(string price, int tokens)
    {
        Garage();
        // Written before button74 so the screen prices the colour from this string; the first row
        // has 2 points against 3, and each of the other two lowers one half below the 3000/3
        // charged above.
        XML_DB.g_lis_Car[0].strColor_P = price;
        XML_DB.g_obs_Now_nAdvClick = tokens;
        Click("button74");
        int colour = Car(0).nColor;
        Click("image97");

        // Called directly because the button may be passive; every row expects money, points and
        // colour to stay as they were.
        World.button95_ClickUp(World.button95);

        Assert.Equal(50000, Money);
        Assert.Equal(tokens, AdPoints);
        Assert.Equal(colour, Car(0).nColor);
    }

    [Fact]
    public void PartTabs_ShowEachLevelsStatsAndPrice_ArrowsStepWithinTheTable()
    {
        Detail(0);
        string[] tabs = { "button91", "button92", "button93", "button96", "button97", "button3" };
        // The stat text each tab shows at level 0, in the same order as the tabs.
        string[] stats = { "180 km/h", "10%", "3.5", "60", "50", "30" };
        for (int i = 0; i < tabs.Length; i++)
        {
            Click(tabs[i]);
            Assert.Contains(stats[i], World.label153.label.text);
        }
        Click("button91");
        Assert.False(World.button100.enabled || World.button103.enabled);

        // button101 previews the next level: 200 km/h, a price of 400 in the current culture's
        // currency with no decimals, the coin buy active, the ad-point buy passive at 0 points,
        // and the equipped level still 0.
        Click("button101");

        Assert.Contains("200 km/h", World.label153.label.text);
        Assert.Contains(400.ToString("c0"), World.button103.label.text);
        Assert.False(World.button103.passive);
        Assert.True(World.button104.passive);
        Assert.Equal(0, Car(0).nL_Engine);
    }

    // Buying a part level takes its price, and the ad-point button takes ad points.
    [Fact]
    public void PartLevel_BuyWithCoins_ChargesIt_OwnsAndEquipsIt_AndIsSaved()
    {
        Detail(0);
        Click("button91");
        Click("button101");

        // The purchase sets both the equipped level nL and the owned level nB to 1 and hides the
        // buy button.
        Click("button103");

        Assert.Equal(49600, Money);
        Assert.Equal(1, Car(0).nL_Engine);
        Assert.Equal(1, Car(0).nB_Engine);
        Assert.False(World.button103.enabled);
        NewRunToMenu();
        Assert.Equal(49600, Money);
        Assert.Equal(1, Car(0).nL_Engine);
        Assert.Equal(1, Car(0).nB_Engine);
    }

    [Fact]
    public void PartLevel_BuyWithCoinsAndAdPoints_ChargesHalfThePriceAndTheAdPoints()
    {
        // Seven points cover the 5 shown on button104, which also takes 400 coins; 7 minus 5
        // leaves 2.
        Detail(7);
        Click("button92");
        Click("button101");
        Assert.Contains("ADc: 5", World.button104.label.text);
        Assert.False(World.button104.passive);

        Click("button104");

        Assert.Equal(50000 - 400, Money);
        Assert.Equal(2, AdPoints);
        Assert.Equal(1, Car(0).nB_Turbo);
    }

    [Fact]
    public void PartLevel_OwnedLevelCanBeEquipped_ALevelAboveTheOwnedOneCannot()
    {
        Garage();
        // Owning engine level 1 is written before the screen opens, so button102 can equip level 1
        // without buying it.
        Car(0).nB_Engine = 1;
        Click("button74");
        Click("button91");
        Click("button101");
        Assert.False(World.button103.enabled);

        Click("button102");
        Assert.Equal(1, Car(0).nL_Engine);
        // Level 2 is above the owned level, so equip is off, and button84 leaves the equipped
        // level at 1.
        Click("button101");
        Assert.False(World.button102.enabled);
        Click("button84");
        Assert.Equal(1, Car(0).nL_Engine);

        NewRunToMenu();
        Assert.Equal(1, Car(0).nL_Engine);
    }

    [Fact]
    public void PartLevel_ThatNeedsAnAd_ShowsTheOffer_AndTheAdMakesItBuyable()
    {
        Detail(0);
        Click("button91");
        // Four steps reach a level where the next arrow is off and the ad offer button142 replaces
        // the coin buy.
        for (int i = 0; i < 4; i++) Click("button101");
        Assert.False(World.button101.enabled);
        Assert.True(World.button142.enabled);
        Assert.False(World.button103.enabled);

        Click("button142");
        Assert.True(World.container38.enabled);
        AwayAfterAd(20);

        Assert.False(World.button142.enabled);
        Assert.True(World.button103.enabled && !World.button103.passive);
    }

    [Fact]
    public void Weapons_ShowEachModel_BuyWithCoins_InTheLedger_AndEquipAnOwnedLevel()
    {
        Detail(0);
        // button99 opens the weapon panel; button115 and image235 step through the models named in
        // label155, and image237 shows the matching picture.
        Click("button99");
        Assert.True(World.container36.enabled);
        Assert.Contains("LR-1", World.label155.label.text);
        Click("button115");
        Assert.Contains("MG-1", World.label155.label.text);
        Click("image235");
        Assert.Contains("MG-2", World.label155.label.text);
        Assert.Equal("weap_2_0_1", World.image237.image.name);

        // MG-2 costs 600 coins (50000 to 49400) and sets the gun level to 1; image234 and then
        // button126 equip level 0 again.
        Click("button127");
        Assert.Equal(49400, Money);
        Assert.Equal(1, Car(0).nWD_L_Gun);
        Click("image234");
        Click("button126");
        Assert.Equal(0, Car(0).nWD_L_Gun);

        NewRunToMenu();
        Assert.Equal(49400, Money);
        Assert.Equal(0, Car(0).nWD_L_Gun);
        // The ledger check with these arguments still reports the MG-2 purchase after the restart,
        // although level 0 is equipped.
        Assert.True(XML_DB.WeaponDetail_Buy_Check(0, 2, 0, 1));
    }

    [Theory]
    [InlineData(50000, 10, true)]
    [InlineData(50000, 9, false)]
    [InlineData(499, 10, false)]
    public void Weapon_BuyWithHalfCoinsAndAdPoints_NeedsBoth(int money, int adPoints, bool bought)
    {
        // The rows cover both enough (500 coins and 10 points taken, rocket level 2), one point
        // short, and one coin short of 500; the last two leave the button passive and charge
        // nothing.
        Detail(adPoints);
        XML_DB.g_obs_nMoney = money;
        Click("button99");
        Click("button114");
        Click("image235");
        Click("image235");
        Assert.Contains("SR-G3", World.label156.label.text);
        Assert.Equal(!bought, World.button128.passive);

        World.button128_ClickUp(World.button128);

        Assert.Equal(bought ? money - 500 : money, Money);
        Assert.Equal(bought ? adPoints - 10 : adPoints, AdPoints);
        Assert.Equal(bought ? 2 : 0, Car(0).nWD_L_Rocket_SRKM_Ground);
        Assert.Equal(bought, XML_DB.WeaponDetail_Buy_Check(0, 1, 0, 2));
        Assert.Empty(Engine.Errors);
    }
}
