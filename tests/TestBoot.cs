using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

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

    // Boots, then loads a level of the test's own objects (built by build) and runs its first frame.
    public static void Level(Action build)
    {
        Boot();
        Engine.RegisterScene(-1, "TestLevel", build);
        Host.Execute("level TestLevel");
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
