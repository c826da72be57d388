using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;
using static TestBoot;

// The multiplayer modes from the world menu through the lobby (iGUICode_pelsalia),
// a race and back. The other players are peers of the loopback server, which also stands in for the
// local link of modes 15 and 20.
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

    // The lobby of a mode (image324 online, button112 and button138 the local links), connected.
    static void Lobby(string mode)
    {
        Menu();
        Click(mode, 3);
    }

    // Our room (we host) with Bob seated and both ready: started, the race's first frames.
    static LoopbackPeer Race(string mode = "image324")
    {
        Lobby(mode);
        Assert.Equal("", Host.Text("textfield1", "AnnsRoom"));
        Click("button1", 3);
        Host.Execute("peer add Bob");
        Host.Execute("peer join Bob AnnsRoom");
        Host.Frames(2);
        LoopbackPeer bob = Host.peers["Bob"];
        Say(bob, "021", "_2_", "Bob", "1_0");
        Start(bob);
        return bob;
    }

    // Ready, Bob ready (after his "036" when back from a race), our start: "038", the race level.
    static void Start(LoopbackPeer bob)
    {
        Click("button5", 2);
        Say(bob, "036");
        Say(bob, "035", "_2_", "2", BobEquip);
        Host.Frames(2);
        Click("button7", 25);
        Assert.Equal("World", Application.loadedLevelName);
        Host.Frames(15);
        Assert.Equal("Race_01", Application.loadedLevelName);
    }

    static string[] Got(LoopbackPeer peer, string code, int arg)
    {
        return TestBoot.Got(peer, code).Select(r => (string)r.args[arg]).ToArray();
    }

    static CarAI_CKIT Car(int seat)
    {
        return NetCoreWork.g_lis_RoomMemeber[seat].g_scp_RCar2;
    }

    static string Text(string name)
    {
        return Host.Element(name).label.text;
    }

    [Fact]
    public void EnterModes_15_20_25_ShowLobby_HideWorld_ResetNet_BluetoothLockMakesLocalButtonPassive()
    {
        Menu();
        foreach (var m in new[] { ("button112", 15), ("button138", 20), ("image324", 25) })
        {
            NetCoreWork.g_n_ChatRoomSeqID = 3;
            Assert.Equal("", Host.Click(m.Item1));
            Host.Frames(2);
            Assert.Equal(m.Item2, XML_DB.g_GV_GameMode);
            Assert.True(iGUICode_pelsalia.root2.enabled && iGUICode_pelsalia.container1.enabled);
            Assert.False(iGUICode_World.root1.enabled);
            Assert.Equal(-1, NetCoreWork.g_n_ChatRoomSeqID);
            Click("button3");
            Assert.True(iGUICode_World.root1.enabled);
            Assert.False(iGUICode_pelsalia.root2.enabled);
        }
        NetCoreWork.g_b_BToothLock = true;
        Host.Frames(1);
        Assert.StartsWith("click did not reach", Host.Click("button112"));
        Assert.Equal(25, XML_DB.g_GV_GameMode);
        Assert.Empty(Engine.Errors);
    }

    // As host: the list shows a peer's room; our room seats Bob; chat both ways; start only when all
    // are ready on an unlocked track, with the track to the others and "038" to all.
    [Fact]
    public void Lobby_ListsRooms_CreateSeatsChatsAndStartsWhenAllReady()
    {
        Lobby("image324");
        Host.Execute("peer add Cat");
        Host.Execute("peer create Cat CatsRoom");
        Host.Frames(2);
        Assert.Equal("1/6  CatsRoom\n", Text("label1"));
        Assert.Equal("ACARHD", ((iGUITextfield)Host.Element("textfield1")).value);
        Host.Text("textfield1", "AnnsRoom");
        Click("button1", 3);
        Assert.True(iGUICode_pelsalia.container3.enabled);
        Assert.False(iGUICode_pelsalia.container1.enabled);

        Host.Execute("peer add Bob");
        Host.Execute("peer join Bob AnnsRoom");
        Host.Frames(2);
        LoopbackPeer bob = Host.peers["Bob"];
        Say(bob, "021", "_2_", "Bob", "1_0");
        Say(bob, "000", "", "Bob", "hello");
        Host.Frames(2);
        Assert.Matches(@"^1\. Player  \w+  Host\n2\. Bob  \w+\n$", Text("label2"));
        Host.Text("textfield2", "hi Bob");
        Click("button4");
        Assert.Equal(new[] { "hi Bob" }, Got(bob, "000", 4));
        Assert.Equal("Bob: hello\nPlayer: hi Bob\n", Text("label3"));

        Click("button5", 2);
        Assert.Contains("Player  Rover  Ready  Host", Text("label2"));
        Assert.StartsWith("click did not reach button7: passive", Host.Click("button7"));
        Say(bob, "035", "_2_", "2", BobEquip);
        XML_DB.g_nTrackSel = 1;
        Host.Frames(2);
        Assert.StartsWith("click did not reach button7: passive", Host.Click("button7"));
        XML_DB.g_nTrackSel = 0;
        NetCoreWork.g_b_ReqUpdate = true;
        Host.Frames(1);
        Click("button7", 40);
        Assert.Equal("0", Got(bob, "030", 2).Last());
        Assert.Single(Got(bob, "038", 1));
        Assert.Equal("Race_01", Application.loadedLevelName);
        Assert.Empty(Engine.Errors);
    }

    // In the race: one car per member from its equipment; a peer's car message moves its car, its
    // shot of type 100 sends a helicopter.
    [Fact]
    public void Race_OneCarPerMemberFromEquip_PeersCarMovedByItsMessages_ItsShot100SendsAHelicopter()
    {
        Race();
        Assert.Equal(2, Engine.Behaviours().OfType<CarAI_CKIT>().Count());
        Assert.True(Car(0).g_bPlayerControl);
        Assert.Equal(XML_DB.g_nCarSel, Car(0).g_n_Car_Sel);
        CarAI_CKIT remote = Car(1);
        Assert.False(remote.g_bPlayerControl);
        Assert.Equal(2, remote.g_n_Car_Sel);
        Assert.Equal(3, remote.g_n_CS1_Engine);

        Host.Frames(250);
        Vector3 far = remote.transform.position + new Vector3(40, 0, 0);
        Host.Execute("peer car Bob 1 " + far.x + " " + far.y + " " + far.z);
        Host.Frames(1);
        Assert.True(Vector3.Distance(far, remote.transform.position) < 39f);

        Vector3 at = remote.transform.position;
        Host.Execute("peer shot Bob 1 100 " + at.x + " " + at.y + " " + at.z);
        Host.Frames(1);
        Assert.Single(GameObject.FindGameObjectsWithTag("Heli"));
        Assert.Empty(Engine.Errors);
    }

    // Joining a peer's room: its countdown starts our car; its leaving mid-race brings the
    // server-down notice, whose button leads back to the menu.
    [Fact]
    public void JoinPeersRoom_ItsCountdownStartsOurCar_ItsLeavingShowsServerDown_EnteringAgainListsRooms()
    {
        Lobby("image324");
        Host.Execute("peer add Cat");
        Host.Execute("peer create Cat CatsRoom");
        Host.Text("textfield1", "CatsRoom");
        Click("button2", 2);
        LoopbackPeer cat = Host.peers["Cat"];
        Say(cat, "011", NetCoreWork.g_str_PlayerID, "", "1");
        Say(cat, "021", "_1_", "Cat", "0_1");
        Say(cat, "030", "0", "1");
        Host.Frames(2);
        Assert.True(iGUICode_pelsalia.container3.enabled);
        Assert.False(Host.Element("button7").enabled);
        Click("button5", 2);
        Say(cat, "035", "_1_", "0", BobEquip);
        Say(cat, "038");
        Host.Frames(40);
        Assert.Equal("Race_01", Application.loadedLevelName);

        Say(cat, "60", "3");
        Host.Frames(1);
        Assert.Equal("CoutDown_3", ((iGUIImage)Host.Element("image11")).image.name);
        Assert.True(Car(1).rigidbody.isKinematic);
        Say(cat, "60", "0");
        Host.Frames(1);
        Assert.False(Car(1).rigidbody.isKinematic);
        Assert.Empty(Got(cat, "60", 2));

        int played = XML_DB.g_n_Online_Total;
        Host.Execute("peer leave Cat");
        Host.Frames(2);
        Assert.True(Host.Element("container6").enabled);
        Assert.Equal(played - 1, XML_DB.g_n_Online_Total);
        Click("button21", 11);
        Assert.Equal("World", Application.loadedLevelName);

        // Entering again: the room list, out of Cat's room, and a room of our own at once.
        Host.Frames(200);
        Click("button144", 1);
        Click("image324", 3);
        Assert.True(iGUICode_pelsalia.container1.enabled);
        Assert.False(iGUICode_pelsalia.container3.enabled);
        Host.Text("textfield1", "E");
        Click("button1", 3);
        Assert.EndsWith("Host\n", Text("label2"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Countdown_HostSends_5_3_2_1_0_8_ItsCarsStart()
    {
        LoopbackPeer bob = Race();
        Host.Frames(330);

        Assert.Equal(new[] { "5", "3", "2", "1", "0", "8" }, Got(bob, "60", 2));
        Assert.Equal(18, NetCoreWork.g_n_CountDown);
        Assert.False(Car(0).rigidbody.isKinematic || Car(1).rigidbody.isKinematic);
        Assert.False(Host.Element("image12").enabled);
        Assert.True(CreateTraps.g_b_Allow);
        Assert.Equal(1, PhotonWork.g_n_BattleStart);
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(900, 1, 500 / 4)]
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
        Assert.Equal(rank.ToString(), Text("label6"));
        Assert.Equal(money + prize, (int)XML_DB.g_obs_nMoney);
        Assert.Equal(won + 2 - rank, XML_DB.g_n_Online_Win);
        Assert.Equal(lost + rank - 1, XML_DB.g_n_Online_Lose);
        Assert.Equal(score + prize, XML_DB.g_nRec_Acc_Score_Online);
        Assert.Equal(prize, NetCoreWork.g_Result_Score_Got);
        Assert.Equal(new[] { (rank - 1).ToString() }, Got(bob, "110", 2));
        Assert.Equal(prize.ToString(), Got(bob, "110", 3).Single());
        Assert.Empty(Engine.Errors);
    }

    // The result, the score entry once, the room again; a race quit from pause sends "100" and comes
    // back to the room too; the lobby's back button leads to the world menu's multiplayer screen.
    [Fact]
    public void Back_FromResult_ScoreEntryOnce_ThenRoom_FromPause_Sends100_RoomAgain_ThenWorldMenu()
    {
        LoopbackPeer bob = Race();
        Host.Frames(250);
        Car(0).g_Race_fAccDistance = 900;
        Car(0).g_bRun = false;
        Host.Frames(10);
        int prize = NetCoreWork.g_Result_Score_Got;
        Click("button3", 200);

        Assert.Equal("World", Application.loadedLevelName);
        Assert.Equal("7.3.1", World.g_str_Menu_Cur);
        Assert.True(World.container19.enabled);
        Assert.Equal(prize.ToString(), World.label2.label.text);
        Assert.Equal(0, NetCoreWork.g_Result_Score_Got);
        int stats = Got(bob, "025", 2).Length;

        Click("image188", 2);
        Assert.False(World.container19.enabled);
        Assert.Equal(1, NetCoreWork.g_n_Stage);
        Assert.True(iGUICode_pelsalia.root2.enabled && iGUICode_pelsalia.container3.enabled);
        Assert.False(iGUICode_World.root1.enabled);
        Assert.Equal("Ready", Text("button5"));
        Assert.Equal(stats + 1, Got(bob, "025", 2).Length);

        Start(bob);
        Host.Frames(100);
        int quits = Got(bob, "100", 0).Length;
        Click("image5");
        Click("button15", 200);
        Assert.Equal(quits + 1, Got(bob, "100", 0).Length);
        Assert.Equal("World", Application.loadedLevelName);
        Assert.True(iGUICode_pelsalia.root2.enabled && iGUICode_pelsalia.container3.enabled);
        Assert.Equal(stats + 2, Got(bob, "025", 2).Length);

        Click("button3");
        Assert.Null(PhotonNetwork.room);
        Assert.False(iGUICode_pelsalia.root2.enabled);
        Assert.True(iGUICode_World.root1.enabled && World.container6.enabled);
        Assert.Empty(Engine.Errors);
    }

    // Mode 15 runs over the link's stand-in the same way: two players race.
    [Fact]
    public void Mode15_TwoPlayers_RaceOverTheLink()
    {
        LoopbackPeer bob = Race("button112");
        Assert.Equal(15, XML_DB.g_GV_GameMode);
        Assert.Single(Got(bob, "038", 1));
        Assert.Equal(2, Engine.Behaviours().OfType<CarAI_CKIT>().Count());
        Assert.Equal(1, NetCoreWork.g_lis_RoomMemeber[0].nHost);
        Assert.Empty(Engine.Errors);
    }
}
