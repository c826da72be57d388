/*
 * Boots the world level, with or without a seeded save, and clicks through the main menu. Each
 * button must set the menu state string and show its screen, and the screen's back control must
 * restore the main menu. AssertMainMenu captures that resting state: state "1", with container2
 * shown and not passive. Other tests cover the first-run language picker, clicks blocked by
 * passive, hidden or disabled controls, the help tips toggle, quitting, and store links for each
 * platform.
 */
using iGUI;
using UnityEngine;
using Xunit;
using static TestBoot;

// The world level boots to the main menu; its buttons open their screens and come back.
public class WorldMenuTests
{
    /// <summary>
    /// Passive matters here: container2 can be visible yet passive under a dialog, as on the first
    /// run.
    /// </summary>
    static void AssertMainMenu()
    {
        Assert.Equal("1", World.g_str_Menu_Cur);
        Assert.True(World.container2.enabled);
        Assert.False(World.container2.passive);
    }

    [Fact]
    public void Boot_WithSave_ShowsMainMenu_WithSavedMoneyAndItemCounts()
    {
        MainMenu(() =>
        {
            XML_DB.g_obs_nMoney = 12345;
            XML_DB.g_nRec_Item_Speed = 7;
        });

        AssertMainMenu();
        Assert.False(World.container1.enabled);
        Assert.False(World.container25.enabled);
        Assert.False(World.container30.enabled);
        // Money is formatted with the "c0" currency format of the current culture, so the expected
        // text is built the same way instead of being written out.
        Assert.Equal(12345.ToString("c0"), World.label113.label.text);
        Assert.Equal(12345.ToString("c0"), World.label55.label.text);
        // The item count only shows on the screen that button4 opens.
        Click("button4");
        Assert.Equal("7", World.label8.label.text);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FirstRun_OpensLanguagePicker_ClosingSavesChoice_AndGoesToMainMenu()
    {
        // With no seeded setup the boot takes the first-run path; 290 frames bring it to the
        // language picker in state "17", with the main menu visible but passive beneath it.
        Boot();
        Host.Frames(290);

        Assert.Equal("17", World.g_str_Menu_Cur);
        Assert.True(World.container25.enabled);
        Assert.True(World.container2.enabled && World.container2.passive);

        // image283 makes a choice and button61 closes the picker. The choice is saved through ES2
        // under the key read below, and container2 is enabled again a frame later.
        Click("image283");
        Assert.Equal("", Host.Click("button61"));

        Assert.Equal("1", World.g_str_Menu_Cur);
        Assert.False(World.container25.enabled);
        Assert.Equal("GER", ES2.Load<string>("ACarHDQ.DAT?tag=S3"));
        Host.Frames(1);
        Assert.True(World.container2.enabled);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Each row gives the opening control, the state it sets, the screen it shows and its back
    /// control. button153 and button154 need image294 clicked first, and button145 and button144
    /// lead to the same state.
    /// </summary>
    [Theory]
    [InlineData("button5", "9", "container15", "button30")]
    [InlineData("button4", "10", "container9", "button33")]
    [InlineData("button145", "8", "container6", "button11")]
    [InlineData("button144", "7", "container6", "button11")]
    [InlineData("image295", "4", "container7", "image328")]
    [InlineData("image296", "5", "container20", "button42")]
    [InlineData("button153", "12", "container3", "button19", "image294")]
    [InlineData("button154", "13", "container5", "button21", "image294")]
    [InlineData("button8", "16", "container21", "button40")]
    [InlineData("image293", "2", "container26", "button64")]
    public void MainMenuButton_OpensItsScreen_AndBackReturns(string open, string state, string screen, string back, string slideOut = null)
    {
        MainMenu();
        iGUIContainer container = Field<iGUIContainer>(screen);
        if (slideOut != null) Click(slideOut);

        Click(open);
        Assert.Equal(state, World.g_str_Menu_Cur);
        Assert.True(container.enabled);

        Click(back);
        AssertMainMenu();
        Assert.False(container.enabled);
        Assert.Empty(Engine.Errors);
    }

    // A click reaches only what its screens show: not the menu under the upgrade dialog, not the
    // hidden track screen's start from the garage, no "Race!" in the settings.
    [Fact]
    public void Clicks_ReachOnlyWhatTheScreensShow()
    {
        // The "upgrade" status shows container24 and leaves the main menu passive, so Host.Click
        // names container2 as the blocker.
        MainMenu(() => XML_DB.g_str_Version_Status = "upgrade");
        Assert.True(World.container24.enabled);
        Assert.Equal("click did not reach button145: container2 passive", Host.Click("button145"));

        MainMenu();
        Click("button5");
        Click("image143");
        // From the garage, the track screen's start button16 cannot be reached because container11
        // is hidden.
        Assert.Equal("click did not reach button16: container11 hidden", Host.Click("button16"));
        Host.Click("image142");
        Click("button30");
        Click("image295");
        // In the settings screen button29 is disabled and Host.Show leaves it out, while button22
        // is listed.
        Assert.Equal("click did not reach button29: disabled", Host.Click("button29"));
        Assert.DoesNotContain("button29", Host.Show());
        Assert.Contains("button22: ", Host.Show());
    }

    [Fact]
    public void Help_TipsButtonTogglesPages()
    {
        MainMenu();
        Click("image294");
        Click("button153");
        // Each click of button20 swaps between the tips container23 and label62.
        Click("button20");
        Assert.True(World.container23.enabled);
        Assert.False(World.label62.enabled);
        Click("button20");
        Assert.False(World.container23.enabled);
        Assert.True(World.label62.enabled);
    }

    [Fact]
    public void Garage_LockedCar_CannotLeave()
    {
        MainMenu();
        Click("button5");
        Click("image143");
        Assert.Equal(1, XML_DB.g_nCarSel);
        Assert.False(World.button30.enabled);

        // The disabled back button's handler is called directly. After a frame the garage is still
        // in state "9", so a locked car selection blocks leaving.
        World.button30_ClickUp(World.button30);
        Host.Frames(1);

        Assert.Equal("9", World.g_str_Menu_Cur);
        Assert.True(World.container15.enabled);
    }

    [Fact]
    public void QuitButton_EndsTheProgram()
    {
        MainMenu();
        Assert.False(Engine.QuitRequested);
        Click("image293");
        // button63 on the quit screen sets Engine.QuitRequested.
        Host.Click("button63");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void StoreLinks_OpenThisPlatformsUrl_AndNothingForAnUnknownPlatform()
    {
        MainMenu();
        // The URL list is cleared after boot so that only the store clicks count: button148 and
        // image38 together add two URLs, the first on play.google.com.
        Application.OpenedUrls.Clear();
        Host.Click("button148");
        Host.Click("image38");
        Assert.Equal(2, Application.OpenedUrls.Count);
        Assert.Contains("play.google.com", Application.OpenedUrls[0]);

        // Platform 7 is set in both fields; the same clicks, plus button6, then add nothing and
        // the count stays at 2.
        XML_DB.g_nSel_PlatformID = 7;
        World.g_n_PlatformID = 7;
        Host.Click("button148");
        Host.Click("button6");
        Host.Click("image38");
        Assert.Equal(2, Application.OpenedUrls.Count);
    }
}
