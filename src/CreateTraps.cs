/*
 * Drops trap objects onto the track at random waypoints ahead of the player. In network modes 15,
 * 20 and 25 creation goes through a message instead of happening locally. Update drives both
 * paths. It first handles the single pending network request held in the static g_Net_ fields via
 * CreateTrapsNet(). Then, at most every 26th frame and only while g_b_Allow is set, it rolls a
 * waypoint, a sideways offset, a prefab and a scene-dependent chance. Other code talks to this
 * class only through the static fields. The type index is what triggers creation, so the position
 * and rotation must already hold the wanted values when it is set to 0..3.
 */
using UnityEngine;



public class CreateTraps : MonoBehaviour
{
    /// <summary>
    /// Gates only the random spawning in Update; network requests are still processed while it is
    /// false.
    /// </summary>
    static public bool  g_b_Allow   = false;

    /// <summary>
    /// Waypoint index the player has reached; spawn positions are drawn 2 to 14 waypoints beyond
    /// it.
    /// </summary>
    static public int   g_n_Player_Rech_Block = 0;

    /// <summary>
    /// Pending network trap type: 0..3 picks a prefab, -1 means nothing is pending.
    /// CreateTrapsNet() clears it after one use, so only one request is handled per frame, and a
    /// second write before the next Update replaces the first.
    /// </summary>
    static public int g_Net_nCreateType = -1;
    static public bool g_Net_b_ReqCreate = false;
    static public string g_Net_str_Traps = string.Empty;

    static public Vector3 g_Net_v3_pos      = Vector3.zero;
    static public Quaternion g_Net_Qua_Rot  = Quaternion.identity;

    /// <summary>
    /// This pair is what CreateTrapsNet() reads; the similarly named pair above is not the one it
    /// uses.
    /// </summary>
    static public Vector3 g_Net_v3_Pos = Vector3.zero;
    static public Quaternion g_Net_qua_Rot = Quaternion.identity;

    /// <summary>
    /// Frame counter for the random spawn timer.
    /// </summary>
    private int     g_nRunCount = 0;
    private bool    g_b_run_allow = true;

    public GameObject g_go_traps000;
    public GameObject g_go_traps001;
    public GameObject g_go_traps002;
    public GameObject g_go_traps003;

    void Start()
    {

    }

    void Update()
    {
        // A zero time scale stops both random spawning and the processing of network requests.
        if( Time.timeScale == 0.0f)
            return;

        if( !g_b_run_allow )
            return;



        // Runs before the timer check, so a received trap appears even on frames that do not roll
        // a new one.
        CreateTrapsNet();

        g_nRunCount++;
        g_b_run_allow = true;

        // The count must exceed 25, so a roll happens at most on every 26th unpaused frame.
        if(g_nRunCount > 25  && g_b_Allow && g_b_run_allow)
        {
            g_nRunCount = 0;

            int wpCount = gDat_Battle.lis_WayPoint.Count;
            // Random.Range with int arguments excludes the upper bound, giving block+2 to
            // block+14.
            int nPos = Random.Range(g_n_Player_Rech_Block + 2, g_n_Player_Rech_Block + 15);



            // Only one wrap is applied. With 10 waypoints and block 8 the draw is 10..22 and
            // becomes 0..12. Results 10..12 then fail the bounds check below, so nothing spawns
            // that time.
            if (nPos >= wpCount) nPos -= wpCount;
            // Chance gate based on how many scenes follow the current scene ID. With a difference
            // of 2 every draw is 0 or 1 and passes. With 4 the draw is 0..3 and about half pass.
            int nRndScene = Random.Range(0, XML_DB.g_lis_Scene.Count - gDat_Battle.g_s_nSceneID);

            if ((nPos >= 0) && (nPos < wpCount) && (nRndScene <= 1))
            {
                Vector3 v3Pos = gDat_Battle.lis_WayPoint[nPos].v3Centre;
                Vector3 v3SubPos_L = gDat_Battle.lis_WayPoint[nPos].v3Left_Dir;
                Vector3 v3SubPos_R = gDat_Battle.lis_WayPoint[nPos].v3Right_Dir;

                // Copied before the +2 lift, so a zero offset below leaves the trap at centre
                // height plus 1 only.
                Vector3 v3Pos2 = v3Pos;

                v3Pos.y += 2;


                // Offset step from -5 to 4. Negative values move along the left direction vector,
                // because a negative multiple is subtracted; positive values move along the right
                // one. For example, -3 gives centre + 2 up + 3 × left direction, then 1 more up.
                int nRnd = Random.Range(0, 10) - 5;
                if (nRnd < 0)
                {
                    v3Pos2 = v3Pos - v3SubPos_L * nRnd;
                }
                else if (nRnd > 0)
                {
                    v3Pos2 = v3Pos + v3SubPos_R * nRnd;

                }
                v3Pos2.y += 1;



                // Every trap is spawned with a 270 degree pitch.
                Vector3 v3Angle = new Vector3(270, 0, 0);
                Quaternion quaRot = Quaternion.Euler(v3Angle);

                // Draws 0..4 but only cases 0..3 exist, so one roll in five spawns nothing.
                int nItem = Random.Range(0, 5);
                if ((nItem >= 0) && (nItem < 5))
                {

                    switch (nItem)
                    {
                        case 0:
                            // In these modes the trap is only announced through Send2O_Traps with
                            // its index; no object is created here.
                            if (XML_DB.g_GV_GameMode == 15
                                        || XML_DB.g_GV_GameMode == 20
                                        || XML_DB.g_GV_GameMode == 25)
                            {
                                NetCoreWork.Send2O_Traps(0, v3Pos2, quaRot);
                            }
                            else
                            {
                                // Outside network modes the prefab is created at once and pushed
                                // downward with AddForce(down × 1000) so it drops onto the track.
                                GameObject goTrag = Instantiate(g_go_traps000, v3Pos2, quaRot) as GameObject;
                                goTrag.rigidbody.AddForce(Vector3.down * 1000);
                                SendTransform2Other("traps000", v3Pos2, quaRot);
                            }
                            break;
                        case 1:
                            if (XML_DB.g_GV_GameMode == 15
                                        || XML_DB.g_GV_GameMode == 20
                                        || XML_DB.g_GV_GameMode == 25)
                            {
                                NetCoreWork.Send2O_Traps(1, v3Pos2, quaRot);
                            }
                            else
                            {
                                GameObject goTrag = Instantiate(g_go_traps001, v3Pos2, quaRot) as GameObject;
                                goTrag.rigidbody.AddForce(Vector3.down * 1000);
                                SendTransform2Other("traps001", v3Pos2, quaRot);
                            }
                            break;
                        case 2:
                            if (XML_DB.g_GV_GameMode == 15
                                        || XML_DB.g_GV_GameMode == 20
                                        || XML_DB.g_GV_GameMode == 25)
                            {
                                NetCoreWork.Send2O_Traps(2, v3Pos2, quaRot);
                            }
                            else
                            {
                                GameObject goTrag = Instantiate(g_go_traps002, v3Pos2, quaRot) as GameObject;
                                goTrag.rigidbody.AddForce(Vector3.down * 1000);
                                SendTransform2Other("traps002", v3Pos2, quaRot);
                            }
                            break;
                        case 3:
                            if (XML_DB.g_GV_GameMode == 15
                                        || XML_DB.g_GV_GameMode == 20
                                        || XML_DB.g_GV_GameMode == 25)
                            {
                                NetCoreWork.Send2O_Traps(3, v3Pos2, quaRot);
                            }
                            else
                            {
                                GameObject goTrag = Instantiate(g_go_traps003, v3Pos2, quaRot) as GameObject;
                                goTrag.rigidbody.AddForce(Vector3.down * 1000);
                                SendTransform2Other("traps003", v3Pos2, quaRot);
                            }
                            break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Maps a trap name ("traps000".."traps003") to its prefab and drops it the same way as local
    /// spawning. Unknown names create nothing, and unlike CreateTrapsNet() the object is not added
    /// to gDat_Battle.g_lis_gameobj.
    /// </summary>
    void CreateTrapsNet(string _strTrap, Vector3 vPos, Quaternion quaRot)
    {
        switch (_strTrap)
        {
            case "traps000":
                {
                    GameObject goTrag = Instantiate(g_go_traps000, vPos, quaRot) as GameObject;
                    goTrag.rigidbody.AddForce(Vector3.down * 1000);
                }
                break;
            case "traps001":
                {
                    GameObject goTrag = Instantiate(g_go_traps001, vPos, quaRot) as GameObject;
                    goTrag.rigidbody.AddForce(Vector3.down * 1000);
                }
                break;
            case "traps002":
                {
                    GameObject goTrag = Instantiate(g_go_traps002, vPos, quaRot) as GameObject;
                    goTrag.rigidbody.AddForce(Vector3.down * 1000);
                }
                break;
            case "traps003":
                {
                    GameObject goTrag = Instantiate(g_go_traps003, vPos, quaRot) as GameObject;
                    goTrag.rigidbody.AddForce(Vector3.down * 1000);
                }
                break;
        }
    }


    #region TEST CODE
    /// <summary>
    /// Builds underscore-separated text: the name, position x, y, z, then rotation w, x, y, z in
    /// that order, each float formatted by its ToString().
    /// </summary>
    void SendTransform2Other(string _strTraps, Vector3 v3Pos, Quaternion quaRot)
    {
        string strOut = _strTraps;
        strOut += "_" + v3Pos.x.ToString(); ;
        strOut += "_" + v3Pos.y.ToString(); ;
        strOut += "_" + v3Pos.z.ToString(); ;

        strOut += "_" + quaRot.w.ToString();
        strOut += "_" + quaRot.x.ToString();
        strOut += "_" + quaRot.y.ToString();
        strOut += "_" + quaRot.z.ToString();
    }
    static public void Net_Msg_Send_Reliable(string strOut)
    {
        
    }
    /// <summary>
    /// Serializes the four strings as one JSON object under keys a, b, c and d; End() is called
    /// before Serialize() produces the text.
    /// </summary>
    public static string Convert2JSON(string _a, string _b, string _c, string _d)
    {
        string strOut;
        JSONOutStream jout = new JSONOutStream();
        jout.Content("a", _a)
            .Content("b", _b)
            .Content("c", _c)
            .Content("d", _d);
        jout.End();
        strOut = jout.Serialize();
        return strOut;
    }
    #endregion

    /// <summary>
    /// Consumes the single pending request left in the static g_Net_ fields, and only in modes 15,
    /// 20 and 25. Traps created here are also registered in gDat_Battle.g_lis_gameobj.
    /// </summary>
    void CreateTrapsNet()
    {
        if (XML_DB.g_GV_GameMode != 15 && XML_DB.g_GV_GameMode != 20 && XML_DB.g_GV_GameMode != 25)
            return;
        if (g_Net_nCreateType >= 0 )
        {
            switch (g_Net_nCreateType)
            {
                case 0:
                    {
                        GameObject goTrag = Instantiate(g_go_traps000, g_Net_v3_Pos, g_Net_qua_Rot) as GameObject;
                        goTrag.rigidbody.AddForce(Vector3.down * 1000);

                        gDat_Battle.g_lis_gameobj.Add(goTrag);
                    }
                    break;
                case 1:
                    {
                        GameObject goTrag =  Instantiate(g_go_traps001, g_Net_v3_Pos, g_Net_qua_Rot) as GameObject;
                        goTrag.rigidbody.AddForce(Vector3.down * 1000);

                        gDat_Battle.g_lis_gameobj.Add(goTrag);
                    }
                    break;
                case 2:
                    {
                        GameObject goTrag = Instantiate(g_go_traps002, g_Net_v3_Pos, g_Net_qua_Rot) as GameObject;
                        goTrag.rigidbody.AddForce(Vector3.down * 1000);

                        gDat_Battle.g_lis_gameobj.Add(goTrag);
                    }
                    break;
                case 3:
                    {
                        GameObject goTrag = Instantiate(g_go_traps003, g_Net_v3_Pos, g_Net_qua_Rot) as GameObject;
                        goTrag.rigidbody.AddForce(Vector3.down * 1000);

                        gDat_Battle.g_lis_gameobj.Add(goTrag);
                    }
                    break;
            }

            // Cleared after any non-negative value, so types above 3 are discarded without
            // creating anything.
            g_Net_nCreateType = -1;
        }
    }
    
}
