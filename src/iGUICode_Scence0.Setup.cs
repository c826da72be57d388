/*
 * Spawns the race cars for a battle scene and prepares the in-race HUD, reading settings, records
 * and table data from the static XML_DB and the scene index in gDat_Battle. InitG loads language
 * text, chooses HUD textures for the game mode, control type and view, sizes labels to the screen
 * width, allocates the seven-slot car arrays and fills item counters and captions. Create_Cars
 * picks a car count from the mode, scene and auto-run flag, then puts one prefab on each tagged
 * spawn point. Slot 0 gets the player's saved car setup and records; the other slots get random
 * NPC upgrades. Add_LabBtn_To_Bank gathers the HUD labels and buttons into two lists, in a fixed
 * order.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using iGUI;
using CKIT;
using SmartLocalization;
using CodeStage.AntiCheat.ObscuredTypes;


public partial class iGUICode_Scence0 : MonoBehaviour
{
    /// <summary>
    /// Fills gobjs_Car and g_list_scp_Player from index 0 up to g_nTotalCar - 1, so the count may
    /// not exceed the seven slots allocated in InitG. Mode 1 scenes 6 and 7 use exactly seven.
    /// </summary>
    void Create_Cars()
    {



        // In modes 10, 15, 20 and 25 no cars are built, and the missile trigger check at the end
        // is skipped as well.
        if ((XML_DB.g_GV_GameMode == 10) || (XML_DB.g_GV_GameMode == 15) || (XML_DB.g_GV_GameMode == 20) || (XML_DB.g_GV_GameMode == 25))
        {
            return;
        }



        GameObject tGO;
        int i;
        string[] tC, tT;
        int tSceneID = gDat_Battle.g_s_nSceneID;
        int iCarSel = 0;
        int tSelfCarID = 0;
        // In any mode other than 1, 2 and 3, g_nTotalCar keeps whatever value it already had
        // unless auto-run sets it.
        if (XML_DB.g_GV_GameMode == 2) g_nTotalCar = 1;
        else if (XML_DB.g_GV_GameMode == 3) g_nTotalCar = 2;

        // Auto-run forces two cars, but in mode 1 the scene table below runs afterwards, so scenes
        // 0–7 still use the table's count.
        if (g_b_AutoRun)
        {
            g_nTotalCar = 2;
        }

        if (XML_DB.g_GV_GameMode == 1)
        {
            // Scenes 0–1 give 4 cars, 2–3 give 5, 4–5 give 6 and 6–7 give 7; any other scene keeps
            // the count already set.
            switch (gDat_Battle.g_s_nSceneID)
            {
                case 0: g_nTotalCar = 4; break;
                case 1: g_nTotalCar = 4; break;
                case 2: g_nTotalCar = 5; break;
                case 3: g_nTotalCar = 5; break;
                case 4: g_nTotalCar = 6; break;
                case 5: g_nTotalCar = 6; break;
                case 6: g_nTotalCar = 7; break;
                case 7: g_nTotalCar = 7; break;
            }
        }


        // A scene index outside the scene list builds no cars, but Check_Missile_Trigger_allow
        // still runs.
        if ((tSceneID >= 0) && (tSceneID < XML_DB.g_lis_Scene.Count))
        {
            for (i = 0; i < g_nTotalCar; i++)
            {
                // Spawn points are objects tagged "Pos0", "Pos1" and so on. Mode 2 puts its single
                // car on "Pos7", and mode 3 puts its second car there.
                tGO = GameObject.FindWithTag("Pos" + i.ToString());
                if (XML_DB.g_GV_GameMode == 2)
                {
                    tGO = GameObject.FindWithTag("Pos7");
                }
                if ((XML_DB.g_GV_GameMode == 3) && (i == 1))
                {
                    tGO = GameObject.FindWithTag("Pos7");
                }

                Vector3 tPos = tGO.transform.position;
                // Only the spawn point's yaw is kept, so each car starts level whatever the
                // marker's pitch or roll. The position is raised one unit so the car drops onto
                // the track.
                Vector3 tTempRot = new Vector3(0, tGO.transform.eulerAngles.y, 0);
                Quaternion tR = Quaternion.Euler(tTempRot);
                string tStrNPC;
                int time = gDat_Battle.g_s_nSceneID;
                tPos.y++;

                // NPC_Car is an underscore-separated list of car-table indices, one per NPC.
                tC = XML_DB.g_lis_Scene[tSceneID].NPC_Car.Split('_');

                if (i == 0)
                {
                    tSelfCarID = XML_DB.g_nCarSel;
                }
                else
                {                    
                    // Car i reads entry i-1 because slot 0 is the player. With "3_5_2", car 2 uses
                    // car 5. int.Parse throws if the entry is not a whole number.
                    tStrNPC = tC[i - 1];
                    iCarSel = int.Parse(tStrNPC);
                    if (XML_DB.g_GV_GameMode == 3)
                    {
                        // In mode 3 the opponent follows the scene instead: scene 4 gives car 5,
                        // clamped to the last index of g_lis_Car.
                        iCarSel = gDat_Battle.g_s_nSceneID + 1;
                        if (iCarSel >= XML_DB.g_lis_Car.Count) iCarSel = XML_DB.g_lis_Car.Count - 1;
                    }
                    tSelfCarID = iCarSel;
                }

                // The prefab is loaded from Resources under "PreFab/" using the car-table entry's
                // PreFabName.
                GameObject temp = Resources.Load("PreFab/" + XML_DB.g_lis_Car[tSelfCarID].PreFabName, typeof(GameObject)) as GameObject;

                gobjs_Car[i] = Instantiate(temp, tPos, tR) as GameObject;

                // The name suffix tells spawned cars apart, so car 2 gets "ID2_" added to its
                // instance name.
                gobjs_Car[i].name = gobjs_Car[i].name + "ID" + i.ToString() + "_";
                
                int tDeviation = 0;
               
           
                
                // The prefab must carry a CarAI_CKIT component; every later setting goes through
                // it.
                CarAI_CKIT cScp = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                g_list_scp_Player[i] = cScp;
                cScp.Set_Init_Rot(tGO.transform.eulerAngles.y);
                cScp.g_n_Car_Sel = tSelfCarID;
                cScp.nLine = i;
                cScp.g_bPlayerControl = false;
                cScp.g_nSet_SW_Snd = XML_DB.g_nSet_SW_Snd;
                cScp.g_nSet_SW_Vibra = XML_DB.g_nSet_SW_Vibra;
                cScp.SetCarKit_Sound_Flag(XML_DB.g_nSet_SW_Snd);

                if (XML_DB.g_GV_GameMode == 1)
                {
                    // Laps in mode 1 depend on the selected track: tracks 0–1 give 1 lap, 2–4 give
                    // 2 and 5–7 give 3. Any other track keeps the default of 3.
                    cScp.g_nRace_TotalCircle = 3;
                    switch (XML_DB.g_nTrackSel)
                    {
                        case 0: cScp.g_nRace_TotalCircle = 1; break;
                        case 1: cScp.g_nRace_TotalCircle = 1; break;
                        case 2: cScp.g_nRace_TotalCircle = 2; break;
                        case 3: cScp.g_nRace_TotalCircle = 2; break;
                        case 4: cScp.g_nRace_TotalCircle = 2; break;
                        case 5: cScp.g_nRace_TotalCircle = 3; break;
                        case 6: cScp.g_nRace_TotalCircle = 3; break;
                        case 7: cScp.g_nRace_TotalCircle = 3; break;
                    }
                }
                else if (XML_DB.g_GV_GameMode == 2)
                {
                    // Modes 2 and 3 use fixed lap counts of 100 and 6.
                    cScp.g_nRace_TotalCircle = 100;
                }
                else if (XML_DB.g_GV_GameMode == 3)
                {
                    cScp.g_nRace_TotalCircle = 6;
                }

                // Auto-run overrides every mode with a single lap.
                if (g_b_AutoRun)
                {
                    cScp.g_nRace_TotalCircle = 1;
                }

                // Armor defence and starting body health both come from the car table's nArmor
                // value.
                cScp.g_nArmorDefend = XML_DB.g_lis_Car[tSelfCarID].nArmor;
                cScp.g_nBodyHealth = XML_DB.g_lis_Car[tSelfCarID].nArmor;
                if (i == 0)
                {
                    
                    // Slot 0 is the player. Its upgrade and weapon levels are copied from the
                    // saved data of the selected car, g_nCarSel.
                    g_scpt_PlayerAI = cScp;
                    // WeaponRot2View runs here with the stored view setting, before that setting
                    // is reset to 0 further down.
                    if (XML_DB.g_nTrackSel >= 16)
                    {
                        cScp.WeaponRot2View(XML_DB.g_nSet_View);
                    }
                    cScp.g_nSet_Accelero_Axis_Swap = XML_DB.g_nSet_Accelero_Axis_Swap;
                    cScp.g_PlayerControlType = XML_DB.g_nSet_Ctrl;
                    cScp.g_n_CS0_Color = XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor;
                    cScp.g_n_CS1_Engine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine;
                    cScp.g_n_CS2_Turbo = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo;
                    cScp.g_n_CS3_Gear = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears;
                    cScp.g_n_CS4_Wheel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels;
                    cScp.g_n_CS5_brake = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake;
                    cScp.g_n_CS6_susp = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp;
                    cScp.g_nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher;
                    cScp.g_nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
                    cScp.g_nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky;
                    cScp.g_nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground;
                    cScp.g_nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky;
                    cScp.g_nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground;
                    cScp.g_nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky;
                    cScp.g_nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun;
                    cScp.g_nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine;

                    // Sensitivity records 0–4 map to 0.5–1.5 in steps of 0.25; any other record
                    // leaves g_f_Sensitive untouched.
                    switch (XML_DB.g_nRec_Sensitive)
                    {
                        case 0: cScp.g_f_Sensitive = 0.5f; break;
                        case 1: cScp.g_f_Sensitive = 0.75f; break;
                        case 2: cScp.g_f_Sensitive = 1.0f; break;
                        case 3: cScp.g_f_Sensitive = 1.25f; break;
                        case 4: cScp.g_f_Sensitive = 1.5f; break;
                    }

                }
                else
                {
                    // The integer Range overload excludes its maximum, so NPC colour is 0–3.
                    tDeviation = Mathf.FloorToInt(UnityEngine.Random.Range(0, 4));
                    if (tDeviation >= 4) tDeviation = 3;//遊戲提供顏色
                    cScp.g_n_CS0_Color = tDeviation;
                    int tMin = 0;
                    int tMax = 0;
                    // The NPC engine level is drawn between the player's engine level minus 2
                    // (floored at 0) and the smaller of the part maximum and the track index.
                    // Example: player engine 3, track 2, part max 5 gives Range(1, 2), which is 1.
                    tMax = XML_DB.Get_Max_CarDetail_Parts(1);
                    if (tMax > XML_DB.g_nTrackSel) tMax = XML_DB.g_nTrackSel;

                    tMin = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine - 2;
                    if (tMin < 0) tMin = 0;
                    cScp.g_n_CS1_Engine = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    // Every remaining part and weapon level is drawn from 0 up to, but not
                    // including, its table size.
                    tMin = 0;
                    tMax = XML_DB.Get_Max_CarDetail_Parts(2);
                    cScp.g_n_CS2_Turbo = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_Max_CarDetail_Parts(3);
                    cScp.g_n_CS3_Gear = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_Max_CarDetail_Parts(4);
                    cScp.g_n_CS4_Wheel = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_Max_CarDetail_Parts(5);
                    cScp.g_n_CS5_brake = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_Max_CarDetail_Parts(6);
                    cScp.g_n_CS6_susp = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    // Weapon ranges come from Get_WeaponDetail_Item_Size, given a category and a
                    // sub-type. Category 1 covers the six rocket variants, sub-types 0–5.
                    tMax = XML_DB.Get_WeaponDetail_Item_Size(0, 0);
                    cScp.g_nWD_L_Launcher = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_WeaponDetail_Item_Size(1, 0);
                    cScp.g_nWD_L_Rocket_SRKM_Ground = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_WeaponDetail_Item_Size(1, 1);
                    cScp.g_nWD_L_Rocket_SRKM_Sky = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_WeaponDetail_Item_Size(1, 2);
                    cScp.g_nWD_L_Rocket_LRKM_Ground = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_WeaponDetail_Item_Size(1, 3);
                    cScp.g_nWD_L_Rocket_LRKM_Sky = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_WeaponDetail_Item_Size(1, 4);
                    cScp.g_nWD_L_Rocket_AntiM_Ground = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_WeaponDetail_Item_Size(1, 5);
                    cScp.g_nWD_L_Rocket_AntiM_Sky = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_WeaponDetail_Item_Size(2, 0);
                    cScp.g_nWD_L_Gun = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    tMax = XML_DB.Get_WeaponDetail_Item_Size(3, 0);
                    cScp.g_nWD_L_Mine = Mathf.FloorToInt(UnityEngine.Random.Range(tMin, tMax));
                    
                }
                // Called only after every part and weapon level is set, so it receives the
                // complete set for this car.
                cScp.Update_Inside_Property();
                

                
                // g_nArmor is taken from the table's Acc field, and g_nControl from Control.
                cScp.g_nArmor = XML_DB.g_lis_Car[tSelfCarID].Acc;
                cScp.g_nControl = XML_DB.g_lis_Car[tSelfCarID].Control;
                // Default stock, with 10000 gun rounds and 1000 of every other item. The player's
                // stock is replaced from saved records below.
                cScp.g_nItem_Gun = 10000;
                cScp.g_nItem_Speed = 1000;
                cScp.g_nItem_Missile = 1000;
                cScp.g_nItem_Mine = 1000;
                cScp.g_nItem_Missile_SRAM_S = 1000;
                cScp.g_nItem_Missile_LRCM_G = 1000;
                cScp.g_nItem_Missile_LRCM_S = 1000;
                cScp.g_nItem_Missile_AMM_G = 1000;
                cScp.g_nItem_Missile_AMM_S = 1000;
                cScp.g_nItem_Gun_S = 1000;

                cScp.g_fRaceTrackLineID = 0;
                cScp.g_nGameMode = XML_DB.g_GV_GameMode;
                // The life of 500 matches the value InitG gives the mode 2 life bar.
                cScp.g_nLife = 500;

                // Car_LineID holds one underscore-separated entry per slot, player included, so it
                // needs at least g_nTotalCar entries.
                tT = XML_DB.g_lis_Scene[tSceneID].Car_LineID.Split('_');
                tStrNPC = tT[i];
                if (i > 0)
                {
                    iCarSel = int.Parse(tStrNPC);
                    // For an NPC the entry, scaled by 1.5, becomes its track line; "2" gives 3.0.
                    // Init_Set_TargetPos runs after the line is set.
                    cScp.g_fRaceTrackLineID = float.Parse(tT[i]) * 1.5f;
                    cScp.Init_Set_TargetPos();
                }
                else
                {
                    // For the player the same scaled value sets the auto-slip driving range
                    // instead.
                    cScp.g_f_AutoSlip_DrivingRange = float.Parse(tT[0]) * 1.5f;
                }


                if (i == 0)
                {
                    cScp.g_nItem_Gun = XML_DB.g_nRec_Item_Gun_G;
                    cScp.g_nItem_Speed = XML_DB.g_nRec_Item_Speed;
                    cScp.g_nItem_Missile = XML_DB.g_nRec_Item_Missile_SRAM_G;
                    cScp.g_nItem_Mine = XML_DB.g_nRec_Item_Mine;
                    cScp.g_nItem_Missile_SRAM_S = XML_DB.g_nRec_Item_Missile_SRAM_S;
                    cScp.g_nItem_Missile_LRCM_G = XML_DB.g_nRec_Item_Missile_LRCM_G;
                    cScp.g_nItem_Missile_LRCM_S = XML_DB.g_nRec_Item_Missile_LRCM_S;
                    cScp.g_nItem_Missile_AMM_G = XML_DB.g_nRec_Item_Missile_AMM_G;
                    cScp.g_nItem_Missile_AMM_S = XML_DB.g_nRec_Item_Missile_AMM_S;
                    cScp.g_nItem_Gun_S = XML_DB.g_nRec_Item_Gun_S;

                    cScp.g_n_AnitSlipOut = XML_DB.g_nAntiSO;

                    // time holds the scene index, so this reads the same scene row as tSceneID.
                    cScp.g_nAntiSODir = XML_DB.g_lis_Scene[time].AntiSODir;

                    if (g_b_AutoRun)
                    {
                        // In auto-run the player car is left under AI control too.
                        cScp.g_bPlayerControl = false;
                    }
                    else
                    {
                        cScp.g_bPlayerControl = true;
                    }
                    cScp.g_PlayerControlType = XML_DB.g_nSet_Ctrl;

                    // The main camera must have a camfollow component; it follows car 0.
                    camfollow cT = (camfollow)Camera.main.GetComponent(typeof(camfollow));
                    cT.target = gobjs_Car[0].transform;
                    // The stored view is reset to 0 once the player car exists.
                    XML_DB.g_nSet_View = 0;
                }
            }
        }

        // Runs whenever the scene index was valid or invalid, but not for the early-return modes.
        Check_Missile_Trigger_allow();
    }

    /// <summary>
    /// Addition order fixes each control's list index. There are 43 labels and 31 buttons; for
    /// example, label29 is at index 27 and button24 at index 22.
    /// </summary>
    void Add_LabBtn_To_Bank()
    {
        g_lis_igui_lbl.Add(label1);
        g_lis_igui_lbl.Add(label2);
        g_lis_igui_lbl.Add(label3);
        g_lis_igui_lbl.Add(label4);
        g_lis_igui_lbl.Add(label5);
        g_lis_igui_lbl.Add(label6);
        g_lis_igui_lbl.Add(label7);
        g_lis_igui_lbl.Add(label8);
        g_lis_igui_lbl.Add(label9);
        g_lis_igui_lbl.Add(label10);
        g_lis_igui_lbl.Add(label11);
        g_lis_igui_lbl.Add(label12);
        g_lis_igui_lbl.Add(label13);
        g_lis_igui_lbl.Add(label14);
        g_lis_igui_lbl.Add(label15);
        g_lis_igui_lbl.Add(label16);
        g_lis_igui_lbl.Add(label17);
        g_lis_igui_lbl.Add(label18);
        g_lis_igui_lbl.Add(label19);
        g_lis_igui_lbl.Add(label20);
        g_lis_igui_lbl.Add(label21);
        g_lis_igui_lbl.Add(label22);
        g_lis_igui_lbl.Add(label23);
        g_lis_igui_lbl.Add(label24);
        g_lis_igui_lbl.Add(label25);
        g_lis_igui_lbl.Add(label26);
        g_lis_igui_lbl.Add(label27);
        g_lis_igui_lbl.Add(label29);
        g_lis_igui_lbl.Add(label30);
        g_lis_igui_lbl.Add(label31);
        g_lis_igui_lbl.Add(label32);
        g_lis_igui_lbl.Add(label51);
        g_lis_igui_lbl.Add(label52);
        g_lis_igui_lbl.Add(label53);
        g_lis_igui_lbl.Add(label54);
        g_lis_igui_lbl.Add(label55);
        g_lis_igui_lbl.Add(label56);
        g_lis_igui_lbl.Add(label57);
        g_lis_igui_lbl.Add(label58);
        g_lis_igui_lbl.Add(label59);
        g_lis_igui_lbl.Add(label60);
        g_lis_igui_lbl.Add(label61);
        g_lis_igui_lbl.Add(label62);
        g_lis_igui_btn.Add(button1);
        g_lis_igui_btn.Add(button2);
        g_lis_igui_btn.Add(button3);
        g_lis_igui_btn.Add(button4);
        g_lis_igui_btn.Add(button5);
        g_lis_igui_btn.Add(button6);
        g_lis_igui_btn.Add(button7);
        g_lis_igui_btn.Add(button8);
        g_lis_igui_btn.Add(button9);
        g_lis_igui_btn.Add(button10);
        g_lis_igui_btn.Add(button11);
        g_lis_igui_btn.Add(button12);
        g_lis_igui_btn.Add(button13);
        g_lis_igui_btn.Add(button14);
        g_lis_igui_btn.Add(button15);
        g_lis_igui_btn.Add(button16);
        g_lis_igui_btn.Add(button17);
        g_lis_igui_btn.Add(button18);
        g_lis_igui_btn.Add(button19);
        g_lis_igui_btn.Add(button20);
        g_lis_igui_btn.Add(button21);
        g_lis_igui_btn.Add(button22);
        g_lis_igui_btn.Add(button24);
        g_lis_igui_btn.Add(button25);
        g_lis_igui_btn.Add(button26);
        g_lis_igui_btn.Add(button27);
        g_lis_igui_btn.Add(button28);
        g_lis_igui_btn.Add(button29);
        g_lis_igui_btn.Add(button30);
        g_lis_igui_btn.Add(button31);
        g_lis_igui_btn.Add(button32);
    }

    /// <summary>
    /// Also allocates the car arrays that Create_Cars writes into, and counts one more battle in
    /// XML_DB.g_n_BattleCount each time it runs.
    /// </summary>
    void InitG()
    {
        

        // The language data loads first, because Language_Update and every XML_Get_ITEM_Text call
        // below need it.
        XML_LOAD_Lang_all();
        g_str_Lang = XML_DB.g_str_Lang;

        print("===========");
        print(g_str_Lang);

        print("game mode   " + XML_DB.g_GV_GameMode);

        // Control type 1 shows the "zhongli" image; every other value shows "chuping".
        // Touch_Disp_Update is called after the image is chosen.
        if (XML_DB.g_nSet_Ctrl == 1)
        {
            image37.image = Resources.Load("game/zhongli") as Texture;
        }
        else
        {
            image37.image = Resources.Load("game/chuping") as Texture;
        }
        Touch_Disp_Update();



        if (XML_DB.g_GV_GameMode == 2)
        {
            // Mode 2 relabels the HUD as life and score, and starts the life bar at 500, the same
            // as the car's g_nLife.
            image22.image = Resources.Load("game/TEXT_Life") as Texture;
            image23.image = Resources.Load("game/TEXT_Score") as Texture;
            progressBar1.setEnabled(true);
            progressBar1.value = 500;
            label1.setEnabled(false);
            image16.setEnabled(false);
            image17.setEnabled(false);
            image18.setEnabled(false);
            image19.setEnabled(false);
            image20.setEnabled(false);
            image21.setEnabled(false);

        }
        else if (XML_DB.g_GV_GameMode == 3)
        {
            // Mode 3 hides images 17–21 and labels the second readout as distance.
            image17.setEnabled(false);
            image18.setEnabled(false);
            image19.setEnabled(false);
            image20.setEnabled(false);
            image21.setEnabled(false);
            image23.image = Resources.Load("game/TEXT_Distance") as Texture;
        }
        else if ((XML_DB.g_GV_GameMode == 15) || (XML_DB.g_GV_GameMode == 20) || (XML_DB.g_GV_GameMode == 25))
        {
            // Modes 15, 20 and 25 disable button4 and button14.
            button4.setEnabled(false);
            button14.setEnabled(false);


        }


        // Views below 10 highlight the front icon at full opacity and scale, and dim the rear one.
        // Views 10 and up reverse this. The last digit picks the texture set: 0 gives _3, 1 gives
        // _1 and 2 gives _2.
        if (XML_DB.g_nSet_View < 10)
        {
            image3.opacity = 1.0f;
            image44.opacity = 0.5f;
            image3.setScale(1.0f);
            image44.setScale(0.8f);
            if (XML_DB.g_nSet_View == 0)
            {
                image3.image = Resources.Load("game/view_front_3") as Texture;
                image44.image = Resources.Load("game/view_rear_3") as Texture;
            }
            else if (XML_DB.g_nSet_View == 1)
            {
                image3.image = Resources.Load("game/view_front_1") as Texture;
                image44.image = Resources.Load("game/view_rear_1") as Texture;
            }
            else if (XML_DB.g_nSet_View == 2)
            {
                image3.image = Resources.Load("game/view_front_2") as Texture;
                image44.image = Resources.Load("game/view_rear_2") as Texture;
            }
        }
        else
        {
            image3.opacity = 0.5f;
            image44.opacity = 1.0f;
            image3.setScale(0.8f);
            image44.setScale(1.0f);
            if (XML_DB.g_nSet_View == 10)
            {
                image3.image = Resources.Load("game/view_front_3") as Texture;
                image44.image = Resources.Load("game/view_rear_3") as Texture;
            }
            else if (XML_DB.g_nSet_View == 11)
            {
                image3.image = Resources.Load("game/view_front_1") as Texture;
                image44.image = Resources.Load("game/view_rear_1") as Texture;
            }
            else if (XML_DB.g_nSet_View == 12)
            {
                image3.image = Resources.Load("game/view_front_2") as Texture;
                image44.image = Resources.Load("game/view_rear_2") as Texture;
            }
        }


        // The frame rate is capped at 30.
        Application.targetFrameRate = 30;



        // Label scale grows linearly with screen width: 800 px gives 1.0, 1280 px gives 1.35 and
        // 320 px gives 0.65. Only label1 to label12 are scaled.
        float tscale1 = 1.0f + (0.35f * (Screen.width - 800) / (800 - 320));
        label1.setScale(tscale1);
        label2.setScale(tscale1);
        label3.setScale(tscale1);
        label4.setScale(tscale1);
        label5.setScale(tscale1);
        label6.setScale(tscale1);
        label7.setScale(tscale1);
        label8.setScale(tscale1);
        label9.setScale(tscale1);
        label10.setScale(tscale1);
        label11.setScale(tscale1);
        label12.setScale(tscale1);



        // Seven slots match the largest car count in Create_Cars.
        gobjs_Car = new GameObject[7];
        g_list_scp_Player = new CarAI_CKIT[7];


        // Item buttons show the saved stock counts that Create_Cars gives the player car.
        button10.label.text = XML_DB.g_nRec_Item_Speed.ToString();
        button11.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();
        button12.label.text = XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();
        button13.label.text = XML_DB.g_nRec_Item_Mine.ToString();
        button23.label.text = XML_DB.g_nRec_Item_Gun_S.ToString();
        button24.label.text = XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();

        button26.label.text = XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();
        button25.label.text = XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();
        button28.label.text = XML_DB.g_nRec_Item_Missile_AMM_G.ToString();
        button27.label.text = XML_DB.g_nRec_Item_Missile_AMM_S.ToString();

        // Language_Update runs before the direction buttons and labels are refreshed.
        Language_Update();
        Update_Direct_Button_Change();
        Update_Direct_Label_Change();

        // The anti-slip-out icon is green when the setting is 1 and grey otherwise.
        if (XML_DB.g_nAntiSO == 1)
        {
            image29.image = Resources.Load("game/antislipout_green")as Texture;
        }
        else
        {
            image29.image = Resources.Load("game/antislipout_grey") as Texture;
        }
        // Modes 1, 2 and 3 pick entries 0, 1 and 2 of the LB_T_18 text; other modes leave label18
        // as it was.
        if (XML_DB.g_GV_GameMode == 1)
        {
            label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0);
        }
        else if (XML_DB.g_GV_GameMode == 2)
        {
            label18.label.text = XML_Get_ITEM_Text("LB_T_18", 1);
        }
        else if (XML_DB.g_GV_GameMode == 3)
        {
            label18.label.text = XML_Get_ITEM_Text("LB_T_18", 2);
        }
        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16", 0);
        button18.label.text = XML_Get_ITEM_Text("button18", 0);

        // Each caption's text entry is chosen by the setting's current value.
        button20.label.text = XML_Get_ITEM_Text("button20", XML_DB.g_nRec_Sensitive);
        button22.label.text = XML_Get_ITEM_Text("button22", XML_DB.g_nSet_Accelero_Axis_Swap);
        
        XML_DB.g_n_BattleCount++;

        // Mode 10 starts the battle countdown at stage 20.
        if (XML_DB.g_GV_GameMode == 10)
        {
            g_nBattleStartCountDownStage = 20;
        }
        // The scene number is shown counting from one, so scene 0 displays as 1. image53 is shown
        // only from scene 15 on.
        label62.label.text = XML_Get_ITEM_Text("label62", 0) + " : " + (gDat_Battle.g_s_nSceneID + 1).ToString();
        label62.setEnabled(true);
        if (gDat_Battle.g_s_nSceneID >= 15)
        {
            image53.setEnabled(true);
        }

        // The platform selection is copied from XML_DB into this object's own field.
        g_nSel_PlatformID = XML_DB.g_nSel_PlatformID;
    }

}
