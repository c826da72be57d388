// Stands in for the Photon Cloud server: an in-process loopback server holding the rooms, the
// players' ids and the peers (other players) that a test or the host adds. What the server sends
// to this client (operation results, players joining or leaving, peers' RPCs) arrives on the next
// frame, handled by the PhotonHandler object; callbacks go to every behaviour that declares them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PhotonLoopback
{
    class RoomState
    {
        public string name;
        public bool visible;
        public bool open;
        public int maxPlayers;
        public int nextActor = 1;
        public readonly List<PhotonPlayer> players = new List<PhotonPlayer>();   // join order; [0] is the master
        public readonly List<LoopbackPeer> peers = new List<LoopbackPeer>();
    }

    static readonly List<RoomState> rooms = new List<RoomState>();
    static readonly List<LoopbackPeer> allPeers = new List<LoopbackPeer>();
    static readonly List<Action> incoming = new List<Action>();
    static PhotonHandler handler;
    static int localState;          // 0 offline, 1 connecting, 2 connected
    static RoomState localRoom;
    static PhotonPlayer localPlayer = new PhotonPlayer(-1, string.Empty);

    // A peer connected to the server, in the lobby.
    public static LoopbackPeer AddPeer(string name)
    {
        LoopbackPeer peer = new LoopbackPeer(name);
        allPeers.Add(peer);
        return peer;
    }

    // The peer leaves its room and the server.
    public static void RemovePeer(LoopbackPeer peer)
    {
        peer.LeaveRoom();
        allPeers.Remove(peer);
    }

    internal static bool Connected { get { return localState == 2; } }
    internal static bool InRoom { get { return localRoom != null; } }
    internal static PhotonPlayer LocalPlayer { get { return localPlayer; } }

    internal static PhotonPlayer[] LocalRoomPlayers()
    {
        return localRoom != null ? localRoom.players.ToArray() : new PhotonPlayer[] { localPlayer };
    }

    internal static Room LocalRoom()
    {
        if (localRoom == null) return null;
        return new Room { name = localRoom.name, playerCount = localRoom.players.Count, maxPlayers = localRoom.maxPlayers, open = localRoom.open, visible = localRoom.visible };
    }

    internal static bool IsMaster(PhotonPlayer player)
    {
        foreach (RoomState r in rooms)
        {
            if (r.players.Count > 0 && r.players[0] == player) return true;
        }
        return false;
    }

    internal static RoomInfo[] RoomList()
    {
        List<RoomInfo> list = new List<RoomInfo>();
        if (localState != 2 || localRoom != null) return list.ToArray();
        foreach (RoomState r in rooms)
        {
            if (!r.visible || !r.open) continue;
            list.Add(new RoomInfo { name = r.name, playerCount = r.players.Count, maxPlayers = r.maxPlayers, open = r.open, visible = r.visible });
        }
        return list.ToArray();
    }

    internal static bool Connect()
    {
        if (localState != 0)
        {
            Debug.LogWarning("ConnectUsingSettings() failed: already connected or connecting");
            return false;
        }
        localState = 1;
        Arrive(() =>
        {
            localState = 2;
            Engine.SendMessageToAll("OnConnectedToPhoton");
            Engine.SendMessageToAll("OnJoinedLobby");
        });
        return true;
    }

    static bool ReadyForRoom(string operation)
    {
        if (localState == 2 && localRoom == null) return true;
        Debug.LogError(operation + " failed: client is not connected to the lobby or is in a room");
        return false;
    }

    internal static bool LocalCreateRoom(string name, bool visible, bool open, int maxPlayers)
    {
        if (!ReadyForRoom("CreateRoom")) return false;
        Arrive(() =>
        {
            if (Find(name) != null)
            {
                Engine.SendMessageToAll("OnPhotonCreateRoomFailed");
                return;
            }
            RoomState r = NewRoom(name, visible, open, maxPlayers);
            localPlayer.ID = r.nextActor++;
            r.players.Add(localPlayer);
            localRoom = r;
            Engine.SendMessageToAll("OnCreatedRoom");
            Engine.SendMessageToAll("OnJoinedRoom");
        });
        return true;
    }

    internal static bool LocalJoinRoom(string name)
    {
        if (!ReadyForRoom("JoinRoom")) return false;
        Arrive(() =>
        {
            RoomState r = Find(name);
            if (r == null || !r.open || r.players.Count >= r.maxPlayers)
            {
                Engine.SendMessageToAll("OnPhotonJoinRoomFailed");
                return;
            }
            localPlayer.ID = r.nextActor++;
            r.players.Add(localPlayer);
            localRoom = r;
            Engine.SendMessageToAll("OnJoinedRoom");
        });
        return true;
    }

    internal static bool LocalLeaveRoom()
    {
        if (localRoom == null)
        {
            Debug.LogError("LeaveRoom failed: not in a room");
            return false;
        }
        localRoom.players.Remove(localPlayer);
        if (localRoom.players.Count == 0) rooms.Remove(localRoom);
        localRoom = null;
        localPlayer.ID = -1;
        Arrive(() => Engine.SendMessageToAll("OnLeftRoom"));
        return true;
    }

    // An RPC of this client reaches every peer in its room.
    internal static void SendToPeers(string method, object[] args)
    {
        foreach (LoopbackPeer p in localRoom.peers)
        {
            p.received.Add(new LoopbackRpc(method, args, localPlayer.ID));
        }
    }

    static RoomState Find(string name)
    {
        foreach (RoomState r in rooms)
        {
            if (r.name == name) return r;
        }
        return null;
    }

    static RoomState NewRoom(string name, bool visible, bool open, int maxPlayers)
    {
        RoomState r = new RoomState { name = name, visible = visible, open = open, maxPlayers = maxPlayers };
        rooms.Add(r);
        return r;
    }

    internal static bool PeerCreateRoom(LoopbackPeer peer, string name, int maxPlayers)
    {
        if (peer.room != null || Find(name) != null) return false;
        NewRoom(name, true, true, maxPlayers);
        return PeerJoinRoom(peer, name);
    }

    internal static bool PeerJoinRoom(LoopbackPeer peer, string name)
    {
        RoomState r = Find(name);
        if (peer.room != null || r == null || !r.open || r.players.Count >= r.maxPlayers) return false;
        PhotonPlayer player = new PhotonPlayer(r.nextActor++, peer.name);
        peer.player = player;
        peer.room = r.name;
        r.players.Add(player);
        r.peers.Add(peer);
        if (r == localRoom) Arrive(() => Engine.SendMessageToAll("OnPhotonPlayerConnected", player));
        return true;
    }

    internal static void PeerLeaveRoom(LoopbackPeer peer)
    {
        RoomState r = Find(peer.room);
        PhotonPlayer player = peer.player;
        peer.room = null;
        peer.player = new PhotonPlayer(-1, peer.name);
        if (r == null) return;
        bool wasMaster = r.players.Count > 0 && r.players[0] == player;
        r.players.Remove(player);
        r.peers.Remove(peer);
        if (r.players.Count == 0)
        {
            rooms.Remove(r);
            return;
        }
        if (r != localRoom) return;
        PhotonPlayer master = r.players[0];
        Arrive(() =>
        {
            Engine.SendMessageToAll("OnPhotonPlayerDisconnected", player);
            if (wasMaster) Engine.SendMessageToAll("OnMasterClientSwitched", master);
        });
    }

    // A peer's RPC: to the other peers at once, to this client on the next frame.
    internal static void PeerRPC(LoopbackPeer peer, string method, PhotonTargets target, object[] args)
    {
        RoomState r = Find(peer.room);
        if (r == null) throw new InvalidOperationException("peer " + peer.name + " is in no room");
        int sender = peer.player.ID;
        foreach (LoopbackPeer p in r.peers)
        {
            if (p != peer || target == PhotonTargets.All) p.received.Add(new LoopbackRpc(method, args, sender));
        }
        if (r != localRoom) return;
        Arrive(() =>
        {
            if (localRoom != r) return;
            // Unlike PUN, which runs a received RPC only on the PhotonView with the sender's view
            // ID, this runs it on every PhotonView found among Engine.Behaviours().
            List<PhotonView> views = new List<PhotonView>();
            foreach (MonoBehaviour mb in Engine.Behaviours())
            {
                if (mb is PhotonView v) views.Add(v);
            }
            foreach (PhotonView v in views) v.Execute(method, args);
        });
    }

    // Queues what the server sends to this client; the handler object delivers it next frame.
    static void Arrive(Action message)
    {
        incoming.Add(message);
        if (handler == null)
        {
            // Unlike PUN, which creates its PhotonMono object as PhotonNetwork starts, this stub
            // creates it only when the first message is queued.
            GameObject go = new GameObject("PhotonMono");
            UnityEngine.Object.DontDestroyOnLoad(go);
            handler = go.AddComponent<PhotonHandler>();
        }
    }

    internal static void Dispatch(PhotonHandler from)
    {
        if (from != handler) return;
        List<Action> now = new List<Action>(incoming);
        incoming.Clear();
        foreach (Action a in now) a();
    }
}

// A player on another device: joins rooms and sends RPCs as a test or the host tells it.
public class LoopbackPeer
{
    public readonly string name;
    public PhotonPlayer player;
    public string room;
    // The RPCs that reached this peer, in order.
    public readonly List<LoopbackRpc> received = new List<LoopbackRpc>();

    internal LoopbackPeer(string name)
    {
        this.name = name;
        player = new PhotonPlayer(-1, name);
    }

    public int ID { get { return player.ID; } }

    public bool CreateRoom(string roomName, int maxPlayers = 6)
    {
        return PhotonLoopback.PeerCreateRoom(this, roomName, maxPlayers);
    }

    public bool JoinRoom(string roomName)
    {
        return PhotonLoopback.PeerJoinRoom(this, roomName);
    }

    public void LeaveRoom()
    {
        if (room != null) PhotonLoopback.PeerLeaveRoom(this);
    }

    public void RPC(string method, PhotonTargets target, params object[] args)
    {
        PhotonLoopback.PeerRPC(this, method, target, args);
    }
}

public class LoopbackRpc
{
    public readonly string method;
    public readonly object[] args;
    public readonly int senderID;

    public LoopbackRpc(string method, object[] args, int senderID)
    {
        this.method = method;
        this.args = args;
        this.senderID = senderID;
    }
}

// Services the connection each frame, as PUN's PhotonMono object does.
public class PhotonHandler : UnityEngine.MonoBehaviour
{
    void Update()
    {
        PhotonLoopback.Dispatch(this);
    }
}
