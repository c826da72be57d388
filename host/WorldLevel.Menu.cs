using UnityEngine;

// Level 1's menu part, as the scene held it: the world GUI with MainCoreUI, one showroom car per row of
// xml/tlb_cars tagged S[78]+index (with carSkin, Shoot_Missile and Shoot_Gun parts), the lights, the
// music source and the online screen.
public static partial class Host
{
    static partial void BuildWorldMenu(GameObject root)
    {
        GameObject gui = new GameObject("iGUI_World");
        iGUICode_World world = gui.AddComponent<iGUICode_World>();
        gui.AddComponent<MainCoreUI>();
        Tree(typeof(iGUICode_World), WorldTree);
        // Hidden until their moment comes: the new-version notice (a game init reports a newer version),
        // the settings' "Race!" (the track's start checked the lock), the store notice (billing not
        // ready), the car detail's panels (the detail opens) and the track's buy controls and 1-16 notice
        // (a locked track, or tracks 17 and up).
        foreach (iGUI.iGUIElement e in new iGUI.iGUIElement[] { world.label57, world.button29, world.label125,
            world.container32, world.container33, world.container35, world.container36, world.label178,
            world.image114, world.label123, world.button17, world.button18, world.button68, world.button69,
            world.image313 })
            e.setEnabled(false);
        // The item shop's quantity minus and plus, which the menu hit-tests with touches.
        world.image93.rect = new Rect(10, 10, 20, 20);
        world.image94.rect = new Rect(40, 10, 20, 20);

        GameObject music = new GameObject("bgmMusic");
        world.bgmMusic = music.AddComponent<AudioSource>();

        string carTag = GameBaseText(78);
        int cars = CountRecords("xml/tlb_cars");
        for (int i = 0; i < cars; i++)
        {
            GameObject car = new GameObject(carTag + i);
            car.tag = carTag + i;
            car.AddComponent<Renderer>();
            AddPart<carSkin>(car, "carSkin");
            AddPart<Shoot_Missile>(car, "Shoot_Missile");
            AddPart<Shoot_Gun>(car, "Shoot_Gun");
        }

        // Off until the menu's first game-init pass turns every "Light" on.
        GameObject light = new GameObject("Directional Light");
        light.tag = "Light";
        light.AddComponent<Light>().enabled = false;

        // The online screen (iGUICode_pelsalia, an iGUICode_ggs); its room list and room start hidden.
        new GameObject("iGUI_pelsalia").AddComponent<iGUICode_pelsalia>();
        iGUICode_pelsalia.container1.setEnabled(false);
        iGUICode_pelsalia.container3.setEnabled(false);
        Tree(typeof(iGUICode_pelsalia), "root2: container1 container3 button3",
            "container1: label1 textfield1 button1 button2",
            "container3: label2 label3 textfield2 button4 button5 button6 button7");
    }

    static void AddPart<T>(GameObject car, string name) where T : Component
    {
        GameObject part = new GameObject(name);
        part.transform.parent = car.transform;
        part.AddComponent<Renderer>();
        part.AddComponent<T>();
    }

    // String n of the bundled base values (GameBase.bytes, tag TBT, '#'-separated), as XML_DB reads them.
    static string GameBaseText(int n)
    {
        return ES2.Load<string>("GameBase.bytes?tag=TBT&savelocation=resources").Split('#')[n];
    }

    static int CountRecords(string table)
    {
        int n = 0;
        new XMLInStream(Resources.Load(table).ToString()).List("RECORD", delegate(XMLInStream row) { n++; });
        return n;
    }
}
