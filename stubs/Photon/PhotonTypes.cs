// Stands in for the Photon Unity Networking (PUN classic) types the game's scripts use: the
// Photon.MonoBehaviour base class, the [PunRPC] attribute, players, rooms, targets and the
// serialization parameters. The server behind them is PhotonLoopback (in-process).
using System;
using UnityEngine;

namespace Photon
{
    // Base class of the game's network behaviours; it adds nothing the scripts use.
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
    }
}

// Marks a method that a PhotonView may call as a remote procedure.
[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets
{
    All,
    Others
}

// Only named as a callback's parameter type.
public enum DisconnectCause
{
}

// A player in a room. ID is the actor number in the room (-1 while in no room).
public class PhotonPlayer
{
    public int ID;
    public string name;

    public PhotonPlayer(int id, string name)
    {
        ID = id;
        this.name = name;
    }

    public override string ToString()
    {
        return "#" + ID.ToString("00") + " '" + name + "'";
    }
}

// A room as the lobby lists it.
public class RoomInfo
{
    public string name;
    public int playerCount;
    public int maxPlayers;
    public bool open;
    public bool visible;

    public override string ToString()
    {
        return "Room: '" + name + "' " + (visible ? "visible" : "hidden") + "," + (open ? "open" : "closed")
            + " " + maxPlayers + " players.";
    }
}

// The room the local player is in.
public class Room : RoomInfo
{
}

public class TypedLobby
{
    public string name = string.Empty;

    public override string ToString()
    {
        return "lobby '" + name + "'[Default]";
    }
}

// Serialization parameters of OnPhotonSerializeView (no object is serialized here).
public class PhotonStream
{
}

public class PhotonMessageInfo
{
}
