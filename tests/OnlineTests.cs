using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;
using static TestBoot;

// Issue 13: the online modes from the world menu through a race and back. The lobby screen holds
// only statics, so its steps are made through PhotonCore, PhotonWork and NetCoreWork as it would
// make them; the other player is a peer of the loopback Photon server.
public class OnlineTests
{
    const string BobEquip = "2_1_3_0_0_0_0_0_1_1_0_0_0_0_0_1_1";

    // The main menu of a second run, its multiplayer buttons ("7") shown.
    static void Menu()
    {
        MainMenu();
        Assert.Equal("", Host.Click("button144"));
        Host.Frames(1);
    }

    // Our room (we host) with Bob seated, both cars set, track 1 chosen: "038" and the race loads.
    static LoopbackPeer Race()
    {
        Menu();
        Host.Click("button139");
        Host.Frames(1);
        PhotonCore.Init();
        Host.Frames(1);
        PhotonCore.CreateRoom("Ann's room");
        Host.Frames(1);
        LoopbackPeer bob = PhotonLoopback.AddPeer("Bob");
        bob.JoinRoom("Ann's room");
        Host.Frames(1);
        Say(bob, "021", "_2_", "Bob", "1_0");
        Host.Frames(1);
        Start(bob);
        return bob;
    }

    // The lobby's start: track 1, our car set, Bob's car set, "038"; the race level's first frames.
    static void Start(LoopbackPeer bob)
    {
        NetCoreWork.g_n_Sel_Track = 1;
        NetCoreWork.S2C_Track_Set();
        NetCoreWork.g_n_Stage = 2;
        NetCoreWork.Send2All_Car_Set();
        Say(bob, "035", "_2_", "2", BobEquip);
        Host.Frames(1);
        PhotonWork.Send(0, "038", "", "", "");
        Host.Frames(25);
        Assert.Equal("World", Application.loadedLevelName);
        Host.Frames(15);
    }

    static string[] Got(LoopbackPeer peer, string code, int arg)
    {
        return TestBoot.Got(peer, code).Select(r => (string)r.args[arg]).ToArray();
    }

    static CarAI_CKIT Car(int seat)
    {
        return NetCoreWork.g_lis_RoomMemeber[seat].g_scp_RCar2;
    }

    [Fact]
    public void EnterModes_15_20_25_ShowLobby_HideWorld_ResetNet_BluetoothLockMakesLocalButtonPassive()
    {
        Menu();
        foreach (var m in new[] { ("button112", 15), ("button138", 20), ("image324", 25) })
        {
            NetCoreWork.g_n_ChatRoomSeqID = 3;
            iGUICode_World.root1.setEnabled(true);
            iGUICode_pelsalia.root2.setEnabled(false);
            Assert.Equal("", Host.Click(m.Item1));
            Host.Frames(1);
            Assert.Equal(m.Item2, XML_DB.g_GV_GameMode);
            Assert.True(iGUICode_pelsalia.root2.enabled);
            Assert.False(iGUICode_World.root1.enabled);
            Assert.Equal("10", iGUICode_pelsalia.g_str_Menu_Cur);
            Assert.Equal(-1, NetCoreWork.g_n_ChatRoomSeqID);
        }
        NetCoreWork.g_b_BToothLock = true;
        Host.Frames(1);
        Assert.StartsWith("click did not reach", Host.Click("button112"));
        Assert.Equal(25, XML_DB.g_GV_GameMode);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Race_038LoadsTrack_OneCarPerMemberFromEquip_PeersCarIsRemoteMovedByItsRpcs()
    {
        LoopbackPeer bob = Race();

        Assert.Equal(XML_DB.g_lis_Scene[1].strLoadScene, Application.loadedLevelName);
        Assert.Equal(2, Engine.Behaviours().OfType<CarAI_CKIT>().Count());
        Assert.True(Car(0).g_bPlayerControl);
        Assert.Equal(XML_DB.g_nCarSel, Car(0).g_n_Car_Sel);
        CarAI_CKIT remote = Car(1);
        Assert.False(remote.g_bPlayerControl);
        Assert.Equal(2, remote.g_n_Car_Sel);
        Assert.Equal(3, remote.g_n_CS1_Engine);

        PhotonWork.g_n_BattleStart = 1;
        Vector3 far = remote.transform.position + new Vector3(40, 0, 0);
        object[] info = { 0, 0f, 0f, 0f, 0f, 2, Vector3.zero, "_2_", 1, far, Vector3.forward, Quaternion.identity, 1f, 0f, 60f, 0f, 0 };
        bob.RPC("NetMsg_Car", PhotonTargets.Others, info);
        Host.Frames(1);
        Assert.True(Vector3.Distance(far, remote.transform.position) < 39f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Countdown_HostSends_5_3_2_1_0_ItsCarsStart_AJoinedPlayerReactsToTheHosts()
    {
        LoopbackPeer bob = Race();
        Host.Frames(330);

        Assert.Equal(new[] { "5", "3", "2", "1", "0" }, Got(bob, "60", 2));
        Assert.Equal(10, NetCoreWork.g_n_CountDown);
        Assert.False(Car(0).rigidbody.isKinematic || Car(1).rigidbody.isKinematic);
        Assert.Equal(0f, Host.Element("image12").opacity);
        Assert.True(CreateTraps.g_b_Allow);
        Assert.Equal(1, PhotonWork.g_n_BattleStart);

        Menu();
        Host.Click("button139");
        Host.Frames(1);
        LoopbackPeer cat = JoinCatsRoom();
        Say(cat, "030", "0", "1");
        Host.Frames(1);
        NetCoreWork.g_n_Stage = 2;
        NetCoreWork.Send2All_Car_Set();
        Say(cat, "035", "_1_", "0", BobEquip);
        Say(cat, "038");
        Host.Frames(40);
        Say(cat, "60", "3");
        Host.Frames(1);
        Assert.Equal("CoutDown_3", ((iGUIImage)Host.Element("image11")).image.name);
        Assert.True(Car(0).rigidbody.isKinematic);
        Say(cat, "60", "0");
        Host.Frames(1);
        Assert.False(Car(0).rigidbody.isKinematic);
        Assert.Empty(Got(cat, "60", 2));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(900, 1, 550 / 4)]
    [InlineData(100, 2, 0)]
    public void Result_RankByDistance_PrizeByCarCount_WinLoseCounted_OnlineScoreKept_110Sent(float mine, int rank, int prize)
    {
        LoopbackPeer bob = Race();
        Host.Frames(250);
        int money = XML_DB.g_obs_nMoney, won = XML_DB.g_n_Online_Win, lost = XML_DB.g_n_Online_Lose;
        int score = XML_DB.g_nRec_Acc_Score_Online;
        Car(1).g_Race_fAccDistance = 500;
        Car(0).g_Race_fAccDistance = mine;
        Car(0).g_bRun = false;
        Host.Frames(10);

        Assert.True(Host.Element("container2").enabled && Host.Element("container5").enabled);
        Assert.Equal(rank.ToString(), Host.Element("label6").label.text);
        Assert.Equal(money + prize, (int)XML_DB.g_obs_nMoney);
        Assert.Equal(won + 2 - rank, XML_DB.g_n_Online_Win);
        Assert.Equal(lost + rank - 1, XML_DB.g_n_Online_Lose);
        Assert.Equal(score + prize, XML_DB.g_nRec_Acc_Score_Online);
        Assert.Equal(prize, NetCoreWork.g_Result_Score_Got);
        Assert.Equal(new[] { (rank - 1).ToString() }, Got(bob, "110", 2));
        Assert.Equal(prize.ToString(), Got(bob, "110", 3).Single());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Back_FromResult_ShowsResultAndScoreEntryOnce_ThenRoom_FromPause_Sends100_RoomAgain()
    {
        LoopbackPeer bob = Race();
        Host.Frames(250);
        Car(0).g_Race_fAccDistance = 900;
        Car(0).g_bRun = false;
        Host.Frames(10);
        int prize = NetCoreWork.g_Result_Score_Got;
        Assert.Equal("", Host.Click("button3"));
        Host.Frames(200);

        Assert.Equal("World", Application.loadedLevelName);
        Assert.Equal("7.3.1", World.g_str_Menu_Cur);
        Assert.True(World.container19.enabled);
        Assert.Equal(prize.ToString(), World.label2.label.text);
        Assert.Equal(0, NetCoreWork.g_Result_Score_Got);
        Assert.Equal(20, NetCoreWork.g_n_Stage);
        int stats = Got(bob, "025", 2).Length;

        Assert.Equal("", Host.Click("image188"));
        Host.Frames(2);
        Assert.False(World.container19.enabled);
        Assert.Equal(1, NetCoreWork.g_n_Stage);
        Assert.True(iGUICode_pelsalia.root2.enabled && iGUICode_pelsalia.container3.enabled);
        Assert.False(iGUICode_World.root1.enabled);
        Assert.Equal(stats + 1, Got(bob, "025", 2).Length);

        Say(bob, "036");
        Host.Frames(1);
        Start(bob);
        Host.Frames(100);
        Assert.Equal(XML_DB.g_lis_Scene[1].strLoadScene, Application.loadedLevelName);
        int quits = Got(bob, "100", 0).Length;
        Assert.Equal("", Host.Click("image5"));
        Assert.Equal("", Host.Click("button15"));
        Host.Frames(200);
        Assert.Equal(quits + 1, Got(bob, "100", 0).Length);
        Assert.Equal("World", Application.loadedLevelName);
        Assert.Equal(1, NetCoreWork.g_n_Stage);
        Assert.True(iGUICode_pelsalia.root2.enabled && iGUICode_pelsalia.container3.enabled);
        Assert.False(World.container19.enabled);
        Assert.Equal(stats + 2, Got(bob, "025", 2).Length);
        Assert.Empty(Engine.Errors);
    }
}
