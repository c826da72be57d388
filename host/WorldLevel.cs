using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Level 1, the world menu: the camera and the data object XML_DB (its sounds sit at the camera),
// then the menu's own objects and the network objects.
public static partial class Host
{
    // XML_DB's statics as a fresh program has them, taken at the first Boot and restored at every
    // Boot, so that each Boot is a new run of the program for the save data.
    static Dictionary<FieldInfo, object> xmlDbStatics;

    static partial void RegisterWorldLevel()
    {
        const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        if (xmlDbStatics == null)
        {
            xmlDbStatics = new Dictionary<FieldInfo, object>();
            foreach (FieldInfo f in typeof(XML_DB).GetFields(statics))
                if (!f.IsLiteral) xmlDbStatics[f] = f.GetValue(null);
        }
        foreach (KeyValuePair<FieldInfo, object> field in xmlDbStatics)
            field.Key.SetValue(null, field.Value);
        Engine.RegisterScene(1, "World", BuildWorldLevel);
    }

    static void BuildWorldLevel()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        GameObject root = new GameObject("World");
        root.AddComponent<XML_DB>().g_obj_camera = camera;
        BuildWorldMenu(root);
        AddNet();
    }
}
