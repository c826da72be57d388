// Stands in for PUN classic's PhotonNetwork and PhotonView: the members the game's scripts use,
// served by the in-process loopback server PhotonLoopback.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public static class PhotonNetwork
{
    static readonly TypedLobby defaultLobby = new TypedLobby();

    // Connected to the server (in the lobby or in a room).
    public static bool connected
    {
        get { return PhotonLoopback.Connected; }
    }

    public static PhotonPlayer player
    {
        get { return PhotonLoopback.LocalPlayer; }
    }

    // The players of the local player's room, the local player included.
    public static PhotonPlayer[] playerList
    {
        get { return PhotonLoopback.LocalRoomPlayers(); }
    }

    public static Room room
    {
        get { return PhotonLoopback.LocalRoom(); }
    }

    public static TypedLobby lobby
    {
        get { return defaultLobby; }
    }

    public static string ServerAddress
    {
        get { return connected ? "loopback" : string.Empty; }
    }

    public static bool isMasterClient
    {
        get { return PhotonLoopback.IsMaster(PhotonLoopback.LocalPlayer); }
    }

    // The open, visible rooms while in the lobby; none in a room or offline.
    public static RoomInfo[] GetRoomList()
    {
        return PhotonLoopback.RoomList();
    }

    // Connects and joins the lobby: OnConnectedToPhoton, then OnJoinedLobby, on the next frame.
    public static bool ConnectUsingSettings(string gameVersion)
    {
        return PhotonLoopback.Connect();
    }

    // OnCreatedRoom and OnJoinedRoom on the next frame, or OnPhotonCreateRoomFailed when the name is taken.
    public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
    {
        return PhotonLoopback.LocalCreateRoom(roomName, isVisible, isOpen, maxPlayers);
    }

    // OnJoinedRoom on the next frame, or OnPhotonJoinRoomFailed when the room is missing, closed or full.
    public static bool JoinRoom(string roomName)
    {
        return PhotonLoopback.LocalJoinRoom(roomName);
    }

    // Out of the room, back in the lobby: OnLeftRoom on the next frame.
    public static bool LeaveRoom()
    {
        return PhotonLoopback.LocalLeaveRoom();
    }
}

public class PhotonView : Photon.MonoBehaviour
{
    // Calls the [PunRPC] method on the room's players: with All the sender runs it at once too.
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (!PhotonLoopback.InRoom)
        {
            Debug.LogError("PhotonView.RPC " + methodName + " failed: not in a room");
            return;
        }
        if (target == PhotonTargets.All)
        {
            Execute(methodName, parameters);
        }
        PhotonLoopback.SendToPeers(methodName, parameters);
    }

    // Runs a [PunRPC] method of that name on the components of this view's GameObject.
    internal void Execute(string methodName, object[] parameters)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        bool found = false;
        foreach (MonoBehaviour mb in gameObject.GetComponents<MonoBehaviour>())
        {
            foreach (MethodInfo m in mb.GetType().GetMethods(flags))
            {
                if (m.Name != methodName || m.GetCustomAttribute<PunRPC>() == null) continue;
                if (m.GetParameters().Length != parameters.Length) continue;
                found = true;
                try
                {
                    m.Invoke(mb, parameters);
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }
        if (!found) Debug.LogError("PhotonView has no method \"" + methodName + "\" marked with [PunRPC]");
    }
}
