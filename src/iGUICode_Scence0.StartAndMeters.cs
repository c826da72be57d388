/*
 * Sets up a race scene's iGUI screen and keeps its gauges, mini-map, input, Facebook share flow,
 * weapon buttons and networked start countdown in step with the game. Start binds six picture
 * slots and six result rows to fixed widgets, then hides them and most containers. Shared state
 * lives in fields of this class and in static fields of XML_DB, NetCoreWork and cdo_fb_work. The
 * other methods act on each call. Many advance a counter or a stage field, so their effect only
 * builds up over repeated calls. The Facebook path runs in order: Check_FB_Share captures the
 * screenshot and sets g_n_Facebook_Stage to 1, then ResultMenu_Anim_Capture loads that file into a
 * preview.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using iGUI;


public partial class iGUICode_Scence0 : MonoBehaviour
{
    void Start()
    {
        // Caps the frame rate at 30 and resets the time scale, so per-call steps elsewhere (fade
        // 0.04 or 0.1 per call, frame counts 15 and 60) move at a known pace.
        Application.targetFrameRate = 30;
        Time.timeScale = 1.0f;
        // Both share buttons stay off when sharing is hidden. Check_FB_Share also returns early in
        // that case, so they are never turned back on here.
        if (XML_DB.g_b_Hide_Game_FB == true)
        {
            this.button16.setEnabled(false);
            this.button18.setEnabled(false);
        }
        // The label and button lists are created before Add_LabBtn_To_Bank is called.
        g_lis_igui_lbl = new List<iGUILabel>();
        g_lis_igui_btn = new List<iGUIButton>();

        Add_LabBtn_To_Bank();



        this.container3.setEnabled(false);
        this.container7.setEnabled(false);
        g_lis_Lang = new List<clsLang>();
        root1.dynamicFontResizing = true;
        this.image13.setEnabled(false);
        this.image14.setEnabled(false);


        g_lis_GGSGUIItems = new List<clsGGSGUIItems>();
        // Six empty slot objects are made before their picture fields are assigned. Indexes 0 to 5
        // map in order to image60 to image65.
        for (int i = 0; i < 6; i++)
        {
            clsGGSGUIItems o = new clsGGSGUIItems();
            g_lis_GGSGUIItems.Add(o);
        }
        g_lis_GGSGUIItems[0].img_Pic = this.image60;
        g_lis_GGSGUIItems[1].img_Pic = this.image61;
        g_lis_GGSGUIItems[2].img_Pic = this.image62;
        g_lis_GGSGUIItems[3].img_Pic = this.image63;
        g_lis_GGSGUIItems[4].img_Pic = this.image64;
        g_lis_GGSGUIItems[5].img_Pic = this.image65;
        for (int i = 0; i < g_lis_GGSGUIItems.Count; i++)
        {
            g_lis_GGSGUIItems[i].img_Pic.setEnabled(false);
        }


        g_lis_ResultGUIItems = new List<clsResultGUIItems>();
        // Each of the six result rows gets a picture (image67 to image72), a name label (label39
        // to label44) and a score label (label45 to label50) at the same index.
        for (int i = 0; i < 6; i++)
        {
            clsResultGUIItems o = new clsResultGUIItems();
            g_lis_ResultGUIItems.Add(o);
        }
        g_lis_ResultGUIItems[0].img_Pic = this.image67;
        g_lis_ResultGUIItems[1].img_Pic = this.image68;
        g_lis_ResultGUIItems[2].img_Pic = this.image69;
        g_lis_ResultGUIItems[3].img_Pic = this.image70;
        g_lis_ResultGUIItems[4].img_Pic = this.image71;
        g_lis_ResultGUIItems[5].img_Pic = this.image72;
        g_lis_ResultGUIItems[0].lblName = this.label39;
        g_lis_ResultGUIItems[1].lblName = this.label40;
        g_lis_ResultGUIItems[2].lblName = this.label41;
        g_lis_ResultGUIItems[3].lblName = this.label42;
        g_lis_ResultGUIItems[4].lblName = this.label43;
        g_lis_ResultGUIItems[5].lblName = this.label44;
        g_lis_ResultGUIItems[0].lblScore = this.label45;
        g_lis_ResultGUIItems[1].lblScore = this.label46;
        g_lis_ResultGUIItems[2].lblScore = this.label47;
        g_lis_ResultGUIItems[3].lblScore = this.label48;
        g_lis_ResultGUIItems[4].lblScore = this.label49;
        g_lis_ResultGUIItems[5].lblScore = this.label50;

        // Result rows start hidden and blank, so a later fill only has to set the rows it uses.
        for (int i = 0; i < g_lis_ResultGUIItems.Count; i++)
        {
            g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
            g_lis_ResultGUIItems[i].lblName.label.text = string.Empty;
            g_lis_ResultGUIItems[i].lblScore.label.text = string.Empty;
        }
        // Of the eight containers, only container1 and container4 are left enabled.
        this.container1.setEnabled(true);
        this.container2.setEnabled(false);
        this.container3.setEnabled(false);
        this.container4.setEnabled(true);
        this.container5.setEnabled(false);
        this.container6.setEnabled(false);
        this.container7.setEnabled(false);
        this.container8.setEnabled(false);

        // Padding is adjusted last, after visibility is set.
        MenuButton_AdjPadding();


    }

  

    /// <summary>
    /// Turns the RPM needle image41 in proportion to engine RPM. It does nothing while the player
    /// AI has no controller component.
    /// </summary>
    void Meter_update()
    {
        if (g_scpt_PlayerAI.gcomp_JCtrl)
        {
            float ang;
            // The angle is 12.666 degrees per 1000 RPM. For example, 3000 RPM gives about 38
            // degrees, so the needle sits at about 96 degrees from its 58 degree base.
            ang = g_scpt_PlayerAI.gcomp_JCtrl.EngineRPM / 1000.0f * 12.666f;
            this.image41.setRotation(58.0f + ang);
        }
    }
    /// <summary>
    /// Moves the single-player mini-map icons (image15 to image21) to match each car's world
    /// position.
    /// </summary>
    void MapPos_update()
    {
        // Game modes at or above g_n_Multi_Base are handled by MapPos_update_Multi instead.
        if (XML_DB.g_GV_GameMode >= XML_DB.g_n_Multi_Base) return;
        Rect rc;
        float x, y;
        Vector2 pos;
        pos = new Vector2();


        // Gives rc a definite value before the loop. The switch below does not assign it for
        // indexes above 6, and C# requires the local to be assigned before use.
        rc = this.image15.getAbsoluteRect();


        // Only car indexes 0 to 6 have icons. For a higher index the position is worked out but no
        // icon is moved.
        for (int i = 0; i < g_nTotalCar; i++)
        {
            switch (i)
            {
                case 0: rc = this.image15.getAbsoluteRect(); break;
                case 1: rc = this.image16.getAbsoluteRect(); break;
                case 2: rc = this.image17.getAbsoluteRect(); break;
                case 3: rc = this.image18.getAbsoluteRect(); break;
                case 4: rc = this.image19.getAbsoluteRect(); break;
                case 5: rc = this.image20.getAbsoluteRect(); break;
                case 6: rc = this.image21.getAbsoluteRect(); break;
            }



            // The map uses world x and z scaled by the map ratios. World height is ignored.
            x = gobjs_Car[i].transform.position.x * g_fMap_Mid_X_Ratio;
            y = gobjs_Car[i].transform.position.z * g_fMap_Mid_Y_Ratio;
            rc.x = x;
            rc.y = y;
            // x is negated, so a larger world x moves the icon left. Subtracting half the icon
            // size centres it. For example, x 10 times ratio 2 with mid 100 and width 8 gives 76.
            pos.x = (-rc.x + g_fMap_Mid_X) - (rc.width / 2.0f);
            pos.y = (rc.y + g_fMap_Mid_Y) - (rc.height / 2.0f);

            switch (i)
            {
                case 0: this.image15.setPosition(pos); break;
                case 1: this.image16.setPosition(pos); break;
                case 2: this.image17.setPosition(pos); break;
                case 3: this.image18.setPosition(pos); break;
                case 4: this.image19.setPosition(pos); break;
                case 5: this.image20.setPosition(pos); break;
                case 6: this.image21.setPosition(pos); break;
            }

        }

    }
    /// <summary>
    /// Multiplayer version of the mini-map update. It places icons by the member's index in the
    /// room list, not by car index.
    /// </summary>
    void MapPos_update_Multi()
    {

        // Runs only in game modes 15, 20 and 25, the same set that CountDown_Bluetooth checks.
        if (XML_DB.g_GV_GameMode != 15 &&
          XML_DB.g_GV_GameMode != 20 &&
          XML_DB.g_GV_GameMode != 25) return;

        Rect rc;
        float x, y;
        Vector2 pos;
        pos = new Vector2();


        rc = this.image15.getAbsoluteRect();


        for (int i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
        {
            // A member is drawn only when its slot is in use and its status is 2. Other members
            // keep their last icon position.
            if (NetCoreWork.g_lis_RoomMemeber[i].bUse == true &&
             NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 && NetCoreWork.g_lis_RoomMemeber[i].bUse == true)
            {
                switch (i)
                {
                    case 0: rc = this.image15.getAbsoluteRect(); break;
                    case 1: rc = this.image16.getAbsoluteRect(); break;
                    case 2: rc = this.image17.getAbsoluteRect(); break;
                    case 3: rc = this.image18.getAbsoluteRect(); break;
                    case 4: rc = this.image19.getAbsoluteRect(); break;
                    case 5: rc = this.image20.getAbsoluteRect(); break;
                    case 6: rc = this.image21.getAbsoluteRect(); break;
                }


                // Uses the same mapping as the single-player version, taken from the member's game
                // object.
                x = NetCoreWork.g_lis_RoomMemeber[i].g_obj.transform.position.x * g_fMap_Mid_X_Ratio;
                y = NetCoreWork.g_lis_RoomMemeber[i].g_obj.transform.position.z * g_fMap_Mid_Y_Ratio;
                rc.x = x;
                rc.y = y;
                pos.x = (-rc.x + g_fMap_Mid_X) - (rc.width / 2.0f);
                pos.y = (rc.y + g_fMap_Mid_Y) - (rc.height / 2.0f);

                switch (i)
                {
                    case 0: this.image15.setPosition(pos); break;
                    case 1: this.image16.setPosition(pos); break;
                    case 2: this.image17.setPosition(pos); break;
                    case 3: this.image18.setPosition(pos); break;
                    case 4: this.image19.setPosition(pos); break;
                    case 5: this.image20.setPosition(pos); break;
                    case 6: this.image21.setPosition(pos); break;
                }
            }
        }

    }

    /// <summary>
    /// Turns keyboard keys into gas, brake and steer values for control scheme 0. Other schemes
    /// only read the space key.
    /// </summary>
    void Sim_Keyboard()
    {
        // In EDU mode the input values are left untouched.
        if (g_b_EDU_Mode == true) return;
        if (XML_DB.g_nSet_Ctrl == 0)
        {
            // Values are reset each call, so releasing a key stops that input on the next call.
            g_n_Gas = 0;
            g_n_Break = 0;
            g_n_Steer = 0;
		if (Input.GetKey(XML_DB.g_nRock_L_Key_LEFT) == true)
		{
			g_n_Steer = -1;
		}
		// Checked after the left key, so holding both gives right (1).
		if (Input.GetKey(XML_DB.g_nRock_L_Key_RIGHT) == true)
		{
			g_n_Steer = 1;
		}
		if (Input.GetKey(XML_DB.g_nRock_L_Key_UP) == true)
		{
			g_n_Gas = 1;
			g_n_Break = 0;
		}
		// Checked after the up key, so holding both gives brake only.
		if (Input.GetKey(XML_DB.g_nRock_L_Key_DOWN) == true)
		{
			g_n_Gas = 0;
			g_n_Break = 1;
		}
		
        }
        else
        {
            g_bKey_Space = Input.GetKey("space");

        }
    }
    /// <summary>
    /// Switches every non-index-0 car between a fast and a slow speed factor, based on the player's
    /// rank, once the race is past its midpoint.
    /// </summary>
    void Monitor_CPU_Car_Speed(int _PlayerRank)
    {

        // Monitoring is switched on only after the player's last set block passes half the
        // waypoint count. With 20 waypoints, that means block 11 or later. The call that switches
        // it on returns without acting.
        if (this.g_b_Monitor_Speed_Start == false)
        {
            if (this.g_scpt_PlayerAI.g_Race_nLastSetBlock > gDat_Battle.lis_WayPoint.Count / 2)
            {
                this.g_b_Monitor_Speed_Start = true;
            }
            return;
        }


        bool bVar_OK = false;
        float f_Spd = 1.0f;

        // Uses hysteresis. Mode -1 moves to mode 1 (factor 1.5) when the rank is under 3. Mode 1
        // moves back to -1 (factor 0.9) when the rank is over 3. A rank of exactly 3, or any other
        // mode value, changes nothing.
        if (this.g_n_CPU_CAR_Speed == -1 && _PlayerRank < 3)
        {
            this.g_n_CPU_CAR_Speed = 1;
            bVar_OK = true;
            f_Spd = 1.50f;

        }
        else if (this.g_n_CPU_CAR_Speed == 1 && _PlayerRank > 3)
        {
            this.g_n_CPU_CAR_Speed = -1;
            bVar_OK = true;
            f_Spd = 0.90f;

        }

        // Factors are written only on a mode change, not on every call.
        if (bVar_OK == true)
        {
            // The loop starts at 1, so the car at index 0 keeps its factor.
            for (int i = 1; i < g_nTotalCar; i++)
            {
                g_list_scp_Player[i].g_f_CPU_Car_Speed_T2 = f_Spd;
            }
        }



    }

    /// <summary>
    /// Drives the screenshot-capture and Facebook-posting state machines, using
    /// g_n_Start_Screen_Capture and g_nFB_Share_Status together with the static result flags in
    /// cdo_fb_work.
    /// </summary>
    void Check_FB_Share()
    {
        if (XML_DB.g_b_Hide_Game_FB == true) return;
        // State 999 is a wait after the capture request. Once more than 0.1 s has built up, it
        // moves to progress state 10 and shows label23.
        if (this.g_n_Start_Screen_Capture == 999)
        {
            g_f_WaitTimeShowPreview += Time.deltaTime;
            if (g_f_WaitTimeShowPreview > 0.1f)
            {
                g_f_WaitTimeShowPreview = 0;
                g_n_Start_Screen_Capture = 10;
                this.label23.setEnabled(true);
            }
        }

        // State 1 only moves to 2, which puts one call between the request and the actual capture.
        if (this.g_n_Start_Screen_Capture == 1)
        {
            // -- sync capture screen
            g_n_Start_Screen_Capture = 2;

        }
        else if (this.g_n_Start_Screen_Capture == 2)
        {
            // label23 gets its text but is disabled in the same call that requests the screenshot,
            // so it is hidden when the capture is asked for.
            this.label23.label.text = XML_Get_ITEM_Text("label23", 1);
            this.label23.setOpacity(1.0f);
            this.label23.setEnabled(false);
            Application.CaptureScreenshot(screenshotFilename);
            // -- sync capture screen
            g_n_Start_Screen_Capture = 999;
        }
        int n;
        // Shows a percentage over 0.2 s as elapsed / 0.2 times 100. For example, 0.1 s shows 50 %.
        // Afterwards it resets and sets g_n_Facebook_Stage to 1, which lets
        // ResultMenu_Anim_Capture load the image.
        if (this.g_n_Start_Screen_Capture == 10)
        {
            n = (int)(g_f_CapturingTime * 100 / 0.2f);
            this.label23.label.text = XML_Get_ITEM_Text("label23", 1) + " ( " + n.ToString() + " %)";
            g_f_CapturingTime += Time.deltaTime;
            if (g_f_CapturingTime > 0.2f)
            {
                g_f_CapturingTime = 0;
                g_n_Start_Screen_Capture = 0;
                g_n_Facebook_Stage = 1;
                g_nScreenCapture_TimeCount = 0;
            }
        }



        // Waiting for a post result with no retry in progress. The button text cycles through 0 to
        // 5 trailing dots, one step per call.
        if (this.g_nFB_Share_Status == 1 &&
           cdo_fb_work.g_n_imagepost != 1 &&
            cdo_fb_work.g_n_imagepostfail != 10)
        {
            g_nWaitDot++;
            int nCount;
            nCount = g_nWaitDot % 6;
            this.button16.label.text = XML_Get_ITEM_Text("button16", 6); ;
            for (int i = 0; i < nCount; i++)
            {
                this.button16.label.text += ".";
            }


            // A login failure replaces the waiting text and makes the button clickable again.
            if (cdo_fb_work.g_n_loginFail == 1)
            {
                this.button16.label.text = XML_Get_ITEM_Text("button16", 8);

                this.button16.passive = false;
            }

        }

        // Failure code 10 marks a retry in progress. The text shows the retry count plus the
        // cycling dots.
        if (this.g_nFB_Share_Status == 1 &&
          cdo_fb_work.g_n_imagepostfail == 10)
        {
            g_nWaitDot++;
            int nCount;
            nCount = g_nWaitDot % 6;
            this.button16.label.text = XML_Get_ITEM_Text("button16", 7) + " ( " + g_n_FB_Fail_Post_Count.ToString() + " )";

            for (int i = 0; i < nCount; i++)
            {
                this.button16.label.text += ".";
            }
        }

        // Failure code 1 is changed to 10 before the retry is posted, so each reported failure
        // triggers exactly one new post and one count increment.
        if (this.g_nFB_Share_Status == 1 &&
          cdo_fb_work.g_n_imagepostfail == 1)
        {
            cdo_fb_work.g_n_imagepostfail = 10;
            Publish_Image_On_Facebook();
            g_n_FB_Fail_Post_Count++;
            this.button16.label.text = XML_Get_ITEM_Text("button16", 7) + " ( " + g_n_FB_Fail_Post_Count.ToString() + " )";
        }

        // On success the share counters are increased and saved once. imagepost is set to 2 so
        // this block does not run again.
        if (this.g_nFB_Share_Status == 1 &&
          cdo_fb_work.g_n_imagepost == 1)
        {
            this.button16.passive = true;
            this.button16.setEnabled(false);
            this.button18.setEnabled(false);
            g_n_FB_Fail_Post_Count = 0;
            g_nFB_Share_Status = 2;
            cdo_fb_work.g_n_imagepost = 2;
            g_n_Start_Screen_Capture = 0;
            XML_DB.g_nRec_FBShare++;
            XML_DB.g_obs_Now_nFBShare++;
	     // add record for daily mission
            XML_DB.g_nRec_Daily_FBShare++;
            XML_DB.g_nFBNew++;
            XML_DB.Q_DataSave();


            g_f_FB_ShareDone_Opacity = 0;
            this.label23.setOpacity(0.0f);
            this.label23.setEnabled(true);


        }
        else if (this.g_nFB_Share_Status == 2)
        {
            g_f_FB_ShareDone_Opacity += 0.1f;



            if (g_f_FB_ShareDone_Opacity < 1.0f)
            {
                this.label23.setOpacity(g_f_FB_ShareDone_Opacity);
            }
            else
            {
                this.label23.setOpacity(1.0f);
            }
            this.button16.setEnabled(false);
            this.button18.setEnabled(false);
            // For example, an accumulated value near 1.5 gives a displayed count of about 5.
            n = (int)((2.0f - g_f_FB_ShareDone_Opacity) * 10);
            this.button16.label.text = XML_Get_ITEM_Text("button16", 0) + "(" + n.ToString() + ")";

            // After about 20 calls the value passes 2. Status becomes 3 and the button gets back
            // its plain text and clickability.
            if (g_f_FB_ShareDone_Opacity > 2.0f)
            {

                g_nFB_Share_Status = 3;
                this.label23.setOpacity(0.0f);
                this.label23.setEnabled(false);
                this.button16.passive = false;

                this.button16.label.text = XML_Get_ITEM_Text("button16", 0); ;
            }
        }

    }


    void Editor_Input()
    {
    }
    /// <summary>
    /// One-time race setup, guarded by g_nInitPlay. The flag is cleared first, so later calls do
    /// nothing.
    /// </summary>
    void InitPlaySet()
    {
        if (g_nInitPlay == true)
            {
              
            g_nInitPlay = false;

          
            Create_Cars();
            Create_Cars_Mode15();
            Update_Image_PosMap();
            string[] s;
            int n;
            n = gDat_Battle.g_s_nSceneID;
            // Mode 2 reads PrizeType1 and mode 3 reads PrizeType2, each as "distance_award". For
            // example, "500_100" gives a target distance of 500 and an award of 100. int.Parse
            // throws if either part is not a number, and indexing throws if there is no second
            // part.
            if (XML_DB.g_GV_GameMode == 2)
            {
                s = XML_DB.g_lis_Scene[n].PrizeType1.Split('_');
                this.g_nTg_Dist = int.Parse(s[0]);
                this.g_nTg_Award = int.Parse(s[1]);


            }
            else if (XML_DB.g_GV_GameMode == 3)
            {
                s = XML_DB.g_lis_Scene[n].PrizeType2.Split('_');
                this.g_nTg_Dist = int.Parse(s[0]);
                this.g_nTg_Award = int.Parse(s[1]);
            }

            // The touch display is refreshed only for control scheme 1.
            if (XML_DB.g_nSet_Ctrl == 1)
            {
                Touch_Disp_Update();
            }
        }
    }
    /// <summary>
    /// Fades the control hint images by 0.04 per call. From full opacity, that takes 25 calls.
    /// </summary>
    void Arrow_Anim()
    {
        if (g_fEduOpt > 0f)
        {
            g_fEduOpt -= 0.04f;





            // Scheme 0 fades the two images image8 and image9. Any other scheme fades image2. Each
            // is disabled once opacity reaches 0 or below.
            if (XML_DB.g_nSet_Ctrl == 0)
            {
                this.image8.setOpacity(g_fEduOpt);
                this.image9.setOpacity(g_fEduOpt);
                if (g_fEduOpt <= 0f)
                {
                    this.image8.setEnabled(false);
                    this.image9.setEnabled(false);
                }
            }
            else
            {
                this.image2.setOpacity(g_fEduOpt);
                if (g_fEduOpt <= 0f)
                {
                    this.image2.setEnabled(false);
                }
            }
        }
    }
    void AndroidSpecKey()
    {
    }

    /// <summary>
    /// Counts calls while container2 is shown and uses them to time the screenshot preview after
    /// capture (g_n_Facebook_Stage 1).
    /// </summary>
    void ResultMenu_Anim_Capture()
    {
        if (this.container2.enabled)
        {
            g_nScreenCapture_TimeCount++;

            // On call 15 the capture label is shown.
            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 15)
            {
                this.label23.label.text = XML_Get_ITEM_Text("label23", 1);
                this.label23.setOpacity(1.0f);
                this.label23.setEnabled(true);

            }

            // After call 60 the label is hidden, the stage moves to 2 so this block runs once, and
            // the share button is made clickable.
            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 60)
            {
                this.label23.setOpacity(0f);
                this.label23.setEnabled(false);
                g_n_Facebook_Stage = 2;

                this.button16.passive = false;


                // --- read image from file
                string filename;
                filename = Application.persistentDataPath + "/" + screenshotFilename;
                // File.ReadAllBytes throws if the screenshot file is not in persistentDataPath.
                byte[] bytes = File.ReadAllBytes(filename);
                this.image33.setEnabled(true);
                // The 4x4 texture is only a starting size. LoadImage resizes it to the decoded
                // image.
                Texture2D tmpTex = new Texture2D(4, 4);
                tmpTex.LoadImage(bytes);

                this.image33.image = tmpTex;

                g_n_Facebook_logon_status = 1;
                this.button16.label.text = XML_Get_ITEM_Text("button16", 5); ;


            }
        }



    }

    /// <summary>
    /// Sets which missile buttons and icons are visible from the launcher's weapon-detail string,
    /// then loads every weapon icon for the selected car.
    /// </summary>
    void Check_Missile_Trigger_allow()
    {



        string strInfo;
        strInfo = XML_DB.Get_WeaponDetail_Content(0, 0, g_scpt_PlayerAI.g_nWD_L_Launcher);
        string s;
        string[] arr_s = strInfo.Split('_');
        // All four buttons and their icons are hidden first. A string with fewer than four '_'
        // fields therefore leaves them all hidden.
        this.button24.setEnabled(false);
        this.image76.setEnabled(false);
        this.button25.setEnabled(false);
        this.image75.setEnabled(false);
        this.button27.setEnabled(false);
        this.image74.setEnabled(false);
        this.button28.setEnabled(false);
        this.image78.setEnabled(false);


        if (arr_s.Length >= 4)
        {
            s = arr_s[0];
            if (s == "1")
            {
            }
            s = arr_s[1];
            if (s == "1")
            {
            }
            // Field 2 set to "1" shows button24 and button25 with image76 and image75. Field 3
            // does the same for button27, button28, image78 and image74.
            s = arr_s[2];
            if (s == "1")
            {
                this.button24.setEnabled(true);
                this.image76.setEnabled(true);
                this.button25.setEnabled(true);
                this.image75.setEnabled(true);

            }
            s = arr_s[3];
            if (s == "1")
            {
                this.button27.setEnabled(true);
                this.image74.setEnabled(true);
                this.button28.setEnabled(true);
                this.image78.setEnabled(true);
            }

        }


        // Icon paths join a fixed prefix with the selected car's weapon value. For example, a
        // value of 2 loads "weap/weap_1_5_2". The `as` cast gives null if the resource is missing.
        this.image74.image = Resources.Load("weap/weap_1_5_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky) as Texture;//防空飛彈
        this.image78.image = Resources.Load("weap/weap_1_4_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground) as Texture;//防坦飛彈
        this.image75.image = Resources.Load("weap/weap_1_3_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky) as Texture;//地空中程飛彈
        this.image79.image = Resources.Load("weap/weap_1_2_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground) as Texture;//地面中程飛彈
        this.image76.image = Resources.Load("weap/weap_1_1_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky) as Texture;//空對地近程飛彈
        this.image57.image = Resources.Load("weap/weap_1_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground) as Texture;//近距離地對地飛彈
        this.image77.image = Resources.Load("weap/weap_2_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun) as Texture;//加特林巨炮
        this.image56.image = Resources.Load("weap/weap_2_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun + "_B") as Texture;//加特林巨炮

        this.image58.image = Resources.Load("weap/weap_3_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine) as Texture;
        // Scenes with ID below 16 force off button24, button25 and button27 with their icons.
        // button28 and image78 keep the state set above.
        if (gDat_Battle.g_s_nSceneID < 16)
        {
            this.button24.setEnabled(false);
            this.image76.setEnabled(false);
            this.button25.setEnabled(false);
            this.image75.setEnabled(false);
            this.button27.setEnabled(false);
            this.image74.setEnabled(false);
        }
    }


    /// <summary>
    /// Runs the networked start countdown in modes 15, 20 and 25. All clients react to
    /// NetCoreWork.g_n_CountDown, and only the server advances the timer and broadcasts each step.
    /// </summary>
    void CountDown_Bluetooth()
    {
        if (XML_DB.g_GV_GameMode != 15 &&
          XML_DB.g_GV_GameMode != 20 &&
          XML_DB.g_GV_GameMode != 25) return;


        // Each received value (5, 3, 2, 1, 0, 8) is handled once and then replaced with the value
        // plus 10, so later calls skip it.
        if (NetCoreWork.g_n_CountDown == 5)
        {
            this.g_b_OpenShow_Allow = true;
            camfollow.g_b_RunAllow = true;

            NetCoreWork.g_n_CountDown = 15;
            for (int i = 0; i < g_nTotalCar; i++)
            {

                CarAI_CKIT scpt;
                scpt = this.gobjs_Car[i].GetComponent<CarAI_CKIT>();

                // RunStart(0) is applied to every car at each pre-start step, and values 3 and 2
                // also call SetKinetic(true).
                scpt.RunStart(0);
            }
        }
        else if (NetCoreWork.g_n_CountDown == 3)
        {
            NetCoreWork.g_n_CountDown = 13;
            this.image11.setEnabled(true);
            this.image11.setOpacity(1.0f);

            // Each digit image is shown at full opacity and faded to 0 over 1 s, with sound
            // effects 0, 1 and 2 for 3, 2 and 1.
            image11.image = Resources.Load("game/CoutDown_3") as Texture;
            this.image11.fadeTo(0f, 1f);
            XML_DB.SndEffect_Play(0);
            for (int i = 0; i < g_nTotalCar; i++)
            {

                CarAI_CKIT scpt;
                scpt = this.gobjs_Car[i].GetComponent<CarAI_CKIT>();
                scpt.RunStart(0);
                scpt.SetKinetic(true);
            }
        }
        else if (NetCoreWork.g_n_CountDown == 2)
        {
            NetCoreWork.g_n_CountDown = 12;

            this.image11.setOpacity(1.0f);

            image11.image = Resources.Load("game/CoutDown_2") as Texture;
            this.image11.fadeTo(0f, 1f);
            XML_DB.SndEffect_Play(1);
            for (int i = 0; i < g_nTotalCar; i++)
            {

                CarAI_CKIT scpt;
                scpt = this.gobjs_Car[i].GetComponent<CarAI_CKIT>();
                scpt.RunStart(0);
                scpt.SetKinetic(true);

            }
        }
        else if (NetCoreWork.g_n_CountDown == 1)
        {
            NetCoreWork.g_n_CountDown = 11;

            this.image11.setOpacity(1.0f);
            image11.image = Resources.Load("game/CoutDown_1") as Texture;
            this.image11.fadeTo(0f, 1f);
            XML_DB.SndEffect_Play(2);
            for (int i = 0; i < g_nTotalCar; i++)
            {

                CarAI_CKIT scpt;
                scpt = this.gobjs_Car[i].GetComponent<CarAI_CKIT>();
                scpt.RunStart(0);

            }
        }
        else if (NetCoreWork.g_n_CountDown == 0)
        {
            NetCoreWork.g_n_CountDown = 10;
            for (int i = 0; i < g_nTotalCar; i++)
            {

                CarAI_CKIT scpt;
                scpt = this.gobjs_Car[i].GetComponent<CarAI_CKIT>();
                // Value 0 starts the race: RunStart(1) for each car, battle-start flags in this
                // class, NetCoreWork and PhotonWork, and traps allowed.
                scpt.RunStart(1);
                g_nBattleStart = 1;
                NetCoreWork.g_n_BattleStart = 1;
                PhotonWork.g_n_BattleStart = 1;
            }
			CreateTraps.g_b_Allow = true;
            this.image11.setEnabled(false);
            this.image12.setEnabled(true);
            this.image12.setOpacity(1.0f);
            this.image12.setScale(1.0f);
            
            // The start image fades out while growing to three times its size over 1 s. It is
            // hidden when value 8 arrives.
            this.image12.fadeTo(0f, 1f);
            this.image12.scaleTo(3.0f, 1f);
            XML_DB.SndEffect_Play(3);
        }
        else if (NetCoreWork.g_n_CountDown == 8)
        {
            this.image12.setEnabled(false);

            NetCoreWork.g_n_CountDown = 18;
        }





        // only server can send packet
        if (NetCoreWork.g_n_Server != 1) return;



        // Stage 9 ends the sequence. Stage 8 is reached from stage 4 directly, so stages 5 to 7
        // are never used. Stage 8 runs after the start, so steering is held only before it.
        if (g_nBattleStartCountDownStage < 9)
        {
            // The player's move direction is held at 0 until the battle has started.
            if (g_nBattleStart == 0) g_nPlayerMoveDir = 0;

            // The timer builds up Time.deltaTime, so step times are in seconds from the first
            // server call.
            this.g_fBattleStartCountDown += Time.deltaTime;

            // Each window sends only if the stage equals the previous step, so every value is
            // broadcast once in the order 5, 3, 2, 1, 0, 8. The sends happen at about 2, 4, 5, 6,
            // 7 and 10 s.
            if (g_fBattleStartCountDown >= 2f && g_fBattleStartCountDown < 3f)
            {
                if (this.g_nBattleStartCountDownStage == 0)
                {
                    NetCoreWork.S2A_CountDown(5);

                    this.g_nBattleStartCountDownStage = 1;
                }

            }
            else if (g_fBattleStartCountDown >= 4f && g_fBattleStartCountDown < 5f)
            {
                if (this.g_nBattleStartCountDownStage == 1)
                {
                    NetCoreWork.S2A_CountDown(3);

                    this.g_nBattleStartCountDownStage = 2;
                }

            }

            if (g_fBattleStartCountDown > 5f && g_fBattleStartCountDown < 6f)
            {
                if (this.g_nBattleStartCountDownStage == 2)
                {
                    NetCoreWork.S2A_CountDown(2);


                    this.g_nBattleStartCountDownStage = 3;
                }
                image11.image = Resources.Load("game/CoutDown_2") as Texture;
            }
            else if (g_fBattleStartCountDown > 6f && g_fBattleStartCountDown < 7f)
            {
                if (this.g_nBattleStartCountDownStage == 3)
                {
                    NetCoreWork.S2A_CountDown(1);

                    this.g_nBattleStartCountDownStage = 4;
                }
            }
            else if (g_fBattleStartCountDown > 7f && g_fBattleStartCountDown < 8f)
            {
                if (

                this.g_nBattleStartCountDownStage == 4)
                {
                    NetCoreWork.S2A_CountDown(0);
                    this.g_nBattleStartCountDownStage = 8;

                }
            }
            else if (g_fBattleStartCountDown > 10f)
            {
                if (this.g_nBattleStartCountDownStage == 8)
                {
                    NetCoreWork.S2A_CountDown(8);
                    this.g_nBattleStartCountDownStage = 9;
                }

            }



        }
    }
}
