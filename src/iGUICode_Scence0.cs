/*
 * A partial Unity MonoBehaviour that drives the in-race HUD built from iGUI elements and mirrors
 * saved settings onto it. Update_Image_PosMap loads the scene's position-map texture, works out
 * the map's screen centre and scale, and decides which car markers are visible. In multiplayer
 * modes it marks the local seat red and other occupied seats yellow. AntiSlipOut_Update,
 * Touch_Disp_Update and image3_Click read settings from XML_DB and restyle icons, buttons and
 * images to match; image3_Click also saves the settings, and it and AntiSlipOut_Update push values
 * into g_scpt_PlayerAI. Awake publishes the component through a static instance that getInstance
 * returns.
 */
using System.Collections.Generic;
using iGUI;
using UnityEngine;
using Facebook;

public partial class iGUICode_Scence0 : MonoBehaviour
{

	public string gstr_WPHead = "T0SB";
	string g_lang_table_name = "Language_game_";
	private string g_str_niceTime = "none";
	
	/// <summary>
	/// Static, so every instance and any other class share one value without needing a reference to
	/// this component.
	/// </summary>
	public static string screenshotFilename= "ArmoredCar_HD_Screenshot.png";
	
	/// <summary>
	/// The iGUI element references below are public so Unity serializes them; HideInInspector keeps
	/// them out of the Inspector. Their numeric suffixes carry no meaning that this code relies on.
	/// </summary>
	[HideInInspector]	public iGUIButton button32;
	[HideInInspector]	public iGUIButton button31;
	[HideInInspector]	public iGUIImage image98;
	[HideInInspector]	public iGUIImage image97;
	[HideInInspector]	public iGUIImage image96;
	[HideInInspector]	public iGUIImage image95;
	[HideInInspector]	public iGUIImage image94;
	[HideInInspector]	public iGUIImage image93;
	[HideInInspector]	public iGUIImage image92;
	[HideInInspector]	public iGUIImage image91;
	[HideInInspector]	public iGUILabel label62;
	[HideInInspector]	public iGUIButton button30;
	[HideInInspector]	public iGUILabel label61;
	[HideInInspector]	public iGUIContainer container8;
	[HideInInspector]	public iGUILabel label60;
	[HideInInspector]	public iGUILabel label59;
	[HideInInspector]	public iGUILabel label58;
	[HideInInspector]	public iGUILabel label57;
	[HideInInspector]	public iGUILabel label56;
	[HideInInspector]	public iGUILabel label55;
	[HideInInspector]	public iGUIImage image90;
	[HideInInspector]	public iGUIImage image89;
	[HideInInspector]	public iGUIImage image88;
	[HideInInspector]	public iGUIImage image87;
	[HideInInspector]	public iGUIImage image86;
	[HideInInspector]	public iGUIImage image85;
	[HideInInspector]	public iGUIImage image84;
	[HideInInspector]	public iGUIImage image83;
	[HideInInspector]	public iGUIImage image82;
	[HideInInspector]	public iGUIImage image81;
	[HideInInspector]	public iGUIImage image38;
	[HideInInspector]	public iGUIImage image35;
	[HideInInspector]	public iGUILabel label54;
	[HideInInspector]	public iGUILabel label27;
	[HideInInspector]	public iGUILabel label26;
	[HideInInspector]	public iGUILabel label25;
	[HideInInspector]	public iGUILabel label53;
	[HideInInspector]	public iGUIImage image80;
	[HideInInspector]	public iGUIContainer container7;
	[HideInInspector]	public iGUIImage image79;
	[HideInInspector]	public iGUIImage image78;
	[HideInInspector]	public iGUIImage image77;
	[HideInInspector]	public iGUIImage image76;
	[HideInInspector]	public iGUIImage image75;
	[HideInInspector]	public iGUIImage image74;
	[HideInInspector]	public iGUIButton button29;
	[HideInInspector]	public iGUIButton button28;
	[HideInInspector]	public iGUIButton button27;
	[HideInInspector]	public iGUIButton button26;
	[HideInInspector]	public iGUIButton button25;
	[HideInInspector]	public iGUIButton button24;
	[HideInInspector]	public iGUIButton button23;
	[HideInInspector]	public iGUIButton button22;
	[HideInInspector]	public iGUIButton button20;
	[HideInInspector]	public iGUILabel label28;
	[HideInInspector]	public iGUIImage image65;
	[HideInInspector]	public iGUIImage image64;
	[HideInInspector]	public iGUIImage image63;
	[HideInInspector]	public iGUIImage image62;
	[HideInInspector]	public iGUIImage image61;
	[HideInInspector]	public iGUIImage image60;
	[HideInInspector]	public iGUIButton button21;
	[HideInInspector]	public iGUILabel label52;
	[HideInInspector]	public iGUILabel label51;
	[HideInInspector]	public iGUIImage image73;
	[HideInInspector]	public iGUIContainer container6;
	[HideInInspector]	public iGUILabel label50;
	[HideInInspector]	public iGUILabel label49;
	[HideInInspector]	public iGUILabel label48;
	[HideInInspector]	public iGUILabel label47;
	[HideInInspector]	public iGUILabel label46;
	[HideInInspector]	public iGUILabel label45;
	[HideInInspector]	public iGUILabel label44;
	[HideInInspector]	public iGUILabel label43;
	[HideInInspector]	public iGUILabel label42;
	[HideInInspector]	public iGUILabel label41;
	[HideInInspector]	public iGUILabel label40;
	[HideInInspector]	public iGUILabel label39;
	[HideInInspector]	public iGUIImage image72;
	[HideInInspector]	public iGUIImage image71;
	[HideInInspector]	public iGUIImage image70;
	[HideInInspector]	public iGUIImage image69;
	[HideInInspector]	public iGUIImage image68;
	[HideInInspector]	public iGUIImage image67;
	[HideInInspector]	public iGUILabel label38;
	[HideInInspector]	public iGUILabel label37;
	[HideInInspector]	public iGUILabel label36;
	[HideInInspector]	public iGUILabel label35;
	[HideInInspector]	public iGUILabel label34;
	[HideInInspector]	public iGUILabel label33;
	[HideInInspector]	public iGUILabel label32;
	[HideInInspector]	public iGUILabel label31;
	[HideInInspector]	public iGUILabel label30;
	[HideInInspector]	public iGUIImage image66;
	[HideInInspector]	public iGUIContainer container5;
	[HideInInspector]	public iGUIImage image53;
	[HideInInspector]	public iGUIImage image40;
	[HideInInspector]	public iGUIImage image39;
	[HideInInspector]	public iGUIContainer container4;
	[HideInInspector]	public iGUILabel label29;
	[HideInInspector]	public iGUIButton button19;
	[HideInInspector]	public iGUIButton button18;
	[HideInInspector]	public iGUIImage image34;
	[HideInInspector]	public iGUIButton button17;
	[HideInInspector]	public iGUILabel label24;
	[HideInInspector]	public iGUILabel label23;
	[HideInInspector]	public iGUIImage image33;
	[HideInInspector]	public iGUIImage image32;
	[HideInInspector]	public iGUIImage image30;
	[HideInInspector]	public iGUIButton button16;
	[HideInInspector]	public iGUILabel label22;
	[HideInInspector]	public iGUIImage image29;
	[HideInInspector]	public iGUIButton button15;
	[HideInInspector]	public iGUIButton button14;
	[HideInInspector]	public iGUIButton button6;
	[HideInInspector]	public iGUIButton button5;
	[HideInInspector]	public iGUIButton button4;
	[HideInInspector]	public iGUIButton button3;
	[HideInInspector]	public iGUILabel label21;
	[HideInInspector]	public iGUILabel label20;
	[HideInInspector]	public iGUILabel label19;
	[HideInInspector]	public iGUILabel label18;
	[HideInInspector]	public iGUILabel label17;
	[HideInInspector]	public iGUILabel label16;
	[HideInInspector]	public iGUIImage image59;
	[HideInInspector]	public iGUIImage image58;
	[HideInInspector]	public iGUIImage image57;
	[HideInInspector]	public iGUIImage image56;
	[HideInInspector]	public iGUIImage image55;
	[HideInInspector]	public iGUIImage image54;
	[HideInInspector]	public iGUIImage image52;
	[HideInInspector]	public iGUIImage image51;
	[HideInInspector]	public iGUIImage image50;
	[HideInInspector]	public iGUIImage image49;
	[HideInInspector]	public iGUIImage image48;
	[HideInInspector]	public iGUIImage image47;
	[HideInInspector]	public iGUIImage image46;
	[HideInInspector]	public iGUIButton button13;
	[HideInInspector]	public iGUIButton button12;
	[HideInInspector]	public iGUIButton button11;
	[HideInInspector]	public iGUIImage image45;
	[HideInInspector]	public iGUIButton button10;
	[HideInInspector]	public iGUIImage image44;
	[HideInInspector]	public iGUIImage image43;
	[HideInInspector]	public iGUIImage image42;
	[HideInInspector]	public iGUIButton button9;
	[HideInInspector]	public iGUIButton button8;
	[HideInInspector]	public iGUIProgressBar progressBar1;
	[HideInInspector]	public iGUIImage image41;
	[HideInInspector]	public iGUISwitch switch1;
	[HideInInspector]	public iGUIContainer container3;
	[HideInInspector]	public iGUIButton button7;
	[HideInInspector]	public iGUILabel label15;
	[HideInInspector]	public iGUILabel label14;
	[HideInInspector]	public iGUILabel label13;
	[HideInInspector]	public iGUIButton button2;
	[HideInInspector]	public iGUIButton button1;
    [HideInInspector]	public iGUIImage image37;
	[HideInInspector]	public iGUIImage image36;
	[HideInInspector]	public iGUILabel label12;
	[HideInInspector]	public iGUILabel label11;
	[HideInInspector]	public iGUILabel label10;
	[HideInInspector]	public iGUILabel label9;
	[HideInInspector]	public iGUILabel label8;
	[HideInInspector]	public iGUILabel label7;
	[HideInInspector]	public iGUILabel label6;
	[HideInInspector]	public iGUILabel label5;
	[HideInInspector]	public iGUIImage image31;
	[HideInInspector]	public iGUIImage image28;
	[HideInInspector]	public iGUIImage image27;
	[HideInInspector]	public iGUIImage image26;
	[HideInInspector]	public iGUIContainer container2;
	[HideInInspector]	public iGUIImage image25;
	[HideInInspector]	public iGUIImage image24;
	[HideInInspector]	public iGUIImage image23;
	[HideInInspector]	public iGUIImage image22;
	[HideInInspector]	public iGUILabel label4;
	[HideInInspector]	public iGUILabel label3;
	[HideInInspector]	public iGUILabel label2;
	[HideInInspector]	public iGUILabel label1;
	[HideInInspector]	public iGUIImage image21;
	[HideInInspector]	public iGUIImage image20;
	[HideInInspector]	public iGUIImage image19;
	[HideInInspector]	public iGUIImage image18;
	[HideInInspector]	public iGUIImage image17;
	[HideInInspector]	public iGUIImage image16;
	[HideInInspector]	public iGUIImage image15;
	[HideInInspector]	public iGUIImage image14;
	[HideInInspector]	public iGUIImage image13;
	[HideInInspector]	public iGUIImage image12;
	[HideInInspector]	public iGUIImage image11;
	[HideInInspector]	public iGUIImage image10;
	[HideInInspector]	public iGUIImage image9;
	[HideInInspector]	public iGUIImage image8;
	[HideInInspector]	public iGUIImage image7;
	[HideInInspector]	public iGUIImage image6;
	[HideInInspector]	public iGUIImage image5;
	[HideInInspector]	public iGUIImage image4;
	[HideInInspector]	public iGUIImage image3;
	[HideInInspector]	public iGUIImage image2;
	[HideInInspector]	public iGUIImage image1;
	[HideInInspector]	public iGUIContainer container1;
	[HideInInspector]	public iGUIRoot root1;
	public AudioSource bgmMusic;
	Texture2D Texx2D;

	int g_Rec_Now_nAdvClick;		//Record nAdvClick when open web page
	
	bool g_nInitPlay = true;

	/// <summary>
	/// Both control layouts in Touch_Disp_Update set this to 1.5, so it stays 1.5 whichever layout
	/// is chosen.
	/// </summary>
	float g_fEduOpt = 1.5f;
	/// <summary>
	/// Default of 100 world units; Update_Image_PosMap replaces it with the current scene's
	/// PosMapSize before computing the ratios.
	/// </summary>
	float g_fMapWidth = 100f;
	
	int g_nSel_PlatformID;
	/// <summary>
	/// Screen-space centre of image4 and its pixels per map unit, all filled by
	/// Update_Image_PosMap. For example, a 200-pixel-wide image4 over a PosMapSize of 100 gives a
	/// ratio of 2 pixels per unit.
	/// </summary>
	float g_fMap_Mid_X;
	float g_fMap_Mid_Y;
	float g_fMap_Mid_X_Ratio;
	float g_fMap_Mid_Y_Ratio;
	int g_n_CPU_CAR_Speed = -1;

	bool g_b_Hide_FB_Button = false;
	
	int g_n_FB_Fail_Post_Count = 0;
	int g_nMultiplayer_Start_CountDownCount = 0;
	
	int g_n_Facebook_Stage = 0;
	int g_n_Facebook_logon_status = 0;
	int g_n_FB_wait_login_count = 0;
	
	List<iGUILabel> g_lis_igui_lbl=new List<iGUILabel>(); 
	List<iGUIButton> g_lis_igui_btn=new List<iGUIButton>(); 

	int g_n_Show_FB_Profile_Pic = 0;


	string g_str_User_ID = "none";
	string g_str_User_Name = "none";
	string g_str_User_Profile = "none";
	
	#region "iOS ScreenShot ONLY"
		float g_f_CapturingTime = 0.0f;
		int	g_n_Start_Screen_Capture = 0;	// 0:none 1:Start Capture
	#endregion

	bool g_b_Monitor_Speed_Start = false;
	bool g_b_OpenShow_Allow = false;

	float g_f_WaitTimeShowPreview;
	int g_nWaitDot = 0;
	float g_fBattleStartCountDown;
	int g_nTg_Dist;
	int g_nTg_Award;

	string g_str_Lang = "ENG";		//store how the string to be show
	/// <summary>
	/// Set in Awake. If more than one instance wakes, this holds the last one to do so, and it is
	/// null before any Awake has run.
	/// </summary>
	static iGUICode_Scence0 instance;
		
	List<clsLang> g_lis_Lang=new List<clsLang>(); 

	/// <summary>
	/// Upper bound for the marker-hiding loop in Update_Image_PosMap. With 7, no markers are
	/// hidden. With 4, slots 4, 5 and 6 run, so image19, image20 and image21 are disabled.
	/// </summary>
	int g_nTotalCar=7;

	/// <summary>
	/// Static, so this list belongs to the type rather than to one component and is shared by every
	/// instance.
	/// </summary>
	public static List<clsGGSGUIItems> g_lis_GGSGUIItems=new List<clsGGSGUIItems>();


	GameObject[] gobjs_Car;
	int g_nPlayerMoveDir;


	int g_n_No_Restart;
	int g_n_1dollarItemType;

	int g_RT_n_Disable_Restart;
	
	int g_nScreenCapture_TimeCount;


	bool g_b_AutoRun;

	int g_nTestValue=123;
	int g_nPlayer_Rank;

	int g_nGlobalRunCount;
	
	int g_nBattleStart;
	
	int g_n_InitTotal = 6;

	int g_nPopUpMenuStage;

	string g_strPlayer_Time;
	
	bool g_bReq_Init = true;

	public static List<clsResultGUIItems> g_lis_ResultGUIItems=new List<clsResultGUIItems>();

	float g_f_FB_ShareDone_Opacity;
	
	int g_nPrev_View_Type;
	int g_nSpeedUpStage;

	int g_nFB_Share_Status;		// 0:none 1 show thanks 2,sss
	

	float g_f_Anim_Opacity;

	int g_nRunCount;
	
	float g_f_Open_FadeOutRate = 2f;

	int g_nBattleStartCountDownStage;

	float g_f_Pic_tiring_angle;
	bool g_bBrake;
	// Keyboard driving as read by Sim_Keyboard (0 or 1; steer -1, 0 or 1), for the player's car;
	// g_b_EDU_Mode true skips it.
	public int g_n_Gas;
	public int g_n_Break;
	public int g_n_Steer;
	bool g_b_EDU_Mode = false;
	bool g_bKey_Space;

	string g_strLabel4content;

	int g_nLang;

	bool g_bWin;
	/// <summary>
	/// The player's car AI. AntiSlipOut_Update and image3_Click dereference it, so it must be
	/// assigned before either runs.
	/// </summary>
	CarAI_CKIT g_scpt_PlayerAI;

	CarAI_CKIT[] g_list_scp_Player;

	/// <summary>
	/// gDat_Battle.g_s_nSceneID must be a valid index into XML_DB.g_lis_Scene. image4 must already
	/// be laid out, because its absolute rect fixes the centre and the scale.
	/// </summary>
	private void Update_Image_PosMap()
	{
		int nMapSN = gDat_Battle.g_s_nSceneID;

		// Resources.Load returns null for a missing asset, and "as Texture" turns a wrong asset
		// type into null rather than an exception, so a bad PosMapName leaves image4 with no
		// image.
		image4.image = Resources.Load("map/"+XML_DB.g_lis_Scene[nMapSN].PosMapName) as Texture;
		
		g_fMapWidth = XML_DB.g_lis_Scene[nMapSN].PosMapSize;
		Rect rect = image4.getAbsoluteRect();
		g_fMap_Mid_X = rect.x+rect.width/2;
		g_fMap_Mid_Y = rect.y+rect.height/2;
		// Both ratios divide by the same map width, so the map is treated as square in world units
		// even if image4 is not. For example, a 300x200 rect with a width of 100 gives X ratio 3
		// and Y ratio 2.
		g_fMap_Mid_X_Ratio = rect.width/g_fMapWidth;
		g_fMap_Mid_Y_Ratio = rect.height/g_fMapWidth;
		

		// Modes below g_n_Multi_Base hide the markers for slots from g_nTotalCar up to 6. Slots 0
		// and 1 have no branch here, so image15 and image16 are never hidden by this loop.
		if(XML_DB.g_GV_GameMode <XML_DB.g_n_Multi_Base)
		{
			for(int i = g_nTotalCar;i < 7;i++)
			{
				if(i == 2)
				{
					image17.setEnabled(false);
				}
				if(i == 3)
				{
					image18.setEnabled(false);
				}
				if(i == 4)
				{
					image19.setEnabled(false);
				}
				if(i == 5)
				{
					image20.setEnabled(false);
				}
				if(i == 6)
				{
					image21.setEnabled(false);
				}
			}
		}

		// For modes 15, 20 and 25, marker visibility follows room membership instead. image21 is
		// disabled first and comes back only if slot 6 is occupied.
		if(XML_DB.g_GV_GameMode ==15||XML_DB.g_GV_GameMode ==20||XML_DB.g_GV_GameMode ==25)
		{
			image21.setEnabled(false);
			for(int i = 0;i < NetCoreWork.g_lis_RoomMemeber.Count;i++ )
			{
				// A seat shows a marker only when its member has nStatus 2 and bUse set. Member
				// indices above 6 match no case and are ignored. The seat equal to
				// g_n_ChatRoomSeqID gets the red texture and layer 1; other occupied seats get
				// yellow and keep their layer.
				if(NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 && NetCoreWork.g_lis_RoomMemeber[i].bUse)
				{
					switch(i)
					{
						case 0:
							image15.setEnabled(true);
							if(i==NetCoreWork.g_n_ChatRoomSeqID)
							{
								image15.image = Resources.Load ("game2/red") as Texture;
								image15.layer = 1;
							}
							else
							{
								image15.image = Resources.Load ("game2/yellow") as Texture;
							}
							break;
						case 1:
							image16.setEnabled(true);
							if(i==NetCoreWork.g_n_ChatRoomSeqID)
							{
								image16.image = Resources.Load ("game2/red") as Texture;
								image16.layer = 1;
							}
							else
							{
								image16.image = Resources.Load ("game2/yellow") as Texture;
							}
							break;
						case 2:
							image17.setEnabled(true);
							if(i==NetCoreWork.g_n_ChatRoomSeqID)
							{
								image17.image = Resources.Load ("game2/red") as Texture;
								image17.layer = 1;
							}
							else
							{
								image17.image = Resources.Load ("game2/yellow") as Texture;
							}
							break;
						case 3:
							image18.setEnabled(true);
							if(i==NetCoreWork.g_n_ChatRoomSeqID)
							{
								image18.image = Resources.Load ("game2/red") as Texture;
								image18.layer = 1;
							}
							else
							{
								image18.image = Resources.Load ("game2/yellow") as Texture;
							}
							break;
						case 4:
							image19.setEnabled(true);
							if(i==NetCoreWork.g_n_ChatRoomSeqID)
							{
								image19.image = Resources.Load ("game2/red") as Texture;
								image19.layer = 1;
							}
							else
							{
								image19.image = Resources.Load ("game2/yellow") as Texture;
							}
							break;
						case 5:
							image20.setEnabled(true);
							if(i==NetCoreWork.g_n_ChatRoomSeqID)
							{
								image20.image = Resources.Load ("game2/red") as Texture;
								image20.layer = 1;
							}
							else
							{
								image20.image = Resources.Load ("game2/yellow") as Texture;
							}
							break;
						case 6:
							image21.setEnabled(true);
							if(i==NetCoreWork.g_n_ChatRoomSeqID)
							{
								image21.image = Resources.Load ("game2/red") as Texture;
								image21.layer = 1;
							}
							else
							{
								image21.image = Resources.Load ("game2/yellow") as Texture;
							}
							break;
					}
				}
				else
				{
					// Seats that are unused or not at status 2 have their markers disabled, so a
					// member who leaves loses the marker the next time this runs.
					switch(i)
					{
						case 0:
							image15.setEnabled(false);
							break;
						case 1:
							image16.setEnabled(false);
							break;
						case 2:
							image17.setEnabled(false);
							break;
						case 3:
							image18.setEnabled(false);
							break;
						case 4:
							image19.setEnabled(false);
							break;
						case 5:
							image20.setEnabled(false);
							break;
						case 6:
							image21.setEnabled(false);
							break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Shows the green icon only when XML_DB.g_nAntiSO is exactly 1 and grey for any other value.
	/// It then copies the raw value into the player AI, so the icon and the AI always come from the
	/// same setting.
	/// </summary>
	void AntiSlipOut_Update()
	{
		if(XML_DB.g_nAntiSO ==1)
		{
			image29.image = Resources.Load ("game/antislipout_green") as Texture;
		}
		else
		{
			image29.image = Resources.Load ("game/antislipout_grey") as Texture;
		}
		g_scpt_PlayerAI.g_n_AnitSlipOut = XML_DB.g_nAntiSO;
	}
		
	/// <summary>
	/// Switches between two control layouts according to XML_DB.g_nSet_Ctrl: 1 selects one, and any
	/// other value selects the other. button9 is offset from its current absolute position, so each
	/// call moves it again relative to where it already is.
	/// </summary>
	void Touch_Disp_Update()
	{
		Rect attachRect =button8.getAbsoluteRect();
		Rect attachRect2 =button9.getAbsoluteRect();
		Vector2 t_v2;
		Vector2 t_v2_2;
		t_v2.x = attachRect.x;
		t_v2.y = attachRect.y;

		t_v2_2.x = attachRect2.x;
		t_v2_2.y = attachRect2.y;
		if(XML_DB.g_nSet_Ctrl == 1)
		{
			// In layout 1, button9 moves right by Screen.width/64 and up by Screen.height/4,
			// becomes faint (opacity 0.1) and enlarged (scale 1.5). image6 to image9 are hidden
			// and image2 is shown. On a 1280x720 screen the integer divisions give 20 px right and
			// 180 px up.
			image37.image = Resources.Load ("game/zhongli") as Texture;
			t_v2.x = Screen.width/35;
			t_v2.y = Screen.height - Screen.width/8;
			t_v2.x -= Screen.width/64;
			t_v2.y -= Screen.height/4;
			t_v2_2.x += Screen.width/64;
			t_v2_2.y -= Screen.height/4;
			
			button9.setPosition(t_v2_2);
			button9.setOpacity(0.1f);
			button9.setScale(1.5f);
			image6.setEnabled(false);
			image7.setEnabled(false);
			image8.setEnabled(false);
			image9.setEnabled(false);
			g_fEduOpt = 1.5f;
			image2.setEnabled(true);
		}
		else
		{
			// In the other layout, button9 moves left by Screen.width/64 and down by
			// Screen.height/5, at full opacity and scale 1. image6 to image9 are shown and image2
			// is hidden. At 1280x720 that is 20 px left and 144 px down.
			image37.image = Resources.Load ("game/chuping") as Texture;
			t_v2.x = Screen.width/35;
			t_v2.y = Screen.height - Screen.width/8;
			
			t_v2_2.x -= Screen.width/64;
			t_v2_2.y += Screen.height/5;
			
			button9.setPosition(t_v2_2);
			button9.setOpacity(1f);
			button9.setScale(1f);
			
			image6.setEnabled(true);
			image7.setEnabled(true);
			g_fEduOpt = 1.5f;

			image8.setEnabled(true);
			image9.setEnabled(true);
			
			image2.setEnabled(false);
		}
	}
	/// <summary>
	/// Publishes this component for getInstance and stops the device from dimming or sleeping while
	/// the scene runs.
	/// </summary>
	void Awake()
	{
		instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public static iGUICode_Scence0 getInstance()
	{
		return instance;
	}

	/// <summary>
	/// Does nothing while g_nPopUpMenuStage is 1. Otherwise it highlights image3 (opacity 1, scale
	/// 1), dims image44 (opacity 0.5, scale 0.8), updates the view setting, saves it, and shows the
	/// matching view_front texture.
	/// </summary>
	public void image3_Click (iGUIImage caller)
	{
		if(g_nPopUpMenuStage==1)
		{
			return;
		}
		image3.opacity = 1f;
		image44.opacity = 0.5f;
		image3.setScale(1f); 
		image44.setScale(0.8f); 
		// A stored view of 10 or more is first brought back into 0-2 by subtracting 10, without
		// advancing. For example, 12 becomes 2. Any result outside 0-2 leaves image3's texture
		// unchanged.
		if(XML_DB.g_nSet_View >= 10)
		{
			XML_DB.g_nSet_View -= 10;
			if(XML_DB.g_nSet_View == 0)
			{
				image3.image = Resources.Load ("game/view_front_3") as Texture;
			}
			else if(XML_DB.g_nSet_View == 1)
			{
				image3.image = Resources.Load ("game/view_front_1") as Texture;
			}
			else if(XML_DB.g_nSet_View == 2)
			{
				image3.image = Resources.Load ("game/view_front_2") as Texture;
			}
			XML_DB.Q_DataSave();
			// In scenes with ID 16 or higher, the player's weapon is turned to match the selected
			// view.
			if(gDat_Battle.g_s_nSceneID>=16)
			{
				g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_nSet_View);
			}
		}
		else
		{
			// Cycles the view 0 to 1 to 2 and back to 0. For example, 2 becomes 3, which wraps to
			// 0. The save happens before the texture update, so the stored value is already the
			// new one.
			XML_DB.g_nSet_View += 1;
			if(XML_DB.g_nSet_View > 2)
			{
				XML_DB.g_nSet_View = 0;
			}
			XML_DB.Q_DataSave();
			if(XML_DB.g_nSet_View == 0)
			{
				image3.image = Resources.Load ("game/view_front_3") as Texture;
			}
			else if(XML_DB.g_nSet_View == 1)
			{
				image3.image = Resources.Load ("game/view_front_1") as Texture;
			}
			else if(XML_DB.g_nSet_View == 2)
			{
				image3.image = Resources.Load ("game/view_front_2") as Texture;
			}
			if(gDat_Battle.g_s_nSceneID>=16)
			{
				g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_nSet_View);
			}
		}
		
	}
	
	bool g_bReq_Quit = false;
	
	
}
