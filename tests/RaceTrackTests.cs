using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The race level the host builds, the car (CarAI_CKIT) and the in-race scripts
// (CreateTraps, Heli, Heli_Shoot, Mine). Other cars may race in the level too (the level's own,
// or the race screen's); the tests use cars of their own, away from the grid.
public class RaceTrackTests
{
    static List<gDat_Battle.clsWayPoint> WPs { get { return gDat_Battle.lis_WayPoint; } }

    static void LoadRace(int mode)
    {
        TestBoot.Boot();
        UnityEngine.Random.seed = 4;
        XML_DB.g_GV_GameMode = mode;
        TestBoot.Load("Race_01");
        Host.Frames(1);
        Assert.True(gDat_Battle.g_bLoad_Done);
        Assert.True(XML_DB.g_bLoad_Done);
    }

    // A car of the first car prefab at waypoint wp (or at a grid spot), facing along the track.
    static CarAI_CKIT Car(int id, int wp, bool player)
    {
        Vector3 dir = WPs[(wp + 1) % WPs.Count].v3Centre - WPs[wp].v3Centre;
        GameObject prefab = (GameObject)Resources.Load("PreFab/" + XML_DB.g_lis_Car[0].PreFabName, typeof(GameObject));
        GameObject go = (GameObject)Object.Instantiate(prefab, WPs[wp].v3Centre - dir.normalized * 6 + Vector3.up, Quaternion.LookRotation(dir));
        go.name += "ID" + id + "_";
        CarAI_CKIT car = go.GetComponent<CarAI_CKIT>();
        car.nLine = id;
        car.g_bPlayerControl = player;
        car.g_Race_nLastSetBlock = (wp - 1 + WPs.Count) % WPs.Count;
        car.Update_Inside_Property();
        car.Init_Set_TargetPos();
        return car;
    }

    static int Count<T>() where T : MonoBehaviour
    {
        return Engine.Behaviours().OfType<T>().Count();
    }

    [Fact]
    public void Cars_PassWaypointsInOrder_CountLaps_AndStopAfterTheLast()
    {
        LoadRace(1);
        CarAI_CKIT player = Car(6, 1, true);
        CarAI_CKIT cpu = Car(7, 1, false);
        cpu.g_fRaceTrackLineID = 4.5f;
        player.g_nRace_TotalCircle = cpu.g_nRace_TotalCircle = 2;
        player.RunStart(1);
        cpu.RunStart(1);

        List<int> path = new List<int> { player.g_Race_nLastSetBlock };
        List<int> cpuPath = new List<int> { cpu.g_Race_nLastSetBlock };
        for (int f = 0; f < 4000 && (player.g_bRun || cpu.g_bRun); f++)
        {
            Host.Frames(1);
            if (player.g_Race_nLastSetBlock != path[path.Count - 1])
            {
                path.Add(player.g_Race_nLastSetBlock);
                Assert.Equal(player.g_Race_nLastSetBlock, CreateTraps.g_n_Player_Rech_Block);
            }
            if (cpu.g_Race_nLastSetBlock != cpuPath[cpuPath.Count - 1]) cpuPath.Add(cpu.g_Race_nLastSetBlock);
        }

        int n = WPs.Count;
        List<int> expected = Enumerable.Range(0, 2 * n + 1).Select(i => i % n).ToList();
        Assert.Equal(expected, path);
        Assert.Equal(expected, cpuPath);
        Assert.False(player.g_bRun);
        Assert.False(cpu.g_bRun);
        Assert.Equal(2, player.g_nCircle);
        Assert.InRange(cpu.g_Race_fAccDistance - 2 * gDat_Battle.g_fLen_Track, -0.5f, 0.5f);
        float time = player.g_fCircleTime;
        Assert.True(time > 10, "race time " + time);
        Host.Frames(90);
        Assert.Equal(time, player.g_fCircleTime);
        Assert.True(cpu.rigidbody.velocity.magnitude < 0.1f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Traps_DropAheadOfThePlayersBlock_AtMostEvery26Frames_NotWhilePaused()
    {
        LoadRace(1);
        int n = WPs.Count;
        gDat_Battle.g_s_nSceneID = XML_DB.g_lis_Scene.Count - 1;
        CreateTraps.g_n_Player_Rech_Block = 5;
        CreateTraps.g_b_Allow = true;

        List<int> dropFrames = new List<int>();
        for (int f = 0; f < 26 * 12; f++)
        {
            GameObject[] before = GameObject.FindGameObjectsWithTag("Trap");
            Host.Frames(1);
            foreach (GameObject trap in GameObject.FindGameObjectsWithTag("Trap").Except(before))
            {
                dropFrames.Add(f);
                Vector3 p = trap.transform.position;
                int near = Enumerable.Range(0, n).OrderBy(i => Flat(WPs[i].v3Centre - p)).First();
                Assert.InRange((near - CreateTraps.g_n_Player_Rech_Block + n) % n, 2, 14);
                Assert.True(Flat(WPs[near].v3Centre - p) <= 5.01f);
            }
        }
        Assert.InRange(dropFrames.Count, 5, 12);
        for (int i = 1; i < dropFrames.Count; i++) Assert.True(dropFrames[i] - dropFrames[i - 1] >= 26);

        int all = GameObject.FindGameObjectsWithTag("Trap").Length;
        Time.timeScale = 0;
        Host.Frames(100);
        Assert.Equal(all, GameObject.FindGameObjectsWithTag("Trap").Length);
        Time.timeScale = 1;
        Assert.Empty(Engine.Errors);
    }

    // Nothing is pending when the program starts.
    [Fact]
    public void OnlineTraps_NonePendingAtStart_BuiltOnlyFromTheNetFields()
    {
        LoadRace(15);
        PhotonCore.Init();
        Host.Frames(1);
        PhotonCore.CreateRoom("Ann's room");
        Host.Frames(2);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Trap"));
        Assert.Empty(gDat_Battle.g_lis_gameobj);

        // Rolled traps are sent, not built here: whatever appears came through the net fields.
        gDat_Battle.g_s_nSceneID = XML_DB.g_lis_Scene.Count - 1;
        CreateTraps.g_b_Allow = true;
        Host.Frames(26 * 4);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Trap"));
        Assert.All(GameObject.FindGameObjectsWithTag("Trap"), t => Assert.Contains(t, gDat_Battle.g_lis_gameobj));

        CreateTraps.g_b_Allow = false;
        int built = gDat_Battle.g_lis_gameobj.Count;
        CreateTraps.g_Net_nCreateType = 2;
        CreateTraps.g_Net_v3_Pos = new Vector3(1, 2, 3);
        Host.Frames(2);
        Assert.Equal(built + 1, gDat_Battle.g_lis_gameobj.Count);
        GameObject net = gDat_Battle.g_lis_gameobj[built];
        Assert.StartsWith("traps002", net.name);
        Assert.Equal(new Vector3(1, 2, 3), net.transform.position);
        Assert.Equal(-1, CreateTraps.g_Net_nCreateType);
        // (The race screen has no player car here: no room was joined.)
        Assert.DoesNotContain(Engine.Errors, e => e.StackTrace.Contains("CreateTraps"));
    }

    static float Flat(Vector3 v)
    {
        v.y = 0;
        return v.magnitude;
    }

    [Fact]
    public void Heli_FliesTheWaypoints20Up_ShootsOtherCars_EndsAfter1200_OrOnAMissileOrHeli()
    {
        LoadRace(1);
        int k = WPs.Count / 2;
        CarAI_CKIT owner = Car(7, k, false);
        CarAI_CKIT target = Car(6, k + 2, false);
        owner.g_nItem_Gun = 10;

        owner.Car_Touch_Ctrl(100, 0, 0, 0);
        GameObject heli = GameObject.FindWithTag("Heli");
        Assert.Equal(9, owner.g_nItem_Gun);
        List<int> below = new List<int>();
        for (int f = 0; f < 60; f++)
        {
            Host.Frames(1);
            int near = Enumerable.Range(0, WPs.Count).OrderBy(i => Flat(WPs[i].v3Centre - heli.transform.position)).First();
            if (below.Count == 0 || below[below.Count - 1] != near) below.Add(near);
        }
        Assert.Equal(Enumerable.Range(k, below.Count).ToList(), below);
        Assert.InRange(heli.transform.position.y - WPs[k].v3Centre.y, 17f, 23f);
        Assert.True(target.g_nLife < 500, "target life " + target.g_nLife);
        Assert.Equal(500, owner.g_nLife);

        // 1200 units at 100 a second: gone after 12 s, with no explosion.
        Host.Frames(330);
        Assert.False(heli);
        Assert.Null(GameObject.Find("Explosion(Clone)"));

        // From a rear view it flies back along the track.
        owner.Car_Touch_Ctrl(100, 0, 10, 0);
        GameObject back = GameObject.FindWithTag("Heli");
        Host.Frames(6);
        Assert.True(Flat(WPs[k - 1].v3Centre - back.transform.position) < Flat(WPs[k - 1].v3Centre - owner.transform.position));

        // A missile that meets it ends it, with an explosion.
        GameObject mis = (GameObject)Object.Instantiate(Resources.Load("PreFab/Missile", typeof(GameObject)),
            back.transform.position + back.transform.forward * 40, Quaternion.identity);
        mis.GetComponent<Missile>().g_obj_Target = back;
        Host.Frames(20);
        Assert.False(back);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));

        // Two helicopters that meet end each other, with explosions.
        for (GameObject e; (e = GameObject.Find("Explosion(Clone)")) != null; Host.Frames(1)) Object.Destroy(e);
        owner.Car_Touch_Ctrl(100, 0, 0, 0);
        owner.Car_Touch_Ctrl(100, 0, 0, 0);
        Host.Frames(2);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Heli"));
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Mine_SetOffOnceByWhatMeetsIt_HitMutedWhenSoundOff_GoneAfter15s()
    {
        LoadRace(1);
        XML_DB.g_nSet_SW_Snd = 0;
        GameObject prefab = (GameObject)Resources.Load("PreFab/Mine", typeof(GameObject));
        Vector3 at = WPs[10].v3Centre + Vector3.up;
        GameObject hitMine = (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);
        GameObject idleMine = (GameObject)Object.Instantiate(prefab, WPs[14].v3Centre + Vector3.up * 30, Quaternion.identity);

        GameObject bll = (GameObject)Resources.Load("PreFab/Bullet", typeof(GameObject));
        for (int i = 0; i < 2; i++)
        {
            GameObject b = (GameObject)Object.Instantiate(bll, at + Vector3.left * 10 + Vector3.up * (0.3f * i), Quaternion.identity);
            b.rigidbody.velocity = Vector3.right * 60;
        }
        Host.Frames(15);
        Assert.False(hitMine);
        Assert.Equal(1, Count<Hit000>());
        Hit000 hit = Engine.Behaviours().OfType<Hit000>().First();
        Assert.False(hit.audio.isPlaying);
        Assert.True(idleMine);

        Host.Frames(15 * 30);
        Assert.False(idleMine);
        Assert.Equal(1, Count<Hit000>());

        // With the sound on, the hit effect is heard; a car sets a mine off too.
        XML_DB.g_nSet_SW_Snd = 1;
        GameObject carMine = (GameObject)Object.Instantiate(prefab, WPs[20].v3Centre + Vector3.up, Quaternion.identity);
        CarAI_CKIT car = Car(6, 20, false);
        car.RunStart(1);
        Host.Frames(45);
        Assert.False(carMine);
        Assert.True(car.g_nLife < 500);
        Assert.True(Engine.Behaviours().OfType<Hit000>().Last().audio.isPlaying);
        Assert.Empty(Engine.Errors);
    }

    // The level's fan turns about x at 50 a second keeping its y and z; a gun's shot shows the car's
    // flame spark for two updates.
    [Fact]
    public void Level_FanTurnsAboutX_At50PerSecond_GunShotShowsFlameSparkForTwoUpdates()
    {
        LoadRace(1);
        GameObject fan = GameObject.Find("Fan");
        fan.transform.rotation = Quaternion.Euler(0, 30, 20);
        Host.Frames(1);
        float x0 = fan.transform.eulerAngles.x;
        Host.Frames(5);
        Assert.Equal(x0 + 5 * 50 * Time.deltaTime, fan.transform.eulerAngles.x, 2);
        Assert.Equal(0f, fan.transform.eulerAngles.y, 2);

        CarAI_CKIT car = Car(7, WPs.Count / 2, true);
        Renderer spark = car.GetComponentInChildren<FlameSpark>().renderer;
        Host.Frames(1);
        car.g_nItem_Gun = 1;
        car.Car_Touch_Ctrl(2);
        Assert.True(spark.enabled);
        Host.Frames(2);
        Assert.True(spark.enabled);
        Host.Frames(1);
        Assert.False(spark.enabled);
        Assert.Empty(Engine.Errors);
    }
}
