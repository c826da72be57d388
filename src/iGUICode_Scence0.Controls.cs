/*
 * Handles the in-game touch controls for the player's vehicle: the view toggle, the control-scheme
 * toggle, steering, boost, guns, brake, missiles, mines, the menu and shop pop-ups, and a full
 * restart. Nearly every handler returns at once while g_nPopUpMenuStage is 1, and PopUpShopMenu
 * and image5_Click are what set it to 1 and slow Time.timeScale, so opening a pop-up freezes the
 * other controls. Each weapon or boost press follows one pattern: if g_scpt_PlayerAI holds ammo,
 * it fires through Car_Touch_Ctrl and broadcasts through SendWeapon2Other, then copies the count
 * into an XML_DB record and a button label; otherwise it opens the shop with an index that picks
 * which item image to enlarge. reStartGame clears missiles and cars, resets the UI, saves and
 * reloads the current scene.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_Scence0 : MonoBehaviour
{
    public void image44_Click(iGUIImage caller)
    {
        // Highlights image44 over image3 and moves the view setting into the 10–12 range, where
        // each value picks a texture; the setting is saved, and the weapon is re-aimed only in
        // scenes 16 and above.
        if (g_nPopUpMenuStage == 1) return;

        image3.opacity      = 0.5f; 
        image44.opacity     = 1.0f;

        image3.setScale     (0.8f);
        image44.setScale    (1.0f);

        // A value below 10 is shifted by 10 on the first press, keeping its offset: 1 becomes 11
        // and loads "game/view_rear_1"; only 10, 11 and 12 choose a texture.
        if (XML_DB.g_nSet_View < 10)
        {
            XML_DB.g_nSet_View += 10;

            if (XML_DB.g_nSet_View == 10)
            {
                image44.image = Resources.Load("game/view_rear_3") as Texture;
            }
            else if (XML_DB.g_nSet_View == 11)
            {
                image44.image = Resources.Load("game/view_rear_1") as Texture;
            }
            else if (XML_DB.g_nSet_View == 12)
            {
                image44.image = Resources.Load("game/view_rear_2") as Texture;
            }

            XML_DB.Q_DataSave ();

            if (gDat_Battle.g_s_nSceneID >= 16)
                g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_nSet_View);

            return;
        }

        // Already in the 10 range, presses cycle 10 → 11 → 12; 12 goes to 13 and wraps back to 10.
        XML_DB.g_nSet_View++;

        if (XML_DB.g_nSet_View > 12)
        {
            XML_DB.g_nSet_View = 10;
        }

        XML_DB.Q_DataSave();

        if (XML_DB.g_nSet_View == 10)
        {
            image44.image = Resources.Load("game/view_rear_3") as Texture;
        }
        else if (XML_DB.g_nSet_View == 11)
        {
            image44.image = Resources.Load("game/view_rear_1") as Texture;
        }
        else if (XML_DB.g_nSet_View == 12)
        {
            image44.image = Resources.Load("game/view_rear_2") as Texture;
        }

        if (gDat_Battle.g_s_nSceneID >= 16)
            g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_nSet_View);

    }   

    void PopUpShopMenu( int _ID )
    {
        // Opens the shop pop-up; nothing happens in game mode 10.
        if (XML_DB.g_GV_GameMode == 10) return;

        // g_b_Hide_Game_IAP selects text index 10 instead of 0 for label60.
        if (XML_DB.g_b_Hide_Game_IAP == true)
            label60.label.text = XML_Get_ITEM_Text("label60", 10);
        else
            label60.label.text = XML_Get_ITEM_Text("label60", 0);

        if (XML_DB.g_GV_GameMode != 10)
            Time.timeScale  =   0.001f;

        // Setting the pop-up stage here is what makes the other handlers return early until it is
        // cleared.
        g_nPopUpMenuStage =   1;

        button20.label.text =   XML_Get_ITEM_Text("button20", XML_DB.g_nRec_Sensitive);

        label29.label.text =   XML_Get_ITEM_Text("label29", XML_DB.g_GV_GameMode);

        button31.passive = true;
        container7.setEnabled(true);
        button19.setEnabled(false);
        button31.setEnabled(true);

        // The images are reset before display, so only the one enlarged below stays at scale 1.5.
        Items_Image_Reset();
        Items_Display();

        // Callers pass 0 for boost, 1 for mines, 2 for guns and 3–8 for the six missile variants;
        // any other value enlarges no image.
        switch( _ID )
        {
            case 0: image35.setScale(1.5f); break;
            case 1: image38.setScale(1.5f); break;
            case 2: image54.setScale(1.5f); break;
            case 3: image81.setScale(1.5f); break;
            case 4: image82.setScale(1.5f); break;
            case 5: image83.setScale(1.5f); break;
            case 6: image84.setScale(1.5f); break;
            case 7: image85.setScale(1.5f); break;
            case 8: image86.setScale(1.5f); break;
        }

    }

    public void image5_Click(iGUIImage caller)
    {
        // Opens the container3 menu with a sound and sets the pop-up stage; outside mode 10 time
        // is slowed to 0.001, and in mode 10 button14 is disabled instead.
        if (g_nPopUpMenuStage == 1) return;

        XML_DB.SndEffect_Play(4);

        container3.setEnabled(true);

        if (XML_DB.g_GV_GameMode != 10)
            Time.timeScale  =   0.001f;

        g_nPopUpMenuStage =   1;

        if (XML_DB.g_GV_GameMode == 10)
        {
            button14.setEnabled(false);
        }

        label29.label.text = XML_Get_ITEM_Text("label29", XML_DB.g_GV_GameMode);
    }

    public void image37_Click(iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1) return;

        XML_DB.SndEffect_Play(4);

        // Toggles the control scheme: 0 becomes 1 and any other value becomes 0; the touch display
        // is refreshed before the new scheme is handed to the player AI and saved.
        if (XML_DB.g_nSet_Ctrl == 0)
        {
            XML_DB.g_nSet_Ctrl = 1;
        }
        else
        {
            XML_DB.g_nSet_Ctrl = 0;
        }

        Touch_Disp_Update();

        g_scpt_PlayerAI.g_PlayerControlType = XML_DB.g_nSet_Ctrl;

        XML_DB.Q_DataSave();
    }

    void Act_Move_Left_KeyUp()
    {
        // Releasing left clears the direction only if it is still -1, so releasing left while
        // right is held (direction 1) keeps the car moving right.
        if (g_nPopUpMenuStage == 1) return;

        if (g_nPlayerMoveDir == -1)
        {
            g_nPlayerMoveDir = 0;
        }

        image7.setScale(1.0f);
    }

    void Act_Move_Left_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;

        // Pressing overrides any direction already held; the icon grows to 1.2 while pressed.
        g_nPlayerMoveDir = -1;

        image7.setScale(1.2f);
    }

    public void button1_ClickUp(iGUIButton caller)
    {
    }

    public void button1_ClickDown(iGUIButton caller)
    {
    }

    void Act_Move_Right_KeyUp()
    {
        // Mirrors the left-key release: only a direction of 1 is cleared.
        if (g_nPopUpMenuStage == 1) return;

        if (g_nPlayerMoveDir == 1)
        {
            g_nPlayerMoveDir = 0;
        }

        image6.setScale(1.0f);
    }

    void Act_Move_Right_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;

        g_nPlayerMoveDir = 1;

        image6.setScale(1.2f);
    }

    public void button2_ClickUp(iGUIButton caller)
    {
    }

    public void button2_ClickDown(iGUIButton caller)
    {
    }


    void Act_SpeedUp_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
    }

    void Act_Heli_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;

        // Passes the current view setting through as the third argument of command 100.
        g_scpt_PlayerAI.Car_Touch_Ctrl(100, 0, XML_DB.g_nSet_View, 0);
    }

    void Act_SpeedUp_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;

        // Boost fires only with a positive count; g_nSpeedUpStage is set to 1 only on a successful
        // boost.
        if (g_scpt_PlayerAI.g_nItem_Speed > 0)
        {
            g_scpt_PlayerAI.Car_Touch_Ctrl(5);
            SendWeapon2Other(5, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, 0, 0, 0);

            g_nSpeedUpStage = 1;
        }
        else
        {
            PopUpShopMenu(0);
        }

        // The count is read back after Car_Touch_Ctrl and copied even when the shop opened, so the
        // record and button10 always match the player AI.
        XML_DB.g_nRec_Item_Speed = g_scpt_PlayerAI.g_nItem_Speed;
        button10.label.text = XML_DB.g_nRec_Item_Speed.ToString();

    }

    public void button10_ClickUp(iGUIButton caller)
    {
        Act_SpeedUp_KeyUp();
    }

    public void button10_ClickDown(iGUIButton caller)
    {
        Act_SpeedUp_KeyDown();
    }

    void Act_Gun_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
    }

    void Act_Gun_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;
            
        // Fires and broadcasts the gun when the count is positive, otherwise opens the shop with
        // index 2; the record and button11 are refreshed either way.
        if (g_scpt_PlayerAI.g_nItem_Gun > 0)
        {
            g_scpt_PlayerAI.Car_Touch_Ctrl(2);
            SendWeapon2Other(2, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, 0, 0, 0);
        }
        else
        {
            PopUpShopMenu(2);
        }

        XML_DB.g_nRec_Item_Gun_G = g_scpt_PlayerAI.g_nItem_Gun;

        button11.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();

    }

    void Act_Gun_KeyDown(int _DirType)
    {
        if (g_nPopUpMenuStage == 1) return;            

        // _DirType 0 uses the G gun count and command arguments (2, 0, 0, 0); _DirType 1 uses the
        // S count and (2, 0, 1, 0); any other value fires nothing and only refreshes both labels.
        if (g_scpt_PlayerAI.g_nItem_Gun > 0 && _DirType == 0)
        {
            g_scpt_PlayerAI.Car_Touch_Ctrl(2, 0, 0, 0);
            SendWeapon2Other(2, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, 0, 0, 0);

            // Records are updated only after a successful fire, so the labels below show the last
            // fired count, not a count read after a failed press.
            XML_DB.g_nRec_Item_Gun_G = g_scpt_PlayerAI.g_nItem_Gun;
        }
        else if (g_scpt_PlayerAI.g_nItem_Gun <= 0 && _DirType == 0)
        {
            PopUpShopMenu(2);
        }

        if (g_scpt_PlayerAI.g_nItem_Gun_S > 0 && _DirType == 1)
        {
            g_scpt_PlayerAI.Car_Touch_Ctrl(2, 0, 1, 0);
            SendWeapon2Other(2, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, 0, 1, 0);

            XML_DB.g_nRec_Item_Gun_S = g_scpt_PlayerAI.g_nItem_Gun_S;
        }
        else if (g_scpt_PlayerAI.g_nItem_Gun_S <= 0 && _DirType == 1)
        {
            PopUpShopMenu(2);
        }

        // button11 shows the G gun count and button23 the S gun count.
        button11.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();
        button23.label.text = XML_DB.g_nRec_Item_Gun_S.ToString();

    }

    public void button11_ClickUp(iGUIButton caller)
    {
        Act_Gun_KeyUp();
    }

    public void button11_ClickDown(iGUIButton caller)
    {
        Act_Gun_KeyDown(0);
    }

    public void button23_ClickDown(iGUIButton caller)
    {
        Act_Gun_KeyDown(1);
    }


    void Act_Brake_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;

        // The brake sound plays only on the first press, not on repeats while held; its second
        // argument is the speed ratio: 3.6 turns metres per second into kilometres per hour, so 10
        // m/s with g_f_MaxSpeed 120 gives 36 / 120 = 0.3.
        if (g_bBrake == false)
        {
            float f_Speed_rate = (float)(g_scpt_PlayerAI.rigidbody.velocity.magnitude * 3.6f / g_scpt_PlayerAI.g_f_MaxSpeed);

            XML_DB.SndEffect_Play(5, f_Speed_rate);
        }

        // Because the flag is set just before the check, a press always takes the first branch:
        // scale 1.2 for scheme 0, 1.8 otherwise, then command 6.
        g_bBrake    =   true;

        if (g_bBrake == true)
        {
            if (XML_DB.g_nSet_Ctrl == 0)
            {
                button9.setScale(1.2f);
            }
            else
            {
                button9.setScale(1.8f);
            }

            g_scpt_PlayerAI.Car_Touch_Ctrl(6);
        }
        else
        {
            if (XML_DB.g_nSet_Ctrl == 0)
            {
                button9.setScale(1.0f);
            }
            else
            {
                button9.setScale(1.5f);
            }

            g_scpt_PlayerAI.Car_Touch_Ctrl(7);
        }
    }

    void Act_Brake_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;

        // With the flag cleared first, a release always takes the second branch: scale 1.0 for
        // scheme 0, 1.5 otherwise, then command 7.
        g_bBrake    =   false;

        if (g_bBrake == true)
        {
            if (XML_DB.g_nSet_Ctrl == 0)
            {
                button9.setScale(1.2f);
            }
            else
            {
                button9.setScale(1.8f);
            }

            g_scpt_PlayerAI.Car_Touch_Ctrl(6);
        }
        else
        {
            if (XML_DB.g_nSet_Ctrl == 0)
            {
                button9.setScale(1.0f);
            }
            else
            {
                button9.setScale(1.5f);
            }

            g_scpt_PlayerAI.Car_Touch_Ctrl(7);
        }

    }

    public void button8_ClickUp(iGUIButton caller)
    {
    }

    public void button8_ClickDown(iGUIButton caller)
    {
    }

    public void button9_ClickUp(iGUIButton caller)
    {
        Act_Brake_KeyUp();
    }

    public void button9_ClickDown(iGUIButton caller)
    {
        Act_Brake_KeyDown();
    }

    //button12, Missile
    void Act_Missile_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
    }

    void Act_Missile_KeyDown(int _Type, int _MisType)
    {
        if (g_nPopUpMenuStage == 1) return;
        
        // _Type picks the G (0) or S (1) variant and _MisType picks the missile family 0–2;
        // _Dir_View stays 0 unless the scene ID is 16 or higher.
        int _Dir_View   = 0;

        if (gDat_Battle.g_s_nSceneID >= 16)
        {
            // In those scenes, a view of 10 or more gives 3 for type 0 and 2 for type 1, a view
            // below 10 gives 1 for type 1, and type 0 below 10 stays 0.
            if (XML_DB.g_nSet_View >= 10 && _Type == 0)
                _Dir_View = 3;
            else if (XML_DB.g_nSet_View >= 10 && _Type == 1)
                _Dir_View = 2;
            else if (XML_DB.g_nSet_View < 10 && _Type == 1)
                _Dir_View = 1;
        }

        // Six fire-or-shop pairs follow, one for each (_MisType, _Type) combination, and at most
        // one pair matches a call; for example _MisType 1 and _Type 1 with no LRCM_S stock opens
        // shop index 6, which enlarges image84.
        if (g_scpt_PlayerAI.g_nItem_Missile > 0 && _MisType == 0 && _Type == 0)
        {

            g_scpt_PlayerAI.Car_Touch_Ctrl(3, _Dir_View, _Type, _MisType);
            SendWeapon2Other(3, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, _Dir_View, _Type, _MisType);

            XML_DB.g_nRec_Item_Missile_SRAM_G = g_scpt_PlayerAI.g_nItem_Missile;
            // Unlike boost and mines, a missile record and its label change only when the missile
            // actually fires.
            button12.label.text = XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile <= 0 && _MisType == 0 && _Type == 0)
        {
            PopUpShopMenu(3);
        }

        if (g_scpt_PlayerAI.g_nItem_Missile_SRAM_S > 0 && _MisType == 0 && _Type == 1)
        {

            g_scpt_PlayerAI.Car_Touch_Ctrl(3, _Dir_View, _Type, _MisType);
            SendWeapon2Other(3, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, _Dir_View, _Type, _MisType);

            XML_DB.g_nRec_Item_Missile_SRAM_S = g_scpt_PlayerAI.g_nItem_Missile_SRAM_S;
            button24.label.text = XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile_SRAM_S <= 0 && _MisType == 0 && _Type == 1)
        {
            PopUpShopMenu(4);
        }



        if (g_scpt_PlayerAI.g_nItem_Missile_LRCM_G > 0 && _MisType == 1 && _Type == 0)
        {
            g_scpt_PlayerAI.Car_Touch_Ctrl(3, _Dir_View, _Type, _MisType);
            SendWeapon2Other(3, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, _Dir_View, _Type, _MisType);

            XML_DB.g_nRec_Item_Missile_LRCM_G = g_scpt_PlayerAI.g_nItem_Missile_LRCM_G;
            button26.label.text = XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile_LRCM_G <= 0 && _MisType == 1 && _Type == 0)
        {
            PopUpShopMenu(5);
        }

        if (g_scpt_PlayerAI.g_nItem_Missile_LRCM_S > 0 && _MisType == 1 && _Type == 1)
        {
            g_scpt_PlayerAI.Car_Touch_Ctrl(3, _Dir_View, _Type, _MisType);
            SendWeapon2Other(3, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, _Dir_View, _Type, _MisType);

            XML_DB.g_nRec_Item_Missile_LRCM_S = g_scpt_PlayerAI.g_nItem_Missile_LRCM_S;
            button25.label.text = XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile_LRCM_S <= 0 && _MisType == 1 && _Type == 1)
        {
            PopUpShopMenu(6);
        }



        if (g_scpt_PlayerAI.g_nItem_Missile_AMM_G > 0 && _MisType == 2 && _Type == 0)
        {
            g_scpt_PlayerAI.Car_Touch_Ctrl(3, _Dir_View, _Type, _MisType);
            SendWeapon2Other(3, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, _Dir_View, _Type, _MisType);

            XML_DB.g_nRec_Item_Missile_AMM_G = g_scpt_PlayerAI.g_nItem_Missile_AMM_G;
            button28.label.text = XML_DB.g_nRec_Item_Missile_AMM_G.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile_AMM_G <= 0 && _MisType == 2 && _Type == 0)
        {
            PopUpShopMenu(7);
        }

        if (g_scpt_PlayerAI.g_nItem_Missile_AMM_S > 0 && _MisType == 2 && _Type == 1)
        {
            g_scpt_PlayerAI.Car_Touch_Ctrl(3, _Dir_View, _Type, _MisType);
            SendWeapon2Other(3, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, _Dir_View, _Type, _MisType);

            XML_DB.g_nRec_Item_Missile_AMM_S = g_scpt_PlayerAI.g_nItem_Missile_AMM_S;
            button27.label.text = XML_DB.g_nRec_Item_Missile_AMM_S.ToString();
        }
        else if (g_scpt_PlayerAI.g_nItem_Missile_AMM_S <= 0 && _MisType == 2 && _Type == 1)
        {
            PopUpShopMenu(8);
        }

    }

    public void button12_ClickUp(iGUIButton caller)
    {
        Act_Missile_KeyUp();
    }

    public void button12_ClickDown(iGUIButton caller)
    {
        // This button always requests the G variant of missile family 0.
        Act_Missile_KeyDown(0, 0);
    }

    //button13, Mine
    void Act_Mine_KeyUp()
    {
        if (g_nPopUpMenuStage == 1) return;
    }

    void Act_Mine_KeyDown()
    {
        if (g_nPopUpMenuStage == 1) return;
        
        // Lays a mine when any are held, otherwise opens the shop with index 1; the record and
        // button13 are refreshed either way.
        if (g_scpt_PlayerAI.g_nItem_Mine > 0)
        {
            g_scpt_PlayerAI.Car_Touch_Ctrl(4);
            SendWeapon2Other(4, g_scpt_PlayerAI.transform.position, g_scpt_PlayerAI.transform.rotation, 0, 0, 0);
        }
        else
        {
            PopUpShopMenu(1);
        }

        XML_DB.g_nRec_Item_Mine = g_scpt_PlayerAI.g_nItem_Mine;

        button13.label.text = XML_DB.g_nRec_Item_Mine.ToString();

    }

    public void button13_ClickUp(iGUIButton caller)
    {
        Act_Mine_KeyUp();
    }

    public void button13_ClickDown(iGUIButton caller)
    {
        Act_Mine_KeyDown();
    }

    void reStartGame()
    {
        XML_DB.g_nSet_View = 0;

        // Every object tagged "Missile" that has a Missile component is asked to delete itself;
        // tagged objects without one are skipped.
        GameObject[] gobjs_Trap = GameObject.FindGameObjectsWithTag("Missile");
        foreach (GameObject obj in gobjs_Trap)
        {
            Missile scpt_Miss = obj.GetComponent<Missile>();

            if (scpt_Miss)
                scpt_Miss.ReqDel();
        }

        // Resets the profile-picture and Facebook state and their UI text before the scene reload.
        g_n_Show_FB_Profile_Pic = 0;
        image34.setEnabled(false);

        button18.label.text     =   XML_Get_ITEM_Text("button18", 0);

        camfollow.CamFOV    = 45.0f;

        // The view setting is restored from g_nPrev_View_Type before the save below, so it is what
        // gets written.
        XML_DB.g_nSet_View = g_nPrev_View_Type;
        image13.setEnabled(false);
        image14.setEnabled(false);

        // Trap creation is turned off before the first g_nTotalCar entries of gobjs_Car are
        // destroyed.
        CreateTraps.g_b_Allow = false;
        for (int i = 0; i < g_nTotalCar; i++)
        {
            Destroy(gobjs_Car[i]);
        }

        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16", 0);

        // Saves settings before switching back to container1 and resetting the battle countdown
        // state.
        XML_DB.Q_DataSave();

        container1.setEnabled(true);
        container2.setEnabled(false);
        g_fBattleStartCountDown = 0.0f;
        g_nBattleStart = 0;

        g_nBattleStartCountDownStage = 0;

        // Reloads the level named in g_lis_Scene for the current scene ID, rebuilding the scene
        // from scratch.
        string strTmp_SceneName = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].strLoadScene;
        Application.LoadLevel(strTmp_SceneName);            
    }


}
