/*
 * Holds the game's global state in static fields and loads it when the scene starts. On the first
 * Start, the code builds the catalog lists for cars, items, scenes, car parts and weapons from XML
 * text assets and ES2 data. It then derives per-scene and per-car progress records from those
 * lists, overlays saved progress, and builds the sound-effect pool. Saved progress is one ES2
 * string under the NN tag, written by Data_Int_set_Get and parsed by Data_Int_set_To, plus a few
 * separate string tags; Q_DataSave and Q_DataLoad drive both. Base values must be loaded before
 * anything that reads ES2 key names from them, and the progress lists must exist before saved
 * records are applied to them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// The fields are static so any script can reach them without a reference, but an instance must sit
/// in the scene so that Start runs the loading and so the sound AudioSources have a GameObject to
/// live on.
/// </summary>
public class XML_DB : MonoBehaviour {

	/// <summary>
	/// Only its position is used, as the place every sound-effect AudioSource is moved to when the
	/// pool is built.
	/// </summary>
	public GameObject g_obj_camera;

	/// <summary>
	/// One entry per g_lis_Scene entry at the same index; built in Start and saved as key 1000
	/// records in the progress string.
	/// </summary>
	public static List<clsSceneData>		lis_SceneData;
	/// <summary>
	/// One entry per g_lis_Car entry at the same index; stats are copied from the catalog, while
	/// unlock and upgrade state comes from the save.
	/// </summary>
	public static List<clsCarData>			lis_CarData;
	/// <summary>
	/// Filled from the '#'-separated TBV tag; entries 0 to 4 seed the starting money and the first
	/// four item counts.
	/// </summary>
	public static List<clsBaseIntValue>		g_lis_BaseValue_I;
	/// <summary>
	/// Filled from the TBT tag; DataLoad and the bought-weapon save use its entries as ES2 key
	/// names, so it must be loaded before either of them runs.
	/// </summary>
	public static List<clsBaseStringValue>	g_lis_BaseValue_S;
	/// <summary>
	/// Index n is the source built from the n-th SND entry of the sound table, which is the ID
	/// SndEffect_Play expects.
	/// </summary>
	public static List<AudioSource>			g_audio;

	/// <summary>
	/// Name of the TextAsset under Resources/xml that lists the sound clips.
	/// </summary>
	public string g_snd_table_name = "SND_World";

		/// <summary>
		/// False while Start is running and set true at its end, so other code can wait for loading
		/// to finish.
		/// </summary>
		public static bool g_bLoad_Done = false;
		public static string g_strFBUserID = string.Empty;

		public static string g_str_Lang = "ENG";
		/// <summary>
		/// Cleared when Q_DataLoad finds a saved NN record or DataLoad finds the money key.
		/// </summary>
		public static bool g_b_req_lang_sel = true;
		public static string g_strWIFI_IP_Join = string.Empty;
		public static string g_strOnlineRoomName	= "Armored Car";
		public static string g_Rec_Name = "Player";
		/// <summary>
		/// Sound effects play only while this is 1; saved as key 14 of the progress string.
		/// </summary>
		public static int g_nSet_SW_Snd = 1;


		public static bool g_b_Hide_FB_Button = false;
		public static bool g_b_Hide_Ranking = false;
		public static bool g_b_Hide_Game_FB = false;
		public static bool g_b_Hide_Game_IAP = false;


		public static bool g_b_ServerGameInit = false;
		public static bool g_b_FrontFB_Sharing = false;

		public static bool g_b_DailyRewardFirstTime = true;

		public static bool g_b_newbie = false;
		public static int g_n_Stage_Game = 0;
		public static int g_Result_Score_Got = 0;
		public static string g_str_PlatformVer = string.Empty;
		public static string g_s_InstallVersion = "0.0.0";
		public static string g_str_ggs_Menu_Cur = string.Empty;
		/// <summary>
		/// Saved and restored as tag S1, and loaded by DataLoad from string base value 33.
		/// </summary>
		public static ObscuredString g_strUDID	=	"none";
	/// <summary>
	/// Holds the device fingerprint built from model and graphics device strings; Q_DataLoad wipes
	/// progress when the stored value differs from the current device.
	/// </summary>
	public static ObscuredString g_strUDID2	=	"none";
	public static string g_str_Version_Status	=	"normal";		// "normal" or "special"

	private static string g_secretKey = "abc123DEF";
	


	public static int g_n_Offline_Total = 0;
	public static int g_n_Offline_Win = 0;
	public static int g_n_Offline_Lose = 0;
	public static int g_n_Online_Total = 0;
	public static int g_n_Online_Win = 0;
	public static int g_n_Online_Lose = 0;
	public static int g_nRec_Daily_Score_Online = 0;
	public static int g_nRec_Acc_Score_Online = 0;


	/// <summary>
	/// Replaced in Start by integer base value 0 before any save is applied.
	/// </summary>
	public static ObscuredInt g_obs_nMoney			=	936363636;
	public static ObscuredInt g_nRec_Item_Gun_G		=	0;
	public static ObscuredInt g_nRec_Item_Speed		=	0;
	public static ObscuredInt g_nRec_Item_Missile_SRAM_G	=	0;
	public static ObscuredInt g_nRec_Item_Mine		=	0;
		
	public static ObscuredInt g_nRec_Item_Missile_SRAM_S		=	0;
	public static ObscuredInt g_nRec_Item_Missile_LRCM_G		=	0;
	public static ObscuredInt g_nRec_Item_Missile_LRCM_S		=	0;
	public static ObscuredInt g_nRec_Item_Missile_AMM_G			=	0;
	public static ObscuredInt g_nRec_Item_Missile_AMM_S			=	0;
	
	public static ObscuredInt g_nRec_Item_Gun_S					=	0;



	/// <summary>
	/// The display and control settings from here to g_nSet_viewrange are saved as keys 12 to 18.
	/// </summary>
	public static int		g_nSet_View			=	0;
	public static int		g_nSet_Ctrl			=	0;
	public static int		g_nSet_SW_Music		=	0;
	public static int		g_nSet_SW_Vibra		=	0;
	public static int		g_nSet_SW_fog		=	0;
	public static int		g_nSet_viewrange	=	0;


	public static int		g_nRec_Daily_Score		=	0;	
	public static int		g_nRec_Daily_TimeStart	=	0;
	public static ObscuredInt		g_nRec_Acc_Score		=	0;
	public static ObscuredInt		g_nRec_Acc_MoneyAdd		=	0;
	public static ObscuredInt		g_nRec_AdvClick			=	0;
	public static ObscuredInt		g_nRec_FBShare			=	0;
	public static ObscuredInt		g_obs_Now_nAdvClick		=	0;
	public static int		g_nRec_rank_sel_type	=	0;
	public static int		g_nRec_UID				=	0;
	/// <summary>
	/// Saved under key 28 through a long variable, so the value is written without narrowing to
	/// int.
	/// </summary>
	public static long		g_nSysTimeDelta			=	0;
	public static long		g_nLastTime_GetServerInit =	0;
	public static int		g_nRec_Daily_AddCoin	=	0;
	public static int		g_nRec_Daily_AdvClick	=	0;
	public static int		g_nRec_Daily_FBShare	=	0;
	public static int		g_nRec_Daily_Cars		=	0;
	public static int		g_nRec_Daily_Scene		=	0;
	public static int		g_nRec_LastUpdateSystemTime	=	0;
	public static int		g_nCarSel		=	0;
	public static int		g_nAntiSO		=	1;
	public static int		g_nRec_Device_Warn_Level	=	0;

	public static long		g_l_interstitalAdv			=	0;
	public static long		g_l_interstitalAdvVungle	=	0;
	public static long		g_l_interstitalAdvChartboost	=	0;
	public static long		g_l_Time_DailySale			=	0;


	public static int g_n_BattleCount = 0;
	public static int g_n_Acc_AdvFBsCoins	=	936363636;
	public static int g_n_daily_reward_speed	=	0;
	public static int g_n_daily_reward_mine		=	0;
	public static int g_n_daily_reward_gun		=	0;
	public static int g_n_daily_reward_missile	=	0;
	public static long g_nLastTime_DailyReward	=	0;

	public static int g_nRec_Daily_Score_Multi	=	0;
	public static int g_nRec_Acc_Score_Multi	=	0;
	public static int g_n_tmp_Acc_Score_Battle_New	=	0;
	/// <summary>
	/// Starts at -1 and is saved as key 52.
	/// </summary>
	public static int g_n_WordGUIStatus	=	-1;

	public static int		g_nFBNew			=	0;

	public static int g_GV_GameMode = 0;		//	0: Single  1: Multi

	public static int	 g_nRec_GIFT_Daily	=	0;

	/// <summary>
	/// Written to the save as key 56, but Data_Int_set_To ignores that key, so loading a save never
	/// changes this value.
	/// </summary>
	public static int	 g_nSel_PlatformID	=	0;			// 0: GooglePlay 

	public static int	 g_nSet_3D_Quality	=	0;
	public static int	 g_nTrackSel		=	0;
	public static int	 g_obs_Now_nFBShare	=	0;


	public static int	 g_RT_n_Disable_Restart = 0;

	public static int	 g_nAntiSlipOut		=	1;			// 0: off 1: on

	public static int	 g_nRec_Sensitive	=	2;	//	0.5f / 1.0f / 2.0f / 4.0f / 8.0f / 16.0f / 32.0f / 64.0f

	public static int	 g_n_FB_Logon	=	0;					// 0: need logon  1: logon OK  

	public static int	 g_nSet_Accelero_Axis_Swap	=	0;

	public static int	 g_nRec_GIFT_Total	=	0;

	public static ObscuredString g_obs_str_GPGS_Cloud = (string.Empty);

	/// <summary>
	/// Static, so the catalog and progress lists are built only on the first Start; later Start
	/// calls skip straight to the per-instance steps.
	/// </summary>
	private static bool g_b_InitXMLDone = false;

	public static string g_msg = "none";

	// Indices into g_lis_BaseValue_S.
	public enum G_BV_Def { RANK_MAXSCORE_SELALL = 79, RANK_DayScore_SELALL = 80, RANK_DayScore_SELONEWin = 81, GS_Start = 115, GS_Track = 121, GS_Car = 122, GS_Catalog = 123, GS_GameOver = 129 }

	public const int g_n_Multi_Base = 10;	// game modes from here on are multiplayer

	public static KeyCode g_nRock_L_Key_LEFT	=	KeyCode.LeftArrow;
	public static KeyCode g_nRock_L_Key_RIGHT	=	KeyCode.RightArrow;
	public static KeyCode g_nRock_L_Key_UP		=	KeyCode.UpArrow;
	public static KeyCode g_nRock_L_Key_DOWN	=	KeyCode.DownArrow;

	/// <summary>
	/// The order matters. The lists are created before the loaders, which call Clear on them. The
	/// base values are loaded before WeaponDetail_Buy_Load, which reads a key name from them. The
	/// progress lists are built before Q_DataLoad applies saved records to them.
	/// </summary>
	void Start()
	{
		// Runs on every Start, not only on the first.
		UnityAnalytics.StartSDK("YOUR_UNITY_ANALYTICS_PROJECT_ID");

		// Reset here so code that polls g_bLoad_Done waits again while a new instance loads.
		g_bLoad_Done = false;
		
		// init XML and base value
		if ( g_b_InitXMLDone == false )
		{
			g_audio = new List<AudioSource>();
			
			// Init
			g_lis_Car				=	new List<clsCars>();		
			g_lis_Item				= 	new List<clsItem>();		
			g_lis_Scene				= 	new List<clsScene>();		
			g_lis_BaseValue_I		=	new List<clsBaseIntValue>();
			g_lis_BaseValue_S		=	new List<clsBaseStringValue>();
			g_lis_cardetail			=	new List<clsCarDetail>();
			g_lis_WeaponDetail		=	new List<clsWeaponDetail>();
			g_lis_WeaponDetail_Buy	=	new List<clsWeaponDetail_Buy>();
			
			// Load XML Or ES2
			XML_LOAD_Car_T2	();
			XML_LOAD_Item_T2();
			XML_LOAD_Scene_T2();
			XML_LOAD_Car_Detail();
			ES2_BaseValue_Load();
			XML_LOAD_Weapon_Detail();

			WeaponDetail_Buy_Load();
				
			// Example: i = 5 gives race type (5 % 3) + 1 = 3 and scene ID 5 % 4 = 1; every scene
			// starts at rank 7, locked, with trial available.
			lis_SceneData = new List<clsSceneData>();
			for ( int i=0 ; i<g_lis_Scene.Count ; i++ )
			{
				clsSceneData tmp = new clsSceneData();
				
				tmp.nID			=	i;
				tmp.nRaceType	=	( i % 3 ) + 1;
				tmp.nSceneID	=	i % 4 ;
				
				tmp.nRank		=	7;
				tmp.nLock		=	1;
				tmp.nTrial		=	1;
				
				lis_SceneData.Add(tmp);
			}
			// Only the first scene starts unlocked, so the scene table must hold at least one
			// record.
			lis_SceneData[0].nLock = 0;
			
			lis_CarData	=	new List<clsCarData>();
			for ( int i=0 ; i<g_lis_Car.Count ; i++ )
			{
				clsCarData tmp = new clsCarData();
				
				tmp.nID			=	i;
				
				// The catalog stores Speed and Price as ObscuredInt; they convert implicitly to
				// the plain int fields here.
				tmp.nSpeed		=	g_lis_Car[i].Speed;
				tmp.nAcc		=	g_lis_Car[i].Acc;
				tmp.nControl	=	g_lis_Car[i].Control;
				tmp.nPrice		=	g_lis_Car[i].Price;
				
				tmp.nLock		=	1;
				tmp.nTrial		=	1;
				tmp.nColor		=	-1;// if == -1 then mean no choose

				tmp.nL_Gears	=	0;
				tmp.nL_Engine	=	0;
				tmp.nL_Wheels	=	0;
				tmp.nL_Brake	=	0;
				tmp.nL_Turbo	=	0;
				tmp.nL_Susp		=	0;
				
				tmp.nB_Gears	=	0;
				tmp.nB_Engine	=	0;
				tmp.nB_Wheels	=	0;
				tmp.nB_Brake	=	0;
				tmp.nB_Turbo	=	0;
				tmp.nB_Susp		=	0;
				
				lis_CarData.Add(tmp);
			}
			// Same rule for cars: only car 0 starts unlocked, so the car table must not be empty.
			lis_CarData[0].nLock = 0;
			
			// Default money and the first four item counts come from integer base values 0 to 4; a
			// saved record applied next overrides them.
			g_obs_nMoney			=	g_lis_BaseValue_I[ 0].nValue;
			g_nRec_Item_Gun_G		=	g_lis_BaseValue_I[ 1].nValue;
			g_nRec_Item_Speed		=	g_lis_BaseValue_I[ 2].nValue;
			g_nRec_Item_Missile_SRAM_G	=	g_lis_BaseValue_I[ 3].nValue;
			g_nRec_Item_Mine		=	g_lis_BaseValue_I[ 4].nValue;
			

			// Only a save that already has the NN tag is applied here, so a fresh install keeps
			// the defaults set above.
			if ( ES2.Exists("ACarHDQ.DAT?tag=NN") == true )
				Q_DataLoad();

			g_b_InitXMLDone = true;
		}

		// The steps from here run on every Start, including those after the one-time
		// initialization.
		Owner_Data_Load();

		// Restores EnB from EnB_origin so changes made during earlier play do not carry across
		// Start calls.
		Reset_EnB();
		Load_Data();


		// Rebuilt on each Start because the AudioSources are attached to this instance's
		// GameObject.
		Create_List_snd();


		g_bLoad_Done = true;
	}

	/// <summary>
	/// Reads the sound table, adds one AudioSource per SND element to this GameObject and records
	/// it in g_audio in table order. Clearing first keeps the indices starting at 0 when a new
	/// instance rebuilds the pool.
	/// </summary>
	void Create_List_snd()
	{
		g_audio.Clear();
		
		// The cast assumes a TextAsset with this name exists under Resources/xml.
		TextAsset ta1		=	(TextAsset) Resources.Load("xml/" + g_snd_table_name);
		int nAddCount = 0;
		string strFA = ta1.ToString();
		XMLInStream fa = new XMLInStream(strFA);

		fa.List("SND", delegate(XMLInStream entryStream) 
		{

			string strSndName;
			
			entryStream		.Attribute("NAME", out strSndName );

			AudioSource tmp	=	gameObject.AddComponent<AudioSource>();

			// The clip path is snd/ plus the NAME attribute; if Resources.Load finds nothing, the
			// source keeps a null clip and the loop goes on.
			AudioClip	clp	=	(AudioClip)Resources.Load("snd/" + strSndName, typeof(AudioClip));

			tmp.clip			=	clp;
			// Logarithmic falloff between 5 and 500 units around the camera's position at build
			// time; nothing in this class moves the sources later.
			tmp.minDistance 	=	5;
			tmp.maxDistance 	=	500;
			tmp.rolloffMode 	=	AudioRolloffMode.Logarithmic;
			tmp.volume 			=	1.0f;
			tmp.transform.position = g_obj_camera.transform.position;
			
			g_audio.Add(tmp);
			nAddCount ++;
		
			print("snd  " + strSndName);

			});
	}
	
	
	/// <summary>
	/// Plays only when _ID is below the pool size and sound is switched on; an ID past the end is
	/// ignored.
	/// </summary>
	public static void SndEffect_Play( int _ID )
	{
		if ( _ID < g_audio.Count )
			if ( g_nSet_SW_Snd == 1 )
				g_audio[_ID].Play();
	}

	/// <summary>
	/// Same checks as the one-argument overload; the volume is set after Play and stays on that
	/// source for later plays that pass no volume.
	/// </summary>
	public static void SndEffect_Play( int _ID, float fVol )
	{
		if ( _ID < g_audio.Count )
			if ( g_nSet_SW_Snd == 1 )
		{
			g_audio[_ID].Play();
			g_audio[_ID].volume	=	fVol;
		}
	}

	void Load_Data()
	{
		
	}
	/// <summary>
	/// Joins the int base values, then the string base values, with '#' and no trailing separator,
	/// which is the layout ES2_BaseValue_Load splits. Each list needs at least one entry, and a
	/// string value containing '#' would come back as two entries.
	/// </summary>
	void BaseValue_Save()
	{
		int i;
		
		string strTmp = g_lis_BaseValue_I[0].nValue.ToString();
		
		for( i=1 ; i<g_lis_BaseValue_I.Count ; i++ )
		{
			strTmp += "#" + g_lis_BaseValue_I[i].nValue.ToString();
		}
		// Written without a save location, while ES2_BaseValue_Load reads the copy stored in
		// resources.
		ES2.Save( strTmp, "GameBase.bytes?tag=TBV");
		print(strTmp);
		
		strTmp = g_lis_BaseValue_S[0].sValue.ToString();
		
		for( i=1 ; i<g_lis_BaseValue_S.Count ; i++ )
		{
			strTmp += "#" + g_lis_BaseValue_S[i].sValue;
		}
		ES2.Save( strTmp, "GameBase.bytes?tag=TBT");
		print(strTmp);
	}
	
	/// <summary>
	/// Applies the saved NN progress string first, then each optional string tag in turn; a tag
	/// that is absent leaves its field unchanged. Without an NN tag, it resets install version,
	/// battle count and money instead and parses the string 'none'.
	/// </summary>
	public static void Q_DataLoad()
	{
		string strTmp1 = "none";

		if ( ES2.Exists("ACarHDQ.DAT?tag=NN") == true )
		{
			strTmp1	=	ES2.Load<string>( "ACarHDQ.DAT?tag=NN" );
			g_b_req_lang_sel = false;
		} else
		{
			// Fresh-save defaults: money goes back to integer base value 0.
			g_s_InstallVersion = g_str_PlatformVer;
			g_n_BattleCount = 0;
			g_obs_nMoney	=	g_lis_BaseValue_I[0].nValue;
		}

		{
			// For 'none' the split yields one field, so the pair loop (i < Length - 1) never runs
			// and nothing else changes.
			Data_Int_set_To( strTmp1 );
		}

		if ( ES2.Exists("ACarHDQ.DAT?tag=S0") == true )
		{
			g_Rec_Name = ES2.Load<string>( "ACarHDQ.DAT?tag=S0" );
			// Names shorter than three characters fall back to the default.
			if ( g_Rec_Name.Length < 3 )
				g_Rec_Name = "Player";
		}

		if ( ES2.Exists("ACarHDQ.DAT?tag=S1") == true )
		{
			g_strUDID = ES2.Load<string>( "ACarHDQ.DAT?tag=S1" );
		}

		if ( ES2.Exists("ACarHDQ.DAT?tag=S2") == true )
		{
			g_str_Version_Status = ES2.Load<string>( "ACarHDQ.DAT?tag=S2" );
		}

		if ( ES2.Exists("ACarHDQ.DAT?tag=S3") == true )
		{
			g_str_Lang = ES2.Load<string>( "ACarHDQ.DAT?tag=S3" );
		}

		if ( ES2.Exists("ACarHDQ.DAT?tag=S6") == true )
		{
			g_strUDID2 = ES2.Load<string>( "ACarHDQ.DAT?tag=S6" );

			// Fingerprint of the current device; a save whose S6 value differs was written on
			// other hardware.
			String str_Temp = SystemInfo.deviceModel + SystemInfo.graphicsDeviceName + SystemInfo.graphicsDeviceVendor;
			if ( g_strUDID2 != str_Temp )
			{
				// Wipes progress, stores the new fingerprint and writes the wiped state at once,
				// so the reset holds even if the game closes before another save.
				XML_DB.DataReset();

				g_strUDID2 = str_Temp;
				XML_DB.Q_DataSave();
			}
			
		} else
		{
			// No stored fingerprint yet: the current one is adopted, and the next Q_DataSave
			// writes it to S6.
			g_strUDID2 = SystemInfo.deviceModel + SystemInfo.graphicsDeviceName + SystemInfo.graphicsDeviceVendor;
		}

		if ( ES2.Exists("ACarHDQ.DAT?tag=S7") == true )
		{
			// S7 is read after S0, so when both exist S7's name wins and is not held to the
			// three-character minimum.
			g_Rec_Name = ES2.Load<string>( "ACarHDQ.DAT?tag=S7" );
		}

		if ( ES2.Exists("ACarHDQ.DAT?tag=S8") == true )
		{
			g_strOnlineRoomName = ES2.Load<string>( "ACarHDQ.DAT?tag=S8" );
			// Room names under three characters fall back to the default.
			if ( g_strOnlineRoomName.Length < 3 )
				g_strOnlineRoomName = "Armored Car";
		}
	}


	/// <summary>
	/// Returns progress to a new-game state in memory only. Every scene goes back to rank 7,
	/// locked, with trial allowed; every car is locked with all part and weapon levels at 0; item
	/// counts, money and the ad, share and daily counters drop to 0. Settings, scene scores, battle
	/// count and the bought-weapon list are left as they are, and nothing is written until
	/// Q_DataSave.
	/// </summary>
	public static void DataReset()
	{
		print(" data reset .... ");
		
		for ( int i=0 ; i<lis_SceneData.Count ; i++ )
		{
			lis_SceneData[i].nRank		=	7;
			lis_SceneData[i].nLock		=	1;
			lis_SceneData[i].nTrial		=	1;
		}
		// Re-applies the same first-scene unlock rule that Start uses.
		lis_SceneData[0].nLock = 0;

		for ( int i=0 ; i<lis_CarData.Count ; i++ )
		{
			lis_CarData[i].nLock					=	1;
			lis_CarData[i].nTrial					=	1;
			lis_CarData[i].nColor					=	-1;
			
			lis_CarData[i].nL_Engine			=	0;
			lis_CarData[i].nL_Turbo				=	0;
			lis_CarData[i].nL_Gears				=	0;
			lis_CarData[i].nL_Wheels			=	0;
			lis_CarData[i].nL_Brake				=	0;
			lis_CarData[i].nL_Susp				=	0;
			
			lis_CarData[i].nSel_Engine			=	0;
			lis_CarData[i].nSel_Turbo			=	0;
			lis_CarData[i].nSel_Gears			=	0;
			lis_CarData[i].nSel_Wheels			=	0;
			lis_CarData[i].nSel_Brake			=	0;
			lis_CarData[i].nSel_Susp			=	0;
			
			lis_CarData[i].nB_Engine			=	0;
			lis_CarData[i].nB_Turbo				=	0;
			lis_CarData[i].nB_Gears				=	0;
			lis_CarData[i].nB_Wheels			=	0;
			lis_CarData[i].nB_Brake				=	0;
			lis_CarData[i].nB_Susp				=	0;
			
			lis_CarData[i].nWD_L_Launcher		=	0;
			lis_CarData[i].nWD_L_Rocket_SRKM_Ground	=	0;
			lis_CarData[i].nWD_L_Rocket_SRKM_Sky	=	0;
			lis_CarData[i].nWD_L_Rocket_LRKM_Ground	=	0;
			lis_CarData[i].nWD_L_Rocket_LRKM_Sky	=	0;
			lis_CarData[i].nWD_L_Rocket_AntiM_Ground	=	0;
			lis_CarData[i].nWD_L_Rocket_AntiM_Sky	=	0;
			lis_CarData[i].nWD_L_Gun			=	0;
			lis_CarData[i].nWD_L_Mine			=	0;
			
			lis_CarData[i].nWD_Sel_Launcher		=	0;
			lis_CarData[i].nWD_Sel_Rocket_SRKM_Ground	=	0;
			lis_CarData[i].nWD_Sel_Rocket_SRKM_Sky=	0	;
			lis_CarData[i].nWD_Sel_Rocket_LRKM_Ground	=	0	;
			lis_CarData[i].nWD_Sel_Rocket_LRKM_Sky	=	0	;
			lis_CarData[i].nWD_Sel_Rocket_AntiM_Ground	=	0	;
			lis_CarData[i].nWD_Sel_Rocket_AntiM_Sky	=	0	;
			lis_CarData[i].nWD_Sel_Gun			=	0;
			lis_CarData[i].nWD_Sel_Mine			=	0;
		}

		// As in Start, car 0 stays unlocked.
		lis_CarData[0].nLock	=	0;
		g_nRec_Item_Gun_G		=	0;
		g_nRec_Item_Speed		=	0;
		g_nRec_Item_Missile_SRAM_G	=	0;
		g_nRec_Item_Mine		=	0;
		g_nRec_Item_Missile_SRAM_S	=	0;
		g_nRec_Item_Missile_LRCM_G	=	0;
		g_nRec_Item_Missile_LRCM_S	=	0;
		g_nRec_Item_Missile_AMM_G	=	0;
		g_nRec_Item_Missile_AMM_S	=	0;
		g_nRec_Item_Gun_S		=	0;
		// Money becomes 0 here, while a fresh save in Q_DataLoad starts from g_lis_BaseValue_I[0].
		g_obs_nMoney			=	0;
		g_obs_Now_nFBShare		=	0;

		g_obs_Now_nAdvClick		=	0;
		g_nRec_AdvClick			=	0;
		g_nRec_FBShare			=	0;
		g_nRec_Acc_Score		=	0;
		g_nRec_Acc_MoneyAdd		=	0;
		g_nRec_Daily_AddCoin	=	0;
		g_nRec_Daily_AdvClick	=	0;
		g_nRec_Daily_FBShare	=	0;
		g_nRec_Daily_Cars		=	0;
		g_nRec_Daily_Scene		=	0;
		g_nRec_Daily_Score		=	0;
	}
	
	/// <summary>
	/// Builds the NN save string. Each value is written as key_value#, and each scene and car adds
	/// a record whose value is '@'-separated fields with a trailing '@'. Example: money 500 and
	/// scene 2 at rank 7, unlocked, trial 1, scores 0 and 0 give '0_500#' and '1000_2@7@0@1@0@0@#'.
	/// Data_Int_set_To matches entries by key, so their order does not matter to it, but field
	/// order inside a record does; no value may contain '_' or '#'.
	/// </summary>
	public static string	Data_Int_set_Get()
	{
		string	strTmp;
		int		nTmp;
		long	nTmp2;
		
		strTmp		=	string.Empty;
		// Obscured values convert to plain int through nTmp before they are appended.
		nTmp		=	g_obs_nMoney;		strTmp += 		"0_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Item_Gun_G;	strTmp += 		"1_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Item_Speed;	strTmp += 		"2_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Item_Missile_SRAM_G;strTmp += 	"3_" 	+	nTmp	+	"#";
		nTmp		=	g_nRec_Item_Mine;	strTmp += 		"4_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Item_Mine;	strTmp += 		"5_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Item_Missile_SRAM_S;strTmp += 	"6_" 	+	nTmp	+	"#";
		nTmp		=	g_nRec_Item_Missile_LRCM_G;strTmp += 	"7_" 	+	nTmp	+	"#";
		nTmp		=	g_nRec_Item_Missile_LRCM_S;strTmp += 	"8_" 	+	nTmp	+	"#";
		nTmp		=	g_nRec_Item_Missile_AMM_G;strTmp += 	"9_" 	+	nTmp	+	"#";
		nTmp		=	g_nRec_Item_Missile_AMM_S;strTmp += 	"10_" 	+	nTmp	+	"#";
		nTmp		=	g_nRec_Item_Gun_S;	strTmp += 		"11_" 	+	nTmp		+	"#";
		
		nTmp		=	g_nSet_View;		strTmp += 		"12_" 	+	nTmp		+	"#";
		nTmp		=	g_nSet_Ctrl;		strTmp += 		"13_" 	+	nTmp		+	"#";
		nTmp		=	g_nSet_SW_Snd;		strTmp += 		"14_" 	+	nTmp		+	"#";
		nTmp		=	g_nSet_SW_Music;		strTmp += 	"15_" 	+	nTmp		+	"#";
		nTmp		=	g_nSet_SW_Vibra;		strTmp += 	"16_" 	+	nTmp		+	"#";
		nTmp		=	g_nSet_SW_fog;		strTmp += 		"17_" 	+	nTmp		+	"#";
		nTmp		=	g_nSet_viewrange;	strTmp += 		"18_" 	+	nTmp		+	"#";

		
		// Scene records use key 1000 with index, rank, lock, trial, score 2 and score 3 in that
		// order.
		for ( int i=0 ; i<lis_SceneData.Count ; i++ )
		{
			strTmp += "1000_";
			strTmp	+=	i					+	"@";
			strTmp	+=	lis_SceneData[i].nRank		+	"@";
			strTmp	+=	lis_SceneData[i].nLock		+	"@";
			strTmp	+=	lis_SceneData[i].nTrial		+	"@";
			strTmp	+=	lis_SceneData[i].nScore2	+	"@";
			strTmp	+=	lis_SceneData[i].nScore3	+	"@";
			strTmp +=				"#";
		}

		// Car records use key 1001 with 25 fields in this exact order. Data_Int_set_To reads them
		// by position, so a new field must be appended at the end in both methods; the nSel_
		// levels are not written because loading rebuilds them.
		for ( int i=0 ; i<lis_CarData.Count ; i++ )
		{
			strTmp += "1001_";
			strTmp	+=	i					+	"@";
			strTmp	+=	lis_CarData[i].nLock		+	"@";
			strTmp	+=	lis_CarData[i].nTrial		+	"@";
			strTmp	+=	lis_CarData[i].nColor		+	"@";
			
			strTmp	+=	lis_CarData[i].nL_Gears			+	"@";
			strTmp	+=	lis_CarData[i].nL_Engine		+	"@";
			strTmp	+=	lis_CarData[i].nL_Wheels		+	"@";
			strTmp	+=	lis_CarData[i].nL_Brake			+	"@";
			strTmp	+=	lis_CarData[i].nL_Turbo			+	"@";
			strTmp	+=	lis_CarData[i].nL_Susp			+	"@";
			
			strTmp	+=	lis_CarData[i].nB_Gears			+	"@";
			strTmp	+=	lis_CarData[i].nB_Engine		+	"@";
			strTmp	+=	lis_CarData[i].nB_Wheels		+	"@";
			strTmp	+=	lis_CarData[i].nB_Brake			+	"@";
			strTmp	+=	lis_CarData[i].nB_Turbo			+	"@";
			strTmp	+=	lis_CarData[i].nB_Susp			+	"@";
			
			strTmp	+=	lis_CarData[i].nWD_L_Gun		+	"@";
			strTmp	+=	lis_CarData[i].nWD_L_Launcher	+	"@";
			strTmp	+=	lis_CarData[i].nWD_L_Mine		+	"@";
			
			strTmp	+=	lis_CarData[i].nWD_L_Rocket_AntiM_Ground+	"@";
			strTmp	+=	lis_CarData[i].nWD_L_Rocket_AntiM_Sky	+	"@";
			strTmp	+=	lis_CarData[i].nWD_L_Rocket_LRKM_Ground+	"@";
			strTmp	+=	lis_CarData[i].nWD_L_Rocket_LRKM_Sky	+	"@";
			strTmp	+=	lis_CarData[i].nWD_L_Rocket_SRKM_Ground+	"@";
			strTmp	+=	lis_CarData[i].nWD_L_Rocket_SRKM_Sky	+	"@";
			strTmp +=				"#";
		}

		nTmp		=	g_nRec_Daily_Score;
		strTmp += 	"19_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Daily_TimeStart;
		strTmp += 	"20_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Acc_Score;
		strTmp += 	"21_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Acc_MoneyAdd;
		strTmp += 	"22_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_AdvClick;
		strTmp += 	"23_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_FBShare;
		strTmp += 	"24_" 	+	nTmp		+	"#";
		nTmp		=	g_obs_Now_nAdvClick;
		strTmp += 	"25_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_rank_sel_type;
		strTmp += 	"26_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_UID;
		strTmp += 	"27_" 	+	nTmp		+	"#";



		// Long values go through nTmp2 so they are written without narrowing to int.
		nTmp2		=	g_nSysTimeDelta;
		strTmp += 	"28_" 	+	nTmp2		+	"#";
		nTmp2		=	g_nLastTime_GetServerInit;
		strTmp += 	"29_" 	+	nTmp2		+	"#";
		nTmp		=	g_nRec_Daily_AddCoin;
		strTmp += 	"30_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Daily_AdvClick;
		strTmp += 	"31_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Daily_FBShare;
		strTmp += 	"32_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Daily_Cars;
		strTmp += 	"33_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Daily_Scene;
		strTmp += 	"34_" 	+	nTmp		+	"#";


		nTmp		=	g_nRec_LastUpdateSystemTime;
		strTmp += 	"35_" 	+	nTmp		+	"#";

		nTmp		=	g_nCarSel;
		strTmp += 	"36_" 	+	nTmp		+	"#";
		nTmp		=	g_nAntiSO;
		strTmp += 	"37_" 	+	nTmp		+	"#";

		nTmp		=	g_nRec_Device_Warn_Level;
		strTmp += 	"38_" 	+	nTmp		+	"#";

		nTmp2		=	g_l_interstitalAdv;
		strTmp += 	"39_" 	+	nTmp2		+	"#";
		nTmp2		=	g_l_interstitalAdvVungle;
		strTmp += 	"40_" 	+	nTmp2		+	"#";


		nTmp2		=	g_l_interstitalAdvChartboost;
		strTmp += 	"41_" 	+	nTmp2		+	"#";


		nTmp		=	g_n_BattleCount;
		strTmp += 	"42_" 	+	nTmp		+	"#";

		nTmp		=	g_n_Acc_AdvFBsCoins;
		strTmp += 	"43_" 	+	nTmp		+	"#";

		nTmp		=	g_n_daily_reward_speed;
		strTmp += 	"44_" 	+	nTmp		+	"#";
		nTmp		=	g_n_daily_reward_mine;
		strTmp += 	"45_" 	+	nTmp		+	"#";
		nTmp		=	g_n_daily_reward_gun;
		strTmp += 	"46_" 	+	nTmp		+	"#";
		nTmp		=	g_n_daily_reward_missile;
		strTmp += 	"47_" 	+	nTmp		+	"#";
		nTmp2		=	g_nLastTime_DailyReward;
		strTmp += 	"48_" 	+	nTmp2		+	"#";

		nTmp		=	g_nRec_Daily_Score_Multi;
		strTmp += 	"49_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Acc_Score_Multi;
		strTmp += 	"50_" 	+	nTmp		+	"#";

		nTmp		=	g_n_tmp_Acc_Score_Battle_New;
		strTmp += 	"51_" 	+	nTmp		+	"#";

		nTmp		=	g_n_WordGUIStatus;
		strTmp += 	"52_" 	+	nTmp		+	"#";

		nTmp		=	g_nFBNew;
		strTmp += 	"53_" 	+	nTmp		+	"#";

		nTmp		=	g_GV_GameMode;
		strTmp += 	"54_" 	+	nTmp		+	"#";

		nTmp		=	g_nRec_GIFT_Daily;
		strTmp += 	"55_" 	+	nTmp		+	"#";

		// Written here, but Data_Int_set_To skips key 56.
		nTmp		=	g_nSel_PlatformID;
		strTmp += 	"56_" 	+	nTmp		+	"#";

		nTmp		=	g_nSet_3D_Quality;
		strTmp += 	"57_" 	+	nTmp		+	"#";

		nTmp		=	g_nTrackSel;
		strTmp += 	"58_" 	+	nTmp		+	"#";
		
		nTmp		=	g_obs_Now_nFBShare;
		strTmp += 	"59_" 	+	nTmp		+	"#";


		nTmp		=	g_RT_n_Disable_Restart;
		strTmp += 	"60_" 	+	nTmp		+	"#";

		nTmp		=	g_nAntiSlipOut;
		strTmp += 	"61_" 	+	nTmp		+	"#";

		nTmp		=	g_nRec_Sensitive;
		strTmp += 	"62_" 	+	nTmp		+	"#";

		nTmp		=	g_n_FB_Logon;
		strTmp += 	"63_" 	+	nTmp		+	"#";

		nTmp		=	g_nSet_Accelero_Axis_Swap;
		strTmp += 	"64_" 	+	nTmp		+	"#";
		
		nTmp		=	g_nRec_GIFT_Total;
		strTmp += 	"65_" 	+	nTmp		+	"#";

		nTmp		=	g_n_Offline_Total;
		strTmp += 	"66_" 	+	nTmp		+	"#";
		nTmp		=	g_n_Offline_Win;
		strTmp += 	"67_" 	+	nTmp		+	"#";
		nTmp		=	g_n_Offline_Lose;
		strTmp += 	"68_" 	+	nTmp		+	"#";
		nTmp		=	g_n_Online_Total;
		strTmp += 	"69_" 	+	nTmp		+	"#";
		nTmp		=	g_n_Online_Win;
		strTmp += 	"70_" 	+	nTmp		+	"#";
		nTmp		=	g_n_Online_Lose;
		strTmp += 	"71_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Daily_Score_Online;
		strTmp += 	"72_" 	+	nTmp		+	"#";
		nTmp		=	g_nRec_Acc_Score_Online;
		strTmp += 	"73_" 	+	nTmp		+	"#";

		nTmp2		=	g_l_Time_DailySale;
		strTmp += 	"74_" 	+	nTmp2		+	"#";


		return	strTmp;
	}
	
	/// <summary>
	/// Splitting on both '_' and '#' turns the string into alternating key and value fields, plus
	/// one empty field after the last '#', so the loop steps by two and stops before that last
	/// field. Example: '0_500#1000_2@7@0@1@0@0@#' gives the fields 0, 500, 1000, the scene record
	/// and an empty string; money becomes 500, and scene 2 gets rank 7, lock 0 and trial 1.
	/// </summary>
	public static void		Data_Int_set_To( string strIn )
	{
		string	strTmp	=	"none";
		
		string[] lis_Field = strIn.Split( '_', '#' );
		for ( int i=0 ; i<lis_Field.Length-1 ; i+=2 )
		{
			strTmp	=	lis_Field[i].ToString();
			// A non-numeric key makes int.Parse throw, which stops the rest of the string from
			// being applied.
			int nDataID	=	int.Parse( strTmp );
			
			strTmp				=	lis_Field[i+1].ToString();
			string[] lis_Field2	=	strTmp.Split( '@' );
			
			// The trailing '@' adds an empty part, so a full scene record has 7 parts; any record
			// with at least 6 is accepted.
			if ( nDataID == 1000 && lis_Field2.Length > 5 )
			{
				strTmp	=	lis_Field2[0];
				int nID	=	int.Parse( strTmp );
				
				// Records for indices outside the current scene list are skipped, so a save
				// written with a longer table still loads.
				if ( nID >= 0 && nID < lis_SceneData.Count )
				{
					strTmp			=	lis_Field2[1];
					lis_SceneData[nID].nRank		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[2];
					lis_SceneData[nID].nLock		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[3];
					lis_SceneData[nID].nTrial		=	int.Parse( strTmp );

					strTmp			=	lis_Field2[4];
					lis_SceneData[nID].nScore2		=	int.Parse( strTmp );

					strTmp			=	lis_Field2[5];
					lis_SceneData[nID].nScore3		=	int.Parse( strTmp );
				}
			}
			
			// A full car record has 25 fields plus the empty part after its last '@'; shorter
			// records are skipped whole.
			if ( nDataID == 1001 && lis_Field2.Length > 24 )
			{
				strTmp	=	lis_Field2[0];
				int nID	=	int.Parse( strTmp );
				
				if ( nID >= 0 && nID < lis_CarData.Count )
				{
					strTmp			=	lis_Field2[1];
					lis_CarData[nID].nLock		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[2];
					lis_CarData[nID].nTrial		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[3];
					lis_CarData[nID].nColor		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[4];
					lis_CarData[nID].nL_Gears		=	int.Parse( strTmp );
					// The selected part level is set to the saved level, since nSel_ values are
					// not part of the save.
					lis_CarData[nID].nSel_Gears		=	lis_CarData[nID].nL_Gears;
					
					strTmp			=	lis_Field2[5];
					lis_CarData[nID].nL_Engine		=	int.Parse( strTmp );
					lis_CarData[nID].nSel_Engine	=	lis_CarData[nID].nL_Engine;
					
					strTmp			=	lis_Field2[6];
					lis_CarData[nID].nL_Wheels		=	int.Parse( strTmp );
					lis_CarData[nID].nSel_Wheels	=	lis_CarData[nID].nL_Wheels;
					
					strTmp			=	lis_Field2[7];
					lis_CarData[nID].nL_Brake		=	int.Parse( strTmp );
					lis_CarData[nID].nSel_Brake		=	lis_CarData[nID].nL_Brake;
					
					strTmp			=	lis_Field2[8];
					lis_CarData[nID].nL_Turbo		=	int.Parse( strTmp );
					lis_CarData[nID].nSel_Turbo		=	lis_CarData[nID].nL_Turbo;

					strTmp			=	lis_Field2[9];
					lis_CarData[nID].nL_Susp		=	int.Parse( strTmp );
					lis_CarData[nID].nSel_Susp		=	lis_CarData[nID].nL_Susp;


					strTmp			=	lis_Field2[10];
					lis_CarData[nID].nB_Gears		=	int.Parse( strTmp );

					strTmp			=	lis_Field2[11];
					lis_CarData[nID].nB_Engine		=	int.Parse( strTmp );

					strTmp			=	lis_Field2[12];
					lis_CarData[nID].nB_Wheels		=	int.Parse( strTmp );

					strTmp			=	lis_Field2[13];
					lis_CarData[nID].nB_Brake		=	int.Parse( strTmp );

					strTmp			=	lis_Field2[14];
					lis_CarData[nID].nB_Turbo		=	int.Parse( strTmp );

					strTmp			=	lis_Field2[15];
					lis_CarData[nID].nB_Susp		=	int.Parse( strTmp );



					strTmp			=	lis_Field2[16];
					lis_CarData[nID].nWD_L_Gun		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[17];
					lis_CarData[nID].nWD_L_Launcher		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[18];
					lis_CarData[nID].nWD_L_Mine		=	int.Parse( strTmp );

					strTmp			=	lis_Field2[19];
					lis_CarData[nID].nWD_L_Rocket_AntiM_Ground		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[20];
					lis_CarData[nID].nWD_L_Rocket_AntiM_Sky		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[21];
					lis_CarData[nID].nWD_L_Rocket_LRKM_Ground		=	int.Parse( strTmp );

					strTmp			=	lis_Field2[22];
					lis_CarData[nID].nWD_L_Rocket_LRKM_Sky		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[23];
					lis_CarData[nID].nWD_L_Rocket_SRKM_Ground		=	int.Parse( strTmp );
					
					strTmp			=	lis_Field2[24];
					lis_CarData[nID].nWD_L_Rocket_SRKM_Sky		=	int.Parse( strTmp );
				}
			}
			
			// Keys below 1000 carry a single value in part 0; a key with no matching case is
			// ignored, as are keys above 1001.
			if ( nDataID < 1000 && lis_Field2.Length > 0 )
			{
				strTmp	=	lis_Field2[0];
				switch( nDataID )
				{
				case	0:
					g_obs_nMoney		=	int.Parse( strTmp			);
					break;
				case	1:
					g_nRec_Item_Gun_G	=	int.Parse( strTmp			);
					break;
				case	2:
					g_nRec_Item_Speed	=	int.Parse( strTmp			);
					break;
				case	3:
					g_nRec_Item_Missile_SRAM_G=	int.Parse( strTmp	);
					break;
				case	4:
					g_nRec_Item_Mine	=	int.Parse( strTmp			);
					break;
				case	5:
					g_nRec_Item_Mine	=	int.Parse( strTmp			);
					break;
				case	6:
					g_nRec_Item_Missile_SRAM_S=	int.Parse( strTmp	);
					break;
				case	7:
					g_nRec_Item_Missile_LRCM_G=	int.Parse( strTmp	);
					break;
				case	8:
					g_nRec_Item_Missile_LRCM_S=	int.Parse( strTmp	);
					break;
				case	9:
					g_nRec_Item_Missile_AMM_G=	int.Parse( strTmp	);
					break;
				case	10:
					g_nRec_Item_Missile_AMM_S=	int.Parse( strTmp	);
					break;
				case	11:
					g_nRec_Item_Gun_S	=	int.Parse( strTmp	);
					break;
				case	12:
					g_nSet_View	=	int.Parse( strTmp			);
					break;
				case	13:
					g_nSet_Ctrl	=	int.Parse( strTmp			);
					break;
				case	14:
					g_nSet_SW_Snd	=	int.Parse( strTmp		);
					break;
				case	15:
					g_nSet_SW_Music	=	int.Parse( strTmp		);
					break;
				case	16:
					g_nSet_SW_Vibra	=	int.Parse( strTmp		);
					break;
				case	17:
					g_nSet_SW_fog	=	int.Parse( strTmp		);
					break;
				case	18:
					g_nSet_viewrange	=	int.Parse( strTmp		);
					break;

				case	19:
					g_nRec_Daily_Score	=	int.Parse( strTmp		);
					break;
				case	20:
					g_nRec_Daily_TimeStart	=	int.Parse( strTmp	);
					break;
				case	21:
					g_nRec_Acc_Score	=	int.Parse( strTmp		);
					break;
				case	22:
					g_nRec_Acc_MoneyAdd	=	int.Parse( strTmp		);
					break;
				case	23:
					g_nRec_AdvClick		=	int.Parse( strTmp		);
					break;
				case	24:
					g_nRec_FBShare		=	int.Parse( strTmp		);
					break;

				case	25:
					g_obs_Now_nAdvClick		=	int.Parse( strTmp		);
					break;
				case	26:
					g_nRec_rank_sel_type	=	int.Parse( strTmp		);
					break;
				case	27:
					g_nRec_UID				=	int.Parse( strTmp		);
					break;

				case	28:
					// Time and ad values use long.Parse, matching how they were written.
					g_nSysTimeDelta			=	long.Parse( strTmp	);
					break;

				case	29:
					g_nLastTime_GetServerInit	=	long.Parse( strTmp	);
					break;

				case	30:
					g_nRec_Daily_AddCoin	=	int.Parse( strTmp	);
					break;

				case	31:
					g_nRec_Daily_AdvClick	=	int.Parse( strTmp	);
					break;

				case	32:
					g_nRec_Daily_FBShare	=	int.Parse( strTmp	);
					break;

				case	33:
					g_nRec_Daily_Cars		=	int.Parse( strTmp	);
					break;

				case	34:
					g_nRec_Daily_Scene		=	int.Parse( strTmp	);
					break;

				case	35:
					g_nRec_LastUpdateSystemTime	=	int.Parse( strTmp	);
					break;

				case	36:
					g_nCarSel		=	int.Parse( strTmp	);
					break;

				case	37:
					g_nAntiSO		=	int.Parse( strTmp	);
					break;

				case	38:
					g_nRec_Device_Warn_Level	=	int.Parse( strTmp	);
					break;

				case	39:
					g_l_interstitalAdv	=	long.Parse( strTmp	);
					break;

				case	40:
					g_l_interstitalAdvVungle	=	long.Parse( strTmp	);
					break;
					
				case	41:
					g_l_interstitalAdvChartboost	=	long.Parse( strTmp	);
					break;

				case	42:
					g_n_BattleCount	=	int.Parse( strTmp	);
					break;

				case	43:
					g_n_Acc_AdvFBsCoins	=	int.Parse( strTmp	);
					break;

				case	44:
					g_n_daily_reward_speed	=	int.Parse( strTmp	);
					break;
				case	45:
					g_n_daily_reward_mine	=	int.Parse( strTmp	);
					break;
				case	46:
					g_n_daily_reward_gun	=	int.Parse( strTmp	);
					break;
				case	47:
					g_n_daily_reward_missile	=	int.Parse( strTmp	);
					break;
				case	48:
					g_nLastTime_DailyReward	=	long.Parse( strTmp	);
					break;

					case	49:
					g_nRec_Daily_Score_Multi	=	int.Parse( strTmp	);
					break;
					
				case	50:
					g_nRec_Acc_Score_Multi	=	int.Parse( strTmp	);
					break;
					
				case	51:
					g_n_tmp_Acc_Score_Battle_New	=	int.Parse( strTmp	);
					break;

				case	52:
					g_n_WordGUIStatus	=	int.Parse( strTmp	);
					break;

				case	53:
					g_nFBNew	=	int.Parse( strTmp	);
					break;

				case	54:
					g_GV_GameMode	=	int.Parse( strTmp	);
					break;

				case	55:
					g_nRec_GIFT_Daily	=	int.Parse( strTmp	);
					break;

				// Key 56 is read but not applied, so g_nSel_PlatformID keeps its current value.
				case	56:
					break;


				case	57:
					g_nSet_3D_Quality	=	int.Parse( strTmp	);
					break;

				case	58:
					g_nTrackSel	=	int.Parse( strTmp	);
					break;

				case	59:
					g_obs_Now_nFBShare	=	int.Parse( strTmp	);
					break;

				case	60:
					g_RT_n_Disable_Restart	=	int.Parse( strTmp	);
					break;

				case	61:
					g_nAntiSlipOut	=	int.Parse( strTmp	);
					break;

				case	62:
					g_nRec_Sensitive	=	int.Parse( strTmp	);
					break;

				case	63:
					g_n_FB_Logon	=	int.Parse( strTmp	);
					break;

				case	64:
					g_nSet_Accelero_Axis_Swap	=	int.Parse( strTmp	);
					break;

				case	65:
					g_nRec_GIFT_Total	=	int.Parse( strTmp	);
					break;

				case	66:
					g_n_Offline_Total	=	int.Parse( strTmp	);
					break;

				case	67:
					g_n_Offline_Win	=	int.Parse( strTmp	);
					break;

				case	68:
					g_n_Offline_Lose	=	int.Parse( strTmp	);
					break;

				case	69:
					g_n_Online_Total	=	int.Parse( strTmp	);
					break;

				case	70:
					g_n_Online_Win	=	int.Parse( strTmp	);
					break;

				case	71:
					g_n_Online_Lose	=	int.Parse( strTmp	);
					break;

				case	72:
					g_nRec_Daily_Score_Online	=	int.Parse( strTmp	);
					break;

				case	73:
					g_nRec_Acc_Score_Online	=	int.Parse( strTmp	);
					break;

				case	74:

					g_l_Time_DailySale			=	long.Parse( strTmp   );
					break;

				}
			}
		}
	}
	
	/// <summary>
	/// Writes the whole NN progress string, then tags S0, S1, S2, S3, S6, S7 and S8 into the same
	/// ES2 file; S4 and S5 are not written here. S0 and S7 both receive g_Rec_Name.
	/// </summary>
	public static	void	Q_DataSave()
	{
		string	str0	=	string.Empty;
		
		str0	=	Data_Int_set_Get();
		
		print("save ");
		ES2.Save( str0, "ACarHDQ.DAT?tag=NN");

		string strTmp	=	g_Rec_Name;
		ES2.Save( strTmp, "ACarHDQ.DAT?tag=S0");
		strTmp			=	g_strUDID;
		ES2.Save( strTmp, "ACarHDQ.DAT?tag=S1");
		strTmp			=	g_str_Version_Status;
		ES2.Save( strTmp, "ACarHDQ.DAT?tag=S2");

		strTmp			=	g_str_Lang;
		ES2.Save( strTmp, "ACarHDQ.DAT?tag=S3");
		
		strTmp			=	g_strUDID2;
		ES2.Save( strTmp, "ACarHDQ.DAT?tag=S6");

		strTmp			=	g_Rec_Name;
		ES2.Save( strTmp, "ACarHDQ.DAT?tag=S7");
		
		strTmp			=	g_strOnlineRoomName;
		ES2.Save( strTmp, "ACarHDQ.DAT?tag=S8");
	}
	
	/// <summary>
	/// Reads progress from the per-key layout, where each value is stored under an ES2 key whose
	/// name is a string base value. If the money key (entry 0) is missing, the player is treated as
	/// new: defaults are set and the method returns before reading anything else. Otherwise each
	/// value is loaded only when its key exists, so a missing key keeps the current value.
	/// </summary>
	public static void DataLoad()
	{
		if ( ES2.Exists( (string) g_lis_BaseValue_S[0].sValue) )
		{
			g_obs_nMoney = ES2.Load<int>( (string) g_lis_BaseValue_S[0].sValue);
			g_b_newbie = false;
			g_b_req_lang_sel = false;
		}
		else
		{
			g_b_newbie = true;
			g_s_InstallVersion = g_str_PlatformVer;
			g_n_BattleCount = 0;
			g_obs_nMoney = g_lis_BaseValue_I[0].nValue;
			return;
		}
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[1].sValue) )
			g_nRec_Item_Gun_G			= ES2.Load<int>( (string) g_lis_BaseValue_S[1].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[2].sValue) )
			g_nRec_Item_Speed			= ES2.Load<int>( (string) g_lis_BaseValue_S[2].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[3].sValue) )
			g_nRec_Item_Missile_SRAM_G		= ES2.Load<int>( (string) g_lis_BaseValue_S[3].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[254].sValue) )
			g_nRec_Item_Missile_SRAM_S		= ES2.Load<int>( (string) g_lis_BaseValue_S[254].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[255].sValue) )
			g_nRec_Item_Missile_LRCM_G		= ES2.Load<int>( (string) g_lis_BaseValue_S[255].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[256].sValue) )
			g_nRec_Item_Missile_LRCM_S		= ES2.Load<int>( (string) g_lis_BaseValue_S[256].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[257].sValue) )
			g_nRec_Item_Missile_AMM_G		= ES2.Load<int>( (string) g_lis_BaseValue_S[257].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[258].sValue) )
			g_nRec_Item_Missile_AMM_S		= ES2.Load<int>( (string) g_lis_BaseValue_S[258].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[259].sValue) )
			g_nRec_Item_Gun_S		= ES2.Load<int>( (string) g_lis_BaseValue_S[259].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[4].sValue) )
			g_nRec_Item_Mine			= ES2.Load<int>( (string) g_lis_BaseValue_S[4].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[5].sValue) )
			g_nSet_View					= ES2.Load<int>( (string) g_lis_BaseValue_S[5].sValue);
		if ( ES2.Exists( (string) g_lis_BaseValue_S[6].sValue) )
			g_nSet_Ctrl					= ES2.Load<int>( (string) g_lis_BaseValue_S[6].sValue);
		if ( ES2.Exists( (string) g_lis_BaseValue_S[7].sValue) )
			g_nSet_SW_Snd				= ES2.Load<int>( (string) g_lis_BaseValue_S[7].sValue);
		if ( ES2.Exists( (string) g_lis_BaseValue_S[8].sValue) )
			g_nSet_SW_Music				= ES2.Load<int>( (string) g_lis_BaseValue_S[8].sValue);
		if ( ES2.Exists( (string) g_lis_BaseValue_S[9].sValue) )
			g_nSet_SW_Vibra				= ES2.Load<int>( (string) g_lis_BaseValue_S[9].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[69].sValue) )
			g_nSet_3D_Quality				= ES2.Load<int>( (string) g_lis_BaseValue_S[69].sValue);


		if ( ES2.Exists( (string) g_lis_BaseValue_S[10].sValue) )
			g_nSet_SW_fog				= ES2.Load<int>( (string) g_lis_BaseValue_S[10].sValue);
		if ( ES2.Exists( (string) g_lis_BaseValue_S[11].sValue) )
			g_nSet_viewrange			= ES2.Load<int>( (string) g_lis_BaseValue_S[11].sValue);

		// Per-scene keys are entry 13, then a field-name entry, then the scene index; for example,
		// the rank of scene 2 is stored under entry 13 + entry 14 + '2'.
		for ( int i=0 ; i<lis_SceneData.Count ; i++ )
		{
			string strTmp = (string) g_lis_BaseValue_S[14].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
				lis_SceneData[i].nRank		= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
			
			strTmp = (string) g_lis_BaseValue_S[15].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
				lis_SceneData[i].nLock		= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
			
			strTmp = (string) g_lis_BaseValue_S[16].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
				lis_SceneData[i].nTrial		= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );

			strTmp = (string) g_lis_BaseValue_S[198].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
				lis_SceneData[i].nScore2		= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );

			strTmp = (string) g_lis_BaseValue_S[197].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
				lis_SceneData[i].nScore3		= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
		}
		
		// Per-car keys follow the same pattern with their own field-name entries; each part level
		// also sets the matching selected level.
		for ( int i=0 ; i<lis_CarData.Count ; i++ )
		{
			string strTmp = "";
			
			strTmp = (string) g_lis_BaseValue_S[17].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
				lis_CarData[i].nLock			= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
			
			strTmp = (string) g_lis_BaseValue_S[18].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
				lis_CarData[i].nTrial			= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
			
			strTmp = (string) g_lis_BaseValue_S[19].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
				lis_CarData[i].nColor			= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
			
			strTmp = (string) g_lis_BaseValue_S[20].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
			{
				lis_CarData[i].nL_Gears		= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
				lis_CarData[i].nSel_Gears	= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
			}
			strTmp = (string) g_lis_BaseValue_S[21].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
			{
				lis_CarData[i].nL_Engine		= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
				lis_CarData[i].nSel_Engine		= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
			}
			
			strTmp = (string) g_lis_BaseValue_S[22].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
			{
				lis_CarData[i].nL_Wheels	= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
				lis_CarData[i].nSel_Wheels	= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
			}
			strTmp = (string) g_lis_BaseValue_S[23].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
			{
				lis_CarData[i].nL_Brake		= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
				lis_CarData[i].nSel_Brake	= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
			}
			strTmp = (string) g_lis_BaseValue_S[24].sValue 	+  i.ToString();
			if ( ES2.Exists( (string) g_lis_BaseValue_S[13].sValue + strTmp ) )
			{
				lis_CarData[i].nL_Turbo		= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );
				lis_CarData[i].nSel_Turbo	= ES2.Load<int>( (string)g_lis_BaseValue_S[13].sValue + strTmp );

			}
			
			// Suspension and the nB_ levels take their field names from entries 221 to 234; the
			// full key is built once into strTmp2 and reused for both the check and the load.
			strTmp = (string) g_lis_BaseValue_S[221].sValue + i.ToString();
			string strTmp2 = (string)g_lis_BaseValue_S[13].sValue + strTmp;
			if ( ES2.Exists( strTmp2 ) )
			{
				lis_CarData[i].nL_Susp		= ES2.Load<int>( strTmp2 );
				lis_CarData[i].nSel_Susp	= lis_CarData[i].nL_Susp;
			}
			

			strTmp = (string) g_lis_BaseValue_S[229].sValue + i.ToString();
			strTmp2 = (string)g_lis_BaseValue_S[13].sValue + strTmp;
			if ( ES2.Exists( strTmp2 ) )
			{
				lis_CarData[i].nB_Gears		= ES2.Load<int>( strTmp2 );
			}
			strTmp = (string) g_lis_BaseValue_S[230].sValue + i.ToString();
			strTmp2 = (string)g_lis_BaseValue_S[13].sValue + strTmp;
			if ( ES2.Exists( strTmp2 ) )
			{
				lis_CarData[i].nB_Engine		= ES2.Load<int>( strTmp2 );
			}
			
			strTmp = (string) g_lis_BaseValue_S[231].sValue + i.ToString();
			strTmp2 = (string)g_lis_BaseValue_S[13].sValue + strTmp;
			if ( ES2.Exists( strTmp2 ) )
			{
				lis_CarData[i].nB_Wheels	= ES2.Load<int>( strTmp2 );
			}
			strTmp = (string) g_lis_BaseValue_S[232].sValue + i.ToString();
			strTmp2 = (string)g_lis_BaseValue_S[13].sValue + strTmp;
			if ( ES2.Exists( strTmp2 ) )
			{
				lis_CarData[i].nB_Brake		= ES2.Load<int>( strTmp2 );
			}
			strTmp = (string) g_lis_BaseValue_S[233].sValue + i.ToString();
			strTmp2 = (string)g_lis_BaseValue_S[13].sValue + strTmp;
			if ( ES2.Exists( strTmp2 ) )
			{
				lis_CarData[i].nB_Turbo		= ES2.Load<int>( strTmp2 );
			}
			
			strTmp = (string) g_lis_BaseValue_S[234].sValue + i.ToString();
			strTmp2 = (string)g_lis_BaseValue_S[13].sValue + strTmp;
			if ( ES2.Exists( strTmp2 ) )
			{
				lis_CarData[i].nB_Susp		= ES2.Load<int>( strTmp2 );
			}
		}

		if ( ES2.Exists( (string) g_lis_BaseValue_S[25].sValue) )
			g_Rec_Name				= ES2.Load<string>( (string) g_lis_BaseValue_S[25].sValue);
		if ( ES2.Exists( (string) g_lis_BaseValue_S[26].sValue) )
			g_nRec_Acc_Score		= ES2.Load<int>( (string) g_lis_BaseValue_S[26].sValue);
		if ( ES2.Exists( (string) g_lis_BaseValue_S[27].sValue) )
			g_nRec_Acc_MoneyAdd		= ES2.Load<int>( (string) g_lis_BaseValue_S[27].sValue);
		if ( ES2.Exists( (string) g_lis_BaseValue_S[28].sValue) )
			g_nRec_AdvClick			= ES2.Load<int>( (string) g_lis_BaseValue_S[28].sValue);
		if ( ES2.Exists( (string) g_lis_BaseValue_S[29].sValue) )
			g_nRec_FBShare		= ES2.Load<int>( (string) g_lis_BaseValue_S[29].sValue);


		if ( ES2.Exists( (string) g_lis_BaseValue_S[85].sValue) )
			g_nFBNew	= ES2.Load<int>( (string) g_lis_BaseValue_S[85].sValue);

		// Without its own key, the current ad-click count falls back to the accumulated total; the
		// share count below works the same way.
		if ( ES2.Exists( (string) g_lis_BaseValue_S[30].sValue) )
		{
			int nTmp			= ES2.Load<int>( (string) g_lis_BaseValue_S[30].sValue);
			g_obs_Now_nAdvClick 	= nTmp;
		}
		else
		{
			g_obs_Now_nAdvClick 	= g_nRec_AdvClick;
		}
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[31].sValue) )
		{
			int nTmp			= ES2.Load<int>( (string) g_lis_BaseValue_S[31].sValue);
			g_obs_Now_nFBShare	=  nTmp;
		}
		else
		{
			g_obs_Now_nFBShare 	= g_nRec_FBShare;
		}
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[32].sValue) )
			g_nRec_rank_sel_type	= ES2.Load<int>( (string) g_lis_BaseValue_S[32].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[33].sValue) )
			g_strUDID	= ES2.Load<string>( (string) g_lis_BaseValue_S[33].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[34].sValue) )
			g_nRec_UID	= ES2.Load<int>( (string) g_lis_BaseValue_S[34].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[35].sValue) )
			g_nSysTimeDelta		= ES2.Load<long>( (string) g_lis_BaseValue_S[35].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[37].sValue) )
			g_nRec_Daily_AddCoin	= ES2.Load<int>( (string) g_lis_BaseValue_S[37].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[38].sValue) )
			g_nRec_Daily_AdvClick	= ES2.Load<int>( (string) g_lis_BaseValue_S[38].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[39].sValue) )
			g_nRec_Daily_FBShare	= ES2.Load<int>( (string) g_lis_BaseValue_S[39].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[40].sValue) )
			g_nRec_Daily_Cars		= ES2.Load<int>( (string) g_lis_BaseValue_S[40].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[41].sValue) )
			g_nRec_Daily_Scene		= ES2.Load<int>( (string) g_lis_BaseValue_S[41].sValue);


		if ( ES2.Exists( (string) g_lis_BaseValue_S[42].sValue) )
			g_nRec_Daily_Score =	ES2.Load<int>( (string) g_lis_BaseValue_S[42].sValue);
		
		if ( ES2.Exists( (string) g_lis_BaseValue_S[43].sValue) )
			g_nRec_Daily_TimeStart	=	ES2.Load<int>( (string) g_lis_BaseValue_S[43].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[44].sValue) )
			g_nRec_LastUpdateSystemTime	=	ES2.Load<int>( (string) g_lis_BaseValue_S[44].sValue);


		if ( ES2.Exists( (string) g_lis_BaseValue_S[45].sValue) )
			g_nCarSel	=	ES2.Load<int>( (string) g_lis_BaseValue_S[45].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[46].sValue) )
			g_nAntiSO	=	ES2.Load<int>( (string) g_lis_BaseValue_S[46].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[47].sValue) )
			g_nRec_Device_Warn_Level	=	ES2.Load<int>( (string) g_lis_BaseValue_S[47].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[36].sValue) )
			g_nLastTime_GetServerInit 	= ES2.Load<long>( (string) g_lis_BaseValue_S[36].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[48].sValue) )
			g_str_Version_Status 	= ES2.Load<string>( (string) g_lis_BaseValue_S[48].sValue);

		if ( ES2.Exists( (string) g_lis_BaseValue_S[31].sValue) )
		{
			int nTmp			= ES2.Load<int>( (string) g_lis_BaseValue_S[31].sValue);
			g_obs_Now_nFBShare	=  nTmp;
		}
		else
		{
			g_obs_Now_nFBShare 	= g_nRec_FBShare;
		}

		if ( ES2.Exists( (string) g_lis_BaseValue_S[58].sValue ) )
			g_l_interstitalAdv		= ES2.Load<long>( (string) g_lis_BaseValue_S[58].sValue );

		if ( ES2.Exists( (string) g_lis_BaseValue_S[59].sValue ) )
			g_l_interstitalAdvVungle		= ES2.Load<long>( (string) g_lis_BaseValue_S[59].sValue );

		if ( ES2.Exists( (string) g_lis_BaseValue_S[60].sValue ) )
			g_l_interstitalAdvChartboost		= ES2.Load<long>( (string) g_lis_BaseValue_S[60].sValue );


		if ( ES2.Exists( (string) g_lis_BaseValue_S[61].sValue ) )
			g_s_InstallVersion	= ES2.Load<string>( (string) g_lis_BaseValue_S[61].sValue );

		if ( ES2.Exists( (string) g_lis_BaseValue_S[62].sValue ) )
			g_n_BattleCount	= ES2.Load<int>( (string) g_lis_BaseValue_S[62].sValue );

		if ( ES2.Exists( (string) g_lis_BaseValue_S[63].sValue ) )
			g_n_Acc_AdvFBsCoins	= ES2.Load<int>( (string) g_lis_BaseValue_S[63].sValue );


		// Only the speed reward key clears the first-daily-reward flag; the other reward keys
		// leave it set.
		if ( ES2.Exists( (string) g_lis_BaseValue_S[64].sValue ) )
		{
			g_b_DailyRewardFirstTime = false;
			g_n_daily_reward_speed	= ES2.Load<int>( (string) g_lis_BaseValue_S[64].sValue );
		}
		if ( ES2.Exists( (string) g_lis_BaseValue_S[65].sValue ) )
			g_n_daily_reward_mine	= ES2.Load<int>( (string) g_lis_BaseValue_S[65].sValue );
		if ( ES2.Exists( (string) g_lis_BaseValue_S[66].sValue ) )
			g_n_daily_reward_gun	= ES2.Load<int>( (string) g_lis_BaseValue_S[66].sValue );
		if ( ES2.Exists( (string) g_lis_BaseValue_S[67].sValue ) )
			g_n_daily_reward_missile	= ES2.Load<int>( (string) g_lis_BaseValue_S[67].sValue );
		if ( ES2.Exists( (string) g_lis_BaseValue_S[68].sValue ) )
			g_nLastTime_DailyReward	= ES2.Load<long>( (string) g_lis_BaseValue_S[68].sValue );

		if ( ES2.Exists( (string) g_lis_BaseValue_S[84].sValue ) )
			g_n_tmp_Acc_Score_Battle_New	= ES2.Load<int>( (string) g_lis_BaseValue_S[84].sValue );

		if ( ES2.Exists( (string) g_lis_BaseValue_S[86].sValue ) )
			g_n_WordGUIStatus	= ES2.Load<int>( (string) g_lis_BaseValue_S[86].sValue );


		if ( ES2.Exists( (string) g_lis_BaseValue_S[200].sValue ) )
			g_nRec_GIFT_Total	= ES2.Load<int>( (string) g_lis_BaseValue_S[200].sValue );

		if ( ES2.Exists( (string) g_lis_BaseValue_S[201].sValue ) )
			g_nRec_GIFT_Daily	= ES2.Load<int>( (string) g_lis_BaseValue_S[201].sValue );

		if ( ES2.Exists( (string) g_lis_BaseValue_S[205].sValue ) )
			g_nRec_Daily_Score_Multi	= ES2.Load<int>( (string) g_lis_BaseValue_S[205].sValue );

		if ( ES2.Exists( (string) g_lis_BaseValue_S[206].sValue ) )
			g_nRec_Acc_Score_Multi	= ES2.Load<int>( (string) g_lis_BaseValue_S[206].sValue );



		if ( ES2.Exists( (string) g_lis_BaseValue_S[260].sValue ) )
			g_nTrackSel	= ES2.Load<int>( (string) g_lis_BaseValue_S[260].sValue );

	}
	
	/// <summary>
	/// Copies each EnB_origin back into EnB for cars, scenes and car details; only the XML loaders
	/// set the origin values.
	/// </summary>
	void Reset_EnB()
	{
		for ( int i=0 ; i<g_lis_Car.Count ; i++ )
			g_lis_Car[i].EnB = g_lis_Car[i].EnB_origin;

		for ( int i=0 ; i<g_lis_Scene.Count ; i++ )
			g_lis_Scene[i].EnB = g_lis_Scene[i].EnB_origin;

		for ( int i=0 ; i<g_lis_cardetail.Count ; i++ )
			g_lis_cardetail[i].nEnB = g_lis_cardetail[i].nEnB_origin;
	}
	
	/// <summary>
	/// Opens a store page chosen by two codes. nAdvID picks one of six listings: 0 and 3 share one,
	/// as do 1 and 4, and 2 and 5, while 6, 7 and 8 each have their own. nPlatform 0, 2 or 4 then
	/// picks the store. Any other combination opens nothing.
	/// </summary>
	public static void OpenGameURL( int nAdvID, int nPlatform )
	{
		if ( nAdvID == 0 || nAdvID == 3 )
		{
			switch( nPlatform )
			{
			case 0:
				Application.OpenURL( "https://play.google.com/store/apps/details?id=com.wellador.wwt2" );
				break;
				
			case 2:
				Application.OpenURL( "https://itunes.apple.com/us/app/war-world-tank-2/id982822729?l=zh&ls=1&mt=8" );
				break;
				
			case 4:
				Application.OpenURL( "http://www.amazon.com/gp/product/B00VOT1C7Q" );
				break;
			}
		} 
		else if ( nAdvID == 1 || nAdvID == 4  )
		{
			switch( nPlatform )
			{
			case 0:
				Application.OpenURL( "https://play.google.com/store/apps/details?id=com.wellador.armoredcar2" );
				break;
				
			case 2:
				Application.OpenURL( "https://itunes.apple.com/us/app/armored-car-2/id989685551?l=zh&ls=1&mt=8" );
				break;
				
			case 4:
				Application.OpenURL( "http://www.amazon.com/gp/product/B00WPW0IF8" );
				break;
			}
		}
		else if ( nAdvID == 2 || nAdvID == 5 )
		{
			switch( nPlatform )
			{
			case 0:
				Application.OpenURL( "https://play.google.com/store/apps/details?id=com.wellador.aircombatracing" );
				break;
				
			case 2:
				Application.OpenURL( "https://itunes.apple.com/us/app/air-combat-racing/id956500947?l=zh&ls=1&mt=8" );
				break;
				
			case 4:
				Application.OpenURL( "http://www.amazon.com/gp/product/B00ROZXY2K" );
				break;
			}
		}
		else if ( nAdvID == 6 )
		{
			switch( nPlatform )
			{
			case 0:
				Application.OpenURL( "https://play.google.com/store/apps/details?id=com.wellador.aorrdx" );
				break;
				
			case 2:
				Application.OpenURL( "https://itunes.apple.com/us/app/armored-off-road-racing-deluxe/id1039733599?l=zh&ls=1&mt=8" );
				break;
				
			case 4:
				Application.OpenURL( "http://www.amazon.com/gp/product/B015449HBE" );
				break;
			}
		}
		else if ( nAdvID == 7 )
		{
			switch( nPlatform )
			{
			case 0:
				Application.OpenURL( "https://play.google.com/store/apps/details?id=com.wellador.wwt2deluxe" );
				break;
				
			case 2:
				Application.OpenURL( "https://itunes.apple.com/us/app/war-world-tank-2-deluxe/id1031871193?l=zh&ls=1&mt=8" );
				break;
				
			case 4:
				Application.OpenURL( "http://www.amazon.com/gp/product/B0140J3OGI" );
				break;
			}
		}
		else if ( nAdvID == 8 )
		{
			switch( nPlatform )
			{
			case 0:
				Application.OpenURL( "https://play.google.com/store/apps/details?id=com.wellador.armoredcar2deluxe" );
				break;
				
			case 2:
				Application.OpenURL( "https://itunes.apple.com/us/app/armored-car-2-deluxe/id1016286231?l=zh&ls=1&mt=8" );
				break;
				
			case 4:
				Application.OpenURL( "http://www.amazon.com/gp/product/B0140I2AWI" );
				break;
			}
		}
	}
	
	
	void BaseValue_2_Game()
	{
	}
	
	/// <summary>
	/// Parses the text as an int and then formats it like the int overload; text that is not a
	/// whole number within int range makes int.Parse throw.
	/// </summary>
	public static string 	Shorten_number( string sValue )
	{
		int nValue = int.Parse( sValue );
		if ( nValue > 1000000000000l )
		{
			float fD = nValue / 1000000000.0f;
			return fD.ToString("F0") + "b";
		}
		else if ( nValue > 1000000000 )
		{
			float fD = nValue / 1000000.0f;
			return fD.ToString("F0") + "m";
		}
		else if ( nValue > 1000000 )
		{
			float fD = nValue / 1000.0f;
			return fD.ToString("F0") + "k";
		}
		return nValue.ToString();
	}

	/// <summary>
	/// Values above one billion are shown in millions with an 'm', values above one million in
	/// thousands with a 'k', and anything smaller as is. Example: 2,500,000 becomes 2500 after F0
	/// rounding, giving '2500k'; 1,000,000 itself is not above the limit and stays '1000000'.
	/// </summary>
	public static string 	Shorten_number( int nValue )
	{
		if ( nValue > 1000000000000l )
		{
			float fD = nValue / 1000000000.0f;
			return fD.ToString("F0") + "b";
		}
		else if ( nValue > 1000000000 )
		{
			float fD = nValue / 1000000.0f;
			return fD.ToString("F0") + "m";
		}
		else if ( nValue > 1000000 )
		{
			float fD = nValue / 1000.0f;
			return fD.ToString("F0") + "k";
		}
		return nValue.ToString();
	}
	
	/// <summary>
	/// Per-scene progress kept alongside g_lis_Scene; nID is the list index, and it is what key
	/// 1000 records carry.
	/// </summary>
	public class clsSceneData
	{
		public int		nID;
		public int		nRaceType;	//	1: normal  2: Only fast cars  3: Truck
		public int		nSceneID;	//	scene select 4
		
		public int		nRank;		//	total 7
		public int		nLock;		//	lock  : 0: unlock  1: locked
		public int		nTrial;		//	trial : 0: unlock  1: can trial
		public int		nScore2;
		public int		nScore3;
	}
	
	/// <summary>
	/// Per-car state: catalog stats copied in Start, unlock state, and three sets of part levels.
	/// The nL_ and nB_ levels are saved, and the nSel_ levels are rebuilt from nL_ on load. Of the
	/// weapon fields only the nWD_L_ ones are saved; this class only zeroes the nWD_Sel_ ones, in
	/// DataReset.
	/// </summary>
	public class clsCarData
	{
		public int		nID;
		public int		nSpeed;
		public int		nAcc;
		public int		nControl;
		public int		nPrice;
		
		public int		nLock;
		public int		nTrial;
		
		public int		nColor;
		
		public int		nL_Engine;	//	stock, upgrade1, upgrade2, upgrade3
		public int		nL_Turbo;	//	stock, upgrade1, upgrade2
		public int		nL_Gears;	//	stock, upgrade1, upgrade2
		public int		nL_Wheels;	//	stock, upgrade1, upgrade2
		public int		nL_Brake;	//	stock, upgrade1, upgrade2
		public int		nL_Susp;	//	stock, upgrade1, upgrade2

		public int		nB_Engine;	//	stock, upgrade1, upgrade2, upgrade3
		public int		nB_Turbo;	//	stock, upgrade1, upgrade2
		public int		nB_Gears;	//	stock, upgrade1, upgrade2
		public int		nB_Wheels;	//	stock, upgrade1, upgrade2
		public int		nB_Brake;	//	stock, upgrade1, upgrade2
		public int		nB_Susp;	//	stock, upgrade1, upgrade2

		public int		nSel_Engine;	//	stock, upgrade1, upgrade2, upgrade3
		public int		nSel_Turbo;	//	stock, upgrade1, upgrade2
		public int		nSel_Gears;	//	stock, upgrade1, upgrade2
		public int		nSel_Wheels;	//	stock, upgrade1, upgrade2
		public int		nSel_Brake;	//	stock, upgrade1, upgrade2
		public int		nSel_Susp;	//	stock, upgrade1, upgrade2

		public int		nWD_L_Launcher;
		public int		nWD_L_Rocket_SRKM_Ground;
		public int		nWD_L_Rocket_SRKM_Sky;
		public int		nWD_L_Rocket_LRKM_Ground;
		public int		nWD_L_Rocket_LRKM_Sky;
		public int		nWD_L_Rocket_AntiM_Ground;
		public int		nWD_L_Rocket_AntiM_Sky;
		public int		nWD_L_Gun;
		public int		nWD_L_Mine;
		
		public int		nWD_Sel_Launcher;
		public int		nWD_Sel_Rocket_SRKM_Ground;
		public int		nWD_Sel_Rocket_SRKM_Sky;
		public int		nWD_Sel_Rocket_LRKM_Ground;
		public int		nWD_Sel_Rocket_LRKM_Sky;
		public int		nWD_Sel_Rocket_AntiM_Ground;
		public int		nWD_Sel_Rocket_AntiM_Sky;
		public int		nWD_Sel_Gun;
		public int		nWD_Sel_Mine;
	}
	
	
	// Int type base value.
	public class clsBaseIntValue
	{
		public ObscuredInt	nValue;
	}
	// String type base value.
	public class clsBaseStringValue
	{
		public ObscuredString		sValue;
	}
	
	/// <summary>
	/// One catalog entry from the car XML; EnB_origin keeps the loaded EnB so Reset_EnB can restore
	/// it.
	/// </summary>
	public class clsCars
	{
		public int 	CarID;
		
		public ObscuredInt Price;
		public int nColor;
		public string 	strColor_P;
		
		public ObscuredInt 	Speed;
		public int 	Acc;
		public int EnB;
		public int EnB_origin;
		public int 	Control;
		public float fHeadPoint;
		public string 	PreFabName;
		
		public string 	nam_eng;
		public string 	nam_big5;
		public string 	nam_gb;
		public ObscuredString	PriceT0;
		public ObscuredString	PriceT1;
		public ObscuredString	Price_IOS;
		public ObscuredString	Price_PLAY;
		
		public int 	nArmor;
	}
	
	/// <summary>
	/// Filled by XML_LOAD_Car_T2 at startup; Start creates it before any loader clears it.
	/// </summary>
	public static List<clsCars> g_lis_Car;
	
	/// <summary>
	/// Flattens the car table into one '#'-joined string of 17 fields per car, without EnB, and
	/// saves it under GBase_0 tag ALL in the layout CAR_ES2_LOAD reads. Car 0 is written first
	/// without a leading '#', so the table must not be empty, and no text field may contain '#'.
	/// </summary>
	void 	CAR_XML_2_ES2()
	{
		string str_Write	=	g_lis_Car[0].CarID        + "#"
							+	g_lis_Car[0].Price        + "#"
							+	g_lis_Car[0].nColor        + "#"
							+	g_lis_Car[0].strColor_P        + "#"
							+	g_lis_Car[0].Speed        + "#"
							+	g_lis_Car[0].Acc          + "#"
							+	g_lis_Car[0].Control      + "#"
							+	g_lis_Car[0].fHeadPoint   + "#"
							+	g_lis_Car[0].PreFabName   + "#"
							+	g_lis_Car[0].nam_eng      + "#"
							+	g_lis_Car[0].nam_big5     + "#"
							+	g_lis_Car[0].nam_gb       + "#"
							+	g_lis_Car[0].PriceT0      + "#"
							+	g_lis_Car[0].PriceT1      + "#"
							+	g_lis_Car[0].Price_IOS    + "#"
							+	g_lis_Car[0].Price_PLAY  + "#"
							+	g_lis_Car[0].nArmor;
		
		for ( int i=1 ; i<g_lis_Car.Count ; i++ )
		{
			str_Write	+=	"#" 
							+	g_lis_Car[i].CarID        + "#"
							+	g_lis_Car[i].Price        + "#"
							+	g_lis_Car[i].nColor        + "#"
							+	g_lis_Car[i].strColor_P        + "#"
							+	g_lis_Car[i].Speed        + "#"
							+	g_lis_Car[i].Acc          + "#"
							+	g_lis_Car[i].Control      + "#"
							+	g_lis_Car[i].fHeadPoint   + "#"
							+	g_lis_Car[i].PreFabName   + "#"
							+	g_lis_Car[i].nam_eng      + "#"
							+	g_lis_Car[i].nam_big5     + "#"
							+	g_lis_Car[i].nam_gb       + "#"
							+	g_lis_Car[i].PriceT0      + "#"
							+	g_lis_Car[i].PriceT1      + "#"
							+	g_lis_Car[i].Price_IOS    + "#"
							+	g_lis_Car[i].Price_PLAY  + "#"
							+	g_lis_Car[i].nArmor;
		}
		print(str_Write);
		ES2.Save( str_Write, "GBase_0.bytes?tag=ALL");
		
	}
	
	/// <summary>
	/// Rebuilds g_lis_Car from the resources copy of that string, reading each car from 17
	/// consecutive fields that start at 17 times its index, and loads at most 9 cars.
	/// </summary>
	void CAR_ES2_LOAD()
	{
		g_lis_Car.Clear();
				
		string strIn = ES2.Load<string>( "GBase_0.bytes?tag=ALL&savelocation=resources");
		
		string[] lis_Field = strIn.Split( '#' );
		int nTotal = lis_Field.Length / 16;
		if ( nTotal > 9 )
			nTotal = 9;
		print("total  " + nTotal);
		
		for ( int i=0 ; i<nTotal ; i++ )
		{
			clsCars tmp = new clsCars();
			
			// Example: car 1 starts at field 17, so its price is field 18 and its armor is field
			// 33.
			tmp.CarID       	=	int.Parse( lis_Field[0 + 17*i] );
			tmp.Price       	=	int.Parse( lis_Field[1 + 17*i] );
			tmp.nColor       	=	int.Parse( lis_Field[2 + 17*i] );
			tmp.strColor_P       	=		   lis_Field[3 + 17*i];
			tmp.Speed       	=	int.Parse( lis_Field[4 + 17*i] );
			tmp.Acc         	=	int.Parse( lis_Field[5 + 17*i] );
			tmp.Control     	=	int.Parse( lis_Field[6 + 17*i] );
			tmp.fHeadPoint  	=	float.Parse(   lis_Field[7 + 17*i] );
			tmp.PreFabName  	=	lis_Field[8 + 17*i];
			tmp.nam_eng     	=	lis_Field[9 + 17*i];
			tmp.nam_big5    	=	lis_Field[10 + 17*i];
			tmp.nam_gb      	=	lis_Field[11 + 17*i];
			tmp.PriceT0     	=	lis_Field[12 + 17*i];
			tmp.PriceT1     	=	lis_Field[13 + 17*i];
			tmp.Price_IOS     	=	lis_Field[14 + 17*i];
			tmp.Price_PLAY     	=	lis_Field[15 + 17*i];
			tmp.nArmor      	=	int.Parse( lis_Field[16 + 17*i] );
			
			g_lis_Car.Add(tmp);
		}
	}
	
	/// <summary>
	/// Item catalog entry, filled from the tlb_items XML or the GBase_1 string.
	/// </summary>
	public class clsItem
	{
		public int ItemID;
		public string Name;
		public ObscuredInt Price;
		public int Quantity;
	}
	public static List<clsItem> g_lis_Item;

	/// <summary>
	/// Reads each RECORD of the tlb_cars XML into a clsCars and copies EnB into EnB_origin; the
	/// record ID is read and dropped, and the list order follows the file.
	/// </summary>
	void XML_LOAD_Car_T2()
	{
		g_lis_Car.Clear();
		
		TextAsset ta		=	(TextAsset) Resources.Load("xml/tlb_cars");
		string strFA = ta.ToString();
		XMLInStream fa = new XMLInStream(strFA);
		
		fa.List("RECORD", delegate(XMLInStream entryStream) 
				{
			int PKID, CarID, Price, Speed, Acc, EnB, Control, Armor, n_Color;
			string	nam_eng,nam_big5, nam_gb;
			
			float HeadPoint;
			string PreFabName;
			string strColor_P;
			string PriceT0, PriceT1, Price_IOS, Price_PLAY;


			entryStream
				.Content("ID",			out PKID)
				.Content("NAME_ENG",	out nam_eng)
					.Content("NAME_BIG5",	out nam_big5)
					.Content("NAME_GB",		out nam_gb)
					.Content("CarID",		out CarID)
					.Content("Price",		out Price)
					.Content("Color",	out n_Color)
					.Content("Color_P",		out strColor_P)
					.Content("Speed",		out Speed)
					.Content("Acc",			out Acc)
					.Content("EnB",			out EnB)
					.Content("Control",		out Control)
					.Content("HeadPoint",	out HeadPoint)
					.Content("PreFabName",	out PreFabName)
					.Content("PriceT0",		out PriceT0)
					.Content("PriceT1",		out PriceT1)
					.Content("Price_IOS",	out Price_IOS)
					.Content("Price_PLAY",	out Price_PLAY)
					.Content("Armor",		out Armor);

			clsCars tmp = new clsCars();
			tmp.CarID 		= CarID;
			tmp.nam_eng		= nam_eng;
			tmp.nam_big5	= nam_big5;
			tmp.nam_gb		= nam_gb;
			
			tmp.Price 		= Price;
			tmp.Speed 		= Speed;
			tmp.Acc 		= Acc;
			tmp.EnB 		= EnB;
			tmp.EnB_origin 	= EnB;
			tmp.Control 	= Control;
			tmp.fHeadPoint 	= HeadPoint;
			tmp.PreFabName 	= PreFabName;
			
			tmp.nColor 		= n_Color;
			tmp.strColor_P 	= strColor_P;
			
			tmp.PriceT0 	= PriceT0;
			tmp.PriceT1 	= PriceT1;
			tmp.Price_IOS	= Price_IOS;
			tmp.Price_PLAY	= Price_PLAY;
			tmp.nArmor 		= Armor;
			
			g_lis_Car.Add(tmp);
		});
	}

	
	/// <summary>
	/// Each item takes 4 fields, and nTotal is the field count divided by 4: 8 fields give 2 items,
	/// and leftover fields are ignored.
	/// </summary>
	void ITEM_ES2_LOAD()
	{
		g_lis_Item.Clear();
		
		string strIn = ES2.Load<string>( "GBase_1.bytes?tag=ALL&savelocation=resources");
		
		string[] lis_Field = strIn.Split( '#' );
		int nTotal = lis_Field.Length / 4;
		print("total item " + nTotal);
		
		for ( int i=0 ; i<nTotal ; i++ )
		{
			clsItem tmp = new clsItem();
			
			tmp.ItemID       	=	int.Parse( lis_Field[0 + 4*i] );
			tmp.Name         	=	lis_Field[1 + 4*i];
			tmp.Price       	=	int.Parse( lis_Field[2 + 4*i] );
			tmp.Quantity      	=	int.Parse( lis_Field[3 + 4*i] );
			
			g_lis_Item.Add(tmp);
		}
	}
	
	/// <summary>
	/// Writes the same 4-field layout, item 0 first without a leading '#', so the item list must
	/// not be empty.
	/// </summary>
	void ITEM_XML_2_ES2()
	{
		string str_Write	=	g_lis_Item[0].ItemID        + "#"
							+	g_lis_Item[0].Name        + "#"
							+	g_lis_Item[0].Price        + "#"
							+	g_lis_Item[0].Quantity;
		
		for ( int i=1 ; i<g_lis_Item.Count ; i++ )
		{
			str_Write	+=	"#" 
							+	g_lis_Item[i].ItemID        + "#"
							+	g_lis_Item[i].Name        + "#"
							+	g_lis_Item[i].Price        + "#"
							+	g_lis_Item[i].Quantity;
		}
		print(str_Write);
		ES2.Save( str_Write, "GBase_1.bytes?tag=ALL");
		
	}
	
	/// <summary>
	/// Reads each RECORD of the tlb_items XML in file order; the record ID is read and dropped.
	/// </summary>
	void XML_LOAD_Item_T2()
	{
		g_lis_Item.Clear();
		
		TextAsset ta		=	(TextAsset) Resources.Load("xml/tlb_items");
		string strFA = ta.ToString();
		XMLInStream fa = new XMLInStream(strFA);
		
		fa.List("RECORD", delegate(XMLInStream entryStream) 
		{
			int PKID, ItemID, Price, Quantity;
			string Name;
			
			entryStream	.Content("ID",		out PKID)
						.Content("ItemID",	out ItemID)
						.Content("Name",	out Name)
						.Content("Price",	out Price)
						.Content("Quantity",out Quantity);
	
			
			clsItem tmp = new clsItem();
			tmp.ItemID 		= ItemID;
			tmp.Name 		= Name;
			tmp.Price 		= Price;
			tmp.Quantity 	= Quantity;
			
			g_lis_Item.Add(tmp);
		});
	}

	
	/// <summary>
	/// Scene catalog entry. The XML loader fills every field except PosMapSizeW, PosMapSizeH,
	/// strMapView and Laps. The ES2 layout carries 14 fields and leaves out EnB, strLoadScene and
	/// sWorldMView.
	/// </summary>
	public class clsScene
	{
		public int SceneID;
		public ObscuredInt Price;
		public string NPC_Car;
		public int EnB;
		public int EnB_origin;
		public string Car_LineID;
		public string PrizeType0;
		public string PrizeType1;
		public string PrizeType2;
		public string PosMapName;
		public float PosMapSize;
		public int AntiSODir;	// 0: none  1: Rot.Y   2: Rot.X
		public ObscuredString	PriceT0;
		public ObscuredString	PriceT1;
		public ObscuredString	Price_IOS;
		public ObscuredString	Price_PLAY;
		public float PosMapSizeW;
		public float PosMapSizeH;
		public string strMapView;
		public string strLoadScene;
		public int Laps;
		public string sWorldMView;
	};
	
	public static List<clsScene> g_lis_Scene;
	
	/// <summary>
	/// Flattens the scene table into 14 '#'-joined fields per scene under GBase_2 tag ALL; the
	/// table must not be empty, and no text field may contain '#'.
	/// </summary>
	void 	SCENE_XML_2_ES2()
	{
		string str_Write	=	g_lis_Scene[0].SceneID        + "#"
							+	g_lis_Scene[0].Price        + "#"
							+	g_lis_Scene[0].NPC_Car        + "#"
							+	g_lis_Scene[0].Car_LineID        + "#"
							+	g_lis_Scene[0].PrizeType0        + "#"
							+	g_lis_Scene[0].PrizeType1        + "#"
							+	g_lis_Scene[0].PrizeType2        + "#"
							+	g_lis_Scene[0].PosMapName        + "#"
							+	g_lis_Scene[0].PosMapSize   + "#"
							+	g_lis_Scene[0].AntiSODir        + "#"
							+	g_lis_Scene[0].PriceT0        + "#"
							+	g_lis_Scene[0].PriceT1        + "#"
							+	g_lis_Scene[0].Price_IOS        + "#"
							+	g_lis_Scene[0].Price_PLAY; 
		for ( int i=1 ; i<g_lis_Scene.Count ; i++ )
		{
			str_Write	+=	"#" 
							+	g_lis_Scene[i].SceneID        + "#"
							+	g_lis_Scene[i].Price        + "#"
							+	g_lis_Scene[i].NPC_Car        + "#"
							+	g_lis_Scene[i].Car_LineID        + "#"
							+	g_lis_Scene[i].PrizeType0        + "#"
							+	g_lis_Scene[i].PrizeType1        + "#"
							+	g_lis_Scene[i].PrizeType2        + "#"
							+	g_lis_Scene[i].PosMapName        + "#"
							+	g_lis_Scene[i].PosMapSize        + "#"
							+	g_lis_Scene[i].AntiSODir        + "#"
							+	g_lis_Scene[i].PriceT0        + "#"
							+	g_lis_Scene[i].PriceT1        + "#"
							+	g_lis_Scene[i].Price_IOS        + "#"
							+	g_lis_Scene[i].Price_PLAY; 
		}
		print(str_Write);
		ES2.Save( str_Write, "GBase_2.bytes?tag=ALL");

	}
	
	/// <summary>
	/// Reads scenes back 14 fields at a time from the resources copy, at most 9 of them.
	/// </summary>
	void SCENE_ES2_LOAD()
	{
		g_lis_Scene.Clear();
		
		string strIn = ES2.Load<string>( "GBase_2.bytes?tag=ALL&savelocation=resources");
		
		string[] lis_Field = strIn.Split( '#' );
		int nTotal = lis_Field.Length / 14;
		if ( nTotal > 9 )
			nTotal = 9;
		print("total scene " + nTotal);
		
		for ( int i=0 ; i<nTotal ; i++ )
		{
			clsScene tmp = new clsScene();
			
			tmp.SceneID       	=	int.Parse( lis_Field[0 + 14*i] );
			tmp.Price       	=	int.Parse( lis_Field[1 + 14*i] );
			tmp.NPC_Car       	=		   lis_Field[2 + 14*i];
			tmp.Car_LineID      =	     lis_Field[3 + 14*i];
			tmp.PrizeType0      =		   lis_Field[4 + 14*i];
			tmp.PrizeType1      =		   lis_Field[5 + 14*i];
			tmp.PrizeType2      =		   lis_Field[6 + 14*i];
			tmp.PosMapName      =		   lis_Field[7 + 14*i];
			tmp.PosMapSize      =	float.Parse( lis_Field[8 + 14*i] );
			tmp.AntiSODir      =	int.Parse( lis_Field[9 + 14*i] );
			tmp.PriceT0     	=	lis_Field[10 + 14*i];
			tmp.PriceT1     	=	lis_Field[11 + 14*i];
			tmp.Price_IOS     	=	lis_Field[12 + 14*i];
			tmp.Price_PLAY     	=	lis_Field[13 + 14*i];

			
			g_lis_Scene.Add(tmp);
		}
	}

	/// <summary>
	/// Reads each RECORD of the tlb_scenes XML, copying EnB into EnB_origin and keeping the
	/// load-scene and world-view names that the ES2 layout lacks.
	/// </summary>
	void XML_LOAD_Scene_T2()
	{
		g_lis_Scene.Clear();
		
		TextAsset ta		=	(TextAsset) Resources.Load("xml/tlb_scenes");
		string strFA = ta.ToString();
		XMLInStream fa = new XMLInStream(strFA);
		
		fa.List("RECORD", delegate(XMLInStream entryStream) 
				{
			int PKID, SceneID, Price, EnB;
			string NPC_Car;
			string Car_LineID, PrizeType0, PrizeType1, PrizeType2, PosMapName;
			float PosMapSize;
			int AntiSODir;	// 0: none  1: Rot.Y   2: Rot.X
			string PriceT0;
			string PriceT1;
			string Price_IOS;
			string Price_PLAY;
			string strLoadScene;
			string WorldMView;

			entryStream
				.Content("ID",			out PKID)
				.Content("SceneID",		out SceneID)
					.Content("Price",		out Price)
					.Content("EnB",			out EnB)
					.Content("NPC_Car",		out NPC_Car)
					.Content("Car_LineID",	out Car_LineID)
					.Content("PrizeType0",	out PrizeType0)
					.Content("PrizeType1",	out PrizeType1)
					.Content("PrizeType2",	out PrizeType2)
					.Content("PosMapName",	out PosMapName)
					.Content("PosMapSize",	out PosMapSize)
					.Content("AntiSODir",	out AntiSODir)
					.Content("PriceT0",		out PriceT0)
					.Content("PriceT1",		out PriceT1)
					.Content("Price_IOS",	out Price_IOS)
					.Content("Price_PLAY",	out Price_PLAY)
					.Content("LoadScene",	out strLoadScene)
					.Content("WorldMView",	out WorldMView);


			clsScene tmp = new clsScene();
			tmp.SceneID 		= SceneID;
			tmp.Price 			= Price;
			tmp.EnB 			= EnB;
			tmp.EnB_origin 		= EnB;
			
			tmp.NPC_Car 		= NPC_Car;
			tmp.Car_LineID 		= Car_LineID;
			tmp.PrizeType0 		= PrizeType0;
			tmp.PrizeType1 		= PrizeType1;
			tmp.PrizeType2 		= PrizeType2;
			tmp.PosMapName 		= PosMapName;
			tmp.PosMapSize 		= PosMapSize;
			tmp.AntiSODir		= AntiSODir;
			tmp.PriceT0 	= PriceT0;
			tmp.PriceT1 	= PriceT1;
			tmp.Price_IOS	= Price_IOS;
			tmp.Price_PLAY	= Price_PLAY;
									
			tmp.strLoadScene	= strLoadScene;
			tmp.sWorldMView		= WorldMView;
			
			g_lis_Scene.Add(tmp);
			});
	}

	/// <summary>
	/// Rebuilds the part list 5 fields per entry from GBase_3; EnB is not in this layout, so both
	/// nEnB and nEnB_origin stay at their defaults.
	/// </summary>
	void CarDetail_ES2_LOAD()
	{
		g_lis_cardetail.Clear();
		
		string strIn = ES2.Load<string>( "GBase_3.bytes?tag=ALL&savelocation=resources");
		
		string[] lis_Field = strIn.Split( '#' );
		int nTotal = lis_Field.Length / 5;
		print("total CarDetail " + nTotal);
		
		for ( int i=0 ; i<nTotal ; i++ )
		{
			clsCarDetail tmp = new clsCarDetail();
			
			tmp.nT			=	int.Parse( lis_Field[0 + 5*i] );
			tmp.strType     =	    lis_Field[1 + 5*i];
			tmp.nLv       	=	int.Parse( lis_Field[2 + 5*i] );
			tmp.nP       	=	int.Parse( lis_Field[3 + 5*i] );
			tmp.strContent  =	    lis_Field[4 + 5*i];
			
			g_lis_cardetail.Add(tmp);
		}
	}
	
	/// <summary>
	/// Writes the same 5-field layout, entry 0 first, so the part list must not be empty.
	/// </summary>
	void CarDetail_XML_2_ES2()
	{
		string str_Write	=	g_lis_cardetail[0].nT        + "#"
							+	(string)g_lis_cardetail[0].strType        + "#"
							+	g_lis_cardetail[0].nLv        + "#"
							+	g_lis_cardetail[0].nP        + "#"
							+	(string)g_lis_cardetail[0].strContent; 
		for ( int i=1 ; i<g_lis_cardetail.Count ; i++ )
		{
			str_Write	+=	"#" 
							+	g_lis_cardetail[i].nT        + "#"
							+	(string)g_lis_cardetail[i].strType        + "#"
							+	g_lis_cardetail[i].nLv        + "#"
							+	g_lis_cardetail[i].nP        + "#"
							+	(string)g_lis_cardetail[i].strContent; 
		}
		print(str_Write);
		ES2.Save( str_Write, "GBase_3.bytes?tag=ALL");
		
	}
	
	/// <summary>
	/// Rebuilds both base-value lists from the resources copy of GameBase.bytes: TBV as
	/// '#'-separated integers and TBT as '#'-separated strings. A list index equals its position in
	/// the string, which is what the fixed indices elsewhere rely on. An empty TBV segment, such as
	/// one after a trailing '#', makes int.Parse throw.
	/// </summary>
	void ES2_BaseValue_Load()		//	load from GameBase.bytes
	{
		g_lis_BaseValue_I.Clear();
		g_lis_BaseValue_S.Clear();
		
		string strIn;
		
		int i;
		
		strIn = ES2.Load<string>( "GameBase.bytes?tag=TBV&savelocation=resources");
		string[] lis_Field = strIn.Split( '#' );
		
		for ( i=0 ; i<lis_Field.Length ; i++ )
		{
			clsBaseIntValue tmp = new clsBaseIntValue();
			
			tmp.nValue	=	int.Parse(lis_Field[i]);
			g_lis_BaseValue_I.Add(tmp);
		}
		
		strIn = ES2.Load<string>( "GameBase.bytes?tag=TBT&savelocation=resources");
		string[] lis_FieldS = strIn.Split( '#' );
		
		for ( i=0 ; i<lis_FieldS.Length ; i++ )
		{
			clsBaseStringValue tmp = new clsBaseStringValue();
			
			tmp.sValue	=	lis_FieldS[i];
			g_lis_BaseValue_S.Add(tmp);
		}

	}
	
	/// <summary>
	/// Part catalog entry; nT groups entries by part type.
	/// </summary>
	public class	clsCarDetail
	{
		public ObscuredString	strType;
		public ObscuredInt		nLv;
		public ObscuredInt 		nP;
		public ObscuredInt 		nT;
		public ObscuredInt 		nEnB;
		public ObscuredInt 		nEnB_origin;
		public ObscuredString	strContent;
	}
	
	public static List<clsCarDetail> g_lis_cardetail;
	
	/// <summary>
	/// Counts entries whose nT equals _Type: three DETAIL rows with nT 2 give 3, and a type with no
	/// rows gives 0.
	/// </summary>
	public static int Get_Max_CarDetail_Parts( int _Type )
	{
		int nTmp = 0;
		for ( int i=0 ; i<g_lis_cardetail.Count ; i++ )
		{
			if ( g_lis_cardetail[i].nT == _Type )
				nTmp ++;
		}
		
		return nTmp;
	}
	
	/// <summary>
	/// Reads DETAIL elements by attribute, unlike the record loaders, which read child content.
	/// </summary>
	void XML_LOAD_Car_Detail()
	{
		g_lis_cardetail.Clear();
		
		TextAsset ta		=	(TextAsset) Resources.Load("xml/car_detail");
		string strFA = ta.ToString();
		XMLInStream fa = new XMLInStream(strFA);
		
		fa.List("DETAIL", delegate(XMLInStream entryStream) 
		{
			string strType;
			int nLv, nP, nT, nEnB;
			string strContent;
			
			entryStream
					.Attribute("TYPE",			out strType)
					.Attribute("LV",			out nLv)
					.Attribute("nT",			out nT)
					.Attribute("EnB",			out nEnB)
					.Attribute("PRICE",			out nP)
					.Attribute("CONTENT",		out strContent);
			
			clsCarDetail tmp = new clsCarDetail();
			tmp.strType 	= strType;
			tmp.nLv 		= nLv;
			tmp.nP 			= nP;
			tmp.nT 			= nT;
			
			tmp.nEnB 		= nEnB;
			tmp.nEnB_origin	= nEnB;
			tmp.strContent 	= strContent;
			
			g_lis_cardetail.Add(tmp);
		});
	}
	
	
	/// <summary>
	/// Weapon catalog entry keyed by the triple nT0, nT1, nT2; the lookups below return data from
	/// the first entry that matches the triple.
	/// </summary>
	public class	clsWeaponDetail
	{
		public ObscuredInt		nT0;
		public ObscuredInt		nT1;
		public ObscuredInt		nT2;
		public ObscuredInt		nP;
		public ObscuredString	strModel;
		public ObscuredString	strContent;
	}
	
	public static List<clsWeaponDetail> g_lis_WeaponDetail;
	
	/// <summary>
	/// Weapon parts bought per car, stored under the ES2 key named by string base value 251.
	/// </summary>
	public static List<clsWeaponDetail_Buy> g_lis_WeaponDetail_Buy;
	
	/// <summary>
	/// Reads DETAIL attributes from the weapon_detail XML in file order.
	/// </summary>
	void XML_LOAD_Weapon_Detail()
	{
		g_lis_WeaponDetail.Clear();
		
		TextAsset ta		=	(TextAsset) Resources.Load("xml/weapon_detail");
		string strFA = ta.ToString();
		XMLInStream fa = new XMLInStream(strFA);
		
		fa.List("DETAIL", delegate(XMLInStream entryStream) 
		{
			int nT0, nT1, nT2, nP;
			string strContent, strModel;
			
			entryStream
				.Attribute("nT0",			out nT0)
					.Attribute("nT1",			out nT1)
						.Attribute("nT2",			out nT2)
						.Attribute("PRICE",			out nP)
						.Attribute("MODEL",			out strModel)
						.Attribute("CONTENT",		out strContent);
			
			clsWeaponDetail tmp = new clsWeaponDetail();
			tmp.nT0 		= nT0;
			tmp.nT1 		= nT1;
			tmp.nT2 		= nT2;
			tmp.nP 			= nP;
			tmp.strModel 	= strModel;
			
			tmp.strContent 	= strContent;
			
			g_lis_WeaponDetail.Add(tmp);
		});
	}
	
	
	/// <summary>
	/// Counts entries that match nT0 and nT1 with any nT2; for example, entries (1,0,0) and (1,0,1)
	/// give 2 for _T0 = 1 and _T1 = 0.
	/// </summary>
	public static int Get_WeaponDetail_Item_Size( int _T0, int _T1 )
	{
		int nCount  =   0;
		
		for ( int i=0 ; i<g_lis_WeaponDetail.Count ; i++ )
		{
			if ( g_lis_WeaponDetail[i].nT0 == _T0 &&
			    g_lis_WeaponDetail[i].nT1 == _T1 )
			{
				nCount ++;
			}
		}
		
		return nCount;
	}
	
	/// <summary>
	/// Linear search that returns 'none' when no entry matches the triple.
	/// </summary>
	public static string Get_WeaponDetail_Model( int _T0, int _T1, int _T2 )
	{
		for ( int i=0 ; i<g_lis_WeaponDetail.Count ; i++ )
		{
			if ( g_lis_WeaponDetail[i].nT0 == _T0 &&
			    g_lis_WeaponDetail[i].nT1 == _T1  &&
			    g_lis_WeaponDetail[i].nT2 == _T2 )
			{
				return g_lis_WeaponDetail[i].strModel;
			}
		}
		
		return "none";
	}
	
	/// <summary>
	/// Same search as the model lookup, returning the content text or 'none'.
	/// </summary>
	public static string Get_WeaponDetail_Content( int _T0, int _T1, int _T2 )
	{
		for ( int i=0 ; i<g_lis_WeaponDetail.Count ; i++ )
		{
			if ( g_lis_WeaponDetail[i].nT0 == _T0 &&
			    g_lis_WeaponDetail[i].nT1 == _T1  &&
			    g_lis_WeaponDetail[i].nT2 == _T2 )
			{
				return g_lis_WeaponDetail[i].strContent;
			}
		}
		
		return "none";
	}
	
	/// <summary>
	/// One bought weapon part: the car it belongs to plus the catalog triple.
	/// </summary>
	public class clsWeaponDetail_Buy
	{
		public ObscuredInt	nCarID;
		public ObscuredInt	nT0;
		public ObscuredInt	nT1;
		public ObscuredInt	nT2;
	}
	
	/// <summary>
	/// Appends in memory without saving and without checking for an existing match; the loader uses
	/// it so that loading does not rewrite the save. The parameters shift by one: _T0 is the car,
	/// and _T1 to _T3 become nT0 to nT2.
	/// </summary>
	public static void WeaponDetail_Buy_Add( int _T0, int _T1, int _T2, int _T3 )
	{
		clsWeaponDetail_Buy tmp = new clsWeaponDetail_Buy();
		
		tmp.nCarID		=	_T0;
		tmp.nT0			=	_T1;
		tmp.nT1			=	_T2;
		tmp.nT2 		= 	_T3;

		g_lis_WeaponDetail_Buy.Add( tmp );
	}
	
	/// <summary>
	/// True when any entry matches all four values, using the same parameter mapping as the add
	/// methods.
	/// </summary>
	public static bool WeaponDetail_Buy_Check( int _T0, int _T1, int _T2, int _T3 )
	{
		for ( int i=0 ; i<g_lis_WeaponDetail_Buy.Count ; i++ )
		{
			if ( 
			 	g_lis_WeaponDetail_Buy[i].nCarID	==	_T0  &&
			 	g_lis_WeaponDetail_Buy[i].nT0	==	_T1  &&
			 	g_lis_WeaponDetail_Buy[i].nT1 ==	_T2  &&
			 	g_lis_WeaponDetail_Buy[i].nT2 == _T3
			    
			)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Price of the first matching entry, or 0 when none matches.
	/// </summary>
	public static int Get_WeaponDetail_Price( int _T0, int _T1, int _T2 )
	{
		for ( int i=0 ; i<g_lis_WeaponDetail.Count ; i++ )
		{
			if ( g_lis_WeaponDetail[i].nT0 == _T0 &&
			 	g_lis_WeaponDetail[i].nT1 == _T1  &&
			    g_lis_WeaponDetail[i].nT2 == _T2 )
			{
				return g_lis_WeaponDetail[i].nP;
			}
		}
		
		return 0;
	}
	
	
	/// <summary>
	/// Appends and then saves the whole list, so each purchase is stored at once.
	/// </summary>
	public static void WeaponDetail_Buy_In( int _T0, int _T1, int _T2, int _T3 )
	{
		clsWeaponDetail_Buy tmp = new clsWeaponDetail_Buy();
		
		tmp.nCarID	=	_T0;
		tmp.nT0		=	_T1;
		tmp.nT1		=	_T2;
		tmp.nT2 	= 	_T3;
		
		g_lis_WeaponDetail_Buy.Add( tmp );
		
		WeaponDetail_Buy_Save();
	}
	
	/// <summary>
	/// Writes every entry as car_t0_t1_t2# in list order, for example '3_1_0_2#', under the key
	/// named by string base value 251.
	/// </summary>
	public static void WeaponDetail_Buy_Save()
	{
		string str_Tmp = string.Empty;
		for ( int i=0 ; i<g_lis_WeaponDetail_Buy.Count ; i++ )
		{
			str_Tmp += "" + g_lis_WeaponDetail_Buy[i].nCarID + "_" + g_lis_WeaponDetail_Buy[i].nT0 + "_" + g_lis_WeaponDetail_Buy[i].nT1 + "_" + g_lis_WeaponDetail_Buy[i].nT2 + "#";
		}
		
		print(str_Tmp);
		ES2.Save( str_Tmp, (string)g_lis_BaseValue_S[251].sValue );
		
	}
	
	/// <summary>
	/// Without a stored value the text stays 'none', which has no '_' and adds nothing. Otherwise
	/// each '#'-separated piece that has an '_' and exactly four parts is parsed; the empty piece
	/// after the last '#' is skipped.
	/// </summary>
	void WeaponDetail_Buy_Load()
	{
		g_lis_WeaponDetail_Buy.Clear();

		string strIn = "none";

		if ( ES2.Exists( (string)g_lis_BaseValue_S[251].sValue ) == true )
			strIn = ES2.Load<string>( (string)g_lis_BaseValue_S[251].sValue );
		
		string[] lis_Field = strIn.Split( '#' );

		for ( int i=0 ; i<lis_Field.Length ; i++ )
		{
			if ( lis_Field[i].Contains("_") == true)
			{
				string strTmp;

				string[] lis_cut = lis_Field[i].Split('_');

				if ( lis_cut.Length == 4 )
				{
					strTmp	=	lis_cut[0];
					int n_0 = int.Parse(strTmp);

					strTmp	=	lis_cut[1];
					int n_1 = int.Parse(strTmp);

					strTmp	=	lis_cut[2];
					int n_2 = int.Parse(strTmp);

					strTmp	=	lis_cut[3];
					int n_3 = int.Parse(strTmp);

					// Uses Add rather than WeaponDetail_Buy_In, so loading does not save the list
					// once per entry.
					WeaponDetail_Buy_Add( n_0, n_1, n_2, n_3 );
				}
			}
		}
	}
	


	
	public static void	Owner_Data_Save()
	{

	}
	
	public static void	Owner_Data_Load()
	{
	}

}
