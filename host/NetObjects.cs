using System;
using System.Collections.Generic;
using UnityEngine;

// The network objects of the world and race levels, as the scenes had them: PhotonCore on an object
// of its own (it keeps itself across level loads, so it is added once), and PhotonWork with its
// PhotonView on another.
public static partial class Host
{
    static partial void AddNetObjects()
    {
        if (GameObject.Find("PhotonCore") == null)
        {
            new GameObject("PhotonCore").AddComponent<PhotonCore>();
        }
        GameObject work = new GameObject("PhotonWork");
        work.AddComponent<PhotonView>();
        work.AddComponent<PhotonWork>();
    }

    static readonly Dictionary<string, LoopbackPeer> peers = new Dictionary<string, LoopbackPeer>();

    // Another player on the Photon stand-in: `peer add NAME`, `peer create NAME ROOM`, `peer join NAME ROOM`,
    // `peer say NAME A [B [C [D]]]` (a room message, NetMsg2, to all) and `peer leave NAME`.
    static string Peer(string line)
    {
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length < 3) return "usage: peer add|create|join|say|leave NAME ...";
        if (w[1] == "add")
        {
            peers[w[2]] = PhotonLoopback.AddPeer(w[2]);
            return "";
        }
        if (!peers.TryGetValue(w[2], out LoopbackPeer peer)) return "no peer " + w[2];
        string[] a = new string[4];
        for (int i = 0; i < 4; i++) a[i] = w.Length > 3 + i ? w[3 + i] : "";
        switch (w[1])
        {
            case "create": return peer.CreateRoom(a[0]) ? "" : "peer could not create " + a[0];
            case "join": return peer.JoinRoom(a[0]) ? "" : "peer could not join " + a[0];
            case "say":
                peer.RPC("NetMsg2", PhotonTargets.All, "_" + peer.ID + "_", a[0], a[1], a[2], a[3]);
                return "";
            case "leave":
                PhotonLoopback.RemovePeer(peer);
                peers.Remove(w[2]);
                return "";
        }
        return "usage: peer add|create|join|say|leave NAME ...";
    }
}
