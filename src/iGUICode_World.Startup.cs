/*
 * Startup and menu-state part of the iGUICode_World MonoBehaviour. Awake publishes the singleton,
 * then Start applies engine settings, copies the inspector hide flags and platform id into XML_DB,
 * shows only the first two containers, registers the containers in a list and calls Menu_OnOff.
 * OneByFrame_Start then finishes setup as numbered steps, one step per call, until it parks its
 * own counter. The other methods rebuild money and statistics labels from XML_DB counters and
 * apply coin gains, shop item purchases and car purchases, each writing the shared XML_DB state
 * and saving it with XML_DB.Q_DataSave.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using iGUI;

using UnityEngine;

public partial class iGUICode_World : MonoBehaviour
{
    /// <summary>
    /// Runs one setup step per call, chosen by g_n_OneByFrame_Start, and then advances the counter.
    /// Steps 0 to 20 are explicit, and step 21 falls to the default case, which ends the sequence.
    /// </summary>
    void OneByFrame_Start ()
    {
        // The default case sets the counter to 1000 and the increment makes it 1001, so every call
        // after step 21 returns here at once.
        if (g_n_OneByFrame_Start > 800)
        {
            return;
        }

        // The bar shows twice the step number, so step 10 shows 20.
        progressBar2.value = g_n_OneByFrame_Start * 2;
        // Shows the step number and the sizes of three XML_DB lists.
        label101.label.text = g_n_OneByFrame_Start + "   " + XML_DB.g_lis_BaseValue_I.Count + "   " + XML_DB.g_lis_BaseValue_S.Count + "   " + XML_DB.g_lis_Car.Count;

        switch (g_n_OneByFrame_Start)
        {
            case 0:
                // Step 9 moves container39, so the rectangle read here holds its position from
                // before that move.
                rectContainer39 = container39.getAbsoluteRectNonScaled();

                if (!g_b_Disable_Admob)
                    cdo_adv_work.Act_Show_Banner();

                if (XML_DB.g_b_FrontFB_Sharing)
                {
                    button57.setEnabled(false);
                }
                break;
            case 1:

                // Copies nine request addresses from fixed slots of the string base values, so
                // g_lis_BaseValue_S must hold at least 193 entries by this step.
                g_PostScoreT3Url = XML_DB.g_lis_BaseValue_S[184].sValue;
                g_PostOtherT3Url = XML_DB.g_lis_BaseValue_S[185].sValue;
                g_PostAddCoinsUrl = XML_DB.g_lis_BaseValue_S[186].sValue;
                g_PostPurchased = XML_DB.g_lis_BaseValue_S[187].sValue;
                g_PostIndivUrl = XML_DB.g_lis_BaseValue_S[188].sValue;
                g_POst_GameInitUrl = XML_DB.g_lis_BaseValue_S[189].sValue;
                g_PostText = XML_DB.g_lis_BaseValue_S[190].sValue;
                g_GetIndvDailyTotalUrl = XML_DB.g_lis_BaseValue_S[191].sValue;
                g_PostDeviceFileUDID_Url_T2 = XML_DB.g_lis_BaseValue_S[192].sValue;

                cdo_adv_work.Act_Show_Banner();

                // These arrays and lists are created before IGUI_ITEM_Binding runs in the same
                // step.
                g_bank_igui_label = new iGUILabel[140];
                g_bank_igui_btn = new iGUIButton[95];
                lis_RankData = new List<clsRankData>();

                g_rank_iGUImage = new iGUIImage[30];
                g_rank_iGUI_Num = new iGUILabel[30];
                g_rank_iGUI_Name = new iGUILabel[30];
                g_rank_iGUI_Value = new iGUILabel[30];

                IGUI_ITEM_Binding();
                // Fills lis_RankData with getLimitScore entries, each marked as not in use.
                for (int i = 0; i < getLimitScore; i++)
                {
                    clsRankData itemDoser = new clsRankData();
                    itemDoser.bUse = false;
                    lis_RankData.Add(itemDoser);
                }
            break;
            case 2:
                NetCoreWork.g_n_GameVersion = g_n_NetVersion;

                // When this saved entry exists, the step does nothing more than select the car.
                // Otherwise it builds XML_DB.g_strUDID2 from the device model and graphics device
                // strings, loads the data, applies it, loads the car weapon details and saves
                // once.
                if (ES2.Exists("ACarHDQ.DAT?tag=NN"))
                {

                }
                else
                {
                    XML_DB.g_strUDID2 = (ObscuredString)(SystemInfo.deviceModel + SystemInfo.graphicsDeviceName + SystemInfo.graphicsDeviceVendor); 

                    XML_DB.DataLoad();
                    AfterLoad();
                    WeaponDetail_Car_Load();

                    XML_DB.Q_DataSave();
                }

                // Runs on both branches, after any first-time load.
                sel_car();
            break;
            case 3:
                // On the first-time path in step 2, AfterLoad has already run once, so it runs
                // twice in that case.
                AfterLoad();
                Car_Skin_Init();
            break;
            case 4:
                Add_Label_To_Bank();
                cdo_adv_work.Act_Show_Banner();

            break;
            case 5:
                Language_Update();
                Change_Drop_Down_List_Text();
                AddCoins_Label_Update();
            break;
            case 6:
                if (XML_DB.g_nSel_PlatformID == SELPID_iOS)
                {
                    button112.setEnabled(false);
                }
            break;
            case 7:

            break;
            case 8:

               button83.passive = true;
               // Ticks count units of 100 ns, so dividing by 10,000,000 gives seconds. If the
               // stored time is 1000 and the current time is 1200, the gap of 200 is not over 300,
               // so the stage is INTS_ALREADY_FINISH and button83 stays passive.
               if (DateTime.Now.Ticks / 10000000 - XML_DB.g_l_interstitalAdv > 300)
               {
                   g_n_InterAdv_Stage = INTS_ADMOB;
                   button83.passive = false;
               }
               else
               {
                   g_n_InterAdv_Stage = INTS_ALREADY_FINISH;
                   button83.passive = true;
               }

               // Same seconds check with a 1800-second gap, which controls button86 and the second
               // interstitial stage.
               if (DateTime.Now.Ticks / 10000000 - XML_DB.g_l_interstitalAdvChartboost > 1800)
               {
                   g_n_InterAdv_Chartboost_Stage = INTS_ADMOB;
                   button86.passive = false;
               }
               else
               {
                   g_n_InterAdv_Chartboost_Stage = INTS_ALREADY_FINISH;
                   button86.passive = true;
               }
            break;
            case 9:

                // Moves container39 below the screen, at 1.2 times the screen height.
                container39.setPosition(new Vector2(0.0f, Screen.height * 1.2f));
                break;
           case 10:

           break;
            case 11:
                
                // The sliders count from 1, so their max equals the list size and their value is
                // the stored index plus one. Track index 0 shows as 1.
                intHorizontalSlider1.max = XML_DB.lis_SceneData.Count;
                intHorizontalSlider1.allowedMax = XML_DB.lis_SceneData.Count;

                intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel + 1);
                
                intHorizontalSlider2.max = XML_DB.lis_CarData.Count;
                intHorizontalSlider2.allowedMax = XML_DB.lis_CarData.Count;

                intHorizontalSlider2.setValueSilent(XML_DB.g_nCarSel + 1);

            break;
            case 12:
            
            break;
            case 13:
                // Disables three buttons and makes button8 passive only when the add button is
                // hidden.
                if (g_b_Hide_Add_Button)
                {
                    button34.setEnabled(false);
                    button18.setEnabled(false);
                    button32.setEnabled(false);
                    button8.passive = true;

                }

                break;
            case 14:
                // Saves again only for a newbie record.
                if (XML_DB.g_b_newbie)
                {
                    XML_DB.Q_DataSave();
                }
            break;
            case 15:
                setup_message_sound_update();
            break;
            case 16:
            break;
            case 17:
            break;
            case 18:
            break;
            case 19:
            break;

            case 20:
                Update_Device_Warn();
                break;
            default:

                // Copies the billing support flag once, at the end of setup.
                g_b_BillReady = cdo_iap_work.g_b_Bill_Support;

                g_n_OneByFrame_Start = 1000;
                break;
        }

        g_n_OneByFrame_Start++;
    }

	/// <summary>
	/// Called by Unity after Awake, so the singleton is already set when this runs.
	/// </summary>
	void Start ()
	{
        // Only sets the flag to true. When there is no network, g_b_Internet keeps whatever value
        // it already had.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            g_b_Internet = true;
        }

        Application.targetFrameRate = 60;

        Time.timeScale = 1.0f;


        if (g_b_Hide_Ranking)
        {
            button6.setEnabled(false);
            button70.setEnabled(false);
            button73.setEnabled(false);
        }

       // Copies the inspector flags and platform id into XML_DB, so later code that reads XML_DB
       // sees these settings.
       XML_DB.g_b_Hide_FB_Button = g_b_Hide_FB_Button;
       XML_DB.g_b_Hide_Ranking   = g_b_Hide_Ranking;
       XML_DB.g_b_Hide_Game_FB = g_b_Hide_Game_FB;
       XML_DB.g_nSel_PlatformID = g_n_PlatformID;
       XML_DB.g_b_Hide_Game_IAP = g_b_Hide_Add_Button;

       if (g_b_Hide_FB_Button)
       {
           button57.enabled = false;
       }

       g_lis_Lang = new List<clsLang>();
       root1.setEnabled(true);

       g_lis_igui_lbl = new List<iGUILabel>();
       g_lis_igui_btn = new List<iGUIButton>();
       g_lis_igui_container = new List<iGUIContainer>();

        // Only containers 1 and 2 start enabled. Containers 3 to 30 and 37 to 39 start disabled.
        container1.setEnabled(true);
        container2.setEnabled(true);

        container3.setEnabled(false);
        container4.setEnabled(false);
        container5.setEnabled(false);
        container6.setEnabled(false);
        container7.setEnabled(false);
        container8.setEnabled(false);
        container9.setEnabled(false);
        container10.setEnabled(false);
        container11.setEnabled(false);
        container12.setEnabled(false);
        container13.setEnabled(false);
        container14.setEnabled(false);
        container15.setEnabled(false);
        container16.setEnabled(false);
        container17.setEnabled(false);
        container18.setEnabled(false);
        container19.setEnabled(false);
        container20.setEnabled(false);
        container21.setEnabled(false);
        container22.setEnabled(false);
        container23.setEnabled(false);
        container24.setEnabled(false);
        container25.setEnabled(false);
        container26.setEnabled(false);
        container27.setEnabled(false);
        container28.setEnabled(false);
        container29.setEnabled(false);
        container30.setEnabled(false);
        container37.setEnabled(false);
        container38.setEnabled(false);
        container39.setEnabled(false);

        root1.dynamicFontResizing = true;

        // Sets the platform type string. Only the Google, iOS and Amazon cases also set
        // XML_DB.g_str_PlatformVer, so the other platforms keep its previous value, which label99
        // then shows.
        switch (XML_DB.g_nSel_PlatformID)
        {
            case SELPID_Google:
                g_str_PlatformType = "google";
                XML_DB.g_str_PlatformVer = g_str_0_ver_platform_google;
            break;
            case SELPID_China:
                g_str_PlatformType = "china";
            break;
            case SELPID_iOS:
                g_str_PlatformType = "ios";
                XML_DB.g_str_PlatformVer = g_str_2_ver_platform_ios;
            break;
            case SELPID_WP:
                g_str_PlatformType = "wp";
            break;
            case SELPID_Amazon:
                g_str_PlatformType = "amazon";
                XML_DB.g_str_PlatformVer = g_str_4_ver_platform_amazon;
            break;
            case SELPID_Samsung:
                g_str_PlatformType = "samsung";
            break;
        }
        label99.label.text = XML_DB.g_str_PlatformVer;

        // Scales the sliders against a 984-pixel reference width, so a 1968-pixel screen gives
        // 2.0.
        float scale = (Screen.width) / 984.0f;

        intHorizontalSlider1.setScale(scale);
        intHorizontalSlider2.setScale(scale);

        if (XML_DB.g_nSel_PlatformID == SELPID_iOS)
        {
            button10.setEnabled(false);
        }

        NetCoreWork.g_n_GameVersion = g_n_NetVersion;
        print("game version " + NetCoreWork.g_n_GameVersion);

        iGUICode_ggs.g_str_OnlineRoom_Header = g_str_OnlineRoom_Header;

        // If gpic has already been initialized, this asks it to refresh its UI.
        if (gpic.g_b_InitDone)
        {
            gpic.g_b_req_UI_Update = true;
        }

        
        // These buttons and the image are disabled on every platform. This includes button10,
        // which the iOS check above disables as well.
        button7.setEnabled(false);
        button9.setEnabled(false);
        button10.setEnabled(false);
        button62.setEnabled(false);
        button98.setEnabled(false);
        button134.setEnabled(false);
        button143.setEnabled(false);
        image178.setEnabled(false);

        // Registers 33 containers: 1 to 30, then 37, 38 and 39. Containers 31 to 36 are not in the
        // list.
        g_lis_igui_container.Add(container1);
        g_lis_igui_container.Add(container2);
        g_lis_igui_container.Add(container3);
        g_lis_igui_container.Add(container4);
        g_lis_igui_container.Add(container5);
        g_lis_igui_container.Add(container6);
        g_lis_igui_container.Add(container7);
        g_lis_igui_container.Add(container8);
        g_lis_igui_container.Add(container9);
        g_lis_igui_container.Add(container10);
        g_lis_igui_container.Add(container11);
        g_lis_igui_container.Add(container12);
        g_lis_igui_container.Add(container13);
        g_lis_igui_container.Add(container14);
        g_lis_igui_container.Add(container15);
        g_lis_igui_container.Add(container16);
        g_lis_igui_container.Add(container17);
        g_lis_igui_container.Add(container18);
        g_lis_igui_container.Add(container19);
        g_lis_igui_container.Add(container20);
        g_lis_igui_container.Add(container21);
        g_lis_igui_container.Add(container22);
        g_lis_igui_container.Add(container23);
        g_lis_igui_container.Add(container24);
        g_lis_igui_container.Add(container25);
        g_lis_igui_container.Add(container26);
        g_lis_igui_container.Add(container27);
        g_lis_igui_container.Add(container28);
        g_lis_igui_container.Add(container29);
        g_lis_igui_container.Add(container30);
        g_lis_igui_container.Add(container37);
        g_lis_igui_container.Add(container38);
        g_lis_igui_container.Add(container39);

        // Called last, after the container list is filled.
        Menu_OnOff();
	}

    /// <summary>
    /// Builds three text blocks. The total block counts unlocked scenes and cars live from XML_DB,
    /// the daily block uses the stored daily counters, and the current block uses the current money
    /// and counters.
    /// </summary>
    void Update_RankShow_Total_Daily_Remain_Text ()
    {
        // Total
        int nTotal_SecenUnLock = 0;

        for (int i = 0; i < XML_DB.lis_SceneData.Count; i++)
        {
            if (XML_DB.lis_SceneData[i].nLock == UNLOCK)
            {
                nTotal_SecenUnLock++;
            }
        }

        int nTotal_CarUnLock = 0;

        for (int i = 0; i < XML_DB.lis_CarData.Count; i++)
        {
            if (XML_DB.lis_CarData[i].nLock == UNLOCK)
            {
                nTotal_CarUnLock++;
            }
        }

        // LB_T_18 text slots 0 to 3 label score, cars, scenes and coins. Slot 5 labels the
        // ad-click line and slot 4 the share line, so the slots do not appear in numeric order.
        string strTmp0 = XML_Get_ITEM_Text("LB_T_18", 0) + XML_DB.g_nRec_Acc_Score;
        string strTmp1 = XML_Get_ITEM_Text("LB_T_18", 1) + nTotal_CarUnLock;
        string strTmp2 = XML_Get_ITEM_Text("LB_T_18", 2) + nTotal_SecenUnLock;
        // The c0 format renders the value as currency with no decimals, in the current culture.
        string strTmp3 = XML_Get_ITEM_Text("LB_T_18", 3) + XML_DB.g_nRec_Acc_MoneyAdd.ToString("c0");
        string strTmp4 = XML_Get_ITEM_Text("LB_T_18", 5) + XML_DB.g_nRec_AdvClick;
        string strTmp5 = XML_Get_ITEM_Text("LB_T_18", 4) + XML_DB.g_nRec_FBShare;
        string strTmp6 = XML_Get_ITEM_Text("LB_T_18", 7);


        // The header line strTmp6 is placed both above and below the six value lines.
        label18.label.text =
            strTmp6 + "\n" +
            strTmp0 + "\n" +
            strTmp1 + "\n" +
            strTmp2 + "\n" +
            strTmp3 + "\n" +
            strTmp4 + "\n" +
            strTmp5 + "\n" +
            strTmp6;

        // daily
        strTmp0 = XML_Get_ITEM_Text("LB_T_18", 0) + XML_DB.g_nRec_Daily_Score;
        strTmp1 = XML_Get_ITEM_Text("LB_T_18", 1) + XML_DB.g_nRec_Daily_Cars;
        strTmp2 = XML_Get_ITEM_Text("LB_T_18", 2) + XML_DB.g_nRec_Daily_Scene;
        strTmp3 = XML_Get_ITEM_Text("LB_T_18", 3) + XML_DB.g_nRec_Daily_AddCoin.ToString("c0");
        strTmp4 = XML_Get_ITEM_Text("LB_T_18", 5) + XML_DB.g_nRec_Daily_AdvClick;
        strTmp5 = XML_Get_ITEM_Text("LB_T_18", 4) + XML_DB.g_nRec_Daily_FBShare;
        // The daily block takes its header from LB_T_43, not LB_T_18.
        strTmp6 = XML_Get_ITEM_Text("LB_T_43", 3);


        label43.label.text =
            strTmp6 + "\n" +
            strTmp0 + "\n" +
            strTmp1 + "\n" +
            strTmp2 + "\n" +
            strTmp3 + "\n" +
            strTmp4 + "\n" +
            strTmp5 + "\n" +
            strTmp6;


        // Now
        int nTotalQty = XML_DB.g_obs_nMoney;
        int nAdvClick = XML_DB.g_obs_Now_nAdvClick;
        int nFBShare = XML_DB.g_obs_Now_nFBShare;

        strTmp4 = XML_Get_ITEM_Text("LB_T_18", 5) + nAdvClick;
        strTmp5 = XML_Get_ITEM_Text("LB_T_18", 4) + nFBShare;
        strTmp3 = XML_Get_ITEM_Text("LB_T_18", 6) + nTotalQty.ToString("c0");
        // The current block has three value lines between two copies of the LB_T_46 header.
        strTmp6 = XML_Get_ITEM_Text("LB_T_46", 1);
        label46.label.text = strTmp6 + "\n" + strTmp4 + "\n" + strTmp5 + "\n" + strTmp3 + "\n" + strTmp6;
    }

    /// <summary>
    /// Writes the current money to six labels. Four of them also get the ad-click count after base
    /// string 179, and the share count after base string 71 is added only when ranking is not
    /// hidden.
    /// </summary>
    void Update_Label_moeny_now ()
    {
        int nTotalQty = XML_DB.g_obs_nMoney;
        int nAdvClick = XML_DB.g_obs_Now_nAdvClick;
        int nFBShare = XML_DB.g_obs_Now_nFBShare;

		label55.label.text = nTotalQty.ToString("c0");
        if (!g_b_Hide_Ranking)
        {
            label113.label.text = nTotalQty.ToString("c0");
            label12.label.text = nTotalQty.ToString("c0");
            label38.label.text = nTotalQty.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nAdvClick + XML_DB.g_lis_BaseValue_S[71].sValue + nFBShare;
            label19.label.text = nTotalQty.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nAdvClick + XML_DB.g_lis_BaseValue_S[71].sValue + nFBShare;
            label129.label.text = nTotalQty.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nAdvClick + XML_DB.g_lis_BaseValue_S[71].sValue + nFBShare;
            label135.label.text = nTotalQty.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nAdvClick + XML_DB.g_lis_BaseValue_S[71].sValue + nFBShare;
        }
        else
        {
            label113.label.text = nTotalQty.ToString("c0");
            label12.label.text = nTotalQty.ToString("c0");
            label38.label.text = nTotalQty.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nAdvClick;
            label19.label.text = nTotalQty.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nAdvClick;
            label129.label.text = nTotalQty.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nAdvClick;
            label135.label.text = nTotalQty.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nAdvClick;
		}
	}

    /// <summary>
    /// Adds _nValue to the balance, the accumulated coin total and the daily coin total, refreshes
    /// the money and statistics labels, saves, and then shows the add-coin rank input. A negative
    /// value lowers all three totals.
    /// </summary>
    void CoinsAdd_Update(int _nValue)
    {
        // Keeps the amount of the latest gain.
        g_n_MoneyAdd_New = _nValue;

        // The casts read the stored values as plain ints before adding.
        XML_DB.g_obs_nMoney = ((int)XML_DB.g_obs_nMoney + _nValue);
        XML_DB.g_nRec_Acc_MoneyAdd = ((int)XML_DB.g_nRec_Acc_MoneyAdd + _nValue);
        XML_DB.g_nRec_Daily_AddCoin += _nValue;

        Update_Label_moeny_now();
        Update_RankShow_Total_Daily_Remain_Text();

        // Shows the accumulated total after base string 178.
        label45.label.text = (string)XML_DB.g_lis_BaseValue_S[178].sValue + XML_DB.g_nRec_Acc_MoneyAdd;

        XML_DB.Q_DataSave();

        RankInputShow(RANK_ADD_COIN);
    }

    void Awake()
    {
        // Publishes this component for getInstance. Until Awake runs, getInstance returns whatever
        // instance already holds.
        instance = this;
        // Keeps the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public static iGUICode_World getInstance()
    {
        return instance;
    }

    void setup_message_update()
    {
        // Picks the flag image for the current language code. An unmatched code leaves image343
        // unchanged, and a missing resource sets it to null.
        switch ( XML_DB.g_str_Lang )
        {
            case "ENG":
                image343.image = Resources.Load("flags/option_03") as Texture;
            break;
            case "RUS":
                image343.image = Resources.Load("flags/option_04") as Texture;
            break;
            case "IND":
                image343.image = Resources.Load("flags/option_05") as Texture;
            break;
            case "BIG5":
                image343.image = Resources.Load("flags/option_06") as Texture;
            break;
            case "GB":
                image343.image = Resources.Load("flags/option_07") as Texture;
            break;
            case "SPA":
                image343.image = Resources.Load("flags/option_09") as Texture;
            break;
            case "KOR":
                image343.image = Resources.Load("flags/option_10") as Texture;
            break;
            case "JAP":
                image343.image = Resources.Load("flags/option_08") as Texture;
            break;
            case "TUR":
                image343.image = Resources.Load("flags/option_13") as Texture;
            break;
            case "FRE":
                image343.image = Resources.Load("flags/option_11") as Texture;
            break;
            case "GER":
                image343.image = Resources.Load("flags/option_14") as Texture;
            break;
            case "NOR":
                image343.image = Resources.Load("flags/option_12") as Texture;
            break;
        }
    }

    void setup_message_sound_update ()
    {
        // The sound and music labels are updated, and music is started or stopped, only while
        // container18 is disabled. Music values other than the two handled ones neither start nor
        // stop it.
        if (!container18.enabled)
        {
            button22.label.text = XML_Get_ITEM_Text("button22", XML_DB.g_nSet_SW_Snd);
            button25.label.text = XML_Get_ITEM_Text("button25", XML_DB.g_nSet_SW_Music);

            switch (XML_DB.g_nSet_SW_Music)
            {
                case (int)em_SET_MUSIC.CNST_SET_MUSIC_OFF :
                bgmMusic.Stop();
                break;
                case (int)em_SET_MUSIC.CNST_SET_MUSIC_ON :
                bgmMusic.Play();
                break;
            }
        }

        button23.label.text = XML_Get_ITEM_Text("button23", XML_DB.g_nSet_SW_Vibra);
        button26.label.text = XML_Get_ITEM_Text("button26", XML_DB.g_nSet_Ctrl);
        button24.label.text = XML_Get_ITEM_Text("button24", XML_DB.g_nSet_View);
        // Sets button25 again, so its label is updated even while container18 is enabled.
        button25.label.text = XML_Get_ITEM_Text("button25", XML_DB.g_nSet_SW_Music);
        button27.label.text = XML_Get_ITEM_Text("button27", XML_DB.g_nSet_3D_Quality);
        button56.label.text = XML_Get_ITEM_Text("button56", XML_DB.g_nAntiSO);
        button80.label.text = XML_Get_ITEM_Text("button80", XML_DB.g_nSet_viewrange);
        button81.label.text = XML_Get_ITEM_Text("button81", XML_DB.g_nSet_SW_fog);
        // Saves after every refresh of these settings labels.
        XML_DB.Q_DataSave();
    }

    /// <summary>
    /// Takes the total set in setup_shop_item_detail_show from the balance, adds the pack quantity to
    /// the chosen item count, refreshes its label, saves, and redraws the coin labels.
    /// </summary>
    void Shop_Buy_Item()
    {
        // No balance check is done here. The amount, quantity and item type come from
        // setup_shop_item_detail_show, which enables button54 only when the balance covers the
        // amount.
        XML_DB.g_obs_nMoney -= g_nBuy_Amount;

        switch (g_nItemTypeSel)
        {
            case (int)ECS.LV_0_ITEM_SPEED:
                XML_DB.g_nRec_Item_Speed += g_nBuy_Qty;
                label8.label.text = XML_DB.g_nRec_Item_Speed.ToString();
            break;
            case (int)ECS.LV_0_ITEM_GUN_G:
                XML_DB.g_nRec_Item_Gun_G += g_nBuy_Qty;
                label9.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_SRAM_G:
                XML_DB.g_nRec_Item_Missile_SRAM_G += g_nBuy_Qty;
                label10.label.text = XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();
            break;
            case (int)ECS.LV_0_ITEM_MINE:
                XML_DB.g_nRec_Item_Mine += g_nBuy_Qty;
                label11.label.text = XML_DB.g_nRec_Item_Mine.ToString();;
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_SRAM_S:
                XML_DB.g_nRec_Item_Missile_SRAM_S += g_nBuy_Qty;
                label173.label.text = XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_LRCM_G:
                XML_DB.g_nRec_Item_Missile_LRCM_G += g_nBuy_Qty;
                label174.label.text = XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_LRCM_S:
                XML_DB.g_nRec_Item_Missile_LRCM_S += g_nBuy_Qty;
                label175.label.text = XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_AMM_G:
                XML_DB.g_nRec_Item_Missile_AMM_G += g_nBuy_Qty;
                label176.label.text = XML_DB.g_nRec_Item_Missile_AMM_G.ToString();
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_AMM_S:
                XML_DB.g_nRec_Item_Missile_AMM_S += g_nBuy_Qty;
                label177.label.text = XML_DB.g_nRec_Item_Missile_AMM_S.ToString();
            break;

        }

        XML_DB.Q_DataSave();
        Update_Label_moeny_now();
    }

    /// <summary>
    /// Fills the item detail panel for nItemID and computes the purchase total. It returns early
    /// when either the item id or the selected car index is out of range, but scrollView1 is made
    /// passive first either way.
    /// </summary>
    void setup_shop_item_detail_show (int nItemID)
    {
        scrollView1.passive = true;

        if (nItemID < 0 || nItemID >= XML_DB.g_lis_Item.Count)
        {
            return;
        }

        if (XML_DB.g_nCarSel < 0 || XML_DB.g_nCarSel >= XML_DB.lis_CarData.Count)
        {
            return;
        }

        label13.label.text = "10";

        container9.passive = true;

        g_nItemTypeSel = nItemID;

        switch ( nItemID )
        {
            // The speed item uses a fixed image. Weapon items build the image path from the
            // selected car's weapon level for that weapon.
            case (int)ECS.LV_0_ITEM_SPEED :   image88.image = Resources.Load("shop/bonus_nitro") as Texture;
            break;
            case (int)ECS.LV_0_ITEM_GUN_G :   image88.image = Resources.Load("weap/weap_2_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun + "_B") as Texture; 
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_SRAM_G :   image88.image = Resources.Load("weap/weap_1_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground) as Texture;
            break;
            case (int)ECS.LV_0_ITEM_MINE :   image88.image = Resources.Load("weap/weap_3_0_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine) as Texture;
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_SRAM_S:   image88.image = Resources.Load("weap/weap_1_1_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky) as Texture;
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_LRCM_G:   image88.image = Resources.Load("weap/weap_1_2_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground) as Texture;
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_LRCM_S:   image88.image = Resources.Load("weap/weap_1_3_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky) as Texture;
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_AMM_G:   image88.image = Resources.Load("weap/weap_1_4_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground) as Texture;
            break;
            case (int)ECS.LV_0_ITEM_MISSILE_AMM_S:   image88.image = Resources.Load("weap/weap_1_5_" + XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky) as Texture; 
            break;

        }

        // If the unit price is 50 and the pack quantity is 10, the total is 500. With a balance of
        // 400, button54 is disabled.
        g_nBuy_SinglePrice = (int)XML_DB.g_lis_Item[nItemID].Price;
        g_nBuy_Qty = XML_DB.g_lis_Item[nItemID].Quantity;

        label14.label.text = g_nBuy_Amount.ToString();
        label13.label.text = g_nBuy_Qty.ToString();
        
        g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
        label14.label.text = g_nBuy_Amount.ToString();

        // The buy button is enabled only when the balance covers the total.
        if (g_nBuy_Amount <= (int)XML_DB.g_obs_nMoney)
        {
            button54.setEnabled(true);
        }
        else
        {
            button54.setEnabled(false);
        }
    }

    /// <summary>
    /// Deducts the selected car's price from g_lis_Car and unlocks the entry at the same index in
    /// lis_CarData, so both lists must be indexed alike. There is no balance check here.
    /// </summary>
    void Buy_Car()
    {
        XML_DB.g_obs_nMoney -= (int)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price;
        XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock = UNLOCK;

        XML_DB.g_nRec_Daily_Cars++;

        // The car is selected again before saving, and the rank input is shown after the save.
        sel_car();
        XML_DB.Q_DataSave();

        RankInputShow(RANK_BUY_CAR);
    }

}
