/*
 * Runs the world menu screen once per frame and sends game data to the server. Update first holds
 * back until the data and graphics layers report ready, a startup frame counter reaches 1000, the
 * dynamic UI has been built and the opening logo has faded. After that it moves between screens
 * using XML_DB.g_n_WordGUIStatus (1 becomes 5, 101 or 11) and g_str_Menu_Cur, then runs the
 * per-frame checks. The Post coroutines build a WWWForm whose field names come from
 * XML_DB.g_lis_BaseValue_S and add a lowercase MD5 digest of their values plus g_secretKey. On a
 * good reply they close the wait dialog, save any new UID and set g_n_WordGUIStatus so that Update
 * picks up the next screen. Set_All_Container_Passive and the containerN.passive flags make one
 * dialog modal: everything is set passive, then only that dialog is set active again.
 */
using UnityEngine;
using System.Collections;
using System;
using iGUI;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Security.Cryptography;
using StoreKit;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// Each frame this checks its gates in a fixed order, and any failed gate returns at once, so
	/// later steps depend on the earlier ones having passed. The banner label is handled first, so
	/// it is updated even while the data is still loading.
	/// </summary>
	void Update()
    {
        // Together with the second check, label61 ends up enabled only when neither
        // g_n_BannerPresentScreen nor g_n_BannerReceive is 1.
        if (cdo_adv_work.g_n_BannerPresentScreen == 1)
        {
            label61.setEnabled(false);
        }
        else
        {
            label61.setEnabled(true);
        }
        if (cdo_adv_work.g_n_BannerReceive == 1)
        {
            label61.setEnabled(false);
        }
        else if (cdo_adv_work.g_n_BannerPresentScreen != 1)
        {
            label61.setEnabled(true);
        }

        
        // Until the XML data has loaded, none of the code below can read XML_DB values.
        if (!XML_DB.g_bLoad_Done)
            return;


        if (!gpic.g_b_InitDone)
            return;

        // Swings container40 back and forth at 0.25 degrees per frame between about -60 and -30.
        // Example: going down from -30, it passes -60 after 121 frames, the direction flips and it
        // climbs back until it is above -30.
        if (container40.enabled)
        {
            if (g_n_Container40_Dir == 0)
                g_f_Container40_Rotation -= 0.25f;
            else
                g_f_Container40_Rotation += 0.25f;

            if (g_f_Container40_Rotation < -60)
                g_n_Container40_Dir = 1;
            if (g_f_Container40_Rotation > -30)
                g_n_Container40_Dir = 0;

            container40.setRotation(g_f_Container40_Rotation);
        }

        // Menu handling and the GPIC step run before the startup counter gate, so menus respond
        // during the first 1000 frames as well.
        Menu_OnOff();
        Menu_Anim();

        GPIC_Update();
        Test_Function();
        

        // Everything after this waits until g_n_OneByFrame_Start reaches 1000.
        OneByFrame_Start();
        if (g_n_OneByFrame_Start < 1000)
            return;

        //---- just once per app life time -worldgui- between update time
        if (g_n_ForceClose == 2)
            return;
        // The forced-close dialog is built once. State 1 makes container24 the only active
        // container with variant 2 of its texts, then moves to state 2, which returns early on
        // every later frame and freezes the rest of Update.
        if (g_n_ForceClose == 1)
        {
            Set_All_Container_Passive(true);
            container24.passive = false;
            container24.setEnabled(true);
            label115.label.text = XML_Get_ITEM_Text("LB_T_115", 2);
            label116.label.text = XML_Get_ITEM_Text("LB_T_116", 2);
            g_n_ForceClose = 2;
        }

        //---- create physical dynamic applus
        Create_Dynam_UI_One_Per_Frame();

        //---- stop until launch data loaded 
        if (!g_b_DynamCreate)
            return;

        //---- opening logo fade out timer when begin game
        Opening_Show();
        // While the opening logo container is still shown, the timers, polls and screen routing
        // below do not run.
        if (container1.enabled)
            return;

        Update_version_status();
        check_Daily_Time_Start();
        Update_Daily_Remain_Hours();

        // just show only if msg is on game. 190915
        if ( XML_DB.g_b_req_lang_sel && !container24.enabled && !container19.enabled && !container30.enabled)
        {
            XML_DB.g_b_req_lang_sel = false;
            Set_All_Container_Passive(true);
            Select_Flag_Lange_pic(XML_DB.g_str_Lang);
            container25.setEnabled(true);
            container25.passive = false;
            g_str_Menu_Cur = "17";
        }

        // This counts frames that get past the gates above, not seconds.
        g_n_DeviceID_TimeCount++;


        // One-shot game init. The time is in local clock seconds, and a gap of more than 86400
        // seconds since the last server init clears the first-time daily reward flag. The server
        // init is posted only if it has not completed yet, and every object tagged Light is
        // switched on.
        if (g_bReqGameInit)
        {
            g_bReqGameInit = false;
            long now = System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
            if( now >  ( XML_DB.g_nLastTime_GetServerInit + 86400 ))
            {
                XML_DB.g_b_DailyRewardFirstTime = false;
            }
            if (!XML_DB.g_b_ServerGameInit)
            {
                StartCoroutine(Post_GameInit());
            }
            GameObject[] lightGameObjs = GameObject.FindGameObjectsWithTag("Light");
            foreach (GameObject l in lightGameObjs)
            {
                l.light.enabled = true;
            };
        }
        
        // With ranking hidden, the pending battle score is zeroed, so status 1 skips the rank
        // input and goes straight to track selection.
        if (g_b_Hide_Ranking)
            XML_DB.g_n_tmp_Acc_Score_Battle_New = 0;

        // A pending FB value takes priority: status 1 becomes 5 before the score check, so neither
        // branch below runs this frame.
        if (XML_DB.g_n_WordGUIStatus == 1 && XML_DB.g_nFBNew > 0)
            XML_DB.g_n_WordGUIStatus = 5;


        // After a battle with a score, the score is added to both the total and the daily record,
        // the pending value is cleared and saved, and the rank name entry is shown. Status 101
        // keeps the track-selection branch from firing in the same frame.
        if (XML_DB.g_n_WordGUIStatus == 1 && XML_DB.g_n_tmp_Acc_Score_Battle_New > 0)
        {
            XML_DB.g_n_WordGUIStatus = 101;

            label2.label.text = XML_DB.g_n_tmp_Acc_Score_Battle_New.ToString();
            XML_DB.g_nRec_Acc_Score += XML_DB.g_n_tmp_Acc_Score_Battle_New;
            XML_DB.g_nRec_Daily_Score += XML_DB.g_n_tmp_Acc_Score_Battle_New;
            label3.label.text = XML_DB.g_nRec_Acc_Score.ToString();
            check_Daily_Time_Start();
            label52.label.text = XML_DB.g_nRec_Daily_Score.ToString();
            XML_DB.g_n_tmp_Acc_Score_Battle_New = 0;
            
            XML_DB.Q_DataSave();
            container1.setEnabled(false);
            container2.setEnabled(false);
            container3.setEnabled(false);
            container4.setEnabled(false);
            container5.setEnabled(false);
            container6.setEnabled(false);
            container7.setEnabled(false);
            container8.setEnabled(false);
            container9.setEnabled(false);
            container10.setEnabled(false);
            container12.setEnabled(false);
            container13.setEnabled(false);
            container14.setEnabled(false);
            container15.setEnabled(false);
            container16.setEnabled(false);
            container17.setEnabled(false);
            container18.setEnabled(false);

            // Each game mode has its own rank-input menu id, 8.x.5 for mode x. A mode other than 1
            // to 3 leaves g_str_Menu_Cur unchanged.
            if (XML_DB.g_GV_GameMode == 1)
            {
                g_str_Menu_Cur = "8.1.5";
            }
            if (XML_DB.g_GV_GameMode == 2)
            {
                g_str_Menu_Cur = "8.2.5";
            }
            if (XML_DB.g_GV_GameMode == 3)
            {
                g_str_Menu_Cur = "8.3.5";
            }

            cdo_adv_work.Act_Hide_Banner();

            RankInputShow(0);
            textfield1.focus();
            // The name field starts with the saved record name, so the player only has to confirm
            // it.
            textfield1.value = XML_DB.g_Rec_Name;
        }

        // start select track window.
        if (XML_DB.g_n_WordGUIStatus == 1 && XML_DB.g_n_tmp_Acc_Score_Battle_New == 0)
        {

            container11.setEnabled(true);
            container1.setEnabled(false);
            container2.setEnabled(false);
            container3.setEnabled(false);
            container4.setEnabled(false);
            container5.setEnabled(false);
            container6.setEnabled(false);
            container7.setEnabled(false);
            container8.setEnabled(false);
            container9.setEnabled(false);
            container10.setEnabled(false);
            container12.setEnabled(false);
            container13.setEnabled(false);
            container14.setEnabled(false);
            container15.setEnabled(false);
            container16.setEnabled(false);
            container17.setEnabled(false);
            container18.setEnabled(false);
            container19.setEnabled(false);
            container6.setEnabled(false);
            container11.setEnabled(true);

            if (XML_DB.g_GV_GameMode == 1)
            {
                container12.setEnabled(true);
                g_str_Menu_Cur = "8.1";
            }
            if (XML_DB.g_GV_GameMode == 2)
            {
                container13.setEnabled(true);
                g_str_Menu_Cur = "8.2";
            }
            if (XML_DB.g_GV_GameMode == 3)
            {
                g_str_Menu_Cur = "8.3";
                container14.setEnabled(true);
            }

            // The slider counts from 1 while g_nTrackSel counts from 0.
            intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel + 1);
            sel_track_show_map();

            image108.setEnabled(true);
            image109.setEnabled(true);

            image288.setEnabled(true);
            image289.setEnabled(true);

            // Each arrow pair is hidden at its end of the list. Example: with 5 scenes and
            // g_nTrackSel 4, 4+1 >= 5 hides next. With g_nTrackSel 0, 0-1 < 0 hides prev.
            if ((XML_DB.g_nTrackSel + 1) >= XML_DB.lis_SceneData.Count)
            {
                image109.setEnabled(false);
                image289.setEnabled(false);
            }

            if ((XML_DB.g_nTrackSel - 1) < 0)
            {
                image108.setEnabled(false);
                image288.setEnabled(false);
            }

            // Status 11 marks that the selection screen is open, so this branch does not run again
            // until something sets status 1.
            XML_DB.g_n_WordGUIStatus = 11;
            XML_DB.Q_DataSave();

            Set_All_Container_Passive(false);
            setup_message_sound_update();

            cdo_adv_work.Act_Show_Banner();

        }

       
        // These polls run only once all the startup gates have passed, and after the post-battle
        // routing for this frame.
        Check_Adco_Click();
        Check_Admob_Click();
        Check_DailySale_Click();
        Check_Connection_EnB();
        Check_IAB_Done();
        Check_IAP_IOS_Done();

        Daily_Reward();

        Multi_Update();

        GPGS_Cloud_Save_Load();
        
        ShopDetail_ItemQty();

        Touch_MouseClick();

        // Handlers only raise g_bReqSave, so any number of save requests in one frame lead to a
        // single Q_DataSave here.
        if (g_bReqSave) 
        {
            g_bReqSave = false;
            XML_DB.Q_DataSave();
        }

        Net_Update();
        Go2MultiMode();
        Check_FB_Input_After_Battle();

    }

    /// <summary>
    /// Every frame while g_b_BToothLock is set, button112 is made inactive with its locked text,
    /// and image323 is made inactive and drawn at half opacity. When the lock is clear, only
    /// button112 is made active again.
    /// </summary>
    private void Net_Update()
    {
       if( NetCoreWork.g_b_BToothLock )
        {
            button112.passive = true;
            button112.label.text = XML_Get_ITEM_Text("button112", 1);
            image323.passive = true;
            image323.setOpacity(0.5f);
        }
        else
        {
            button112.passive = false;
        }
    }
    #region Gesture Event Handlers

    /// <summary>
    /// Sorts the swipe by angle into four 90-degree sectors: 45 to 135 is up, 135 to 225 is left,
    /// 225 to 315 is down, and anything else is right. Only left and right act, and neither acts
    /// while any of containers 19, 21 or 27 to 30 is shown.
    /// </summary>
    private void OnSwipe(SwipeInfo sw)
    {
        // if swiping is going from one place to another (e.g. touch begins on one place and ends on another) and it is long enough
        // we will get an event that will look like that swipe.action == SwipeActions.Swiping
        // TouchPosition part of SwipeInfo object will indicate start position of the swiping
        // TouchDeltaPosition part of SwipeInfo object will indicate current swipe vector

        if (sw.angle >= 45 && sw.angle < 135)
        {
            // swipe in direction of Vector2.up
            Debug.Log("swipe up");
        }
        else if (sw.angle >= 135 && sw.angle < 225)
        {
            // swipe in direction of Vector2.left

            if (container21.enabled || container19.enabled || container27.enabled || container28.enabled || container29.enabled || container30.enabled)
            {
                return;
            }
            Debug.Log("swipe left");

            // On a left swipe the car and track checks are separate ifs, so both run when both
            // screens are open. The right swipe uses else if.
            if (container31.enabled && container15.enabled && image143.enabled)
            {
                Car_Sel_Next();
            }

            if (container11.enabled && image109.enabled)
            {
                Sel_Track_Next();
                
                // After the track changes, Scene_Action runs twice with the same first value
                // (entry 79) and second values from entries 80 and 81.
                Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
                Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
            }
        }
        else if (sw.angle >= 225 && sw.angle < 315)
        {
            // swipe in direction of Vector2.down
            Debug.Log("swipe down");
        }
        else
        {
            // swipe in direction of Vector2.right


            if (container21.enabled || container19.enabled || container27.enabled || container28.enabled || container29.enabled || container30.enabled)
            {
                return;
            }

            if (container31.enabled && container15.enabled)
            {
                if (image142.enabled)
                {
                    Car_Sel_Prev();
                }
            }
            else if (container11.enabled && image108.enabled)
            {
                Sel_Track_Prev();
                Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
                Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
            }

            Debug.Log("swipe right");
        }
    }

    private void OnEnable()
    {
    }
    private void OnDisable()
    {
    }

    private void OnOn(Vector2 pos)
    {
    }

	#endregion


    //china mobile slot show
    void ChinaMobile_SlotShow()
    {
        // A timed sequence driven by g_CMobile_nStage that only advances while container17 is
        // shown. Stage 0 resets the timer. Stage 5 waits 1 s, then hides image172. Stage 10 starts
        // three texture animations. Stage 15 replaces them with still images 169 to 171 after 0.7,
        // 1.0 and 1.3 s.
        if (!container17.enabled)
            return;

        //channel logo show 
        switch (g_CMobile_nStage)
        {
            case 0: g_CMobile_fTime = 0.0f; g_CMobile_nStage = 5; break;
            case 5:
                {
                    g_CMobile_fTime += Time.deltaTime;
                    if (g_CMobile_fTime > 1.0f)
                    {
                        image172.setEnabled(false); //wait....
                        g_CMobile_fTime = 0.0f;
                        g_CMobile_nStage = 10;
                    }
                }; break;
            case 10:
                {
                    image166.setEnabled(true);
                    iGUITextureAnimation iTa = image166.getTextureAnimation("animation1");
                    iTa.playFromStart();
                    image167.setEnabled(true);
                    iTa = image167.getTextureAnimation("animation1");
                    iTa.playFromStart();
                    image168.setEnabled(true);
                    iTa = image168.getTextureAnimation("animation1");
                    iTa.playFromStart();
                    g_CMobile_nStage = 15;
                    g_CMobile_fTime = 0.0f;
                }; break;
            case 15:
                {
                    g_CMobile_fTime += Time.deltaTime;
                    // The checks against the still images being enabled keep each swap from
                    // running again on later frames of stage 15.
                    if (g_CMobile_fTime > 0.7 && (!image169.enabled))
                    {
                        iGUITextureAnimation iTa = image166.getTextureAnimation("animation1");
                        iTa.stop();
                        image166.setEnabled(false);
                        image169.setEnabled(true);
                    }
                    if (g_CMobile_fTime > 1.0 && (!image170.enabled))
                    {
                        iGUITextureAnimation iTa = image167.getTextureAnimation("animation1");
                        iTa.stop();
                        image167.setEnabled(false);
                        image170.setEnabled(true);
                    }
                    if (g_CMobile_fTime > 1.3 && (!image171.enabled))
                    {
                        iGUITextureAnimation iTa = image168.getTextureAnimation("animation1");
                        iTa.stop();
                        image168.setEnabled(false);
                        image171.setEnabled(true);
                    }
                    // At 4 s the sequence closes container17, shows container1 and goes back to
                    // stage 0, so showing container17 again plays it from the start.
                    if (g_CMobile_fTime > 4.0)
                    {
                        container17.setEnabled(false);
                        container1.setEnabled(true); //title til image
                        g_CMobile_fTime = 0.0f;
                        g_CMobile_nStage = 0;
                        setup_message_sound_update();
                    }
                }; break;
        }
    }

    /// <summary>
    /// g_f_Open_FadeOutRate counts down by frame time, and opacity follows it only once it is below
    /// 1. A start value above 1 therefore holds the logo at full opacity first. Example: starting
    /// at 3.0 gives 2 s solid, then a 1 s fade.
    /// </summary>
    void Opening_Show()
	{
        if (!container1.enabled)
            return;
        if (!g_b_DynamCreate)
            return;
        g_f_Open_FadeOutRate -= Time.deltaTime; 
        if(g_f_Open_FadeOutRate < 1.0f)
        container1.opacity = g_f_Open_FadeOutRate;
        // When the timer passes zero, the logo closes, the main menu (id 1) becomes active and the
        // banner is shown. Update stops returning early from the next frame on.
        if (g_f_Open_FadeOutRate < 0.0f)
        {
            container1.setEnabled(false);
            container2.passive = false;
            g_str_Menu_Cur = "1";
            cdo_adv_work.Act_Show_Banner();
        }
    }

   
    public void button1_ClickUp(iGUIButton caller)
    {
        // ON OFF
        XML_DB.g_nSet_SW_Snd = 1;
        // Sound effects and music are switched on together, and the setting is saved at once.
        XML_DB.g_nSet_SW_Music = 1;
        XML_DB.Q_DataSave();
        // Either choice closes container18 and opens container17.
        container17.setEnabled(true);
        container18.setEnabled(false);

        XML_DB.SndEffect_Play(1);

    }
    public void button2_ClickUp(iGUIButton caller)
    {
        // ON OFF
        XML_DB.g_nSet_SW_Snd = 0;
        // Both sound switches are set to 0 together, mirroring button1.
        XML_DB.g_nSet_SW_Music = 0;
        XML_DB.Q_DataSave();
        container17.setEnabled(true);
        container18.setEnabled(false);

        XML_DB.SndEffect_Play(1);
    }
    //Post-------------------------------------

    IEnumerator PostText(string strText)
    {
        // The digest covers only g_secretKey, so it stays the same whatever strText is.
        string hash = Md5Sum(g_secretKey).ToLower();
        WWWForm form = new WWWForm();
        form.AddField(XML_DB.g_lis_BaseValue_S[158].sValue, strText);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);
        WWW www = new WWW(g_PostText, form);
        yield return www;
    }

    /// <summary>
    /// Posts a coin amount together with the saved UID, UDID, name and platform. The digest covers
    /// the amount and the key. The reply is only printed and changes no state.
    /// </summary>
    IEnumerator PostAddCoins(string name, int _coins)
    {
        string hash = Md5Sum(_coins + g_secretKey).ToLower();
        WWWForm form = new WWWForm();

        form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, XML_DB.g_nRec_UID);
        form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID);
        form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, XML_DB.g_Rec_Name);
        form.AddField(XML_DB.g_lis_BaseValue_S[96].sValue, _coins);
        form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);

        WWW www = new WWW(g_PostAddCoinsUrl, form);
        yield return www;
        print(www.text);
        if (www.text == "done")
        { }
    }


    /// <summary>
    /// Posts an order with its product id and time. The digest covers the order id and the key, and
    /// the reply changes no state.
    /// </summary>
    IEnumerator PostPurchased(string _orderID, string _productID, string _strPTime)
    {
        string hash = Md5Sum(_orderID + g_secretKey).ToLower();
        WWWForm form = new WWWForm();

        form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, XML_DB.g_nRec_UID);
        form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID);
        form.AddField(XML_DB.g_lis_BaseValue_S[98].sValue, _orderID);
        form.AddField(XML_DB.g_lis_BaseValue_S[99].sValue, _productID);
        form.AddField(XML_DB.g_lis_BaseValue_S[100].sValue, _strPTime);
        form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
        form.AddField(XML_DB.g_lis_BaseValue_S[101].sValue, XML_DB.g_str_PlatformVer);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);

        WWW www = new WWW(g_PostPurchased, form);
        yield return www;
        print(www.text);
        if (www.text == "done") { }
    }

    /// <summary>
    /// image203 is hidden at the start and shown again on failure, together with button41. The
    /// digest joins the values as text in field order. Example: UID 7, name "A", scores 100 and 20
    /// and car 3 give "7A100203" followed by the key.
    /// </summary>
    IEnumerator PostScoreT3(int _UID, string _name, int TScore, int DScore, int ncarID)
    {
		image203.setEnabled(false);
        string hash = Md5Sum(_UID + _name + TScore + DScore + ncarID + g_secretKey).ToLower();

        WWWForm form = new WWWForm();
        form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, _UID);
        form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID);
        form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _name);
        form.AddField(XML_DB.g_lis_BaseValue_S[155].sValue, TScore);
        form.AddField(XML_DB.g_lis_BaseValue_S[156].sValue, DScore);
        form.AddField(XML_DB.g_lis_BaseValue_S[157].sValue, ncarID);
        form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
        form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, XML_DB.g_str_PlatformVer);
        // The money value is sent as a plain int read from its obscured field.
        int nT = (int)XML_DB.g_obs_nMoney;
        form.AddField(XML_DB.g_lis_BaseValue_S[151].sValue, nT);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);

        WWW www = new WWW(g_PostScoreT3Url, form);
        yield return www;

        // done0 is checked first, so a reply containing both markers counts as done0. Both markers
        // wait 1 s, then set status 1. With the pending score already cleared, Update then opens
        // track selection.
        if (www.text.Contains("done0"))
        {
            image188.setEnabled(false);
            yield return new WaitForSeconds(1);
            XML_DB.g_n_WordGUIStatus = 1;
            XML_DB.Q_DataSave();
        }
        else if (www.text.Contains("done1"))
        {
            //New Register
            string[] arr = www.text.Split('_', '\n');
            // The new UID is the text between the first underscore and the newline. Example:
            // "done1_1234\n" splits into "done1", "1234" and an empty string, so the UID is 1234.
            XML_DB.g_nRec_UID = int.Parse(arr[1]);
            print("New UID ___ " + XML_DB.g_nRec_UID);

            image188.setEnabled(false);
            yield return new WaitForSeconds(1);
            XML_DB.g_n_WordGUIStatus = 1;
            XML_DB.Q_DataSave();
        }
        else
        {
            image203.setEnabled(true);
            button41.setEnabled(true);
        }
    }

    /// <summary>
    /// Posts the file and device strings with the app version. The digest covers the file, the
    /// device and the key, and the reply changes no state.
    /// </summary>
    IEnumerator Post_DeviceFileUDID(string _file, string _device, string _appVersion)
    {
        string hash = Md5Sum(_file + _device + g_secretKey).ToLower();
        WWWForm form = new WWWForm();

        form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, XML_DB.g_nRec_UID);
        form.AddField(XML_DB.g_lis_BaseValue_S[152].sValue, _file);
        form.AddField(XML_DB.g_lis_BaseValue_S[153].sValue, _device);
        form.AddField(XML_DB.g_lis_BaseValue_S[154].sValue, _appVersion);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);

        WWW www = new WWW(g_PostDeviceFileUDID_Url_T2, form);
        yield return www;
        print(www.text);
        if (www.text == "done") { }
    }

    /// <summary>
    /// Applies the same passive flag to every container in g_lis_igui_container. Callers then clear
    /// it on a single dialog to make that dialog modal.
    /// </summary>
    void Set_All_Container_Passive(bool _bPassive)
	{
		for(int i=0; i<g_lis_igui_container.Count; i++)
        {  
              g_lis_igui_container[i].passive = _bPassive;
        }

    }

    // Every listed container off; Menu_OnOff then turns on the ones the new state shows.
    void CloseAll_Containers()
    {
        for (int i = 0; i < g_lis_igui_container.Count; i++)
        {
            g_lis_igui_container[i].setEnabled(false);
        }
    }

    // Keeps g_b_Internet to whether any network is reachable now.
    void Check_Connection_EnB()
    {
        g_b_Internet = Application.internetReachability != NetworkReachability.NotReachable;
    }

    // Touch and mouse presses are read by the handlers and Menu_OnOff; nothing more per frame.
    void Touch_MouseClick()
    {
    }

    /// <summary>
    /// Posts the account totals: scenes, cars, coins, Adv and FB. Either done marker closes the
    /// wait dialog, makes all containers active again, closes container19 and shows the banner.
    /// done1 also stores and saves the UID taken from the reply.
    /// </summary>
    IEnumerator PostOtherT3(int _nUID, string _Name, int _nScenes, int _nCars, int _nCoins, int _Adv, int _FB)
	{
        image203.setEnabled(false);

		string hash = Md5Sum(_nUID + _Name + _nScenes + _nCars + _nCoins + _Adv + _FB + g_secretKey).ToLower(); 

		WWWForm form = new WWWForm();
        form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, _nUID);
        form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID);
        form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _Name);
        form.AddField(XML_DB.g_lis_BaseValue_S[147].sValue, _nScenes);
        form.AddField(XML_DB.g_lis_BaseValue_S[148].sValue, _nCars);
        form.AddField(XML_DB.g_lis_BaseValue_S[96].sValue, _nCoins);      //nCoins
        form.AddField(XML_DB.g_lis_BaseValue_S[149].sValue, _Adv);
        form.AddField(XML_DB.g_lis_BaseValue_S[150].sValue, _FB);
        form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
        form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, XML_DB.g_str_PlatformVer);
        int nT = (int)XML_DB.g_obs_nMoney;
        form.AddField(XML_DB.g_lis_BaseValue_S[151].sValue, nT);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);
        print(g_PostOtherT3Url);

        WWW www = new WWW(g_PostOtherT3Url, form);
		yield return www;
		print(www.text);
        if (www.text.Contains("done0"))
        {
            //UID good
            image188.setEnabled(false);
            Set_All_Container_Passive(false);
            container19.setEnabled(false);
            cdo_adv_work.Act_Show_Banner();
        }
        else if (www.text.Contains("done1"))
        {
            //UID Nothing
            string[] arr = www.text.Split('_', '\n');
            XML_DB.g_nRec_UID = int.Parse(arr[1]);
            XML_DB.Q_DataSave();

            image188.setEnabled(false);
            Set_All_Container_Passive(false);
            container19.setEnabled(false);
            cdo_adv_work.Act_Show_Banner();
        }
        else
        {
            image203.setEnabled(true);
            button41.setEnabled(true);
            //post error
        }
	}


    /// <summary>
    /// The raw reply is also written into label100.
    /// </summary>
    IEnumerator PostIndiv(int _nUID, string _Name, string _Type, int _Total_Value, int _Daily_Value)
    {
        print("post indiv " + _Type);

        image203.setEnabled(false);

        string hash = Md5Sum(_nUID + _Name + _Type + _Total_Value + _Daily_Value + g_secretKey).ToLower();

        WWWForm form = new WWWForm();
        form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, _nUID);
        form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID);
        form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _Name);
        form.AddField(XML_DB.g_lis_BaseValue_S[132].sValue, _Type);
        form.AddField(XML_DB.g_lis_BaseValue_S[144].sValue, _Total_Value);      
        form.AddField(XML_DB.g_lis_BaseValue_S[145].sValue, _Daily_Value);    
        form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
        form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, XML_DB.g_str_PlatformVer);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue, hash);

        WWW www = new WWW(g_PostIndivUrl, form);
        yield return www;
        label100.label.text = www.text;
        print(www.text);

        // Unlike the other posts, here done0 carries the UID to parse. Any other reply shows the
        // error image and button41 and leaves the dialog open.
        if (www.text.Contains("done0") == true)
        {
            //new register 1. 
            string[] arr = www.text.Split('_', '\n');
            XML_DB.g_nRec_UID = int.Parse(arr[1]);
            XML_DB.Q_DataSave();

            image188.setEnabled(false);
            Set_All_Container_Passive(false);
            container19.setEnabled(false);
            cdo_adv_work.Act_Show_Banner();
            print("closing ");
            // On success, each sub-menu that opened the post goes back to its parent: 10.2 to 10,
            // 14.1 to 1 and 9.2 to 9. Other menu ids stay as they are.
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
        }
        else 
        {
            //post error
            image203.setEnabled(true);
            button41.setEnabled(true);
        }

    }

    /// <summary>
    /// Runs only while one of the two countdown labels is visible. It takes local clock seconds
    /// plus g_nSysTimeDelta, finds the seconds left in the current 86400-second day, and formats
    /// them as hours, minutes and seconds.
    /// </summary>
    void Update_Daily_Remain_Hours()
    {
        if (label50.enabled || label51.enabled)
        {
            //calc remain time
            long UTCTick = System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
            long nowTick = UTCTick + XML_DB.g_nSysTimeDelta;
            long remain = 60 * 60 * 24 - (nowTick % (60 * 60 * 24));
            // The hour is shifted by 16 and wrapped at 24. Example: remain 3700 gives 3700/3600 =
            // 1, (1+16)%24 = 17 hours, and the leftover 100 seconds give 1 minute 40 seconds.
            int h = ((int)remain / (60 * 60) + 16) % 24;
            int rm = (int)remain % (60 * 60);
            int m = rm / 60;
            int s = rm % 60;
            g_str_Daily_Remain_Time = g_str_dailyTime_0 + h + " \" " + m + " ' " + s + g_str_dailyTime_1;
            label50.label.text = g_str_Daily_Remain_Time;
            label51.label.text = g_str_Daily_Remain_Time;
        }
    }
    
    void Update_version_status()
    {
        // The upgrade dialog uses variant 1 of the same texts as the forced-close dialog. Its
        // guard checks that container24 is closed, so it sets up only when the dialog is not
        // already showing.
        if (XML_DB.g_str_Version_Status == "upgrade" && !container24.enabled)
        {
            label115.label.text = XML_Get_ITEM_Text("LB_T_115", 1);
            label116.label.text = XML_Get_ITEM_Text("LB_T_116", 1);


            button60.label.text = XML_Get_ITEM_Text("button60", 1);

            // Every other container is made inactive so that container24 is modal, and container26
            // is hidden.
            Set_All_Container_Passive(true);
            container24.passive = false;
            container24.setEnabled(true);
            container26.setEnabled(false);
        }
    }

}//
