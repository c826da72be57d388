using System.Collections.Generic;
using UnityEngine;

// The race levels, one per LoadScene name of xml/tlb_scenes, and the prefabs the race instantiates.
// A race level has the data object XML_DB, the track data gDat_Battle (which loads the waypoint file
// xml/WP_<LoadScene>), the trap maker CreateTraps, a trigger "SB_<i>" on every waypoint, the spawn
// points Pos0..Pos7 on the grid behind waypoint 0, the camera with camfollow, a turning fan (Fan_Rot),
// the editor's waypoint markers with the road's edges (for the race screen's waypoint export) and the
// network objects.
// The race screen (iGUICode_Scence0, which places the cars) is added by BuildRaceScreen.
public static partial class Host
{
    static partial void BuildRaceScreen(GameObject root);

    static partial void RegisterRaceLevels()
    {
        RegisterRacePrefabs();
        foreach (string scene in Column("xml/tlb_scenes", "LoadScene"))
        {
            string name = scene;
            Engine.RegisterScene(-1, name, () => BuildRaceLevel(name));
        }
    }

    // The distinct, non-empty values of one field over the rows of a bundled table.
    static List<string> Column(string table, string field)
    {
        List<string> names = new List<string>();
        new XMLInStream(Resources.Load(table).ToString()).List("RECORD", delegate (XMLInStream record)
        {
            string value;
            record.Content(field, out value);
            if (value.Length > 0 && !names.Contains(value)) names.Add(value);
        });
        return names;
    }

    // ---- prefabs ----

    static GameObject Part(GameObject parent, string name, Vector3 local)
    {
        GameObject g = Engine.CreatePrefab(name);
        g.transform.parent = parent.transform;
        g.transform.localPosition = local;
        return g;
    }

    static T Solid<T>(GameObject g, Vector3 size, bool kinematic) where T : Collider
    {
        Rigidbody rb = g.AddComponent<Rigidbody>();
        rb.isKinematic = kinematic;
        T col = g.AddComponent<T>();
        col.size = size;
        return col;
    }

    // A plain effect: a renderer and a sound that plays as it appears.
    static GameObject Effect(string name)
    {
        GameObject g = Engine.CreatePrefab(name);
        g.AddComponent<Renderer>();
        g.AddComponent<AudioSource>().Play();
        return g;
    }

    static void Prefab(string name, GameObject g)
    {
        Engine.RegisterPrefab("PreFab/" + name, g);
    }

    static void RegisterRacePrefabs()
    {
        GameObject explo = Effect("Explosion");
        Prefab("Explosion", explo);

        GameObject hit = Effect("Hit000");
        hit.AddComponent<Hit000>();
        Prefab("Hit000", hit);

        GameObject bll = Engine.CreatePrefab("Bullet");
        Solid<BoxCollider>(bll, Vector3.one * 0.5f, false);
        bll.AddComponent<AudioSource>().Play();
        bll.AddComponent<bullet>();
        Prefab("Bullet", bll);

        GameObject mis = Engine.CreatePrefab("Missile");
        mis.tag = "Missile";
        Solid<BoxCollider>(mis, Vector3.one * 0.6f, false);
        mis.AddComponent<Renderer>();
        mis.AddComponent<AudioSource>().Play();
        mis.AddComponent<Missile>().gobj_Explo = explo;
        Prefab("Missile", mis);

        GameObject mine = Engine.CreatePrefab("Mine");
        Solid<BoxCollider>(mine, new Vector3(1.5f, 1, 1.5f), false);
        mine.AddComponent<Renderer>();
        Mine scpMine = mine.AddComponent<Mine>();
        scpMine.gobj_Hit000 = hit;
        scpMine.g_nDestoryPower = 40;
        Prefab("Mine", mine);

        // The gunship: its body, and a gun on each side (sides 0 and 1), outside the body's box.
        GameObject heli = Engine.CreatePrefab("Heli");
        heli.tag = "Heli";
        Solid<BoxCollider>(heli, new Vector3(3, 2, 3), false);
        heli.AddComponent<Renderer>();
        heli.AddComponent<Heli>().gobj_Explo = explo;
        for (int side = 0; side < 2; side++)
        {
            GameObject gun = Part(heli, "Heli_Gun" + side, new Vector3(side == 0 ? -3 : 3, -0.5f, 1));
            gun.AddComponent<Renderer>();
            Heli_Shoot hs = gun.AddComponent<Heli_Shoot>();
            hs.g_nGunPosSide = side;
            hs.gobj_Bullet = bll;
        }
        Prefab("Heli", heli);

        // The traps: kinematic, so the drop force leaves them where they are placed; their box reaches
        // from the road up, so a car meets them at either height CreateTraps places them.
        for (int i = 0; i < 4; i++)
        {
            GameObject trap = Engine.CreatePrefab("traps00" + i);
            trap.tag = "Trap";
            Solid<BoxCollider>(trap, new Vector3(3, 6, 3), true);
            trap.AddComponent<Renderer>();
            Prefab("traps00" + i, trap);
        }

        foreach (string car in Column("xml/tlb_cars", "PreFabName")) Prefab(car, CarPrefab(car, bll, mis, mine, heli));
    }

    static GameObject CarPrefab(string name, GameObject bll, GameObject mis, GameObject mine, GameObject heli)
    {
        GameObject car = Engine.CreatePrefab(name);
        car.tag = "cars";
        Solid<BoxCollider>(car, new Vector3(3, 1.5f, 3), false);
        car.AddComponent<AudioSource>();

        JCtrl jc = car.AddComponent<JCtrl>();
        jc.Wheel_FL = Part(car, "Wheel_FL", new Vector3(-0.8f, -0.4f, 1.2f)).AddComponent<WheelCollider>();
        jc.Wheel_FR = Part(car, "Wheel_FR", new Vector3(0.8f, -0.4f, 1.2f)).AddComponent<WheelCollider>();
        jc.Wheel_RL = Part(car, "Wheel_RL", new Vector3(-0.8f, -0.4f, -1.2f)).AddComponent<WheelCollider>();
        jc.Wheel_RR = Part(car, "Wheel_RR", new Vector3(0.8f, -0.4f, -1.2f)).AddComponent<WheelCollider>();

        GameObject body = Part(car, "Body", Vector3.zero);
        body.AddComponent<Renderer>();
        body.AddComponent<carSkin>();

        Shoot_Missile sm = Part(car, "Launcher", new Vector3(0, 0.8f, -0.5f)).AddComponent<Shoot_Missile>();
        sm.gobj_Missile = mis;
        sm.gobjs_Body = Models(sm.gameObject, "Launcher_");

        Shoot_Gun sg = Part(car, "Gun", new Vector3(0, 0.8f, 0.8f)).AddComponent<Shoot_Gun>();
        sg.gobj_Bullet = bll;
        sg.gobjs_Body = Models(sg.gameObject, "Gun_");

        GameObject spark = Part(car, "FlameSpark", new Vector3(0, 0.8f, 1.8f));
        spark.AddComponent<Renderer>();
        spark.AddComponent<FlameSpark>();

        CarAI_CKIT ai = car.AddComponent<CarAI_CKIT>();
        ai.gobj_Mine = mine;
        ai.gobj_Heli = heli;
        return car;
    }

    // One model per weapon level (three levels).
    static GameObject[] Models(GameObject parent, string name)
    {
        GameObject[] models = new GameObject[3];
        for (int i = 0; i < models.Length; i++)
        {
            models[i] = Part(parent, name + i, Vector3.zero);
            models[i].AddComponent<Renderer>();
        }
        return models;
    }

    // ---- the level ----

    static void RoadEdge(Vector3 point)
    {
        GameObject edge = new GameObject("RoadEdge");
        edge.transform.position = point;
        edge.AddComponent<BoxCollider>().size = new Vector3(0.01f, 1, 0.01f);
    }

    static void BuildRaceLevel(string scene)
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<camfollow>();

        GameObject root = new GameObject(scene);
        root.AddComponent<XML_DB>().g_obj_camera = camera;

        gDat_Battle.g_st_stWPFileName = "WP_" + scene;
        new GameObject("gDat_Battle").AddComponent<gDat_Battle>();
        List<gDat_Battle.clsWayPoint> wps = gDat_Battle.lis_WayPoint;

        CreateTraps traps = new GameObject("CreateTraps").AddComponent<CreateTraps>();
        traps.g_go_traps000 = (GameObject)Resources.Load("PreFab/traps000");
        traps.g_go_traps001 = (GameObject)Resources.Load("PreFab/traps001");
        traps.g_go_traps002 = (GameObject)Resources.Load("PreFab/traps002");
        traps.g_go_traps003 = (GameObject)Resources.Load("PreFab/traps003");

        // Triggers on the waypoints, high enough for the helicopters 20 above the road. Their boxes do
        // not turn with the road, so they are kept narrower than the gap between waypoints.
        float gap = float.MaxValue;
        for (int i = 0; i < wps.Count; i++)
            gap = Mathf.Min(gap, Vector3.Distance(wps[i].v3Centre, wps[(i + 1) % wps.Count].v3Centre));
        for (int i = 0; i < wps.Count; i++)
        {
            GameObject sb = new GameObject("SB_" + i);
            sb.transform.position = wps[i].v3Centre;
            BoxCollider col = sb.AddComponent<BoxCollider>();
            col.isTrigger = true;
            float side = Mathf.Min(wps[i].fLeft_Width + wps[i].fRight_Width, gap * 0.68f);
            col.size = new Vector3(side, 60, side);
            col.center = new Vector3(0, 20, 0);
        }

        // The editor's waypoint markers "T0SB_000".. (the race screen's gstr_WPHead), 0.2 under each
        // waypoint, facing along the road, their right across it from the left edge to the right one;
        // the road's edges on that line at the waypoint file's widths, for the export's rays to meet.
        for (int i = 0; i < wps.Count; i++)
        {
            Vector3 across = (wps[i].v3Right_Dir * wps[i].fRight_Width - wps[i].v3Left_Dir * wps[i].fLeft_Width).normalized;
            GameObject marker = new GameObject("T0SB_" + i.ToString("000"));
            marker.transform.position = wps[i].v3Centre - new Vector3(0, 0.2f, 0);
            marker.transform.rotation = Quaternion.LookRotation(Vector3.Cross(across, Vector3.up));
            RoadEdge(wps[i].v3Centre + across * wps[i].fRight_Width);
            RoadEdge(wps[i].v3Centre - across * wps[i].fLeft_Width);
        }

        GameObject fan = new GameObject("Fan");
        fan.AddComponent<Renderer>();
        fan.AddComponent<Fan_Rot>();

        // The grid: two columns, rows 8 apart, behind waypoint 0 and facing waypoint 1.
        if (wps.Count >= 2)
        {
            Vector3 dir = wps[1].v3Centre - wps[0].v3Centre;
            dir.y = 0;
            dir.Normalize();
            Vector3 right = new Vector3(dir.z, 0, -dir.x);
            Quaternion facing = Quaternion.LookRotation(dir);
            for (int i = 0; i < 8; i++)
            {
                GameObject pos = new GameObject("Pos" + i);
                pos.tag = "Pos" + i;
                pos.transform.position = wps[0].v3Centre - dir * (4 + 8 * (i / 2)) + right * (i % 2 == 0 ? -3 : 3);
                pos.transform.rotation = facing;
            }
            camera.transform.position = wps[0].v3Centre - dir * 50 + Vector3.up * 10;
            camera.transform.LookAt(wps[0].v3Centre, Vector3.up);
        }

        BuildRaceScreen(root);
        AddNet();
    }
}
