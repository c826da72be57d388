/*
 * Runs a menu state machine for the world screen. Click handlers write a code such as "3" or "8.1"
 * into g_str_Menu_Cur. Menu_OnOff notices the change against g_str_Menu_Pre, hides all containers,
 * then enables only the widgets and animations that code lists. Some handlers prepare data before
 * setting the code, such as rank text, scene actions or the track slider. Others only open store
 * or web pages by platform, start a purchase or send an app request. MenuButton_AdjPadding scales
 * button padding to screen height, and two nested classes hold rank rows and language entries.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_World:MonoBehaviour
{
	/// <summary>
	/// Applies a new g_str_Menu_Cur at most once per change. While container19 is enabled nothing
	/// is applied, and the pending code stays in g_str_Menu_Cur until a later call after
	/// container19 is disabled.
	/// </summary>
	private void Menu_OnOff()
	{
		if(container19.enabled) return;
		// A change made during a press waits until every touch and the left mouse button are
		// released. g_str_Menu_Pre is not yet updated at this point, so the change is applied on a
		// later call rather than lost.
		if(Input.touches.Length > 0 || Input.GetMouseButton(0)) return;
		
		// g_str_Menu_Pre is copied before the switch, so setting the same code again does nothing.
		// For example, clicking image343 twice applies "15" once.
		if(g_str_Menu_Cur != g_str_Menu_Pre)
		{
			print("menu " + g_str_Menu_Cur + "  " + g_str_Menu_Pre);
			g_str_Menu_Pre = g_str_Menu_Cur;
		}
		else return;
		
		// Every container is turned off first, so each case below only has to list what becomes
		// visible and which panel is passive.
		Set_All_Container_Passive(false);
		CloseAll_Containers();
		
		switch(g_str_Menu_Cur)
		{
		case "0":
			container1.setEnabled(true);
			container2.setEnabled(true);
			break;
			
		case "1":
			container2.passive = false;
			container2.setEnabled(true);
			break;

		// In "2", container2 stays visible but passive, and container26 takes input.
		case "2":
			container26.setEnabled(true);		
			container26.passive = false;
			container2.passive = true;
			container2.setEnabled(true);
			break;
			
		// "3" slides container39 to rectContainer39 and fades it in over 0.5 s. "3.0" moves it to
		// y = Screen.height and fades it to 0, hiding it by animation while it stays enabled.
		case "3":
			container39.setEnabled(true);
			container39.passive = false;
			container2.passive = false;
			container2.setEnabled(true);		
			container39.moveTo(rectContainer39, 0.5f);
			container39.fadeTo(1, 0.5f);
			break;
			
		case "3.0":
			container39.setEnabled(true);
			container39.passive = false;
			container2.passive = false;
			container2.setEnabled(true);			
			container39.positionTo(new Vector2(0,Screen.height), 0.5f);
			container39.fadeTo(0, 0.5f);
			break;
			
		case "4":
			container7.setEnabled(true);
			container7.passive = false;
			
			// Picks the flag texture for the current language code. An unlisted code leaves
			// image343's texture as it was.
			switch(XML_DB.g_str_Lang)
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
			default:
				break;
			}
			break;
			
		case "5":
			container20.setEnabled(true);
			container20.passive = false;
			break;
			
		// "7" and "7.1" to "7.3" show container6 with button112, button138, button139 and images
		// 323 to 325. They hide label301, buttons 12 to 14 and images 320 to 322, and "8" shows
		// the opposite set.
		case "7":
			container6.setEnabled(true);
			
			
			label301.setEnabled(false);
			button12.setEnabled(false);
			button13.setEnabled(false);
			button14.setEnabled(false);
			image320.setEnabled(false);
			image321.setEnabled(false);
			image322.setEnabled(false);
			
			button112.setEnabled(true);
			button138.setEnabled(true);
			button139.setEnabled(true);
			image323.setEnabled(true);
			image324.setEnabled(true);
			image325.setEnabled(true);
			
			
			break;
			
		case "7.1":
		case "7.2":
		case "7.3":
			container6.setEnabled(true);
			
			label301.setEnabled(false);
			button12.setEnabled(false);
			button13.setEnabled(false);
			button14.setEnabled(false);
			image320.setEnabled(false);
			image321.setEnabled(false);
			image322.setEnabled(false);
			
			button112.setEnabled(true);
			button138.setEnabled(true);
			button139.setEnabled(true);
			image323.setEnabled(true);
			image324.setEnabled(true);
			image325.setEnabled(true);
			break;
			
		// These sub-states show container19 alone. While it stays enabled, the early return at the
		// top blocks every further menu change.
		case "7.1.1":
		case "7.2.1":
		case "7.3.1":
			container19.setEnabled(true);
			
			break;
			
		case "8":
			container6.setEnabled(true);
			
			button112.setEnabled(false);
			button138.setEnabled(false);
			button139.setEnabled(false);
			image323.setEnabled(false);
			image324.setEnabled(false);
			image325.setEnabled(false);
			
			label301.setEnabled(true);
			button12.setEnabled(true);
			button13.setEnabled(true);
			button14.setEnabled(true);
			image320.setEnabled(true);
			image321.setEnabled(true);
			image322.setEnabled(true);
			break;
			
		case "8.1":
			container11.setEnabled(true);
			container12.setEnabled(true);
			
			// Runs the same two Scene_Action calls as button144 and button145: base value 79
			// paired with 80, then 79 paired with 81.
			Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
			Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
			break;
			
		case "8.2":
			container11.setEnabled(true);
			container13.setEnabled(true);
			break;			
			
		case "8.3":
			container11.setEnabled(true);
			container14.setEnabled(true);
			break;
			
		case "8.1.3":
		case "8.2.3":
		case "8.3.3":
			container7.setEnabled(true);
			button29.setEnabled(true);
			break;
			
		case "8.1.5":
		case "8.2.5":
		case "8.3.5":
			container19.setEnabled(true);
			break;
			
		case "9":
			container15.setEnabled(true);
			break;
			
		// "9.1", "10.1" and "14" share one container27 setup. The parent panel is made passive,
		// label128 is hidden, and label126 and button71 get text index 0 from the XML text table.
		case "9.1":
			container15.setEnabled(true);
			container15.passive = true;
			container27.passive = false;
			container27.setEnabled(true);
			
			label128.setEnabled(false);
			label126.label.text = XML_Get_ITEM_Text("label126",0);
			button71.label.text = XML_Get_ITEM_Text("button71",0);
			button71.setEnabled(true);			
			break;
			
		case "9.2":
			container15.setEnabled(true);
			container15.passive = true;
			container19.passive = false;
			container19.setEnabled(true);
			break;
			
		case "10":
			container9.setEnabled(true);
			break;
			
		case "10.1":
			container9.passive = true;
			container9.setEnabled(true);
			container27.passive = false;
			container27.setEnabled(true);
			
			label128.setEnabled(false);
			
			label126.label.text = XML_Get_ITEM_Text("label126",0);
			button71.label.text = XML_Get_ITEM_Text("button71",0);
			button71.setEnabled(true);			
			break;
			
		case "10.2":
			container9.passive = true;
			container9.setEnabled(true);
			container19.passive = false;
			container19.setEnabled(true);
			
			break;
			
		case "11":
			container30.setEnabled(true);
			break;
			
		case "12":
			// "12" and "13" show their own container and move container39 out to y = Screen.height
			// while fading it to 0.
			container3.setEnabled(true);
			
			container39.setEnabled(true);
			container39.passive = false;
			container39.positionTo(new Vector2(0,Screen.height), 0.5f);
			container39.fadeTo(0, 0.5f);
			
			
			break;
				
		case "13":
			container39.setEnabled(true);
			container39.passive = false;
			container5.setEnabled(true);
			container39.positionTo(new Vector2(0,Screen.height), 0.5f);
			container39.fadeTo(0, 0.5f);
			
			break;				
				
			
			
		case "14":
			container2.passive = true;
			container2.setEnabled(true);
			
			container27.passive = false;
			container27.setEnabled(true);
			
			label128.setEnabled(false);
			
			label126.label.text = XML_Get_ITEM_Text("label126",0);
			button71.label.text = XML_Get_ITEM_Text("button71",0);
			button71.setEnabled(true);
			break;
			
		case "14.1":
			container2.passive = true;
			container2.setEnabled(true);

			container19.passive = false;
			container19.setEnabled(true);	
			
			break;

		case "15":
			Select_Flag_Lange_pic(XML_DB.g_str_Lang);		
			container25.setEnabled(true);
			break;
			
		// "16" only marks container2 passive and does not enable it.
		case "16":
			container2.passive = true;
			container21.setEnabled(true);
			break;
			
		case "17":
			container2.setEnabled(true);
			container2.passive = true;
			Select_Flag_Lange_pic(XML_DB.g_str_Lang);	
			
			container25.setEnabled(true);
			container25.passive = false;
			break;
			
		default:
			break;
		}	
	}
	
	// The menu's moves and fades are started by Menu_OnOff itself; nothing more per frame.
	void Menu_Anim()
	{
	}
	
	public void image293_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);		
		g_str_Menu_Cur = "2";
	}

	/// <summary>
	/// From state "1", container39 is placed 1.2 screen heights down and made transparent, so case
	/// "3" animates it up and in. From any other state the code is "3.0", which animates
	/// container39 out.
	/// </summary>
	public void image294_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);		
		if(g_str_Menu_Cur == "1")
		{
			container39.setPosition(new Vector2(0, Screen.height*1.2f));
			container39.setOpacity(0.0f);
			g_str_Menu_Cur = "3";
		}
		else
			g_str_Menu_Cur = "3.0";
	}

	public void image295_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);	
		
		g_str_Menu_Cur = "4";
		// Stores base value 129 as the last page before setup_message_update runs.
		g_str_last_page = (string)XML_DB.g_lis_BaseValue_S[129].sValue;
		
		setup_message_update();		
	}

	/// <summary>
	/// Fills the rank panel before entering "5". It enables container20 directly, and Menu_OnOff
	/// enables it again when it applies "5".
	/// </summary>
	public void image296_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);					
		
		label56.label.text = XML_DB.g_Rec_Name;
		Update_RankShow_Total_Daily_Remain_Text();

		int nMoney = (int)XML_DB.g_obs_nMoney;
		int nClickAdvCnt = (int)XML_DB.g_obs_Now_nAdvClick;
		int nFBShareCnt = XML_DB.g_obs_Now_nFBShare;		
		
		string str_SimuClick =  XML_Get_ITEM_Text("LB_T_18", 5) + nClickAdvCnt;
		string str_FBShare =  XML_Get_ITEM_Text("LB_T_18", 4) + nFBShareCnt;
		// "c0" is currency format with no decimals under the current culture; for example, 1234
		// becomes "$1,234" under en-US.
		string str_Gold =  XML_Get_ITEM_Text("LB_T_18", 6) + nMoney.ToString("c0");
		string sMessage = XML_Get_ITEM_Text("LB_T_46",1);
		
		// Builds five lines: the message, gold, click count, share count, then the message again.
		label46.label.text = sMessage + "\n" + str_Gold + "\n" + str_SimuClick + "\n" + str_FBShare + "\n" + sMessage;
		
		
		// The dropdown list is filled from the rank type before its action is triggered.
		RankSelType_2_DropDownList();
		DropDownList_TriggerAction();
		
		container2.setEnabled(false);
		container20.setEnabled(true);		
		g_str_Menu_Cur = "5";
	}

	/// <summary>
	/// Prepares container6 and the scene before switching to "7". button145 does the same steps but
	/// ends in "8".
	/// </summary>
	public void button144_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);		
		
		container2.setEnabled(false);
		container6.setEnabled(true);
		
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);

		long ms = 0;
		if(!g_b_Disable_Admob)
		{
			// If an interstitial has been received, button83 gets its label text before it is
			// shown. Otherwise it is shown with its current text.
			if(cdo_adv_work.g_n_InterReceive == 1)
			{
				button83.label.text = XML_Get_ITEM_Text("button83", 0);
				button83.setEnabled(true);
			}
			else
			{
				// ms is fixed at 0, so this test holds whenever g_l_interstitalAdv is above -30,
				// for example 0 or any positive timestamp.
				if((ms - XML_DB.g_l_interstitalAdv) < 30)
				{
					g_n_InterAdv_Stage = INTS_ALREADY_FINISH;
				}
				button83.setEnabled(true);			
			}
		}

		// The slider shows a one-based track number, so g_nTrackSel 0 shows 1.
		intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel + 1);

		g_str_Menu_Cur = "7";
		
		
	}
	
	public void button145_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);		
		
		container2.setEnabled(false);
		container6.setEnabled(true);
		
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);

		long ms = 0;
		if(!g_b_Disable_Admob)
		{
			if(cdo_adv_work.g_n_InterReceive == 1)
			{
				button83.label.text = XML_Get_ITEM_Text("button83", 0);
				button83.setEnabled(true);
			}
			else
			{
				// Same test as in button144: with ms at 0, any stored value above -30 sets the
				// stage.
				if((ms - XML_DB.g_l_interstitalAdv) < 30)
				{
					g_n_InterAdv_Stage = INTS_ALREADY_FINISH;
				}
				button83.setEnabled(true);			
			}
		}

		intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel + 1);
		
		g_str_Menu_Cur = "8";
		
	}

	public void button147_ClickUp(iGUIButton caller)
	{
		Application.OpenURL("http://www.wellador.example");
	}

	public void button148_ClickUp(iGUIButton caller)
	{
		// Google, iOS and Amazon open their store pages. Any other platform opens nothing.
		switch(XML_DB.g_nSel_PlatformID)
		{
		case SELPID_Google:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcar2");
			break;
		case SELPID_iOS:
			Application.OpenURL("https://itunes.apple.com/us/app/armored-car-2/id989685551?l=zh&ls=1&mt=8");
			break;
		case SELPID_Amazon:
			Application.OpenURL("https://www.amazon.com/WellaDor-Limited-Armored-Car-2/dp/B00WPW0IF8?ie=UTF8&redirect=true");
			break;
		default:
			break;
		}	
	}

	/// <summary>
	/// Same platform switch as button148, pointing at another app's store page.
	/// </summary>
	public void button149_ClickUp(iGUIButton caller)
	{
		switch(XML_DB.g_nSel_PlatformID)
		{
		case SELPID_Google:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.wwt2");
			break;
		case SELPID_iOS:
			Application.OpenURL("https://itunes.apple.com/us/app/war-world-tank-2/id982822729?l=zh&ls=1&mt=8");
			break;
		case SELPID_Amazon:
			Application.OpenURL("https://www.amazon.com/WellaDor-Limited-War-World-Tank/dp/B00VOT1C7Q?ie=UTF8&redirect=true");
			break;
		default:
			break;
		}	
	}

	/// <summary>
	/// Plays sound 0 and then sound 1, sets ad type 1 and goes to "14". image302 does the same
	/// without sound 0.
	/// </summary>
	public void button146_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);		
		g_n_InterAdType = 1;
		XML_DB.SndEffect_Play(1);		
		g_str_Menu_Cur = "14";  
		
	}
	
	private void Check_Adco_Click()
	{
	}

	/// <summary>
	/// Third per-platform store link. Unlisted platforms open nothing.
	/// </summary>
	public void button150_ClickUp(iGUIButton caller)
	{
		switch(XML_DB.g_nSel_PlatformID)
		{
		case SELPID_Google:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcarhd");
			break;
		case SELPID_iOS:
			// iOS opens a Google Play link here, and the link ends in a space.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcarhd ");
			break;
		case SELPID_Amazon:
			Application.OpenURL("http://www.amazon.com/gp/product/B00JIKF6HA");
			break;
		default:
			break;
		}		
	}

	public void button151_ClickUp(iGUIButton caller)
	{
		cdo_fb_work.Act_Send_App_Request();
	}

	/// <summary>
	/// Opens the same per-platform pages as button149.
	/// </summary>
	public void image299_Click(iGUIImage caller)
	{
		switch(XML_DB.g_nSel_PlatformID)
		{
		case SELPID_Google:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.wwt2");			
			break;
		case SELPID_iOS:
			Application.OpenURL("https://itunes.apple.com/us/app/war-world-tank-2/id982822729?l=zh&ls=1&mt=8");			
			break;
		case SELPID_Amazon:
			Application.OpenURL("https://www.amazon.com/WellaDor-Limited-War-World-Tank/dp/B00VOT1C7Q?ie=UTF8&redirect=true");
			break;
		default:
			break;
		}		
	}

	/// <summary>
	/// Opens the developer's listing page on each supported store.
	/// </summary>
	public void image300_Click(iGUIImage caller)
	{
		switch(XML_DB.g_nSel_PlatformID)
		{
		case SELPID_Google:
			Application.OpenURL("https://play.google.com/store/apps/developer?id=WellaDor+Limited");
			break;
		case SELPID_iOS:
			Application.OpenURL("https://itunes.apple.com/us/developer/wellador-limited/id463954668");
			break;
		case SELPID_Amazon:
			Application.OpenURL("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=WellaDor%20Limited&node=2350149011");
			break;
		default:
			break;
		}			
	}

	/// <summary>
	/// Starts an in-app purchase for the daily sale product id after playing sound 1.
	/// </summary>
	public void image301_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(1);
		cdo_iap_work.Act_Purchase("com.wellador.armoredcarhd.icdailysale");
	}

	public void image302_Click(iGUIImage caller)
	{
		g_n_InterAdType = 1;
		XML_DB.SndEffect_Play(1);		
		g_str_Menu_Cur = "14";  
	}

	/// <summary>
	/// image303 and image304 follow image302's pattern but lead to "10.1" and "9.1", whose panels
	/// are container9 and container15.
	/// </summary>
	public void image303_Click(iGUIImage caller)
	{
		g_n_InterAdType = 1;
		XML_DB.SndEffect_Play(1);		
		g_str_Menu_Cur = "10.1";  
	}

	public void image304_Click(iGUIImage caller)
	{
		g_n_InterAdType = 1;
		XML_DB.SndEffect_Play(1);		
		g_str_Menu_Cur = "9.1";  
	}

	
	private void Check_DailySale_Click()
	{
	}
	
	/// <summary>
	/// Scales padding relative to a 540-pixel-tall layout. On a 1080-pixel screen fYX is 2, so
	/// padding 5 becomes 10. On 720 pixels fYX is about 1.33 and 5 becomes 6, because the cast
	/// truncates 6.66. Each call multiplies the current values again, so a second call scales
	/// twice.
	/// </summary>
	private void MenuButton_AdjPadding()
	{
		float fYX = Screen.height/540.0f;
		
		for(int i = 0; i < g_lis_igui_btn.Count; i++)
		{
			g_lis_igui_btn[i].style.padding.top = (int)(g_lis_igui_btn[i].style.padding.top*fYX);
			g_lis_igui_btn[i].style.padding.bottom = (int)(g_lis_igui_btn[i].style.padding.bottom*fYX);
			g_lis_igui_btn[i].style.padding.left = (int)(g_lis_igui_btn[i].style.padding.left*fYX);
			g_lis_igui_btn[i].style.padding.right = (int)(g_lis_igui_btn[i].style.padding.right*fYX);
		}
	}
	
	/// <summary>
	/// Plain holder for one rank entry, with no logic of its own.
	/// </summary>
	public class clsRankData
	{
		public bool bUse;
		public int nID;
		public int nCarPicID;
		public string strName;
		public int nScore;
		public int nScenes;
		public int nCars;
		public int nAddCoins;
	}	
	
	/// <summary>
	/// Plain holder for one language text entry, with no logic of its own.
	/// </summary>
	public class clsLang
	{
		public string Name;
		public int SEQ;
		public string VAR;
		public float fDFS;	
		public string sTEXT;
	}	



	/// <summary>
	/// image343 and image344 both lead to "15". That state sets the flag picture with
	/// Select_Flag_Lange_pic and shows container25.
	/// </summary>
	public void image343_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);		
		g_str_Menu_Cur = "15";
	}

	public void image344_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);		
		g_str_Menu_Cur = "15";
	}

}
