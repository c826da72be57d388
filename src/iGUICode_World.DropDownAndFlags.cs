/*
 * Handles clicks and value changes for one iGUI screen: the coin and shop panels, a rank-type
 * drop-down, a language flag picker, ad and interstitial panels, a panel that turns stored shares
 * into money, and promo image links. Most handlers follow one modal pattern: they call
 * Set_All_Container_Passive(true), then enable one container and make only that one non-passive,
 * and the matching close handler reverses this. State is shared through static XML_DB fields
 * (language, money, share count, rank type) and through the string menu state g_str_Menu_Cur.
 * Close handlers move g_str_Menu_Cur back to a parent value, for example "17" to "1" or "11" to
 * "1".
 */
using UnityEngine;
using System;

public partial class iGUICode_World : MonoBehaviour {

    public void button43_ClickUp(iGUI.iGUIButton caller) {
        // The warn-level check comes before the sound, so at level 2 or higher the click does
        // nothing at all. Every handler in this file that has this guard returns before doing
        // anything else.
        if (XML_DB.g_nRec_Device_Warn_Level >= 2)
            return;
        XML_DB.SndEffect_Play(0);
        Update_Label_moeny_now();
        // Entry 115 of g_lis_BaseValue_S is kept as the menu to return to when the add-coins panel
        // closes.
        g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[115].sValue;
        container20.passive = true;
        container21.setEnabled(true);
        // The five buy buttons are first made clickable and label125 is hidden. If billing is not
        // ready, the block below makes them passive again and shows label125 in their place.
        button35.passive = false;
        button36.passive = false;
        button37.passive = false;
        button38.passive = false;
        button39.passive = false;
        label125.setEnabled(false);
        if (g_b_BillReady == false){
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            label125.setEnabled(true);
        }

    }

    public void button50_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container10.setEnabled(true);
        // Each of button50 to button53 opens the detail panel container10 for shop slot 0 to 3 in
        // that order.
        setup_shop_item_detail_show(0);
    }


    public void button51_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container10.setEnabled(true);
        setup_shop_item_detail_show(1);
    }


    public void button52_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container10.setEnabled(true);
        setup_shop_item_detail_show(2);
    }


    public void button53_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container10.setEnabled(true);
        setup_shop_item_detail_show(3);
    }


    public void button54_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        // The purchase runs before the panel closes. The lines after it are the same as button55's
        // cancel path.
        Shop_Buy_Item();
        container9.passive = false;
        container10.setEnabled(false);
        scrollView1.passive = false;
    }


    public void button55_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container9.passive = false;
        container10.setEnabled(false);
        scrollView1.passive = false;
    }

    public void button56_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        // Toggles g_nAntiSO: 0 becomes 1, and 1 becomes 2, which is reset to 0. Any value of 1 or
        // more ends at 0. A negative value only goes up by one, for example -1 becomes 0.
        XML_DB.g_nAntiSO = XML_DB.g_nAntiSO + 1;
        if (XML_DB.g_nAntiSO > 1)
            XML_DB.g_nAntiSO = 0;
        setup_message_sound_update();
    }

    public void button57_ClickUp(iGUI.iGUIButton caller) {
        g_b_Adv_Click_Down = false;
        XML_DB.SndEffect_Play(0);
        // When there is no network, the button only shows text entry 1 and nothing is shared. The
        // share call runs only on the online path, after text entry 0 is restored.
        if (Application.internetReachability == NetworkReachability.NotReachable)
            button57.label.text = XML_Get_ITEM_Text("button57", 1);
        else {
            button57.label.text = XML_Get_ITEM_Text("button57", 0);
            cdo_fb_work.ShareMessage(XML_DB.g_nSel_PlatformID);
        }
    }


    /// <summary>
    /// Fills option texts 0 to 17 from "DDL_T_1" entries with the same index. dropDownList1 must
    /// have at least 18 options, or the indexer fails.
    /// </summary>
    private void Change_Drop_Down_List_Text() {
        for (int _n = 0; _n < 18; _n++)
            dropDownList1.options[_n].text = XML_Get_ITEM_Text("DDL_T_1", _n);
    }

    /// <summary>
    /// Maps the drop-down position to the stored rank type, for example index 0 to 4 gives types 8
    /// to 12 and index 5 gives type 2. RankSelType_2_DropDownList applies the exact inverse, so
    /// both must be changed together. An index outside 0 to 17 changes nothing. Type 0 is never
    /// produced here.
    /// </summary>
    private void DropDownList_TriggerAction() {
        switch (dropDownList1.selectedIndex) {
            case 0:
                XML_DB.g_nRec_rank_sel_type = 8;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 1:
                XML_DB.g_nRec_rank_sel_type = 9;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 2:
                XML_DB.g_nRec_rank_sel_type = 10;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 3:
                XML_DB.g_nRec_rank_sel_type = 11;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 4:
                XML_DB.g_nRec_rank_sel_type = 12;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 5:
                XML_DB.g_nRec_rank_sel_type = 2;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 6:
                XML_DB.g_nRec_rank_sel_type = 13;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 7:
                XML_DB.g_nRec_rank_sel_type = 15;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 8:
                XML_DB.g_nRec_rank_sel_type = 17;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 9:
                XML_DB.g_nRec_rank_sel_type = 5;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 10:
                XML_DB.g_nRec_rank_sel_type = 6;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 11:
                XML_DB.g_nRec_rank_sel_type = 7;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 12:
                XML_DB.g_nRec_rank_sel_type = 4;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 13:
                XML_DB.g_nRec_rank_sel_type = 3;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 14:
                XML_DB.g_nRec_rank_sel_type = 1;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 15:
                XML_DB.g_nRec_rank_sel_type = 14;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 16:
                XML_DB.g_nRec_rank_sel_type = 16;
                Update_Rank_Sel_Type_Image_data();
                break;
            case 17:
                XML_DB.g_nRec_rank_sel_type = 18;
                Update_Rank_Sel_Type_Image_data();
                break;
        }
    }

    /// <summary>
    /// Inverse of DropDownList_TriggerAction: type 17 selects index 8, and index 8 maps back to
    /// type 17. Type 0 and any type not listed leave the current selection as it is.
    /// </summary>
    private void RankSelType_2_DropDownList() {
        switch (XML_DB.g_nRec_rank_sel_type) {
            case 0: break;
            case 1:
                dropDownList1.selectedIndex = 14;
                break;
            case 2:
                dropDownList1.selectedIndex = 5;
                break;
            case 3:
                dropDownList1.selectedIndex = 13;
                break;
            case 4:
                dropDownList1.selectedIndex = 12;
                break;
            case 5:
                dropDownList1.selectedIndex = 9;
                break;
            case 6:
                dropDownList1.selectedIndex = 10;
                break;
            case 7:
                dropDownList1.selectedIndex = 11;
                break;
            case 8:
                dropDownList1.selectedIndex = 0;
                break;
            case 9:
                dropDownList1.selectedIndex = 1;
                break;
            case 10:
                dropDownList1.selectedIndex = 2;
                break;
            case 11:
                dropDownList1.selectedIndex = 3;
                break;
            case 12:
                dropDownList1.selectedIndex = 4;
                break;
            case 13:
                dropDownList1.selectedIndex = 6;
                break;
            case 14:
                dropDownList1.selectedIndex = 15;
                break;
            case 15:
                dropDownList1.selectedIndex = 7;
                break;
            case 16:
                dropDownList1.selectedIndex = 16;
                break;
            case 17:
                dropDownList1.selectedIndex = 8;
                break;
            case 18:
                dropDownList1.selectedIndex = 17;
                break;
        }
    }

    public void dropDownList1_ValueChange(iGUI.iGUIDropDownList caller) {
        XML_DB.SndEffect_Play(0);
        // Every value change writes the new rank type at once, through DropDownList_TriggerAction.
        DropDownList_TriggerAction();
    }

    public void button60_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        // A g_n_ForceClose of 2 quits before the version check. A status of "upgrade" also quits.
        // Only otherwise does the dialog container24 close and the banner show again.
        if (g_n_ForceClose == 2) {
            Application.Quit();
            return;
        }

        if (XML_DB.g_str_Version_Status == "upgrade")
            Application.Quit();
        else {
            Set_All_Container_Passive(false);
            container24.setEnabled(false);
            cdo_adv_work.Act_Show_Banner();
        }
    }

    public void image40_Click(iGUI.iGUIImage caller) {

    }


    public void image41_Click(iGUI.iGUIImage caller) {

    }

	void OnApplicationPause(bool pauseStatus) {
	}


    /// <summary>
    /// Dims all 13 flag images to 35% opacity, then raises the one that matches the code to full
    /// opacity. A code not listed leaves every flag dimmed. It writes XML_DB.g_str_Lang but, unlike
    /// Select_Flag_Lange, reloads no texts. That makes it suitable for showing the current choice
    /// when the panel opens.
    /// </summary>
    private void Select_Flag_Lange_pic(string _strLang) {
        image43.setOpacity(.35f);
        image44.setOpacity(.35f);
        image45.setOpacity(.35f);
        image46.setOpacity(.35f);
        image47.setOpacity(.35f);
        image50.setOpacity(.35f);
        image70.setOpacity(.35f);
        image75.setOpacity(.35f);
        image76.setOpacity(.35f);
        image281.setOpacity(.35f);
        image282.setOpacity(.35f);
        image283.setOpacity(.35f);
        image284.setOpacity(.35f);
        XML_DB.g_str_Lang = _strLang;
        switch (_strLang) {
            case "ENG":
                image43.setOpacity(1);
                break;
            case "RUS":
                image44.setOpacity(1);
                break;
            case "THAI":
                image45.setOpacity(1);
                break;
            case "IND":
                image46.setOpacity(1);
                break;
            case "BIG5":
                image47.setOpacity(1);
                break;
            case "GB":
                image50.setOpacity(1);
                break;
            case "SPA":
                image70.setOpacity(1);
                break;
            case "KOR":
                image75.setOpacity(1);
                break;
            case "JAP":
                image76.setOpacity(1);
                break;
            case "TUR":
                image281.setOpacity(1);
                break;
            case "FRE":
                image282.setOpacity(1);
                break;
            case "GER":
                image283.setOpacity(1);
                break;
            case "NOR":
                image284.setOpacity(1);
                break;
        }
    }

    /// <summary>
    /// Same flag highlighting as Select_Flag_Lange_pic. It then calls Language_Update and
    /// AddCoins_Label_Update only after XML_DB.g_str_Lang already holds the new code, so anything
    /// they read from it sees the new language.
    /// </summary>
    private void Select_Flag_Lange(string _strLang) {
        image43.setOpacity(.35f);
        image44.setOpacity(.35f);
        image45.setOpacity(.35f);
        image46.setOpacity(.35f);
        image47.setOpacity(.35f);
        image50.setOpacity(.35f);
        image70.setOpacity(.35f);
        image75.setOpacity(.35f);
        image76.setOpacity(.35f);
        image281.setOpacity(.35f);
        image282.setOpacity(.35f);
        image283.setOpacity(.35f);
        image284.setOpacity(.35f);
        XML_DB.g_str_Lang = _strLang;
        switch (_strLang) {
            case "ENG":
                image43.setOpacity(1);
                break;
            case "RUS":
                image44.setOpacity(1);
                break;
            case "THAI":
                image45.setOpacity(1);
                break;
            case "IND":
                image46.setOpacity(1);
                break;
            case "BIG5":
                image47.setOpacity(1);
                break;
            case "GB":
                image50.setOpacity(1);
                break;
            case "SPA":
                image70.setOpacity(1);
                break;
            case "KOR":
                image75.setOpacity(1);
                break;
            case "JAP":
                image76.setOpacity(1);
                break;
            case "TUR":
                image281.setOpacity(1);
                break;
            case "FRE":
                image282.setOpacity(1);
                break;
            case "GER":
                image283.setOpacity(1);
                break;
            case "NOR":
                image284.setOpacity(1);
                break;
        }
        XML_DB.g_str_Lang = _strLang;
        Language_Update();
        AddCoins_Label_Update(); // 金幣要加上語系
    }

    public void image43_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        // Each flag click from here down passes its own fixed language code. The code string must
        // match a case in both Select_Flag_Lange switches, or no flag lights up.
        Select_Flag_Lange("ENG");
    }

    public void image44_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("RUS");
    }

    public void image45_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("THAI");
    }

    public void image46_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("IND");
    }

    public void image47_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("BIG5");
    }

    public void image50_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("GB");
    }

    public void image70_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("SPA");
    }

    public void image75_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("KOR");
    }

    public void image76_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("JAP");
    }

    public void image281_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("TUR");
    }

    public void image282_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("FRE");
    }

    public void image283_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("GER");
    }

    public void image284_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Select_Flag_Lange("NOR");
    }

    public void button62_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        // All containers are made passive first, so only container25 takes input. The flags are
        // set from the saved language with the _pic variant, so opening the panel reloads no text.
        Set_All_Container_Passive(true);
        container25.passive = false;
        Select_Flag_Lange_pic(XML_DB.g_str_Lang);
        container25.setEnabled(true);
    }


    public void image327_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(false);
        container25.setEnabled(false);
        // Closing the picker saves data and raises iGUICode_ggs.g_bReq_LangUpdate. Menu state "17"
        // returns to "1" and every other state becomes "4" before sel_car runs. button61 below has
        // the same steps.
        XML_DB.Q_DataSave();
        iGUICode_ggs.g_bReq_LangUpdate = true;
        if (g_str_Menu_Cur == "17")
            g_str_Menu_Cur = "1";
        else
            g_str_Menu_Cur = "4";
        sel_car();
    }


    public void button61_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(false);
        container25.setEnabled(false);
        XML_DB.Q_DataSave();
        iGUICode_ggs.g_bReq_LangUpdate = true;
        if (g_str_Menu_Cur == "17")
            g_str_Menu_Cur = "1";
        else
            g_str_Menu_Cur = "4";
        sel_car();
    }

    public void button63_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        Application.Quit();
    }


    public void button64_ClickUp(iGUI.iGUIButton caller) {
        Set_All_Container_Passive(false);
        container26.setEnabled(false);
        XML_DB.SndEffect_Play(0);
        g_str_Menu_Cur = "1";
    }

    public void button65_ClickUp(iGUI.iGUIButton caller) {
    }


    public void button66_ClickUp(iGUI.iGUIButton caller) {
        if (XML_DB.g_nRec_Device_Warn_Level >= 2)
            return;
        XML_DB.SndEffect_Play(0);
        // Both car buttons pass entry 114 of g_lis_BaseValue_S as the first argument. button66
        // passes entry 80 and button67 passes entry 81, and the detail view is refreshed
        // afterwards.
        Car_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
        CarDetail_Display_FULL();
    }

    public void button67_ClickUp(iGUI.iGUIButton caller) {
        if (XML_DB.g_nRec_Device_Warn_Level >= 2)
            return;
        XML_DB.SndEffect_Play(0);
        Car_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
        CarDetail_Display_FULL();
    }

    public void button68_ClickUp(iGUI.iGUIButton caller) {
        if (XML_DB.g_nRec_Device_Warn_Level >= 2)
            return;
        XML_DB.SndEffect_Play(0);
        // Same argument pattern as the car buttons (114 with 80 for button68, 114 with 81 for
        // button69), but it goes to Scene_Action with no refresh afterwards.
        Scene_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
    }

    public void button69_ClickUp(iGUI.iGUIButton caller) {
        if (XML_DB.g_nRec_Device_Warn_Level >= 2)
            return;
        XML_DB.SndEffect_Play(0);
        Scene_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
    }

    public void button70_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(true);
        container29.setEnabled(true);
        container29.passive = false;
        // With g_b_Disable_Admob set, button83 is hidden, but the timer check below can still
        // clear its passive flag.
        if (g_b_Disable_Admob == true)
            button83.setEnabled((false));
        // DateTime ticks are 100 ns, so dividing by 10,000,000 gives whole seconds, and
        // g_l_interstitalAdv is compared in those units. For example, now = 1000 s and stored =
        // 960 s gives 40 > 30, so button83 becomes clickable. At exactly 30 s it stays as it was.
        // button73 repeats this handler.
        if (DateTime.Now.Ticks / 10000000 - XML_DB.g_l_interstitalAdv > 30)
            button83.passive = false;
    }

    public void button71_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        // Sets g_n_InterAdType to 1 and label126 to text entry 6 before the interstitial is
        // started and then shown, in that order.
        g_n_InterAdType = 1;
        label126.label.text = XML_Get_ITEM_Text("label126", 6);
        cdo_adv_work.Act_Start_InterAd();
        cdo_adv_work.Act_Show_InterAd();
    }

    public void button72_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        cdo_adv_work.Act_Show_Banner();
        container27.setEnabled(false);
        container29.passive = false;
        // Less than 30 seconds since the last interstitial sets the stage to INTS_ALREADY_FINISH.
        // This uses a strict < where button70 uses a strict >, so exactly 30 seconds matches
        // neither.
        if ((DateTime.Now.Ticks / 10000000 - XML_DB.g_l_interstitalAdv) < 30)
            g_n_InterAdv_Stage = INTS_ALREADY_FINISH;
        // With a gift upload pending, the banner is hidden again, the request is cleared, rank
        // input 6 is shown, and the menu moves forward to a sub-state ("10.1" to "10.2", "14" to
        // "14.1", "9.1" to "9.2"). Otherwise the menu moves back ("10.1" to "10", "14" to "1",
        // "9.1" to "9"). No new value matches a later test, so at most one change applies.
        if (g_n_Gift_UploadReq == 1) {
            cdo_adv_work.Act_Hide_Banner();
            g_n_Gift_UploadReq = 0;
            RankInputShow(6);
            if (g_str_Menu_Cur == "10.1")
                g_str_Menu_Cur = "10.2";
            if (g_str_Menu_Cur == "14")
                g_str_Menu_Cur = "14.1";
            if (g_str_Menu_Cur == "9.1")
                g_str_Menu_Cur = "9.2";
        }
        else {
            if (g_str_Menu_Cur == "10.1")
                g_str_Menu_Cur = "10";
            if (g_str_Menu_Cur == "14")
                g_str_Menu_Cur = "1";
            if (g_str_Menu_Cur == "9.1")
                g_str_Menu_Cur = "9";
        }
        if (g_b_ADV_Trigger == false)
            button83.passive = false;
    }

    public void button73_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(true);
        container29.setEnabled(true);
        container29.passive = false;
        if (g_b_Disable_Admob == true)
            button83.setEnabled((false));
        if (DateTime.Now.Ticks / 10000000 - XML_DB.g_l_interstitalAdv > 30)
            button83.passive = false;
    }

    public void button74_ClickUp(iGUI.iGUIButton caller) {
        container31.setEnabled(false);
        container32.setEnabled(true);
        XML_DB.SndEffect_Play(0);
        // A stored color of -1 skips the skin change, so the car keeps its current skin.
        if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != -1)
            Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor);
        // button90 gets its onHover background and text color as its normal look, and the other
        // seven color buttons get their onNormal look. The call Car_Color_Action(0) at the end
        // goes with this setup.
        button90.style.normal.background = button90.style.onHover.background;
        button90.style.normal.textColor = button90.style.onHover.textColor;
        button91.style.normal.background = button91.style.onNormal.background;
        button91.style.normal.textColor = button91.style.onNormal.textColor;
        button92.style.normal.background = button92.style.onNormal.background;
        button92.style.normal.textColor = button92.style.onNormal.textColor;
        button93.style.normal.background = button93.style.onNormal.background;
        button93.style.normal.textColor = button93.style.onNormal.textColor;
        button96.style.normal.background = button96.style.onNormal.background;
        button96.style.normal.textColor = button96.style.onNormal.textColor;
        button97.style.normal.background = button97.style.onNormal.background;
        button97.style.normal.textColor = button97.style.onNormal.textColor;
        button3.style.normal.background = button3.style.onNormal.background;
        button3.style.normal.textColor = button3.style.onNormal.textColor;
        button99.style.normal.background = button99.style.onNormal.background;
        button99.style.normal.textColor = button99.style.onNormal.textColor;
        container33.setEnabled(true);
        button95.setEnabled(false);
        Car_Color_Action(0);
    }

    public void image62_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        // int.Parse throws if label132 does not hold a plain integer. The count goes up by one and
        // is capped at the stored share count. label134 shows count × 20000 in the "c0" format,
        // currency with no decimals in the current culture. For example, 3 gives 60000 with the
        // culture's currency symbol. button75 repeats this handler.
        int _n = int.Parse(label132.label.text);
        _n++;
        if (_n > XML_DB.g_obs_Now_nFBShare)
            _n = XML_DB.g_obs_Now_nFBShare;
        label132.label.text = _n.ToString();
        label134.label.text = (_n * 20000).ToString("c0");
        label136.setEnabled(false);
    }

    public void button75_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        int _n = int.Parse(label132.label.text);
        _n++;
        if (_n > XML_DB.g_obs_Now_nFBShare)
            _n = XML_DB.g_obs_Now_nFBShare;
        label132.label.text = _n.ToString();
        label134.label.text = (_n * 20000).ToString("c0");
        label136.setEnabled(false);
    }

    public void image63_Click(iGUI.iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        // Same as the increment, but it goes down by one with a floor of 0. button76 repeats this
        // handler.
        int _n = int.Parse(label132.label.text);
        _n--;
        if (_n < 0)
            _n = 0;
        label132.label.text = _n.ToString();
        label134.label.text = (_n * 20000).ToString("c0");
        label136.setEnabled(false);
    }

    public void button76_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        int _n = int.Parse(label132.label.text);
        _n--;
        if (_n < 0)
            _n = 0;
        label132.label.text = _n.ToString();
        label134.label.text = (_n * 20000).ToString("c0");
        label136.setEnabled(false);
    }

    public void button77_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        int _n = int.Parse(label132.label.text);
        // A count of 0 or less returns early, with no save and no status label.
        if (_n <= 0)
            return;
        if ((_n > 0) && (_n <= XML_DB.g_obs_Now_nFBShare)) {
            // Each share is credited at g_lis_BaseValue_I[12].nValue, and the same amount goes to
            // both the total earned and the money balance. For example, claiming 3 of 5 shares
            // adds 3 × that value and leaves 2 shares. A count above the stored total credits
            // nothing but still saves and shows label136.
            XML_DB.g_n_Acc_AdvFBsCoins = XML_DB.g_n_Acc_AdvFBsCoins + _n * (int)XML_DB.g_lis_BaseValue_I[12].nValue;
            XML_DB.g_obs_nMoney = XML_DB.g_obs_nMoney + _n * (int)XML_DB.g_lis_BaseValue_I[12].nValue;
            XML_DB.g_obs_Now_nFBShare = XML_DB.g_obs_Now_nFBShare - _n;
        }
        Update_Label_moeny_now();
        XML_DB.Q_DataSave();
        label136.setEnabled(true);
        // After a claim, the stepper is reset to the remaining share count.
        _n = XML_DB.g_obs_Now_nFBShare;
        label132.label.text = _n.ToString();
        label134.label.text = (_n * 20000).ToString("c0");
    }

    public void button78_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container28.setEnabled(false);
        container29.passive = false; 
    }

    public void button79_ClickUp(iGUI.iGUIButton caller) {
    }



    public void image78_Click(iGUI.iGUIImage caller) {
    }

    private void OpenGameURLLocal(int nType) {
        XML_DB.SndEffect_Play(0);
        // A result of 1 from gpic.Get_b_Visible_ADV(nType) sends the slot to gpic.OpenURL_ADV. Any
        // other result falls back to XML_DB.OpenGameURL, and both calls get the same slot and
        // platform ID.
        if (gpic.Get_b_Visible_ADV(nType) == 1)
            gpic.OpenURL_ADV(nType,g_n_PlatformID);
        else
            XML_DB.OpenGameURL(nType, g_n_PlatformID);
    }

    // The promo slots are asked for when clicked (OpenGameURLLocal); nothing more per frame.
    void GPIC_Update()
    {
    }

    public void image79_Click(iGUI.iGUIImage caller) {
        // The promo images map to fixed slots: image38 to 0, image83 to 1, image17 to 2, image79
        // to 3, image80 to 4, image77 to 5, and image290 to image292 to slots 6 to 8.
        OpenGameURLLocal(3);
    }

    public void image80_Click(iGUI.iGUIImage caller) {
        OpenGameURLLocal(4);
    }

    public void image77_Click(iGUI.iGUIImage caller) {
        OpenGameURLLocal(5);
    }

    public void image83_Click(iGUI.iGUIImage caller) {
        OpenGameURLLocal(1);
    }

    public void image17_Click(iGUI.iGUIImage caller) {
        OpenGameURLLocal(2);
    }

    public void image38_Click(iGUI.iGUIImage caller) {
        OpenGameURLLocal(0);
    }

    public void image290_Click(iGUI.iGUIImage caller) {
        OpenGameURLLocal(6);
    }

    public void image291_Click(iGUI.iGUIImage caller) {
        OpenGameURLLocal(7);
    }

    public void image292_Click(iGUI.iGUIImage caller) {
        OpenGameURLLocal(8);
    }

    public void button82_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(false);
        container29.setEnabled(false);
    }

    public void button83_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        // label128 and button71 are hidden on both paths. Offline, button83 only shows text entry
        // 2 and no panel opens. Online, container27 opens as the only active container, with mode
        // 0.
        label128.setEnabled(false);
        button71.setEnabled(false);
        if (Application.internetReachability == NetworkReachability.NotReachable)
            button83.label.text = XML_Get_ITEM_Text("button83", 2);
        else {
            label126.label.text = XML_Get_ITEM_Text("label126", 0);
            button71.label.text = XML_Get_ITEM_Text("button71", 0);
            button71.setEnabled(true);
            Set_All_Container_Passive(true);
            container27.setEnabled(true);
            container27.passive = false;
            g_n_InterAd_Mode = 0;
        }

        // Both paths clear the ad trigger and done flags, even when no panel was opened.
        g_b_ADV_Trigger = false;
        g_b_InterAdvDone = false;
    }

    public void button84_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        // Reopens the car detail for the index kept in g_n_Car_Detail_Sel.
        CarDetail_Select(g_n_Car_Detail_Sel);
    }

    public void button85_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        label136.setEnabled(false);  
        Set_All_Container_Passive(true);
        container28.setEnabled(true);
        container28.passive = false;
        // The stepper starts at the full stored share count, so a claim right away takes all of
        // them.
        int _n = XML_DB.g_obs_Now_nFBShare;
        label132.label.text = _n.ToString();
        label134.label.text = (_n * 20000).ToString("c0");
    }

    public void button86_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        label128.setEnabled(false);
        button71.setEnabled(false);
        // Opens container27 only when the Chartboost stage equals INTS_ADMOB, using text entry 1
        // on button71 and mode 2. button86 is made passive so it cannot be pressed again. In any
        // other stage, the click only hides label128 and button71.
        if (g_n_InterAdv_Chartboost_Stage == INTS_ADMOB) {
            label126.label.text = XML_Get_ITEM_Text("label126", 0);
            button71.label.text = XML_Get_ITEM_Text("button71", 1);
            button71.setEnabled(true);
            Set_All_Container_Passive(true);
            container27.setEnabled(true);
            container27.passive = false;
            button86.passive = true;
            g_n_InterAd_Mode = 2;
        }
    }

    public void button87_ClickUp(iGUI.iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(false);
        container30.setEnabled(false);
        // Closing container30 returns menu state "11" to "1" and leaves any other state unchanged.
        if (g_str_Menu_Cur == "11")
            g_str_Menu_Cur = "1";
    }
}
