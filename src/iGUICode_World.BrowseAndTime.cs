/*
 * Drives the world menu's track and car browsing, the rank-input popup, the daily counter reset
 * and the checks that reward watched ads and shares. The selected track and car are shared static
 * indices on XML_DB (g_nTrackSel, g_nCarSel). Each browse step moves the index, clamps it to
 * lis_SceneData or lis_CarData, writes the 1-based value back to the matching slider and enables
 * or disables the arrow images at the two ends. Check_Admob_Click compares the pause and resume
 * timestamps and the flags kept on cdo_adv_work to tell whether an interstitial or banner was
 * closed, grants the reward, then clears those flags so the same close is not handled twice.
 * RankInputShow opens container19 and stores a type code, and image188_Click reads that code to
 * restore the right container when the popup is closed.
 */
using UnityEngine;

using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;


public partial class iGUICode_World : MonoBehaviour {


    private void Sel_Track_Slider()
    {
        XML_DB.SndEffect_Play(0);

        // The slider is 1-based and g_nTrackSel is 0-based, so a slider value of 1 selects track
        // 0; the map is refreshed before the clamps below run.
        XML_DB.g_nTrackSel = intHorizontalSlider1.value - 1;
        sel_track_show_map();

        print(XML_DB.g_nTrackSel);

        // All four arrow images are enabled first, and the checks below disable only the pair that
        // belongs to the end that was reached.
        image108.setEnabled(true);
        image109.setEnabled(true);
        image288.setEnabled(true);
        image289.setEnabled(true);

        // At track 0, image108 and image288 are hidden, since there is no earlier track.
        if (XML_DB.g_nTrackSel <= 0)
        {
            XML_DB.g_nTrackSel = 0;
            image108.setEnabled(false);
            image288.setEnabled(false);
        }

        // Upper clamp: with 20 scenes, any index of 19 or more becomes 19 and hides image109 and
        // image289.
        if (XML_DB.g_nTrackSel >= XML_DB.lis_SceneData.Count - 1)
        {
            XML_DB.g_nTrackSel = XML_DB.lis_SceneData.Count - 1;
            image109.setEnabled(false);
            image289.setEnabled(false);
        }

        // Indices 0 to 15 use the first label16 text and hide image112, and index 16 and above use
        // the second text and show image112.
        if (XML_DB.g_nTrackSel < 16)
        {
            image112.setEnabled(false);
            label16.label.text = XML_Get_ITEM_Text("label16", 0);
        }
        else
        {
            image112.setEnabled(true);
            label16.label.text = XML_Get_ITEM_Text("label16", 1);
        }

        // Map lock warning
        label178.setEnabled(false);
        image114.setEnabled(false);
        // The lock warning pair is hidden first and is shown again only for index 16 or above
        // while CompleteTrack_1_to_16 returns false.
        if (XML_DB.g_nTrackSel >= 16)
        {
            if (!CompleteTrack_1_to_16())  // not finish single track 1 to 16
            {
                label178.setEnabled(true);
                image114.setEnabled(true);
            }
        }

    }

    private void Sel_Track_Next()
    {
        XML_DB.SndEffect_Play(0);

        // Only an upper clamp is needed because this path only increases the index.
        XML_DB.g_nTrackSel++;
        if (XML_DB.g_nTrackSel >= XML_DB.lis_SceneData.Count)
        {
            XML_DB.g_nTrackSel = XML_DB.lis_SceneData.Count - 1;
        }
    
        if (XML_DB.g_nTrackSel < 16)
        {
            label16.label.text = XML_Get_ITEM_Text("label16", 0);
            image112.setEnabled(false);
        }
        else
        {
            label16.label.text = XML_Get_ITEM_Text("label16", 1);
            image112.setEnabled(true);
        }


        // Writes the 1-based value back so the slider matches the selection, e.g. track 4 sets the
        // slider to 5.
        intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel + 1);

        sel_track_show_map();
        print(XML_DB.g_nTrackSel);

        // Moving forward always leaves track 0 behind, so the pair that is hidden at the first
        // track is re-enabled without a check.
        image108.setEnabled(true);
        image288.setEnabled(true);
        // With 20 scenes, index 19 gives 19 + 1 >= 20, so the next-track arrows are hidden on the
        // last track.
        if (XML_DB.g_nTrackSel + 1 >= XML_DB.lis_SceneData.Count)
        {
            image109.setEnabled(false);
            image289.setEnabled(false);
        }


        // Map lock warning
        label178.setEnabled(false);
        image114.setEnabled(false);
        if (XML_DB.g_nTrackSel >= 16)
        {
            if (!CompleteTrack_1_to_16())  // not finish single track 1 to 16
            {
                label178.setEnabled(true);
                image114.setEnabled(true);
            }
        }
    }


    public void image109_Click(iGUIImage caller)
    {
        Sel_Track_Next();

        // The same two calls, with string 79 paired with 80 and then with 81, follow every track
        // or car change in this class.
        Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
        Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
    }


    /// <summary>
    /// Steps back one car. It hides the current car's renderers, decrements the index with a clamp
    /// at 0, syncs slider 2, shows the new car, then refreshes the name and steer setting, the car
    /// actions, the detail panel and the skin, in that order.
    /// </summary>
    private void Car_Sel_Prev()
    {
     
        XML_DB.SndEffect_Play(0);


        Hide_all_cars();

        // The tag is the string at base value 78 followed by the car index, so it must be built
        // before the index changes to hide the car that is leaving.
        string sTag = (string)XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_nCarSel;
        Show_Car(sTag, false);

        XML_DB.g_nCarSel--;
        // Reaching 0 by stepping back from 1 also hides image142 and image286.
        if (XML_DB.g_nCarSel <= 0)
        {
            XML_DB.g_nCarSel = 0;
            image142.setEnabled(false);
            image286.setEnabled(false);
        }


        intHorizontalSlider2.setValueSilent(XML_DB.g_nCarSel + 1);

        string sTag2 = (string)XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_nCarSel;
        Show_Car(sTag2, true);

        // Stepping back always leaves a later car, so the next-car arrows are re-enabled without a
        // check.
        image143.setEnabled(true);
        image287.setEnabled(true);


        sel_car();      // Car steer setting and car Name


        Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
        Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);

        CarDetail_Display_FULL();

        Car_Skin_Init();

    }

    public void image142_Click(iGUIImage caller)
    {
        Car_Sel_Prev();

    }



    /// <summary>
    /// Shows or hides a car by switching every Renderer under the object that carries the tag, so
    /// the object itself stays active. An object with that tag must exist, because FindWithTag
    /// gives null when none is found.
    /// </summary>
    private void Show_Car(string strTag, bool _bEnable)
    {

        GameObject goTmp = GameObject.FindWithTag(strTag);

        Component[] aComponents = goTmp.GetComponentsInChildren(typeof(Renderer));
        foreach (Renderer rendererComp in aComponents)
        {
            rendererComp.enabled = _bEnable;
        }

    }

    /// <summary>
    /// Mirror of Car_Sel_Prev going forward. The old tag is built before the increment, and the
    /// previous-car arrows are re-enabled afterwards.
    /// </summary>
    private void Car_Sel_Next()
    {
        XML_DB.SndEffect_Play(0);

        Hide_all_cars();

        string sTag = (string)XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_nCarSel;
        Show_Car(sTag, false);

        XML_DB.g_nCarSel++;

        // The arrows hide as soon as the last index is reached: with 10 cars, going from 8 to 9
        // gives 9 >= 9, so the index stays 9 and image143 and image287 are disabled.
        if (XML_DB.g_nCarSel >= XML_DB.lis_CarData.Count - 1)
        {
            XML_DB.g_nCarSel = XML_DB.lis_CarData.Count - 1;
            image143.setEnabled(false);
            image287.setEnabled(false);
        }


        intHorizontalSlider2.setValueSilent(XML_DB.g_nCarSel + 1);

        string sTag2 = (string)XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_nCarSel;
        Show_Car(sTag2, true);

        image142.setEnabled(true);
        image286.setEnabled(true);

        sel_car();      // Car steer setting and car Name


        Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
        Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);

        CarDetail_Display_FULL();

        Car_Skin_Init();

    }


    public void image143_Click(iGUIImage caller)
    {
        Car_Sel_Next();

    }

    public void image177_Click(iGUIImage caller)
    {
        // Opens the URL stored as base value string 82.
        Application.OpenURL((string)XML_DB.g_lis_BaseValue_S[82].sValue);

    }


    public void image178_Click(iGUIImage caller)
    {
        // Clears g_b_Adv_Click_Down before opening the URL in base value string 83.
        g_b_Adv_Click_Down = false;
        Application.OpenURL((string)XML_DB.g_lis_BaseValue_S[83].sValue);

    }




    /// <summary>
    /// The type stored by RankInputShow picks the restore path. Type 0 sets the GUI status to 1 and
    /// saves. Types 1 to 3 make container11, container15 or container21 active again and hide the
    /// popup. Any other type releases every container and hides the popup.
    /// </summary>
    public void image188_Click(iGUIImage caller)  // close rank input
    {
        XML_DB.SndEffect_Play(0);

        if (g_n_Rank_Input_Type == 0)
        {
            XML_DB.g_n_WordGUIStatus = 1;
            XML_DB.Q_DataSave();
        }
        else if (g_n_Rank_Input_Type == 1)
        {
            container11.passive = false;
            container19.setEnabled(false);
        }
        else if (g_n_Rank_Input_Type == 2)
        {
            container15.passive = false;
            container19.setEnabled(false);
        }
        else if (g_n_Rank_Input_Type == 3)
        {
            container21.passive = false;
            container19.setEnabled(false);
        }
        else
        {
            Set_All_Container_Passive(false);
            container19.setEnabled(false);
        }

        // Shared close steps for every type: refresh the money label and replay the car and scene
        // actions.
        Update_Label_moeny_now();
        Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
        Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
		
		  Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
        Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);

        // Runs for every type, so all containers end up non-passive whichever branch ran above.
        Set_All_Container_Passive(false);
        XML_DB.Q_DataSave();
        cdo_adv_work.Act_Show_Banner();


        // Sub-menu codes are mapped back to the menu they belong to: "10.2" becomes "10", "9.2"
        // becomes "9", and "14.1" becomes "1".
        if (g_str_Menu_Cur == "10.2")
        {
            g_str_Menu_Cur = "10";
        }
        if (g_str_Menu_Cur == "14.1")
        {
            g_str_Menu_Cur = "1";
        }

        if (g_str_Menu_Cur == "9.2")
        {
            g_str_Menu_Cur = "9";
        }

        // A GUI status of 5 is returned to 1 when the popup closes.
        if (XML_DB.g_n_WordGUIStatus == 5)
        {
            XML_DB.g_n_WordGUIStatus = 1;
        }
    }

    public void image195_Click(iGUIImage caller)  // close thank you
    {
        image201.setEnabled(false);
        image195.setEnabled(false);

    }




    /// <summary>
    /// Places the image at a centred position shifted by fDir screen widths, then calls moveTo with
    /// the shifted rect and the centred rect over 0.35.
    /// </summary>
    private void ImageMove(iGUIImage ImgA, float fDir)
    {
        Rect tRectA = ImgA.getAbsoluteRect();

        Vector2 vScreenSize;
        vScreenSize.x = Screen.width / 2;
        vScreenSize.y = Screen.height / 2;

        Vector2 vORG;
        vORG.x = tRectA.x - Screen.width;
        vORG.y = tRectA.y;

        // Centred position. On an 800 x 600 screen, a 200 x 100 image gets (300, 250). With fDir 1
        // the shifted x is 1100, and with fDir -1 it is -500.
        vORG.x = (Screen.width - tRectA.width) / 2;
        vORG.y = (Screen.height - tRectA.height) / 2;
        
        Vector2 vNewPos;
        vNewPos.x = vORG.x + Screen.width * fDir;
        vNewPos.y = vORG.y;

        ImgA.setEnabled(false);
        ImgA.setPosition(vNewPos);
        ImgA.setEnabled(true);

        Rect TGT;
        TGT = new Rect();
        TGT.x = vNewPos.x;
        TGT.y = vNewPos.y;
        TGT.width = tRectA.width;
        TGT.height = tRectA.height;

        Rect ORG;
        ORG = new Rect();
        ORG.x = vORG.x;
        ORG.y = vORG.y;
        ORG.width = tRectA.width;
        ORG.height = tRectA.height;


        ImgA.moveTo(TGT, ORG, 0.0f, 0.35f );
    }


    private void ExpireTimeCheck()
    {

    }

    private void ExpireTimeRemain()
    {

    }


    private int Get_Server_Time()
    {
        // Whole seconds from the local clock's ticks, shifted by g_nSysTimeDelta so the result
        // follows the offset kept in XML_DB.
        var _iDateNow = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
        long _now_time = _iDateNow + XML_DB.g_nSysTimeDelta;

        // 28800 seconds is 8 hours, matching the GMT+8 note.
        int _now_time_International = (int)_now_time + 28800;   // GMT+8
        return _now_time_International;
    }

    /// <summary>
    /// Resets the daily counters once per day change. The day start is found by removing the
    /// seconds already elapsed in the day: 90000 % 86400 = 3600, so the day starts at 86400. The
    /// new start is stored with the reset, so later calls on the same day compare equal and do
    /// nothing.
    /// </summary>
    private void check_Daily_Time_Start()
    {
        int _now_time_International = Get_Server_Time();

        int _SecondOnDate = _now_time_International % 86400;
        int _Start_Of_theDate = _now_time_International - _SecondOnDate;

        if (XML_DB.g_nRec_Daily_TimeStart != _Start_Of_theDate)
        {
            print("daily time reset");

            XML_DB.g_nRec_Daily_Score = 0;
            XML_DB.g_nRec_Daily_AddCoin = 0;
            XML_DB.g_nRec_Daily_AdvClick = 0;
            XML_DB.g_nRec_Daily_FBShare = 0;
            XML_DB.g_nRec_Daily_Cars = 0;
            XML_DB.g_nRec_Daily_Scene = 0;
            XML_DB.g_nRec_Daily_TimeStart = _Start_Of_theDate;
            XML_DB.g_nRec_Daily_Score_Multi = 0;
            XML_DB.g_nRec_Daily_Score_Online = 0;
            XML_DB.g_nRec_GIFT_Daily = 0;
            // The reset counters and the new day start are saved together.
            XML_DB.Q_DataSave();

        }

    }


    /// <summary>
    /// Polls the ad and share state. It returns at once when g_n_ForceClose is 2 or ranking is
    /// hidden.
    /// </summary>
    private void Check_Admob_Click()
    {
        if (g_n_ForceClose == 2)
        {
            return;
        }

        if (g_b_Hide_Ranking) return;

        long _cur_time = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
        // Seconds left in a 30-second cooldown counted from g_l_interstitalAdv. If the last ad was
        // at T and it is now T + 12, then 18 remain and strTimer reads "0'18".
        long _remin_time = (30 - (_cur_time - XML_DB.g_l_interstitalAdv));

        string strTimer = ((_remin_time / 60)).ToString() + "'" + ((_remin_time % 60)).ToString();

        if (container29.enabled)
        {
            // When the cooldown has run out, the branch below replaces this text.
            button83.label.text = strTimer + " " + XML_Get_ITEM_Text("button83", 1);
        }

        // full / get adv
        if (_remin_time < 0)
        {
            // Once more than 30 seconds have passed, the remaining time goes below zero: stage
            // becomes 3, the countdown labels hide, and the three images and two buttons become
            // clickable at full opacity.
            g_n_InterAdv_Stage = 3;

            button83.label.text = XML_Get_ITEM_Text("button83", 0);
            button146.label.text = XML_Get_ITEM_Text("button146", 0);
            label280.setEnabled(false);


            image302.passive = false;
            image302.setOpacity(1f);
            label282.setEnabled(false);

            image303.passive = false;
            image303.setOpacity(1f);
            label281.setEnabled(false);

            image304.passive = false;
            image304.setOpacity(1f);

            button83.passive = false;
            button146.passive = false;
        }
        else
        {
            // While counting down, the same controls are made passive, the images drop to 0.25
            // opacity and the labels show the timer.
            button146.label.text = XML_Get_ITEM_Text("button146", 0) + "\n" + strTimer;

            button83.passive = true;
            label280.label.text = strTimer;
            image302.passive = true;

            image302.setOpacity(0.25f);
            label282.label.text = strTimer;

            image303.passive = true;

            image303.setOpacity(0.25f);
            label281.label.text = strTimer;
            image304.passive = true;

            image304.setOpacity(0.25f);
            button146.passive = true;
        }


        // First check: an interstitial that sent the player out of the app and has now returned.
        bool bInterAdvDown = false;

        // interstitial close  - coin up

        if (XML_DB.g_nSel_PlatformID == SELPID_iOS)
        {

            // On iOS a reported screen value of -1 alone counts as the ad having been
            // shown, and a resume newer than the last pause means the player has returned to the
            // game.
            if (cdo_adv_work.g_n_InterLeaveApp == 1 ||  cdo_adv_work.g_n_InterPresentScreen == -1)
            {
                if (cdo_adv_work.g_l_time_app_resume > cdo_adv_work.g_l_time_app_pause)
                {
                    bInterAdvDown = true;
                }
            }
        }
        else
        {
            // On other platforms both the leave-app flag and a resume later than the last pause
            // are required.
            if (cdo_adv_work.g_n_InterLeaveApp == 1 && cdo_adv_work.g_l_time_app_resume > cdo_adv_work.g_l_time_app_pause)
            {
                bInterAdvDown = true;
            }
        }


        // Inter Admob Closed
        if (bInterAdvDown)
        {
            // Both flags are cleared at once so the next call does not handle the same close
            // again.
            g_b_ADV_Trigger = true;

            cdo_adv_work.g_n_InterLeaveApp = 0;
            cdo_adv_work.g_n_InterPresentScreen = 0;


            int _nCheckTime = 15;


            // The player must have been away at least 15 in the units of the pause and resume
            // timestamps. The reward is chosen by g_n_InterAdType: 1 coin gift, 2 car unlock, 3
            // scene unlock, 5 colour.
            if ((cdo_adv_work.g_l_time_app_resume - cdo_adv_work.g_l_time_app_pause) >= _nCheckTime)    // Watch Admob to reward Car_Color
            {
                g_b_Adv_Click_Done = true;

                if (g_n_InterAdType == 1)
                {
                    g_b_InterAdvDone = true;
                    // Type 1 adds base value 10 to the three ad-click counters and base value 11
                    // to the money and to the coin total.
                    XML_DB.g_obs_Now_nAdvClick += XML_DB.g_lis_BaseValue_I[10].nValue;
                    XML_DB.g_nRec_AdvClick += XML_DB.g_lis_BaseValue_I[10].nValue;
                    XML_DB.g_nRec_Daily_AdvClick += XML_DB.g_lis_BaseValue_I[10].nValue;

                    label128.setEnabled(true);
                    label126.label.text = XML_Get_ITEM_Text("label126", 2);
                    label126.setEnabled(true);
                    button71.setEnabled(false);

                    XML_DB.g_obs_nMoney += XML_DB.g_lis_BaseValue_I[11].nValue;
                    XML_DB.g_n_Acc_AdvFBsCoins += XML_DB.g_lis_BaseValue_I[11].nValue;

                    // Storing the current time here restarts the 30-second cooldown computed at
                    // the top of this method.
                    XML_DB.g_l_interstitalAdv = (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);  // gift

                    g_n_Gift_UploadReq = 1;

                    XML_DB.g_nRec_GIFT_Total++;
                    XML_DB.g_nRec_GIFT_Daily++;

                    if (container33.enabled)
                    {
                        Car_Color_Action(0);
                    }

                    XML_DB.Q_DataSave();
                    Update_Label_moeny_now();

                    g_b_Adv_Click_Done = true;

                }

                if (g_n_InterAdType == 2)  // Car unlock Free
                {
                    label277.label.text = XML_Get_ITEM_Text("label277", 1);
                    button140.setEnabled(false);

                    // EnB = 0 on the currently selected car's entry, followed by the same action
                    // calls used after a car change.
                    XML_DB.g_lis_Car[XML_DB.g_nCarSel].EnB = 0;

                    Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
                    Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);

                    g_b_Adv_Click_Done = true;
                }

                if (g_n_InterAdType == 3)  // Scene unlock Free
                {
                    label277.label.text = XML_Get_ITEM_Text("label277", 1);
                    button140.setEnabled(false);

                    // Same pattern for the currently selected track's scene entry.
                    XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].EnB = 0;

                    Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
                    Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);

                    g_b_Adv_Click_Done = true;
                }


                if (g_n_InterAdType == 5)  // Free Color 
                {
                    label277.label.text = XML_Get_ITEM_Text("label277", 1);
                    button140.setEnabled(false);

                    // Enables and redraws the detail entry at g_n_Car_Detail_Sel.
                    CarDetail_Enable(g_n_Car_Detail_Sel);
                CarDetail_Display_Update(g_n_Car_Detail_Sel);
                g_b_Adv_Click_Done = true;
                }



            } // Watch Admob to reward Car_Color
            else
            {
                // Away for less than 15: type 1 gets no reward; message 4 is shown and button71
                // and button83 become usable again.
                if (g_n_InterAdType == 1)
                {
                    label126.setEnabled(true);
                    label126.label.text = XML_Get_ITEM_Text("label126", 4);
                    button71.passive = false;
                    button71.setEnabled(true);

                    button83.passive = false;
                }
            }

            // The reload timer is cleared as well, so the second check below cannot fire for this
            // same ad.
            cdo_adv_work.g_f_Time2ReloadInterAdv = 0;
            cdo_adv_work.g_n_InterLeaveApp = 0;
            cdo_adv_work.g_n_InterPresentScreen = 0;
        }



        // ADV - Inter Click - 
        bInterAdvDown = false;

        // Second check: an ad that was shown but never left the app, once the reload timer reaches
        // 3. On iOS this also requires no resume after the last pause, so it does not overlap the
        // close check above.
        if (XML_DB.g_nSel_PlatformID == SELPID_iOS)
        {
            // The ad is treated as finished without a close event once the reload timer reaches 3.
            // On iOS this also needs no resume after the last pause, so it does not overlap
            // the close branch above.
            if (cdo_adv_work.g_n_InterPresentScreen <= -1 && cdo_adv_work.g_n_InterLeaveApp < 1 && cdo_adv_work.g_f_Time2ReloadInterAdv >= 3)
            {
                if (cdo_adv_work.g_l_time_app_resume <= cdo_adv_work.g_l_time_app_pause)
                {
                    bInterAdvDown = true;

                }
            }
        }
        else
        {
            // On other platforms the timer and flag conditions alone are enough.
            if (cdo_adv_work.g_n_InterPresentScreen <= -1 && cdo_adv_work.g_n_InterLeaveApp < 1 && cdo_adv_work.g_f_Time2ReloadInterAdv >= 3)
            {
                bInterAdvDown = true;
            }

        }



        if (bInterAdvDown)
        {
            g_b_ADV_Trigger = true;

            // Only if no type 1 gift has been granted yet are message 7 and the retry buttons
            // shown.
            if (g_n_InterAdType == 1 && g_b_InterAdvDone == false)
            {
                label126.label.text = XML_Get_ITEM_Text("label126", 7);
                button71.passive = false;
                button71.setEnabled(true);

                button83.passive = false;
            }


            // Clearing the screen flag and the timer makes this branch fire once per ad.
            cdo_adv_work.g_n_InterPresentScreen = 0;
            cdo_adv_work.g_f_Time2ReloadInterAdv = 0;

            cdo_adv_work.Act_Show_Banner();
        }




        //  banner closed
        if (cdo_adv_work.g_n_BannerLeaveApp == 1 && XML_DB.g_str_Version_Status != "upgrade" && container19.enabled == false)
        {
            // Handled only after returning to the app. Moving the flag to 2 keeps this banner from
            // being counted again.
            if (cdo_adv_work.g_l_time_app_resume > cdo_adv_work.g_l_time_app_pause)
            {
                cdo_adv_work.g_n_BannerLeaveApp = 2;

                int _nCheckTime = 10;


                // Away at least 10: each ad-click counter goes up by one and the rank popup opens
                // as type 4. A shorter stay opens container24 with its texts and locks the other
                // containers.
                if ((cdo_adv_work.g_l_time_app_resume - cdo_adv_work.g_l_time_app_pause) >= _nCheckTime)    // Watch Admob Banner to reward Car_Color
                {
                    XML_DB.g_obs_Now_nAdvClick++;
                    XML_DB.g_nRec_AdvClick++;
                    XML_DB.g_nRec_Daily_AdvClick++;


                    if (container33.enabled)
                    {
                        Car_Color_Action(0);
                    }

                    XML_DB.Q_DataSave();
                    RankInputShow(4);  // over banner

                }
                else
                {
                    label115.label.text = XML_Get_ITEM_Text("LB_T_115", 0);
                    label116.label.text = XML_Get_ITEM_Text("LB_T_116", 0);
                    button60.label.text = XML_Get_ITEM_Text("button60", 0);

                    Set_All_Container_Passive(true);
                    container24.passive = false;
                    container24.setEnabled(true);
                    container26.setEnabled(false);
                }

                // The banner is hidden in both outcomes.
                cdo_adv_work.Act_Hide_Banner();
            }
        }





        //Facebook Share
        if (cdo_fb_work.g_n_storypost == 1)
        {
            // Moving from 1 to 2 counts each story post once; the share counters and g_nFBNew
            // rise, and the popup opens as type 5.
            cdo_fb_work.g_n_storypost = 2;

            XML_DB.g_nRec_FBShare++;
            XML_DB.g_nRec_Daily_FBShare++;
            XML_DB.g_obs_Now_nFBShare++;
            XML_DB.g_nFBNew++;
            XML_DB.g_b_FrontFB_Sharing = true;

            XML_DB.Q_DataSave();

            RankInputShow(5);

        }

    }



    /// <summary>
    /// b1 is true only if the file ID contains at least one of the six listed characters. Only then
    /// does a mismatch with the device ID reset and save local data and post both IDs with the app
    /// version. An ID without any of those characters never triggers a reset.
    /// </summary>
    private void Check_Valid_File_UDID_2_Device_UDID(string _strFileUDID, string _strDeviceUDID, string _appVersion)
    {
        var b1 = false;
        if (_strFileUDID.Contains("a") || _strFileUDID.Contains("1") || _strFileUDID.Contains("f") || _strFileUDID.Contains("5") || _strFileUDID.Contains("8") || _strFileUDID.Contains("c"))
            b1 = true;

        // not equal, then reset local data
        if (_strFileUDID != _strDeviceUDID && b1)
        {
            print("  deivce id not valid ");

            XML_DB.DataReset();
            XML_DB.Q_DataSave();  // write xml

            StartCoroutine(Post_DeviceFileUDID(_strFileUDID, _strDeviceUDID, _appVersion));
        }



    }


    private void RankInputShow(int _type)  // 0 skip,  1 Treasure box, 2 hammer, 3 Free color, 4 over banner  5 FB share off  6  mission end
    {
        // When ranking is hidden, the type is not recorded and nothing opens.
        if (g_b_Hide_Ranking) return;

        label279.setEnabled(false);
        // image188_Click reads this type later to decide which container to restore.
        g_n_Rank_Input_Type = _type;
        Update_Rank_Input_UI();

            // Every other container is made passive so only container19 takes input while it is
            // shown.
            Set_All_Container_Passive(true);
            container19.passive = false;
            container19.setEnabled(true);
            container26.setEnabled(false);
       
        cdo_adv_work.Act_Hide_Banner();
        print("show fb rank in");

    }



    private void Check_FB_Input_After_Battle()
    {
        if (g_b_Hide_Ranking) return;

        // Runs only while the new battle score is 0, the popup is closed and g_bCheck_FBNew is
        // set.
        if (XML_DB.g_n_tmp_Acc_Score_Battle_New == 0 && container19.enabled == false && g_bCheck_FBNew)
        {
            // The flag is cleared even when there are no pending shares, so this check runs once
            // until the flag is set true again.
            g_bCheck_FBNew = false;

            // Pending shares open the type 5 popup, and the count is cleared and saved so they are
            // shown once.
            if (XML_DB.g_nFBNew > 0)
            {
                RankInputShow(5);
                XML_DB.g_nFBNew = 0;
                XML_DB.Q_DataSave();
                container19.setEnabled(true);
            }

        }

        // A zero g_nCheck_Run is set to 10; any other value is left as it is.
        if (g_nCheck_Run == 0)
        {
            g_nCheck_Run = 10;
        }

    }






}
