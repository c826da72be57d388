/*
 * Part of a Unity MonoBehaviour that drives a menu screen built from iGUI controls, with its game
 * data kept in the static XML_DB class. The fields hold menu state, per-platform version strings,
 * request addresses and hashes, and share texts. Car display works by name: each car's scene
 * object name is a base name from XML_DB plus the car's index, and AfterLoad hides every car
 * before showing the selected one. Add_Label_To_Bank fills the shared label and button lists
 * before padding is adjusted. Car_Color_Action prices or buys a color for the selected car and
 * writes the result through XML_DB.Q_DataSave.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.AccessControl;
using iGUI;

using CodeStage.AntiCheat.ObscuredTypes;

using System.Runtime.InteropServices;

public partial class iGUICode_World : MonoBehaviour {
    bool g_b_Internet								= true;

    float g_f_Label113_FadeRate						= 2f;
    /// <summary>
    /// The current menu key is a string that starts at "0". The previous-menu field on the next
    /// line starts empty.
    /// </summary>
    public string g_str_Menu_Cur					= "0";
    public string g_str_Menu_Pre					= string.Empty;

    /// <summary>
    /// Stays -1 until a color is chosen. Car_Color_Action(1) copies this value into the selected
    /// car's nColor, so it must hold the wanted color before a purchase runs.
    /// </summary>
    int g_n_Cur_Sel_Car_Color						= -1;

    int g_n_InterAd_Mode							= -1;

    string g_lang_table_name						= "Language_world_";
    int g_n_Car_Detail_Sel							= -1;

    string g_str_interstitalAdvHash					= string.Empty;

    bool g_bCheck_FBNew								= true;

    int g_n_Rank_Input_Type							= -1;
    // Rank input types for RankInputShow, and the nLock value of an unlocked track or car.
    const int RANK_BUY_CAR							= 2;
    const int RANK_ADD_COIN							= 3;
    const int UNLOCK								= 0;

    bool g_bReqGameInit								= true;
    string g_str_last_page							= string.Empty;

    public string g_str_OnlineRoom_Header			= "ACARHD";
    /// <summary>
    /// Version strings are kept separately for each platform, and all three currently hold the same
    /// value.
    /// </summary>
    public string g_str_0_ver_platform_google		= "1.1.5";
    public string g_str_2_ver_platform_ios			= "1.1.5";
    public string g_str_4_ver_platform_amazon		= "1.1.5";

    string g_secretKey = "SECRET_KEY_PLACEHOLDER";
    /// <summary>
    /// The CodeStage ObscuredString type keeps each value encoded in memory. These request
    /// addresses all start empty.
    /// </summary>
    ObscuredString g_PostScoreT3Url					= string.Empty;
    ObscuredString g_PostOtherT3Url					= string.Empty;
    ObscuredString g_PostAddCoinsUrl				= string.Empty;
    ObscuredString g_PostPurchased					= string.Empty;
    ObscuredString g_PostIndivUrl					= string.Empty;
    ObscuredString g_POst_GameInitUrl				= string.Empty;
    ObscuredString g_PostText						= string.Empty;
    ObscuredString g_GetIndvDailyTotalUrl			= string.Empty;
    ObscuredString g_PostDeviceFileUDID_Url_T2		= string.Empty;

    ObscuredString g_obs_hash_other					= "HASH_OTHER_PLACEHOLDER";
    ObscuredString g_obs_hash_FBShare				= "HASH_FBSHARE_PLACEHOLDER";
    ObscuredString g_obs_hash_ITEMS					= "HASH_ITEMS_PLACEHOLDER";

    /// <summary>
    /// Because this field is static, a single value is shared by every instance of the class,
    /// unlike the instance hashes above.
    /// </summary>
    static string g_str_Hash_TotalDaily				= "HASH_ITEMS_PLACEHOLDER";

    public int getLimitScore						= 15;

    string g_str_AddCoins_PrevMenu					= string.Empty;

    string g_str_facebook_0							= "http://www.WellaDor.com";
    string g_str_facebook_1							= "Armored Car HD (Racing Game)";
    string g_str_facebook_2							= "http://www.wellador.com/logoacarhd2.jpg";
    string g_str_facebook_3							= "The best battle racing game in the world.";


    float g_f_Open_FadeOutRate						= 1f;

    int ug											= -1;

    /// <summary>
    /// Both fields are static, so they are shared across instances. The platform type defaults to
    /// "google".
    /// </summary>
    public static string screenshotFilename			= "someScreenshot.png";
    public static string g_str_PlatformType			= "google";

    void Register_UID() {
        if(XML_DB.g_nRec_UID<=0) {
        }
    }

    /// <summary>
    /// Builds each car's object name by appending the loop index to the OBJECT_NAME base value.
    /// With a base name X and three cars, it hides X0, X1 and X2.
    /// </summary>
    void Hide_all_cars() {
        for ( int Ni = 0; Ni < XML_DB.g_lis_Car.Count; Ni++ ) {
            string str_gameObj = (string)XML_DB.g_lis_BaseValue_S[(int)CAR_INFO_ITEM_SEQUENCE_ADDITIONAL.OBJECT_NAME].sValue+Ni;
            Show_Car(str_gameObj, false);
        }
    }

    /// <summary>
    /// Hides every car and then shows only the selected one. The order matters: if the selected car
    /// were shown first, the loop would hide it again. With g_nCarSel = 1, the objects X0 and X2
    /// end up hidden and X1 is visible.
    /// </summary>
    void AfterLoad() {
        for ( int Ni = 0; Ni < XML_DB.g_lis_Car.Count; Ni++ ) {
            string str_gameObj = (string)XML_DB.g_lis_BaseValue_S[(int)CAR_INFO_ITEM_SEQUENCE_ADDITIONAL.OBJECT_NAME].sValue+Ni;
            Show_Car(str_gameObj, false);
        }

        string str_gameObj_2 = (string)XML_DB.g_lis_BaseValue_S[(int)CAR_INFO_ITEM_SEQUENCE_ADDITIONAL.OBJECT_NAME].sValue+XML_DB.g_nCarSel;
        Show_Car(str_gameObj_2, true);

        // Syncs the rank drop-down and the car selection only after the visible car has been
        // settled.
        RankSelType_2_DropDownList();
        sel_car();
    }

    /// <summary>
    /// Flattens a sample store purchase response into tokens and prints them. This is a manual
    /// trace helper with no effect on game state.
    /// </summary>
    void test () {
        string strInput = "{\\\"json\\\":\\\"{\\\\\\\"orderId\\\\\\\":\\\\\\\"ORDER_ID_PLACEHOLDER\\\\\\\",\\\\\\\"packageName\\\\\\\":\\\\\\\"com.wellador.armoredcar\\\\\\\",\\\\\\\"productId\\\\\\\":\\\\\\\"com.wellador.armoredcar.coins50k\\\\\\\",\\\\\\\"purchaseTime\\\\\\\":1393900578698,\\\\\\\"purchaseState\\\\\\\":0,\\\\\\\"purchaseToken\\\\\\\":\\\\\\\"PURCHASE_TOKEN_PLACEHOLDER\\\\\\\"}\\\",\\\"signature\\\":\\\"SIGNATURE_PLACEHOLDER\\\"}";

        // Only opening braces are removed, so the closing braces stay attached to the last value
        // and are still present in the printed tokens.
        string strInput1 = strInput.Replace("{", string.Empty);
        // The backslashes are dropped first and the quotes next. Together these two steps remove
        // every level of escaping in the sample.
        strInput1 = strInput1.Replace("\\", string.Empty);
        strInput1 = strInput1.Replace("\"", string.Empty);
        strInput1 = strInput1.Replace("\n", string.Empty);
        strInput1 = strInput1.Replace("\t", string.Empty);

        // Splitting on both ':' and ',' produces alternating key and value tokens. For example,
        // "purchaseState:0" becomes "purchaseState" followed by "0".
        string[] strArr = strInput1.Split(':', ',');

        print ("==========");
        print (strInput1);
        print ("++++++++++");
        for (int Ni=0; Ni<strArr.Length; Ni++)
            print (strArr[Ni]);
        print ("==========");

    }

    /// <summary>
    /// Appends the screen's labels and buttons to the two shared lists in a fixed order. The
    /// numbering has gaps, so a list index is not the control's number. Because List.Add does not
    /// check for repeats, calling this a second time registers every control twice.
    /// </summary>
    void Add_Label_To_Bank() {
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
        g_lis_igui_lbl.Add(label28);
        g_lis_igui_lbl.Add(label29);
        g_lis_igui_lbl.Add(label30);
        g_lis_igui_lbl.Add(label31);
        g_lis_igui_lbl.Add(label32);
        g_lis_igui_lbl.Add(label33);
        g_lis_igui_lbl.Add(label34);
        g_lis_igui_lbl.Add(label35);
        g_lis_igui_lbl.Add(label36);
        g_lis_igui_lbl.Add(label37);
        g_lis_igui_lbl.Add(label38);
        g_lis_igui_lbl.Add(label39);
        g_lis_igui_lbl.Add(label40);
        g_lis_igui_lbl.Add(label41);
        g_lis_igui_lbl.Add(label42);
        g_lis_igui_lbl.Add(label43);
        g_lis_igui_lbl.Add(label44);
        g_lis_igui_lbl.Add(label45);
        g_lis_igui_lbl.Add(label46);
        g_lis_igui_lbl.Add(label47);
        g_lis_igui_lbl.Add(label48);
        g_lis_igui_lbl.Add(label49);
        g_lis_igui_lbl.Add(label50);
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
        g_lis_igui_lbl.Add(label63);
        g_lis_igui_lbl.Add(label64);
        g_lis_igui_lbl.Add(label65);
        g_lis_igui_lbl.Add(label66);
        g_lis_igui_lbl.Add(label67);
        g_lis_igui_lbl.Add(label68);
        g_lis_igui_lbl.Add(label69);
        g_lis_igui_lbl.Add(label70);
        g_lis_igui_lbl.Add(label71);
        g_lis_igui_lbl.Add(label72);
        g_lis_igui_lbl.Add(label73);
        g_lis_igui_lbl.Add(label74);
        g_lis_igui_lbl.Add(label75);
        g_lis_igui_lbl.Add(label76);
        g_lis_igui_lbl.Add(label77);
        g_lis_igui_lbl.Add(label78);
        g_lis_igui_lbl.Add(label79);
        g_lis_igui_lbl.Add(label80);
        g_lis_igui_lbl.Add(label81);
        g_lis_igui_lbl.Add(label82);
        g_lis_igui_lbl.Add(label83);
        g_lis_igui_lbl.Add(label84);
        g_lis_igui_lbl.Add(label85);
        g_lis_igui_lbl.Add(label86);
        g_lis_igui_lbl.Add(label87);
        g_lis_igui_lbl.Add(label88);
        g_lis_igui_lbl.Add(label89);
        g_lis_igui_lbl.Add(label90);
        g_lis_igui_lbl.Add(label91);
        g_lis_igui_lbl.Add(label92);
        g_lis_igui_lbl.Add(label93);
        g_lis_igui_lbl.Add(label94);
        g_lis_igui_lbl.Add(label95);
        g_lis_igui_lbl.Add(label96);
        g_lis_igui_lbl.Add(label97);
        g_lis_igui_lbl.Add(label98);
        g_lis_igui_lbl.Add(label99);
        g_lis_igui_lbl.Add(label100);
        g_lis_igui_lbl.Add(label101);
        g_lis_igui_lbl.Add(label102);
        g_lis_igui_lbl.Add(label103);
        g_lis_igui_lbl.Add(label104);
        g_lis_igui_lbl.Add(label105);
        g_lis_igui_lbl.Add(label106);
        g_lis_igui_lbl.Add(label107);
        g_lis_igui_lbl.Add(label108);
        g_lis_igui_lbl.Add(label109);
        g_lis_igui_lbl.Add(label110);
        g_lis_igui_lbl.Add(label111);
        g_lis_igui_lbl.Add(label112);
        // label113 is left out here, so from this point each list index is two less than the label
        // number.
        g_lis_igui_lbl.Add(label114);
        g_lis_igui_lbl.Add(label115);
        g_lis_igui_lbl.Add(label116);
        g_lis_igui_lbl.Add(label117);
        g_lis_igui_lbl.Add(label118);
        g_lis_igui_lbl.Add(label119);
        g_lis_igui_lbl.Add(label120);
        g_lis_igui_lbl.Add(label121);
        g_lis_igui_lbl.Add(label122);
        g_lis_igui_lbl.Add(label123);
        g_lis_igui_lbl.Add(label124);
        g_lis_igui_lbl.Add(label125);
        g_lis_igui_lbl.Add(label126);
        g_lis_igui_lbl.Add(label127);
        g_lis_igui_lbl.Add(label128);
        g_lis_igui_lbl.Add(label129);
        g_lis_igui_lbl.Add(label130);
        g_lis_igui_lbl.Add(label131);
        g_lis_igui_lbl.Add(label132);
        g_lis_igui_lbl.Add(label133);
        g_lis_igui_lbl.Add(label134);
        g_lis_igui_lbl.Add(label135);
        g_lis_igui_lbl.Add(label136);
        g_lis_igui_lbl.Add(label137);
        g_lis_igui_lbl.Add(label138);
        g_lis_igui_lbl.Add(label139);
        g_lis_igui_lbl.Add(label140);
        g_lis_igui_lbl.Add(label141);
        g_lis_igui_lbl.Add(label142);
        g_lis_igui_lbl.Add(label143);
        g_lis_igui_lbl.Add(label144);
        g_lis_igui_lbl.Add(label145);
        g_lis_igui_lbl.Add(label146);
        g_lis_igui_lbl.Add(label147);
        g_lis_igui_lbl.Add(label148);
        g_lis_igui_lbl.Add(label149);
        // label150 to label152 are skipped, and so are label173 to label177 further down.
        g_lis_igui_lbl.Add(label153);
        g_lis_igui_lbl.Add(label154);
        g_lis_igui_lbl.Add(label155);
        g_lis_igui_lbl.Add(label156);
        g_lis_igui_lbl.Add(label157);
        g_lis_igui_lbl.Add(label158);
        g_lis_igui_lbl.Add(label159);
        g_lis_igui_lbl.Add(label160);
        g_lis_igui_lbl.Add(label161);
        g_lis_igui_lbl.Add(label162);
        g_lis_igui_lbl.Add(label163);
        g_lis_igui_lbl.Add(label164);
        g_lis_igui_lbl.Add(label165);
        g_lis_igui_lbl.Add(label166);
        g_lis_igui_lbl.Add(label167);
        g_lis_igui_lbl.Add(label168);
        g_lis_igui_lbl.Add(label169);
        g_lis_igui_lbl.Add(label170);
        g_lis_igui_lbl.Add(label171);
        g_lis_igui_lbl.Add(label172);
        g_lis_igui_lbl.Add(label178);
        g_lis_igui_lbl.Add(label179);
        g_lis_igui_lbl.Add(label180);
        g_lis_igui_lbl.Add(label181);
        g_lis_igui_lbl.Add(label182);
        g_lis_igui_lbl.Add(label183);
        g_lis_igui_lbl.Add(label184);
        g_lis_igui_lbl.Add(label185);
        g_lis_igui_lbl.Add(label277);
        g_lis_igui_lbl.Add(label278);
        g_lis_igui_lbl.Add(label279);
        g_lis_igui_lbl.Add(label301);

        // The button list also has gaps (32, 35–39, 87, 100–102, 105–111, 143, 147–149, 151–152),
        // so list positions do not follow the button numbers.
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
        g_lis_igui_btn.Add(button23);
        g_lis_igui_btn.Add(button24);
        g_lis_igui_btn.Add(button25);
        g_lis_igui_btn.Add(button26);
        g_lis_igui_btn.Add(button27);
        g_lis_igui_btn.Add(button28);
        g_lis_igui_btn.Add(button29);
        g_lis_igui_btn.Add(button30);
        g_lis_igui_btn.Add(button31);
        g_lis_igui_btn.Add(button33);
        g_lis_igui_btn.Add(button34);
        g_lis_igui_btn.Add(button40);
        g_lis_igui_btn.Add(button41);
        g_lis_igui_btn.Add(button42);
        g_lis_igui_btn.Add(button43);
        g_lis_igui_btn.Add(button44);
        g_lis_igui_btn.Add(button45);
        g_lis_igui_btn.Add(button46);
        g_lis_igui_btn.Add(button47);
        g_lis_igui_btn.Add(button48);
        g_lis_igui_btn.Add(button49);
        g_lis_igui_btn.Add(button50);
        g_lis_igui_btn.Add(button51);
        g_lis_igui_btn.Add(button52);
        g_lis_igui_btn.Add(button53);
        g_lis_igui_btn.Add(button54);
        g_lis_igui_btn.Add(button55);
        g_lis_igui_btn.Add(button56);
        g_lis_igui_btn.Add(button57);
        g_lis_igui_btn.Add(button58);
        g_lis_igui_btn.Add(button59);
        g_lis_igui_btn.Add(button60);
        g_lis_igui_btn.Add(button61);
        g_lis_igui_btn.Add(button62);
        g_lis_igui_btn.Add(button63);
        g_lis_igui_btn.Add(button64);
        g_lis_igui_btn.Add(button65);
        g_lis_igui_btn.Add(button66);
        g_lis_igui_btn.Add(button67);
        g_lis_igui_btn.Add(button68);
        g_lis_igui_btn.Add(button69);
        g_lis_igui_btn.Add(button70);
        g_lis_igui_btn.Add(button71);
        g_lis_igui_btn.Add(button72);
        g_lis_igui_btn.Add(button73);
        g_lis_igui_btn.Add(button74);
        g_lis_igui_btn.Add(button75);
        g_lis_igui_btn.Add(button76);
        g_lis_igui_btn.Add(button77);
        g_lis_igui_btn.Add(button78);
        g_lis_igui_btn.Add(button79);
        g_lis_igui_btn.Add(button80);
        g_lis_igui_btn.Add(button81);
        g_lis_igui_btn.Add(button82);
        g_lis_igui_btn.Add(button83);
        g_lis_igui_btn.Add(button84);
        g_lis_igui_btn.Add(button85);
        g_lis_igui_btn.Add(button86);
        g_lis_igui_btn.Add(button88);
        g_lis_igui_btn.Add(button89);
        g_lis_igui_btn.Add(button90);
        g_lis_igui_btn.Add(button91);
        g_lis_igui_btn.Add(button92);
        g_lis_igui_btn.Add(button93);
        g_lis_igui_btn.Add(button94);
        g_lis_igui_btn.Add(button95);
        g_lis_igui_btn.Add(button96);
        g_lis_igui_btn.Add(button97);
        g_lis_igui_btn.Add(button98);
        g_lis_igui_btn.Add(button99);
        g_lis_igui_btn.Add(button103);
        g_lis_igui_btn.Add(button104);
        g_lis_igui_btn.Add(button112);
        g_lis_igui_btn.Add(button113);
        g_lis_igui_btn.Add(button114);
        g_lis_igui_btn.Add(button115);
        g_lis_igui_btn.Add(button116);
        g_lis_igui_btn.Add(button117);
        g_lis_igui_btn.Add(button118);
        g_lis_igui_btn.Add(button119);
        g_lis_igui_btn.Add(button120);
        g_lis_igui_btn.Add(button121);
        g_lis_igui_btn.Add(button122);
        g_lis_igui_btn.Add(button123);
        g_lis_igui_btn.Add(button124);
        g_lis_igui_btn.Add(button125);
        g_lis_igui_btn.Add(button126);
        g_lis_igui_btn.Add(button127);
        g_lis_igui_btn.Add(button128);
        g_lis_igui_btn.Add(button129);
        g_lis_igui_btn.Add(button130);
        g_lis_igui_btn.Add(button131);
        g_lis_igui_btn.Add(button132);
        g_lis_igui_btn.Add(button133);
        g_lis_igui_btn.Add(button134);
        g_lis_igui_btn.Add(button135);
        g_lis_igui_btn.Add(button136);
        g_lis_igui_btn.Add(button137);
        g_lis_igui_btn.Add(button138);
        g_lis_igui_btn.Add(button139);
        g_lis_igui_btn.Add(button140);
        g_lis_igui_btn.Add(button141);
        g_lis_igui_btn.Add(button142);
        g_lis_igui_btn.Add(button144);
        g_lis_igui_btn.Add(button145);
        g_lis_igui_btn.Add(button146);
        g_lis_igui_btn.Add(button150);
        g_lis_igui_btn.Add(button153);
        g_lis_igui_btn.Add(button154);

        // Runs last, once both lists are filled, so it sees every registered control.
        MenuButton_AdjPadding();
    }

    // 20130418
    IEnumerator Load_Facebook_Image() {
        print ("aaaa");
        // Starts as a small 4x4 DXT1 placeholder texture. LoadImageIntoTexture later replaces its
        // size and format with those of the downloaded image.
        Texx2D = new Texture2D(4, 4, TextureFormat.DXT1, false);

        string url = "http://graph.facebook.com/100000000000/picture?type=square";

        // The loop has no exit. Each pass makes a new request, waits for it and reapplies the
        // image, so it keeps downloading until the coroutine is stopped or its object is
        // destroyed.
        while(true) {
            WWW www = new WWW(url);

            // Yielding the WWW object suspends the coroutine until the download finishes. Without
            // this, the texture would be read from an incomplete request.
            yield return www;

            www.LoadImageIntoTexture(Texx2D);
            // The same texture object is reassigned on every pass, so image5 always shows the
            // latest download.
            image5.image = Texx2D;
        }
    }

    void doLogic() {
        // Must be started as a coroutine, because the method yields and would not run if called
        // directly.
        StartCoroutine(Load_Facebook_Image());
    }



    /// <summary>
    /// Action 0 refreshes the price text and enabled state of button95. Action 1 tries to buy the
    /// color and then refreshes the money label. Any other value does nothing. Both actions read
    /// the selected car's strColor_P as "pay_input". For "3000_100", the cost is 3000 money and 100
    /// inputs. If a part is not numeric, Int32.Parse throws. If there is no '_', indexing
    /// split_Text[1] throws.
    /// </summary>
    void Car_Color_Action(int _Act) {

        string[] split_Text;
        if(_Act==0) {
            // Gets the button's localized base text from the XML item table.
            string str_msg = XML_Get_ITEM_Text("button95", 0);
            string str;
            int n_Color_Pay, n_Color_Input;
            str = XML_DB.g_lis_Car[XML_DB.g_nCarSel].strColor_P;		// "3000_100";
            split_Text = str.Split('_');
            n_Color_Pay = System.Int32.Parse(split_Text[0]);
            n_Color_Input = System.Int32.Parse(split_Text[1]);

            // Builds the button text as the message, a newline, the price, the ADV_CLICK_TOKEN
            // text and the raw input count. The "c0" format prints currency with no decimals in
            // the current culture, so 3000 becomes "$3,000" under en-US.
            button95.label.text = str_msg+"\n"+n_Color_Pay.ToString("c0")+(string)XML_DB.g_lis_BaseValue_S[(int)BASE_VALUE_ITEM_SEQUENCE.ADV_CLICK_TOKEN].sValue+split_Text[1];

            // The button becomes passive when either requirement fails. With 2500 money and a
            // price of 3000, it is passive even if the input count is enough. Unlike action 1,
            // this check does not apply the 3000 and 3 minimums, so a low-priced color can look
            // active while the purchase still refuses it.
            if(XML_DB.g_obs_nMoney>=n_Color_Pay &&
                    XML_DB.g_obs_Now_nAdvClick>=n_Color_Input)
                button95.passive	= false;
            else
                button95.passive	= true;
        }


        if(_Act==1) {
            string str;
            int n_Color_Pay, n_Color_Input;
            str							= XML_DB.g_lis_Car[XML_DB.g_nCarSel].strColor_P;		// "3000_100";
            split_Text					= str.Split('_');
            n_Color_Pay					= System.Int32.Parse(split_Text[0]);
            n_Color_Input				= System.Int32.Parse(split_Text[1]);

            // All four conditions must hold. A car whose strColor_P is "2000_5" can never be
            // bought, whatever the player holds, because 2000 is below the 3000 minimum.
            if(XML_DB.g_obs_nMoney>=n_Color_Pay && 	// 구입 금액이 충분하고,
                    XML_DB.g_obs_Now_nAdvClick>=n_Color_Input &&	// 입력횟수가 충분하고,
                    n_Color_Pay>=3000 &&	// 최소 구입금액이 본 조건 이하는 선택 불가,
                    n_Color_Input>=3) { 	// 최소 입력횟수가 본 조건 이하는 선택 불가.
                // Both balances are obscured values. The price and the input count are subtracted
                // only after all the checks pass, so neither balance can go below zero here.
                XML_DB.g_obs_nMoney			-= n_Color_Pay;
                XML_DB.g_obs_Now_nAdvClick	-= n_Color_Input;
                // Writes the pending color choice into the persistent car data, indexed by the
                // same g_nCarSel used to read the price.
                XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor = g_n_Cur_Sel_Car_Color;
                // Saves only after both deductions and the color change, so the three changes are
                // stored together.
                XML_DB.Q_DataSave();

                button95.setEnabled(false);	// 같은 차의 색을 또 사지 못하게 하자.
            }

            // Runs whether or not the purchase happened, so the shown money always matches XML_DB
            // after this action.
            Update_Label_moeny_now();
        }
    }
}
