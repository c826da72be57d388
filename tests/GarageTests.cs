using System;
using iGUI;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class GarageTests
{
    readonly ITestOutputHelper o;
    public GarageTests(ITestOutputHelper o) { this.o = o; }
    static iGUICode_World World { get { return iGUICode_World.getInstance(); } }

    static void Garage()
    {
        TestBoot.Boot();
        Host.Frames(200);
        XML_DB.g_nLastTime_DailyReward = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        XML_DB.Q_DataSave();
        TestBoot.NewRun();
        Host.Frames(200);
        Assert.Equal("", Host.Click("button5"));
        Host.Frames(1);
    }

    [Fact]
    public void Probe()
    {
        Garage();
        o.WriteLine(Host.Show());
        o.WriteLine("money " + (int)XML_DB.g_obs_nMoney + " adv " + (int)XML_DB.g_obs_Now_nAdvClick + " eng " + XML_DB.lis_CarData[1].nL_Engine);
        o.WriteLine("next " + Host.Click("image143")); Host.Frames(1);
        o.WriteLine(Host.Show());
        o.WriteLine("b66 " + World.button66.enabled + World.button66.passive + " b67 " + World.button67.enabled + World.button67.passive);
        o.WriteLine("buy " + Host.Click("button66")); Host.Frames(1);
        o.WriteLine("money " + (int)XML_DB.g_obs_nMoney + " lock " + XML_DB.lis_CarData[1].nLock);
        o.WriteLine(Host.Show());
        foreach (var e in Engine.Errors) o.WriteLine(e.ToString());
    }
}
