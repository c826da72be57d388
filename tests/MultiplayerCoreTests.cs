using UnityEngine;
using Xunit;

// Issue 5: online play through the game's PhotonCore, PhotonWork and NetCoreWork as level 1 holds
// them, with other players as peers of the loopback Photon server.
public class MultiplayerCoreTests
{
    // Level 1 with the network objects, in mode 25 as the lobby enters it, offline.
    static void Boot()
    {
        TestBoot.Boot();
        PhotonLoopback.Reset();
        PhotonCore.g_n_PhotonInit = 0;
        PhotonCore.g_str_Msg0 = string.Empty;
        NetCoreWork.g_str_PlayerID = string.Empty;
        Host.Execute("level 1");
        XML_DB.g_GV_GameMode = 25;
        NetCoreWork.Reset();
    }

    // Connected, in a room of our own: we are its host in seat 0.
    static void BootAsHost()
    {
        Boot();
        PhotonCore.Init();
        Host.Frames(1);
        PhotonCore.CreateRoom("Ann's room");
        Host.Frames(1);
    }

    static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }

    [Fact]
    public void Init_Connects_ListsRooms_JoinsAnothersRoom_MissingRoomChangesNothing()
    {
        Boot();
        LoopbackPeer bob = PhotonLoopback.AddPeer("Bob");
        bob.CreateRoom("Bob's room");

        PhotonCore.Init();
        Host.Frames(2);
        PhotonCore.Init();
        Host.Frames(1);

        Assert.True(PhotonNetwork.connected);
        Assert.Equal(1, PhotonCore.g_n_PhotonInit);
        Assert.Equal(1, Count(PhotonCore.g_str_Msg0, "OnConnectedToPhoton"));
        Assert.Equal("1/6  Bob's room\n", PhotonCore.g_str_Msg2);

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
        NetCoreWork.RoomMember me = NetCoreWork.g_lis_RoomMemeber[0];
        Assert.True(me.bUse);
        Assert.Equal("_1_", me.strUID);
        Assert.Equal(1, me.nHost);
        Assert.Equal(XML_DB.g_Rec_Name, me.strName);
        Assert.Equal(6, NetCoreWork.g_lis_RoomMemeber.Count);
        Assert.True(PhotonLoopback.AddPeer("Bob").JoinRoom("Ann's room"));
        Assert.Empty(Engine.Errors);
    }
}
