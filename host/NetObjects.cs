using System;
using System.Collections.Generic;
using System.Globalization;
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

    // The peers made with `peer add`, by name.
    public static readonly Dictionary<string, LoopbackPeer> peers = new Dictionary<string, LoopbackPeer>();
    // How many of each peer's received messages are printed.
    static readonly Dictionary<LoopbackPeer, int> printed = new Dictionary<LoopbackPeer, int>();

    const string PeerUsage = "usage: peer add|create|join|say|car|shot|trap|leave NAME ...";

    // Another player on the Photon stand-in: `peer add NAME`, `peer create NAME ROOM`, `peer join NAME ROOM`,
    // `peer say NAME A [B [C [D]]]` (a room message, NetMsg2, to all), the in-race messages
    // `peer car NAME SEAT X Y Z` (its car there, NetMsg_Car), `peer shot NAME SEAT TYPE X Y Z` (a shot of
    // its car from there, NetMsg_WeaponShot; type 100 is the helicopter) and `peer trap NAME TYPE X Y Z`
    // (NetMsg_Traps, to all), and `peer leave NAME`.
    static string Peer(string line)
    {
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length < 3) return PeerUsage;
        if (w[1] == "add")
        {
            peers[w[2]] = PhotonLoopback.AddPeer(w[2]);
            return "";
        }
        if (!peers.TryGetValue(w[2], out LoopbackPeer peer)) return "no peer " + w[2];
        if (peer.room == null && w[1] != "create" && w[1] != "join" && w[1] != "leave") return "peer " + w[2] + " is in no room";
        string[] a = new string[4];
        for (int i = 0; i < 4; i++) a[i] = w.Length > 3 + i ? w[3 + i] : "";
        switch (w[1])
        {
            case "create": return peer.CreateRoom(a[0]) ? "" : "peer could not create " + a[0];
            case "join": return peer.JoinRoom(a[0]) ? "" : "peer could not join " + a[0];
            case "say":
                peer.RPC("NetMsg2", PhotonTargets.All, "_" + peer.ID + "_", a[0], a[1], a[2], a[3]);
                return "";
            case "car":
            case "shot":
            case "trap":
                return InRace(peer, w) ? "" : PeerUsage;
            case "leave":
                PhotonLoopback.RemovePeer(peer);
                peers.Remove(w[2]);
                return "";
        }
        return PeerUsage;
    }

    // A peer's in-race message from its typed numbers: whole numbers first, the position last.
    static bool InRace(LoopbackPeer peer, string[] w)
    {
        int whole = w[1] == "shot" ? 2 : 1;
        if (w.Length != 3 + whole + 3) return false;
        int[] n = new int[whole];
        float[] xyz = new float[3];
        for (int i = 0; i < whole; i++)
            if (!int.TryParse(w[3 + i], out n[i])) return false;
        for (int i = 0; i < 3; i++)
            if (!float.TryParse(w[3 + whole + i], NumberStyles.Float, CultureInfo.InvariantCulture, out xyz[i])) return false;
        Vector3 pos = new Vector3(xyz[0], xyz[1], xyz[2]);
        string id = "_" + peer.ID + "_";
        if (w[1] == "car")
            peer.RPC("NetMsg_Car", PhotonTargets.Others, n[0], 0f, 0f, 0f, 0f, 1, Vector3.zero, id, n[0], pos,
                Vector3.forward, Quaternion.identity, 1f, 0f, 60f, 0f, 0);
        else if (w[1] == "shot")
            peer.RPC("NetMsg_WeaponShot", PhotonTargets.Others, id, n[0], n[1], pos, Quaternion.identity, 0, 0, 0);
        else
            peer.RPC("NetMsg_Traps", PhotonTargets.All, n[0], pos, Quaternion.identity);
        return true;
    }

    // One short line for each message a peer received since the last call.
    static partial void PrintPeerMessages()
    {
        foreach (LoopbackPeer peer in peers.Values)
        {
            printed.TryGetValue(peer, out int done);
            for (int i = done; i < peer.received.Count; i++)
            {
                object[] a = peer.received[i].args;
                string what;
                switch (peer.received[i].method)
                {
                    case "NetMsg2": what = (a[1] + " " + a[2] + " " + a[3] + " " + a[4]).Trim(); break;
                    case "NetMsg_Car": what = "car seat " + a[8] + " at " + a[9]; break;
                    case "NetMsg_WeaponShot": what = "shot seat " + a[1] + " type " + a[2]; break;
                    case "NetMsg_Traps": what = "trap " + a[0] + " at " + a[1]; break;
                    default: what = peer.received[i].method; break;
                }
                Say(peer.name + " got " + what);
            }
            printed[peer] = peer.received.Count;
        }
    }
}
