using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using iGUI;

// The start: plays the part of the engine's scenes and the GUI asset's editor. It registers the levels,
// fills the iGUI fields of every iGUICode_* component and binds typed commands to their handlers.
public static partial class Host
{
    // One iGUI element the host made for a field of an iGUICode_* component.
    class Entry
    {
        public iGUIElement element;
        public Component owner;
        public FieldInfo field;
        public float opacity;
    }

    static readonly List<Entry> entries = new List<Entry>();

    // True after the `quit` command.
    public static bool QuitRequested { get; private set; }

    static partial void RegisterWorldLevel();
    static partial void RegisterRaceLevels();
    static partial void AddNetObjects();
    static partial void BuildWorldMenu(GameObject root);
    static partial void PrintPeerMessages();

    // Fresh world: level table, GUI filling, then level 0.
    public static void Boot()
    {
        foreach (Entry e in entries)
        {
            if (e.field.IsStatic) e.field.SetValue(null, null);
        }
        entries.Clear();
        QuitRequested = false;
        Engine.Reset();
        Engine.RegisterScene(0, "Welcome", BuildLevel0);
        RegisterWorldLevel();
        RegisterRaceLevels();
        Engine.BeforeAwake = FillGUI;
        Application.LoadLevel(0);
    }

    // The network objects (PhotonCore, PhotonWork): other level builders call this.
    public static void AddNet()
    {
        AddNetObjects();
    }

    static void Say(string line)
    {
        if (!Engine.Quiet) Console.WriteLine(line);
    }

    // After each frame, prints the opacity changes of live elements (the fades a player would see).
    static void RunFrames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.Frame();
            PrintPeerMessages();
            foreach (Entry e in entries)
            {
                if (!Live(e) || e.element.opacity == e.opacity) continue;
                e.opacity = e.element.opacity;
                Say(e.element.variableName + " opacity " + e.opacity.ToString("0.##", CultureInfo.InvariantCulture));
            }
        }
    }

    // Fills every null iGUI field (instance and static, base types too) of an iGUICode_* component.
    static void FillGUI(Component c)
    {
        Type type = c.GetType();
        if (!type.Name.StartsWith("iGUICode_")) return;
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public
            | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(all))
            {
                if (!typeof(iGUIElement).IsAssignableFrom(f.FieldType) || f.FieldType.IsAbstract) continue;
                if (f.GetValue(f.IsStatic ? null : c) != null)
                {
                    // A static element outlives its first owner: the newest instance owns it.
                    Entry old = f.IsStatic ? entries.Find(x => x.field == f) : null;
                    if (old != null && !Live(old)) old.owner = c;
                    continue;
                }
                iGUIElement element = (iGUIElement)Activator.CreateInstance(f.FieldType);
                element.variableName = f.Name;
                f.SetValue(f.IsStatic ? null : c, element);
                entries.Add(new Entry { element = element, owner = c, field = f, opacity = element.opacity });
            }
        }
    }

    static bool Live(Entry e)
    {
        return e.owner != null;
    }

    // The screens' element trees, as the scenes held them (host/*.Tree.cs): per iGUICode_* type, each
    // element's container. An element that no line names sits in the screen's root (the first line's).
    static readonly Dictionary<Type, Dictionary<string, string>> trees = new Dictionary<Type, Dictionary<string, string>>();

    // Lines "PARENT: CHILD CHILD ..." for one screen.
    static void Tree(Type screen, params string[] lines)
    {
        Dictionary<string, string> parents = new Dictionary<string, string>();
        foreach (string line in lines)
        {
            string[] w = line.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (parents.Count == 0) parents[""] = w[0];
            for (int i = 1; i < w.Length; i++) parents[w[i]] = w[0];
        }
        trees[screen] = parents;
    }

    // The live element that holds e on its screen; null for a root or a screen with no tree.
    static Entry Container(Entry e)
    {
        if (!trees.TryGetValue(e.owner.GetType(), out Dictionary<string, string> parents)) return null;
        string name = e.field.Name;
        if (name == parents[""]) return null;
        if (!parents.TryGetValue(name, out string parent)) parent = parents[""];
        return entries.Find(x => x.field.Name == parent && Live(x) && x.owner.GetType() == e.owner.GetType());
    }

    // Why e cannot be seen (or, with clicks, reached): its own flags, then each container's above it.
    static string Hidden(Entry e, bool click)
    {
        for (Entry x = e; x != null; x = Container(x))
        {
            string who = x == e ? "" : x.element.variableName + " ";
            if (!x.element.enabled) return who + (x == e ? "disabled" : "hidden");
            if (click && x.element.passive) return who + "passive";
        }
        return null;
    }

    // The live element named so, preferring one a click can reach, then one that is seen; null when
    // there is none.
    public static iGUIElement Element(string name)
    {
        Entry found = Find(name);
        return found == null ? null : found.element;
    }

    static Entry Find(string name)
    {
        Entry any = null, seen = null;
        foreach (Entry e in entries)
        {
            if (e.element.variableName != name || !Live(e)) continue;
            if (Hidden(e, true) == null) return e;
            if (seen == null && Hidden(e, false) == null) seen = e;
            if (any == null) any = e;
        }
        return seen ?? any;
    }

    public static string Click(string name) { return Handle(name, "ClickDown", "ClickUp", "Click"); }
    public static string Down(string name) { Touch(name, true); return Handle(name, "ClickDown"); }
    public static string Up(string name) { Touch(name, false); return Handle(name, "ClickUp"); }

    // On an element that has a place on the screen, `down` also holds a finger there (touch origin bottom
    // left) and `up` lifts it.
    static void Touch(string name, bool pressed)
    {
        Entry e = Reachable(name, out _);
        if (e == null || e.element.rect.width <= 0) return;
        Rect r = e.element.rect;
        Input.SetTouch(name.GetHashCode() & 0xffff, new Vector2(r.x + r.width / 2, Screen.height - (r.y + r.height / 2)), pressed);
    }

    // Sets a drop-down's selected index or a slider's value, then calls its change handlers.
    public static string Value(string name, int value)
    {
        Entry e = Reachable(name, out string miss);
        if (e == null) return miss;
        if (e.element is iGUIDropDownList list) list.selectedIndex = value;
        // The scene's sliders run from 1 to their allowed end.
        else if (e.element is iGUIIntHorizontalSlider slider) slider.value = Math.Max(1, Math.Min(value, slider.allowedMax));
        else return name + " takes no value";
        Call(e, "ValueChange", "DragEnd");
        return "";
    }

    public static string Text(string name, string text)
    {
        Entry e = Reachable(name, out string miss);
        if (e == null) return miss;
        if (!(e.element is iGUITextfield field)) return name + " takes no text";
        field.value = text;
        return "";
    }

    public static void Frames(int n)
    {
        RunFrames(n);
    }

    // The visible roots and containers by name, and the text of visible labels and buttons.
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (Entry e in entries)
        {
            if (!Live(e) || Hidden(e, false) != null) continue;
            if (e.element is iGUIRoot || e.element is iGUIContainer)
                sb.AppendLine(e.element.variableName);
            else if ((e.element is iGUILabel || e.element is iGUIButton) && !string.IsNullOrEmpty(e.element.label.text))
                sb.AppendLine(e.element.variableName + ": " + e.element.label.text);
        }
        return sb.ToString();
    }

    static Entry Reachable(string name, out string miss)
    {
        Entry e = Find(name);
        string why = e == null ? "no such element" : Hidden(e, true);
        miss = why == null ? null : "click did not reach " + name + ": " + why;
        return miss == null ? e : null;
    }

    static string Handle(string name, params string[] events)
    {
        Entry e = Reachable(name, out string miss);
        if (e == null) return miss;
        Call(e, events);
        return "";
    }

    // Calls the owner's <field>_<event> handlers that exist, in the order given.
    static void Call(Entry e, params string[] events)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        foreach (string ev in events)
        {
            MethodInfo m = e.owner.GetType().GetMethod(e.field.Name + "_" + ev, flags);
            if (m != null) m.Invoke(e.owner, new object[] { e.element });
        }
    }

    // One typed command; returns what it prints.
    public static string Execute(string command)
    {
        string line = command.Trim();
        if (line.Length == 0) return "";
        string[] words = line.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
        string verb = words[0];
        string arg = words.Length > 1 ? words[1] : null;
        try
        {
            switch (verb)
            {
                case "click": return arg == null ? Usage(verb) : Click(arg);
                case "down": return arg == null ? Usage(verb) : Down(arg);
                case "up": return arg == null ? Usage(verb) : Up(arg);
                case "value":
                    if (words.Length < 3 || !int.TryParse(words[2], out int v)) return Usage(verb);
                    return Value(arg, v);
                case "text": return words.Length < 3 ? Usage(verb) : Text(arg, words[2]);
                case "frames":
                    if (!int.TryParse(arg, out int n)) return Usage(verb);
                    Frames(n);
                    return "";
                case "pause":
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) return Usage(verb);
                    Engine.Pause(s);
                    return "";
                case "swipe":
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float angle)) return Usage(verb);
                    Engine.SendMessageToAll("OnSwipe", new SwipeInfo { angle = angle });
                    return "";
                case "show": return Show();
                case "key":
                    if (words.Length < 3 || (arg != "down" && arg != "up") || !Enum.TryParse(words[2], out KeyCode key)) return Usage(verb);
                    Input.SetKey(key, arg == "down");
                    return "";
                case "peer": return Peer(line);
                case "quit":
                    QuitRequested = true;
                    return "";
                default:
                    return "unknown command: " + verb;
            }
        }
        catch (TargetInvocationException ex)
        {
            return verb + " failed: " + ex.InnerException;
        }
        finally
        {
            PrintPeerMessages();
        }
    }

    static string Usage(string verb)
    {
        switch (verb)
        {
            case "value": return "usage: value NAME N";
            case "text": return "usage: text NAME TEXT";
            case "frames": return "usage: frames N";
            case "pause": return "usage: pause SECONDS";
            case "swipe": return "usage: swipe ANGLE";
            case "key": return "usage: key down|up LeftArrow|RightArrow|UpArrow|DownArrow|Space";
            default: return "usage: " + verb + " NAME";
        }
    }
}
