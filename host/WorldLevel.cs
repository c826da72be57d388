using UnityEngine;

// Level 1, the world menu: the camera and the data object XML_DB (its sounds sit at the camera),
// then the menu's own objects and the network objects.
public static partial class Host
{
    static partial void RegisterWorldLevel()
    {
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
