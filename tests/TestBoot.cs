using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Boots the game through the host with a fresh, empty save folder. Every Boot is a new run of the
// program: the static fields of the game and of the service stand-ins get back the values they had
// before the first Boot (a process keeps statics, a new run of the program doesn't).
public static class TestBoot
{
    static Dictionary<FieldInfo, object> firstValues;

    public static void Boot()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_SAVE_DIR", dir);
        Environment.SetEnvironmentVariable("GAME_FB_USER", null);
        RestoreStatics(null);
        Engine.Quiet = true;
        Host.Boot();
    }

    // Boots again on the same save folder, as a second start of the program; the servers (the game's
    // own and Photon's) are other machines and keep what they hold.
    public static void NewRun()
    {
        RestoreStatics(new[] { typeof(GameServer), typeof(PhotonLoopback) });
        Engine.Quiet = true;
        Host.Boot();
    }

    // What the program prints while a runs (the engine's lines, as the host shows them).
    public static string Printed(Action a)
    {
        StringWriter w = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(w);
        Engine.Quiet = false;
        try { a(); }
        finally { Console.SetOut(console); Engine.Quiet = true; }
        return w.ToString();
    }

    // Loads a level as the game's code does, then runs its first frame.
    public static void Load(int level) { Application.LoadLevel(level); Host.Frames(1); }
    public static void Load(string scene) { Application.LoadLevel(scene); Host.Frames(1); }

    public static iGUICode_World World { get { return iGUICode_World.getInstance(); } }

    // A field of the world menu by name (public or not).
    public static T Field<T>(string name)
    {
        return (T)typeof(iGUICode_World).GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(World);
    }

    public static string S(int n) { return XML_DB.g_lis_BaseValue_S[n].sValue; }

    // A second run on a save whose daily reward is taken (no reward popup), with what set changes
    // saved in it too: the main menu ("1").
    public static void MainMenu(Action set = null)
    {
        Boot();
        Host.Frames(290);
        XML_DB.g_nLastTime_DailyReward = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        if (set != null) set();
        XML_DB.Q_DataSave();
        NewRunToMenu();
    }

    // A new run on the same save, past the world menu's start-up frames, back at the main menu.
    public static void NewRunToMenu()
    {
        NewRun();
        Host.Frames(290);
        Assert.Equal("1", World.g_str_Menu_Cur);
    }

    // A click that reaches its element, then frames run.
    public static void Click(string name, int frames = 1)
    {
        Assert.Equal("", Host.Click(name));
        Host.Frames(frames);
    }

    // A room message from a peer's game (PhotonWork.Send with gate 0).
    public static void Say(LoopbackPeer peer, string a, string b = "", string c = "", string d = "")
    {
        peer.RPC("NetMsg2", PhotonTargets.All, "_" + peer.ID + "_", a, b, c, d);
    }

    // The room messages a peer received from us, by code.
    public static LoopbackRpc[] Got(LoopbackPeer peer, string code)
    {
        return peer.received.Where(r => r.method == "NetMsg2" && r.senderID == PhotonNetwork.player.ID
            && (string)r.args[1] == code).ToArray();
    }

    // Cat's room (Cat hosts, seat 0), joined by this player, whom Cat seats in seat 1 (sent, not yet
    // received: the caller runs the frame).
    public static LoopbackPeer JoinCatsRoom()
    {
        LoopbackPeer cat = PhotonLoopback.AddPeer("Cat");
        cat.CreateRoom("Cat's room");
        PhotonCore.Init();
        Host.Frames(1);
        PhotonCore.JoinRoom("Cat's room");
        Host.Frames(1);
        Say(cat, "011", NetCoreWork.g_str_PlayerID, "", "1");
        Say(cat, "021", "_1_", "Cat", "0_1");
        return cat;
    }

    static void RestoreStatics(Type[] keep)
    {
        const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        if (firstValues == null)
        {
            firstValues = new Dictionary<FieldInfo, object>();
            foreach (Assembly a in new[] { typeof(XML_DB).Assembly, typeof(ES2).Assembly })
                foreach (Type t in a.GetTypes())
                {
                    if (t.IsGenericTypeDefinition || t.Namespace == "UnityEngine" || t.Namespace == "iGUI") continue;
                    foreach (FieldInfo f in t.GetFields(statics))
                        if (!f.IsLiteral) firstValues[f] = Copy(f.GetValue(null));
                }
        }
        foreach (KeyValuePair<FieldInfo, object> f in firstValues)
        {
            if (keep != null && Array.IndexOf(keep, f.Key.DeclaringType) >= 0) continue;
            if (!f.Key.IsInitOnly) f.Key.SetValue(null, Copy(f.Value));
            else if (f.Key.GetValue(null) is Array array) Array.Copy((Array)f.Value, array, array.Length);
            else if (f.Key.GetValue(null) is IDictionary map)
            {
                map.Clear();
                foreach (DictionaryEntry item in (IDictionary)f.Value) map.Add(item.Key, item.Value);
            }
            else if (f.Key.GetValue(null) is IEnumerable set && f.Value.GetType().IsGenericType)
            {
                set.GetType().GetMethod("Clear").Invoke(set, null);
                foreach (object item in (IEnumerable)f.Value) set.GetType().GetMethod("Add").Invoke(set, new[] { item });
            }
        }
    }

    // Collections are copied, so that what a run adds to them is not kept in the first values.
    static object Copy(object value)
    {
        if (value is Array array) return array.Clone();
        if (value is IEnumerable && value.GetType().Namespace == "System.Collections.Generic")
            return Activator.CreateInstance(value.GetType(), value);
        return value;
    }
}
