/*
 * Drives PhotonCore, PhotonWork and NetCoreWork against PhotonLoopback, where LoopbackPeer objects
 * create and join rooms and exchange coded messages with the game. Say sends a peer's message and
 * Got reads what the game sent that peer. The results are checked on NetCoreWork's seat list
 * g_lis_RoomMemeber, whose six entries use bUse to mark a taken seat. Most network steps are
 * followed by a Host frame so the loopback delivers callbacks before the asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestBoot;

// Online play through the game's PhotonCore, PhotonWork and NetCoreWork as level 1 holds
// them, with other players as peers of the loopback Photon server.
public class MultiplayerCoreTests
{
    // Level 1 with the network objects, in mode 25 as the lobby enters it, offline.
    static void Boot()
    {
        TestBoot.Boot();
        TestBoot.Load(1);
        XML_DB.g_GV_GameMode = 25;
        // Reset clears the network state of an earlier test; a failed create still reads
        // ChatRoomSeqID -1 after it.
        NetCoreWork.Reset();
    }

    // Connected, in a room of our own: we are its host in seat 0.
    static void BootAsHost()
    {
        Boot();
        PhotonCore.Init();
        // Each frame lets the loopback deliver the connect and then the room-created callback.
        Host.Frames(1);
        PhotonCore.CreateRoom("Ann's room");
        Host.Frames(1);
    }

    // In our room with Bob, who has taken the seat we gave him (his game's "021").
    static LoopbackPeer BootWithBob()
    {
        BootAsHost();
        LoopbackPeer bob = PhotonLoopback.AddPeer("Bob");
        bob.JoinRoom("Ann's room");
        Host.Frames(1);
        // The host offers Bob a seat when he joins, and his reply names him and fills seat 1.
        Say(bob, "021", "_2_", "Bob", "1_0");
        Host.Frames(1);
        return bob;
    }

    static int Count(string text, string part)
    {
        // Splitting on a string counts non-overlapping matches: "aXbXa" split on "X" gives 3
        // parts, so 2.
        return text.Split(part).Length - 1;
    }

    [Fact]
    public void Init_Connects_ListsRooms_JoinsAnothersRoom_MissingRoomChangesNothing()
    {
        Boot();
        LoopbackPeer bob = PhotonLoopback.AddPeer("Bob");
        bob.CreateRoom("Bob's room");

        PhotonCore.Init();
        // A second Init after connecting must not reconnect: the counter stays 1 and the connect
        // callback is logged once.
        Host.Frames(2);
        PhotonCore.Init();
        Host.Frames(1);

        Assert.True(PhotonNetwork.connected);
        Assert.Equal(1, PhotonCore.g_n_PhotonInit);
        Assert.Equal(1, Count(PhotonCore.g_str_Msg0, "OnConnectedToPhoton"));
        // The room list shows players over maximum, two spaces and the name, one line per room.
        Assert.Equal("1/6  Bob's room\n", PhotonCore.g_str_Msg2);

        // Joining a missing room leaves no room, no player id and no connection flag.
        PhotonCore.JoinRoom("nobody's room");
        Host.Frames(1);
        Assert.Null(PhotonNetwork.room);
        Assert.Equal(string.Empty, NetCoreWork.g_str_PlayerID);
        Assert.Equal(0, NetCoreWork.g_n_Connect2Server);

        PhotonCore.JoinRoom("Bob's room");
        Host.Frames(1);
        Assert.Equal("_2_", NetCoreWork.g_str_PlayerID);
        Assert.Equal(1, NetCoreWork.g_n_Connect2Server);
        Assert.Equal(2, PhotonNetwork.playerList.Length);
        Assert.Equal(0, NetCoreWork.g_n_Server);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CreateRoom_MakesVisibleRoomOfSix_ThisPlayerHostInSeat0()
    {
        BootAsHost();

        Assert.Equal("Ann's room", PhotonNetwork.room.name);
        Assert.Equal(6, PhotonNetwork.room.maxPlayers);
        Assert.True(PhotonNetwork.room.visible && PhotonNetwork.room.open);
        Assert.Equal(1, NetCoreWork.g_n_Server);
        Assert.Equal(0, NetCoreWork.g_n_ChatRoomSeqID);
        // The creator takes seat 0 with UID _1_ and host flag 1; the other five seats are unused,
        // and the list still has 6 entries.
        NetCoreWork.RoomMember me = NetCoreWork.g_lis_RoomMemeber[0];
        Assert.True(me.bUse);
        Assert.Equal("_1_", me.strUID);
        Assert.Equal(1, me.nHost);
        Assert.Equal(XML_DB.g_Rec_Name, me.strName);
        Assert.Equal(6, NetCoreWork.g_lis_RoomMemeber.Count);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void NewMember_GetsSeat011_ThenNamesHostFlagStatisticsStatusAndCarFollow()
    {
        BootAsHost();
        LoopbackPeer bob = PhotonLoopback.AddPeer("Bob");
        bob.JoinRoom("Ann's room");
        Host.Frames(1);

        Assert.True(NetCoreWork.g_lis_RoomMemeber[1].bUse);
        // On the join the host sends Bob 011 with his UID _2_ and seat 1, then 021, 025, 50 and
        // 030 once each; the 40 messages are counted as a baseline.
        Assert.Equal(new object[] { "_1_", "011", "_2_", "", "1" }, Got(bob, "011").Single().args);
        Assert.Equal("0_1", Got(bob, "021").Single().args[4]);
        Assert.Single(Got(bob, "025"));
        Assert.Single(Got(bob, "50"));
        Assert.Single(Got(bob, "030"));
        int cars = Got(bob, "40").Length;

        // Bob's replies fill seat 1, with 021 giving his name and host flag 0, 025 his statistics
        // and 50 car 3; the host answers with one more 40.
        Say(bob, "021", "_2_", "Bob", "1_0");
        Say(bob, "025", "4_2_2_0_0_0");
        Say(bob, "50", "1", "3");
        Host.Frames(1);

        NetCoreWork.RoomMember m = NetCoreWork.g_lis_RoomMemeber[1];
        Assert.Equal("Bob", m.strName);
        Assert.Equal(0, m.nHost);
        Assert.Equal("4_2_2_0_0_0", m.strStatistics);
        Assert.Equal(0, m.nStatus);
        Assert.Equal(3, m.nSelCar);
        Assert.Equal(cars + 1, Got(bob, "40").Length);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Chat20NewestFirst_Track_ReadyUnready()
    {
        LoopbackPeer bob = BootWithBob();
        for (int i = 0; i <= 20; i++) Say(bob, "000", "", "Bob", "line " + i);
        // Track 1 with 3 laps is taken; the second 030 names track 99, which is ignored, while its
        // 2 laps are applied.
        Say(bob, "030", "1", "3");
        Say(bob, "030", "99", "2");
        Host.Frames(1);

        Assert.Equal(20, NetCoreWork.g_lis_ChatMsg.Count);
        Assert.Equal("line 20", NetCoreWork.g_lis_ChatMsg[0].strMsg);
        Assert.Equal("line 1", NetCoreWork.g_lis_ChatMsg[19].strMsg);
        Assert.Equal(1, NetCoreWork.g_n_Sel_Track);
        Assert.Equal(2, NetCoreWork.g_n_Laps);

        // At stage 2 our car set and Bob's 17-field equipment string are sent; after Bob's 036 our
        // seat has status 1 and his has 0.
        NetCoreWork.g_n_Stage = 2;
        NetCoreWork.Send2All_Car_Set();
        Say(bob, "035", "_2_", "0", "0_1_0_0_0_0_0_0_1_1_0_0_0_0_0_1_1");
        Say(bob, "036");
        Host.Frames(1);
        Assert.Equal(1, NetCoreWork.g_lis_RoomMemeber[0].nStatus);
        Assert.Equal(17, NetCoreWork.g_lis_RoomMemeber[0].strEquip.Split('_').Length);
        Assert.Equal(0, NetCoreWork.g_lis_RoomMemeber[1].nStatus);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void QuitResults_AndOutOfRangeSeatsIgnored()
    {
        LoopbackPeer bob = BootWithBob();
        // 100 sets g_n_OtherGameQuit to 2, and 110 gives Bob rank 0 and score 1500.
        Say(bob, "100");
        Say(bob, "110", "0", "1500");
        // Seats 6 and -1 are outside 0 to 5, so Cat gets no seat.
        Say(bob, "021", "_3_", "Cat", "6_0");
        Say(bob, "020", "_3_", "Cat", "-1");
        Host.Frames(1);
        // Our own 110 is applied to seat 0 at once, without a frame.
        NetCoreWork.Send(0, "110", "1", "900", "");

        Assert.Equal(2, NetCoreWork.g_n_OtherGameQuit);
        Assert.Equal(0, NetCoreWork.g_lis_RoomMemeber[1].nRank);
        Assert.Equal(1500, NetCoreWork.g_lis_RoomMemeber[1].nScore);
        Assert.Equal(1, NetCoreWork.g_lis_RoomMemeber[0].nRank);
        Assert.Equal(900, NetCoreWork.g_lis_RoomMemeber[0].nScore);
        Assert.DoesNotContain(NetCoreWork.g_lis_RoomMemeber, m => m.strName == "Cat");
        Assert.Equal(2, NetCoreWork.g_lis_RoomMemeber.Count(m => m.bUse));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void InRace_TrapsReachAll_WeaponShotPlacesSendersCar()
    {
        LoopbackPeer bob = BootWithBob();
        NetCoreWork.g_n_Stage = 2;
        NetCoreWork.Send2All_Car_Set();
        Say(bob, "035", "_2_", "0", "0_1_0_0_0_0_0_0_1_1_0_0_0_0_0_1_1");
        Host.Frames(1);
        PhotonWork.Send(0, "038", "", "", "");
        // 038 starts the race, and 40 frames let Bob's car and its CarAI_CKIT appear in seat 1.
        Host.Frames(40);
        GameObject car = NetCoreWork.g_lis_RoomMemeber[1].g_obj;
        CarAI_CKIT ai = NetCoreWork.g_lis_RoomMemeber[1].g_scp_RCar2;
        Assert.NotNull(ai);
        Host.Frames(1);

        Vector3 pos = new Vector3(10, 1, 20);
        Quaternion rot = Quaternion.Euler(0, 90, 0);
        // Sending traps also sets the local CreateTraps fields straight away and reaches Bob once.
        NetCoreWork.Send2O_Traps(2, pos, rot);
        Assert.Equal(2, CreateTraps.g_Net_nCreateType);
        Assert.Equal(pos, CreateTraps.g_Net_v3_Pos);
        Assert.Equal(rot, CreateTraps.g_Net_qua_Rot);
        Assert.Single(bob.received, r => r.method == "NetMsg_Traps");

        NetCoreWork.Send2O_WeaponShot(2, pos, rot, 0, 1, 0);
        // The shot Bob receives starts with our UID, 0 and type 2.
        Assert.Equal(new object[] { "_1_", 0, 2 }, bob.received.Single(r => r.method == "NetMsg_WeaponShot").args.Take(3));

        ai.g_nItem_Mine = 1;
        // Bob's shot moves his car to within 0.5 of the sent position and uses up the one mine he
        // holds.
        bob.RPC("NetMsg_WeaponShot", PhotonTargets.Others, "_2_", 1, 4, pos, rot, 0, 0, 0);
        Host.Frames(1);
        Assert.True(Vector3.Distance(pos, car.transform.position) < 0.5f);
        Assert.Equal(0, ai.g_nItem_Mine);
        Assert.NotNull(GameObject.Find("Mine(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LeavingPeerFreesSeat_StaleMemberDroppedWithin3s_HostLeavingSetsServerDown()
    {
        LoopbackPeer bob = BootWithBob();
        // Bob leaving frees seat 1, and ServerDown stays 0 since he was a guest.
        PhotonLoopback.RemovePeer(bob);
        Host.Frames(1);
        Assert.False(NetCoreWork.g_lis_RoomMemeber[1].bUse);
        Assert.Equal(0, NetCoreWork.g_n_ServerDown);

        // _9_ takes seat 1 without sending anything; after 91 frames its seat is freed while ours
        // stays.
        NetCoreWork.Member_Add("_9_");
        Assert.True(NetCoreWork.g_lis_RoomMemeber[1].bUse);
        Host.Frames(91);
        Assert.False(NetCoreWork.g_lis_RoomMemeber[1].bUse);
        Assert.True(NetCoreWork.g_lis_RoomMemeber[0].bUse);

        Boot();
        // In Cat's room we hold seat 1; when Cat leaves, seat 0 is freed and ServerDown becomes 1.
        LoopbackPeer cat = JoinCatsRoom();
        Host.Frames(1);
        Assert.Equal(1, NetCoreWork.g_n_ChatRoomSeqID);
        cat.LeaveRoom();
        Host.Frames(1);
        Assert.False(NetCoreWork.g_lis_RoomMemeber[0].bUse);
        Assert.Equal(1, NetCoreWork.g_n_ServerDown);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SixSeatsAtMost_RepeatedAddKeepsTheSeat()
    {
        BootAsHost();
        LoopbackPeer[] peers = new LoopbackPeer[5];
        for (int i = 0; i < 5; i++)
        {
            peers[i] = PhotonLoopback.AddPeer("P" + i);
            peers[i].JoinRoom("Ann's room");
        }
        Host.Frames(1);
        Assert.All(NetCoreWork.g_lis_RoomMemeber, m => Assert.True(m.bUse));

        // Peer 0 asking again keeps seat 1 and gets 011 with seat 1 once more, while _99_ finds no
        // free seat and is not added.
        Say(peers[0], "010", "_2_");
        NetCoreWork.Member_Add("_99_");
        Host.Frames(1);
        Assert.Equal("_2_", NetCoreWork.g_lis_RoomMemeber[1].strUID);
        Assert.Equal("1", Got(peers[0], "011").Last().args[4]);
        Assert.DoesNotContain(NetCoreWork.g_lis_RoomMemeber, m => m.strUID == "_99_");
        Assert.Equal(6, NetCoreWork.g_lis_RoomMemeber.Count);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CreateRoom_TakenName_Fails_NoSeat()
    {
        Boot();
        PhotonLoopback.AddPeer("Bob").CreateRoom("Bob's room");
        PhotonCore.Init();
        Host.Frames(1);
        // A taken name fails: there is no room, we are not the server, and the seat id stays -1.
        PhotonCore.CreateRoom("Bob's room");
        Host.Frames(1);
        Assert.Contains("OnPhotonCreateRoomFailed", PhotonCore.g_str_Msg0);
        Assert.Null(PhotonNetwork.room);
        Assert.Equal(0, NetCoreWork.g_n_Server);
        Assert.Equal(-1, NetCoreWork.g_n_ChatRoomSeqID);
        Assert.Empty(Engine.Errors);
    }
}
