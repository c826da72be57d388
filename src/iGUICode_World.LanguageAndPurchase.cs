/*
 * Handles the world menu's clicks for starting a race, opening and closing the coin shop, cycling
 * settings, offering an ad, submitting a ranking name and stepping through the ranking list, and
 * refreshes on-screen text from the language table. Most handlers play sound effect 0, switch
 * containers on and off with setEnabled, or set passive so a screen ignores input while an overlay
 * covers it. g_str_Menu_Cur and g_str_AddCoins_PrevMenu carry menu position between handlers: each
 * shop-opening handler records the screen it came from, and the shop-closing handlers read that
 * value to reactivate the same screen. Each settings handler steps one XML_DB counter with
 * wraparound, then calls setup_message_sound_update.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using Holoville.HOTween;



public partial class iGUICode_World : MonoBehaviour
{
    /// <summary>
    /// Starts the selected track. It returns at once if that track's nLock is 1. Otherwise it hides
    /// the banner, records "track" as the last page, disables the four track containers, enables
    /// button29 and hands off to Fight_Now.
    /// </summary>
    public void button16_ClickUp(iGUI.iGUIButton caller)
	{
		
	
		if(XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nLock == 1)
		{
			return;
		}
		
		cdo_adv_work.Act_Hide_Banner();
		XML_DB.SndEffect_Play(0);
		
		// image328_Click and button28_ClickUp compare this value with the game-over base value to
		// choose which screen to restore.
		g_str_last_page = "track";

		this.container11.setEnabled(false);
		this.container12.setEnabled(false);
		this.container13.setEnabled(false);
		this.container14.setEnabled(false);
		this.button29.setEnabled(true);
		
		Fight_Now();
		
	}
	
	/// <summary>
	/// Opens the coin shop over the track screen. It stores the track base value in
	/// g_str_AddCoins_PrevMenu so that button40_ClickUp or image334_Click can give input back to
	/// container11. It does nothing when the device warning level is 2 or higher.
	/// </summary>
	public void button18_ClickUp(iGUI.iGUIButton caller)
	{
		if(XML_DB.g_nRec_Device_Warn_Level >= 2)
		{
			return;
		}
		
		
		XML_DB.SndEffect_Play(0);
		Update_Label_moeny_now();
		g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Track ].sValue;
		
		// container11 stays visible but passive, so it ignores input while the shop container21
		// sits on top.
		this.container11.passive = true;
		this.container21.setEnabled(true);
			// The five purchase buttons are first made active and the notice label hidden. If
			// billing is not ready, the block below reverses both, so the shop opens in the same
			// state whatever it showed last time.
			this.button35.passive = false;
			this.button36.passive = false;
			this.button37.passive = false;
			this.button38.passive = false;
			this.button39.passive = false;
			this.label125.setEnabled(false);
		if(g_b_BillReady == false)
		{
			this.button35.passive = true;
			this.button36.passive = true;
			this.button37.passive = true;
			this.button38.passive = true;
			this.button39.passive = true;
			this.label125.setEnabled(true);
		}
		
		
		
	}
	
	
		/// <summary>
		/// Rebuilds g_lis_Lang through SQL_2_LANG, then writes sequence-0 text and dynamic font
		/// size into each registered button and label whose variableName has an entry. Clearing
		/// first stops entries left from a previous language from matching. Null slots and names
		/// with no entry keep their current text. It then caches indexed item strings and relabels
		/// the dropdown list.
		/// </summary>
		private void Language_Update()
		{
			print("aaaaaaaaa");
			g_lis_Lang.Clear();
			
			
			SQL_2_LANG();
	
			int i= 0;
			float fFontSize;
			for(i= 0;i < g_lis_igui_btn.Count;i++)
			{
				
				// The implicit bool test skips null entries before variableName is read.
				if(g_lis_igui_btn[i] && CHK_VAR_Exist(g_lis_igui_btn[i].variableName, 0))
				{
					g_lis_igui_btn[i].label.text = Get_VAR_Text(g_lis_igui_btn[i].variableName, 0);
					fFontSize = Get_VAR_DFS(g_lis_igui_btn[i].variableName, 0);
					g_lis_igui_btn[i].setDynamicFontSize(fFontSize);
				}
			}
			i= 0;
			for(i= 0;i < g_lis_igui_lbl.Count;i++)
			{
				
				if(g_lis_igui_lbl[i] && CHK_VAR_Exist(g_lis_igui_lbl[i].variableName, 0))
				{
					g_lis_igui_lbl[i].label.text = Get_VAR_Text(g_lis_igui_lbl[i].variableName, 0);
					fFontSize = Get_VAR_DFS(g_lis_igui_lbl[i].variableName, 0);
					g_lis_igui_lbl[i].setDynamicFontSize(fFontSize);
				}
			}
			
			
			
			// Items 0 and 1 of DailyTime, and items 0 to 2 of LB_T_17, are kept in fields for
			// other code to read.
			g_str_dailyTime_0 = 		XML_Get_ITEM_Text("DailyTime", 0);
			g_str_dailyTime_1 = 		XML_Get_ITEM_Text("DailyTime", 1);
			
			
			g_str_LB_T_17_0 = 		XML_Get_ITEM_Text("LB_T_17", 0);
			g_str_LB_T_17_1 = 		XML_Get_ITEM_Text("LB_T_17", 1);
			g_str_LB_T_17_2 = 		XML_Get_ITEM_Text("LB_T_17", 2);
			
			
			Change_Drop_Down_List_Text();
			
			
			
		}
	
		/// <summary>
		/// For each label in g_bank_igui_label, scans the whole language list. A sequence-0 entry
		/// whose Name matches the label's variableName sets both text and size. An entry whose VAR
		/// matches sets only the size.
		/// </summary>
		private void Update_Direct_Label_Change()
		{
			int i, j;
			// Font sizes are scaled by the screen aspect relative to 1.777, about 16:9. On
			// 1920x1080 the factor is about 1.0. On 1024x768 it is 1.333 / 1.777, about 0.75, so
			// text shrinks on narrower screens.
			float fAspectScale = (float)Screen.width / (float)Screen.height / 1.777f;
			
			for(j = 0; j < g_bank_igui_label.Length ; j++)
			{
				if(g_bank_igui_label[j])
				{
					// There is no break after a match, so if several entries match, the last one
					// in list order decides the result.
					for(i = 0;i < g_lis_Lang.Count;i++)
					{


						if(g_lis_Lang[i].Name == g_bank_igui_label[j].variableName && g_lis_Lang[i].SEQ == 0)
						{
							g_bank_igui_label[j].label.text = g_lis_Lang[i].sTEXT;
							g_bank_igui_label[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fAspectScale);
						}
						if(g_lis_Lang[i].VAR == g_bank_igui_label[j].variableName && g_lis_Lang[i].SEQ == 0)
						{
							g_bank_igui_label[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fAspectScale);
						}
						
					}
				}
			}
			
			
		}
	
		/// <summary>
		/// Same pass as Update_Direct_Label_Change, but over g_bank_igui_btn. Name and VAR matches
		/// both set the size; only a Name match sets the text.
		/// </summary>
		private void Update_Direct_Button_Change()
		{
			int i, j;
			float fAspectScale = (float)Screen.width / (float)Screen.height / 1.777f;
			
			for(j = 0; j < g_bank_igui_btn.Length ; j++)
			{
				if(g_bank_igui_btn[j])
				{
					for(i = 0;i < g_lis_Lang.Count;i++)
					{
						
						if(g_lis_Lang[i].Name == g_bank_igui_btn[j].variableName && g_lis_Lang[i].SEQ == 0)
						{
							g_bank_igui_btn[j].label.text = g_lis_Lang[i].sTEXT;
							g_bank_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fAspectScale);
							
							if(g_bank_igui_btn[j].variableName == "button96")
							{
								
								print("aaaaaaaaaaa");
								
							}
							
							
						}
						if(g_lis_Lang[i].VAR == g_bank_igui_btn[j].variableName && g_lis_Lang[i].SEQ == 0)
						{
							g_bank_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fAspectScale);
						}
						
					}
				}
			}
		}
	
		/// <summary>
		/// Turns each '~' in the source into a newline: "A~B~C" splits into three parts and is
		/// rejoined as "A\nB\nC". A string with no '~' comes back unchanged, and an empty string
		/// gives an empty string, because Split returns one empty element. strSource must not be
		/// null, since Split is called on it.
		/// </summary>
		private string XML_TO_STRING_ADD_LineBreak(string strSource)
		{
			string strReturn;

			string[] nStrList1 = strSource.Split('~');
			
			strReturn = nStrList1[0];
			
			for(int i = 1;i < nStrList1.Length;i++)
			{
				strReturn += "\n" + nStrList1[i];
				
				
			}
			
			return strReturn;
			
		}
	
	/// <summary>
	/// Returns from container3 to the main menu container2 and sets the menu code to "1". It
	/// restores image14 and label62 and hides container23, so the main screen opens in its default
	/// view.
	/// </summary>
	public void button19_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		this.container2.setEnabled(true);
		this.container3.setEnabled(false);
		
		this.image14.setEnabled(true);
		this.label62.setEnabled(true);
		this.container23.setEnabled(false);
		
		g_str_Menu_Cur = "1";
		
	}
	
	/// <summary>
	/// Flips between two views, label62 with image14 or container23. The current enabled state of
	/// label62 decides which way it flips.
	/// </summary>
	public void button20_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		if(this.label62.enabled == true )
		{
			this.label62.setEnabled(false);
			this.image14.setEnabled(false);
			this.container23.setEnabled(true);
		}
		else
		{
			this.image14.setEnabled(true);
			this.label62.setEnabled(true);
			this.container23.setEnabled(false);
		}
		
		
	}
	
	/// <summary>
	/// Closes container5 and returns to the main menu with menu code "1".
	/// </summary>
	public void button21_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		this.container2.setEnabled(true);
		this.container5.setEnabled(false);
		
		g_str_Menu_Cur = "1";
		
	}

	
	
	
	/// <summary>
	/// Flips the sound switch between 0 and 1; any value above 1 resets to 0. Unlike the other
	/// settings handlers, this one plays the click sound after setup_message_sound_update rather
	/// than before.
	/// </summary>
	public void button22_ClickUp(iGUI.iGUIButton caller)
	{
		
		XML_DB.g_nSet_SW_Snd++;
		if(XML_DB.g_nSet_SW_Snd > 1)
		{
			
			XML_DB.g_nSet_SW_Snd = 0;
		}
		
		setup_message_sound_update();
		XML_DB.SndEffect_Play(0);
		
	}
	
	/// <summary>
	/// Flips the vibration switch between 0 and 1.
	/// </summary>
	public void button23_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nSet_SW_Vibra++;
		if(XML_DB.g_nSet_SW_Vibra > 1)
		{
			XML_DB.g_nSet_SW_Vibra = 0;
		}
		
		setup_message_sound_update();
	}

	
	
	/// <summary>
	/// Cycles the view setting 0, 1, 2, then back to 0.
	/// </summary>
	public void button24_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nSet_View++;
		if(XML_DB.g_nSet_View > 2)
		{
			XML_DB.g_nSet_View = 0;
		}
		
		setup_message_sound_update();
		
	}
	
	/// <summary>
	/// Flips the music switch between 0 and 1.
	/// </summary>
	public void button25_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nSet_SW_Music++;
		if(XML_DB.g_nSet_SW_Music > 1)
		{
			XML_DB.g_nSet_SW_Music = 0;
		}
		
		setup_message_sound_update();
		
		
		
	}
	
	/// <summary>
	/// Flips the control setting between 0 and 1.
	/// </summary>
	public void button26_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nSet_Ctrl++;
		if(XML_DB.g_nSet_Ctrl > 1)
		{
			XML_DB.g_nSet_Ctrl = 0;
		}
		
		
		setup_message_sound_update();
		
	}
	
	/// <summary>
	/// Steps 3D quality downward: 2, 1, 0, then back to 2. It is the only settings handler here
	/// that counts down.
	/// </summary>
	public void button27_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nSet_3D_Quality--;
		if(XML_DB.g_nSet_3D_Quality < 0)
		{
			XML_DB.g_nSet_3D_Quality = 2;
		}
		
		setup_message_sound_update();
		
	}
	
	
	/// <summary>
	/// Cycles view range 0, 1, 2, then 0. The new value is the index into the button80 item text
	/// shown on the button. Unlike the handlers above, this one saves directly with Q_DataSave.
	/// </summary>
	public void button80_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.g_nSet_viewrange++;
		if(XML_DB.g_nSet_viewrange>2)
		{
			XML_DB.g_nSet_viewrange=0;
		}
		this.button80.label.text  = XML_Get_ITEM_Text("button80", XML_DB.g_nSet_viewrange );
		XML_DB.SndEffect_Play(0);
		XML_DB.Q_DataSave();
	}
	
	/// <summary>
	/// Flips fog between 0 and 1, shows the matching button81 item text and saves.
	/// </summary>
	public void button81_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.g_nSet_SW_fog++;
		if(XML_DB.g_nSet_SW_fog > 1)
		{
			XML_DB.g_nSet_SW_fog = 0;
		}
		this.button81.label.text  = XML_Get_ITEM_Text("button81", XML_DB.g_nSet_SW_fog );
		XML_DB.SndEffect_Play(0);
		XML_DB.Q_DataSave();
	}
	
	
	/// <summary>
	/// Closes container7 and restores the screen beneath it. If the last page equals the game-over
	/// base value, that is the main menu. Otherwise it is the track screen plus the container for
	/// game mode 1, 2 or 3; any other mode reopens only container11. Then "4" maps back to "1", and
	/// each submenu code ending in ".3" maps back to its parent.
	/// </summary>
	public void image328_Click(iGUI.iGUIImage caller)
	{
		
		XML_DB.SndEffect_Play(0);
		
		this.container7.setEnabled(false);
		this.button29.setEnabled(false);
		this.button89.setEnabled(false);
		
		if(g_str_last_page == XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_GameOver ].sValue)
		{
			this.container2.setEnabled(true);
		}
		else
		{
			this.container11.setEnabled(true);
			
			switch (XML_DB.g_GV_GameMode)
			{
					  
				case 1: 
					this.container12.setEnabled(true); 
					break; 
				 case 2: 
					this.container13.setEnabled(true); 
					break; 
				 case 3: 
					this.container14.setEnabled(true); 
					break; 
			}
		
		}
		
		
		if(g_str_Menu_Cur == "4")
		{
			g_str_Menu_Cur = "1";
		}
		
		if(g_str_Menu_Cur == "8.1.3")
		{
			g_str_Menu_Cur = "8.1";
		}
		
		if(g_str_Menu_Cur == "8.2.3")
		{
			g_str_Menu_Cur = "8.2";
		}
		
		if(g_str_Menu_Cur == "8.3.3")
		{
			g_str_Menu_Cur = "8.3";
		}
		
	}
	
	/// <summary>
	/// Same steps as image328_Click, so a change to one should be made in both.
	/// </summary>
	public void button28_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		this.container7.setEnabled(false);
		this.button29.setEnabled(false);
		this.button89.setEnabled(false);
		if(g_str_last_page == XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_GameOver ].sValue)
		{
			this.container2.setEnabled(true);
		}
		else
		{
			this.container11.setEnabled(true);
			switch (XML_DB.g_GV_GameMode)
			{
					  
				case 1: 
					this.container12.setEnabled(true); 
					break; 
				 case 2: 
					this.container13.setEnabled(true); 
					break; 
				 case 3: 
					this.container14.setEnabled(true); 
					break; 
			}
		
		}
		if(g_str_Menu_Cur == "4")
		{
			g_str_Menu_Cur = "1";
		}
		
		if(g_str_Menu_Cur == "8.1.3")
		{
			g_str_Menu_Cur = "8.1";
		}
		
		if(g_str_Menu_Cur == "8.2.3")
		{
			g_str_Menu_Cur = "8.2";
		}
		
		if(g_str_Menu_Cur == "8.3.3")
		{
			g_str_Menu_Cur = "8.3";
		}
		
	}
	
	
/// <summary>
/// Shows container23, clears the restart-disable flag and the temporary battle score, and forces
/// the view setting to 0. It saves before starting the NewLevel coroutine with the scene name
/// stored for the selected track.
/// </summary>
private void Fight_Now()
{	
	
	this.container23.setEnabled(true);
	
	XML_DB.g_RT_n_Disable_Restart = 0;
	
	XML_DB.g_n_tmp_Acc_Score_Battle_New = 0;
	XML_DB.g_nSet_View = 0;
	XML_DB.Q_DataSave();
	
	// The lock check in button16_ClickUp reads lis_SceneData, and this line reads g_lis_Scene,
	// both at g_nTrackSel, so the two lists must be kept in the same order.
	string strScene = XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].strLoadScene;
	
		StartCoroutine(NewLevel(strScene));
}

	
	/// <summary>
	/// Also starts the race, from container7, but makes no lock check before calling Fight_Now.
	/// </summary>
	public void button29_ClickUp(iGUI.iGUIButton caller)
	{
		
		
		cdo_adv_work.Act_Hide_Banner();
		XML_DB.SndEffect_Play(0);
		
		
		this.container7.setEnabled(false);
		this.container23.setEnabled(true);
		
		Fight_Now();
		
	}
	
	/// <summary>
	/// Confirms the selected car and returns to the main menu with code "1". A car whose nLock is 1
	/// cannot be confirmed, and the handler returns without a sound.
	/// </summary>
	public void button30_ClickUp(iGUI.iGUIButton caller)
	{
		
		
		
		
		if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock == 1)
		{
			return;
		}
		
		XML_DB.SndEffect_Play(0);
		XML_DB.Q_DataSave();
		
		this.container15.setEnabled(false);
		this.container2.setEnabled(true);
		
		g_str_Menu_Cur = "1";
		
	}
	
	#region clickfnc
	
	
		/// <summary>
		/// Opens the ad dialog container38 with button140 enabled. g_n_InterAdType records which
		/// handler opened it: 2 here, 3 for button17 and 5 for button142. This one makes both
		/// container15 and container11 passive.
		/// </summary>
		public void button31_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			g_n_InterAdType = 2;
			
			this.label277.label.text = XML_Get_ITEM_Text("label277", 0);
			this.button140.setEnabled(true);
			
			this.container15.passive = true;
			this.container11.passive = true;
			
			this.container38.setEnabled(true);
			
			
		}
		
		/// <summary>
		/// Opens the same dialog with type 3 and makes only container11 passive.
		/// </summary>
		public void button17_ClickUp(iGUI.iGUIButton caller)
		{
			
			XML_DB.SndEffect_Play(0);
			this.label277.label.text = XML_Get_ITEM_Text("label277", 0);
			g_n_InterAdType = 3;
			this.button140.setEnabled(true);
			this.container11.passive = true;
			this.container38.setEnabled(true);
			
		}
		/// <summary>
		/// Opens the same dialog with type 5 and makes only container15 passive.
		/// </summary>
		public void button142_ClickUp(iGUI.iGUIButton caller)
		{
			
			XML_DB.SndEffect_Play(0);
			this.label277.label.text = XML_Get_ITEM_Text("label277", 0);
			g_n_InterAdType = 5;
			
			this.button140.setEnabled(true);
			
			this.container15.passive = true;
			this.container38.setEnabled(true);
			
			
		}
		
		/// <summary>
		/// Clears g_b_Adv_Click_Done, then starts and shows the interstitial ad, in that order.
		/// </summary>
		public void button140_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			g_b_Adv_Click_Done = false;
			cdo_adv_work.Act_Start_InterAd();
			cdo_adv_work.Act_Show_InterAd();
		}
		/// <summary>
		/// Closes the ad dialog and makes both container15 and container11 active again, whichever
		/// of them the opening handler had made passive.
		/// </summary>
		public void button141_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			this.container15.passive = false;
			this.container11.passive = false;
			this.container38.setEnabled(false);
			
		}
		
		
		
		
		
		
		
		
		
	
		
		/// <summary>
		/// Car-screen version of button18_ClickUp. It records the car base value as the screen to
		/// return to and makes container15 passive.
		/// </summary>
		public void button32_ClickUp(iGUI.iGUIButton caller)
		{
			if(XML_DB.g_nRec_Device_Warn_Level >= 2)
			{
				return;
			}
			
			
			XML_DB.SndEffect_Play(0);
			Update_Label_moeny_now();
			g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Car ].sValue;
		
			this.container15.passive = true;
			this.container21.setEnabled(true);
			this.button35.passive = false;
			this.button36.passive = false;
			this.button37.passive = false;
			this.button38.passive = false;
			this.button39.passive = false;
			this.label125.setEnabled(false);
			if(g_b_BillReady == false)
			{
				this.button35.passive = true;
				this.button36.passive = true;
				this.button37.passive = true;
				this.button38.passive = true;
				this.button39.passive = true;
				this.label125.setEnabled(true);
			}
			
		}
		
		/// <summary>
		/// Closes containers 9 and 10 and returns to the main menu with code "1".
		/// </summary>
		public void button33_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			this.container2.setEnabled(true);
			this.container9.setEnabled(false);
			this.container10.setEnabled(false);
			
			g_str_Menu_Cur = "1";
			
		}
		
		
		
		/// <summary>
		/// Catalog version of button18_ClickUp. It also makes scrollView1 passive, which
		/// button40_ClickUp and image334_Click undo.
		/// </summary>
		public void button34_ClickUp(iGUI.iGUIButton caller)
		{
			if(XML_DB.g_nRec_Device_Warn_Level >= 2)
			{
				return;
			}
			
			
			XML_DB.SndEffect_Play(0);
			
			Update_Label_moeny_now();
			g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Catalog ].sValue;
		
			this.container9.passive = true;
			this.container21.setEnabled(true);
			
			this.button35.passive = false;
			this.button36.passive = false;
			this.button37.passive = false;
			this.button38.passive = false;
			this.button39.passive = false;
			this.label125.setEnabled(false);
			
			if(g_b_BillReady == false)
			{
				this.button35.passive = true;
				this.button36.passive = true;
				this.button37.passive = true;
				this.button38.passive = true;
				this.button39.passive = true;
				this.label125.setEnabled(true);
			}
			
			this.scrollView1.passive = true;
		}
		
		
		
		
		private void GoogleIAB_Purchase(string _strProductID)
		{
		}
		
		private void IOS_IAP_Purchase(string _strProductID)
		{
		}
		

		/// <summary>
		/// Each of the five purchase handlers sets g_b_AddValueNow and passes its own fixed product
		/// ID to cdo_iap_work.Act_Purchase. The click sound plays before the guard, and the guard
		/// returns only when the warning level is exactly 2.
		/// </summary>
		public void button35_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			if(XML_DB.g_nRec_Device_Warn_Level == 2)
			{
				return;
			}
			
			g_b_AddValueNow = true;
			
			cdo_iap_work.Act_Purchase("com.wellador.armoredcarhd.iccoins50k");
		}
		
		public void button36_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			if(XML_DB.g_nRec_Device_Warn_Level == 2)
			{
				return;
			}
			
			g_b_AddValueNow = true;

			cdo_iap_work.Act_Purchase("com.wellador.armoredcarhd.iccoins125k");
		}
		
		public void button37_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			if(XML_DB.g_nRec_Device_Warn_Level == 2)
			{
				return;
			}
			
			g_b_AddValueNow = true;
			
			cdo_iap_work.Act_Purchase("com.wellador.armoredcarhd.iccoins300k");			
		}
		
		public void button38_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			if(XML_DB.g_nRec_Device_Warn_Level == 2)
			{
				return;
			}
			
			g_b_AddValueNow = true;
			
			cdo_iap_work.Act_Purchase("com.wellador.armoredcarhd.iccoins800k");			
		}
		
		public void button39_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			
			if(XML_DB.g_nRec_Device_Warn_Level == 2)
			{
				return;
			}
			
			g_b_AddValueNow = true;
			
			cdo_iap_work.Act_Purchase("com.wellador.armoredcarhd.iccoins1500k");
		}
		
		
		
		
		
		/// <summary>
		/// Closes the coin shop. If the menu code is "16", it only resets the code to "1" and
		/// leaves container21 open. Otherwise it reactivates the screen recorded in
		/// g_str_AddCoins_PrevMenu, redrawing the track map or car view first. A value that matches
		/// none of the four base values reactivates only scrollView1.
		/// </summary>
		public void button40_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			if(g_str_Menu_Cur == "16")
			{
				g_str_Menu_Cur = "1";
				return;
			}
		
			this.container21.setEnabled(false);
			

			
			
			if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Start].sValue)
			{
				this.container20.passive = false;
			}
			else if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Catalog ].sValue)
			{
				this.container9.passive = false;
			}
			else if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Track ].sValue)
			{
				sel_track_show_map();
				this.container11.passive = false;
			}
			else if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Car ].sValue)
			{
				sel_car();
				this.container15.passive = false;
			}
			
			
		
			this.scrollView1.passive = false;
			
		}
		
		/// <summary>
		/// Same steps as button40_ClickUp.
		/// </summary>
		public void image334_Click(iGUI.iGUIImage caller)
		{
			

			
			XML_DB.SndEffect_Play(0);
			if(g_str_Menu_Cur == "16")
			{
				g_str_Menu_Cur = "1";
				return;
			}
			
			this.container21.setEnabled(false);	
		
			if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Start].sValue)
			{
				this.container20.passive = false;
			}
			else if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Catalog ].sValue)
			{
				this.container9.passive = false;
			}
			else if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Track ].sValue)
			{
				sel_track_show_map();
				this.container11.passive = false;
			}
			else if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.GS_Car ].sValue)
			{
				sel_car();
				this.container15.passive = false;
			}
			
			this.scrollView1.passive = false;
			
			
			
		}
		
		private void Test_Function()
		{
		}
	
	
	
	/// <summary>
	/// Takes the ranking name from textfield1, saves it, and posts scores to the board chosen by
	/// g_n_Rank_Input_Type. Type 0 posts the accumulated score and selected car through PostScoreT3
	/// and disables button41. The other listed types post a total and a daily value through
	/// PostIndiv under a category string. Any other type posts nothing, but the banner, the status
	/// reset and the final save still run.
	/// </summary>
	public void button41_ClickUp(iGUI.iGUIButton caller)
	{
		
		XML_DB.SndEffect_Play(0);
		
		// image203 is hidden before the length check, so it disappears even when the name is
		// rejected.
		image203.setEnabled(false);
		
		print(textfield1.value.Length);
		
		// A name is accepted only if it has 3 to 12 characters; otherwise nothing is kept, saved or
		// posted.
		if(textfield1.value.Length < 3)
		{
			return;
		}
		
		if(textfield1.value.Length > 12)
		{
			return;
		}
		
		XML_DB.g_Rec_Name = textfield1.value;
		
		XML_DB.Q_DataSave();
		
		
		Update_Label_moeny_now();
		
				
		// While the main menu is hidden, Car_Action is called with the max-score key twice, first
		// with the all-entries daily key and then with the one-win daily key. Scene_Action gets
		// the same two calls if the track screen is open.
		if(this.container2.enabled == false)
		{
			Car_Action( XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.RANK_MAXSCORE_SELALL ].sValue , XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.RANK_DayScore_SELALL ].sValue );
			Car_Action( XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.RANK_MAXSCORE_SELALL ].sValue , XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.RANK_DayScore_SELONEWin].sValue );
		
			if(this.container11.enabled == true)
			{
				Scene_Action( XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.RANK_MAXSCORE_SELALL ].sValue , XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.RANK_DayScore_SELALL ].sValue );
				Scene_Action( XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.RANK_MAXSCORE_SELALL ].sValue , XML_DB.g_lis_BaseValue_S[ (int)XML_DB.G_BV_Def.RANK_DayScore_SELONEWin].sValue );
			}
			
		}
		
		
		if(g_n_Rank_Input_Type == 0)
		{
			this.button41.setEnabled(false);
			
			StartCoroutine( PostScoreT3(XML_DB.g_nRec_UID, XML_DB.g_Rec_Name , (int)XML_DB.g_nRec_Acc_Score
				, XML_DB.g_nRec_Daily_Score, XML_DB.g_nCarSel ) );
		}
		else if(g_n_Rank_Input_Type == 1)
		{
			// Type 1 posts the count from Get_Scenes_unlock under the category at base value index
			// 116. Types 2 to 5 use indexes 117 to 120.
			int nScore;
			nScore = Get_Scenes_unlock();
			StartCoroutine(PostIndiv(XML_DB.g_nRec_UID, XML_DB.g_Rec_Name , XML_DB.g_lis_BaseValue_S[ 116 ].sValue ,
				nScore , XML_DB.g_nRec_Daily_Scene ) );
		}
		else if(g_n_Rank_Input_Type == 2)
		{
			int nScore;
			nScore = Get_Cars_unlock();
			
			StartCoroutine(PostIndiv(XML_DB.g_nRec_UID, XML_DB.g_Rec_Name , XML_DB.g_lis_BaseValue_S[ 117 ].sValue ,
					nScore, XML_DB.g_nRec_Daily_Cars ) );
		}
		else if(g_n_Rank_Input_Type == 3)
		{
			StartCoroutine(PostIndiv(XML_DB.g_nRec_UID, XML_DB.g_Rec_Name , XML_DB.g_lis_BaseValue_S[ 118 ].sValue ,
					(int)XML_DB.g_nRec_Acc_MoneyAdd , XML_DB.g_nRec_Daily_AddCoin ) );
		}
		else if(g_n_Rank_Input_Type == 4)
		{
			//AdvClick
			StartCoroutine(PostIndiv(XML_DB.g_nRec_UID, XML_DB.g_Rec_Name , XML_DB.g_lis_BaseValue_S[ 119 ].sValue ,
						(int)XML_DB.g_nRec_AdvClick , XML_DB.g_nRec_Daily_AdvClick ) );
		}
		else if(g_n_Rank_Input_Type == 5)
		{
			//FBShare
			StartCoroutine(PostIndiv(XML_DB.g_nRec_UID, XML_DB.g_Rec_Name , XML_DB.g_lis_BaseValue_S[ 120 ].sValue ,
						(int)XML_DB.g_nRec_FBShare , XML_DB.g_nRec_Daily_FBShare ) );
		}
		else if(g_n_Rank_Input_Type == 6)
		{
			//GIFT
			StartCoroutine(PostIndiv(XML_DB.g_nRec_UID, XML_DB.g_Rec_Name , "gift" , XML_DB.g_nRec_GIFT_Total , XML_DB.g_nRec_GIFT_Daily ) );
		}
		else if(g_n_Rank_Input_Type == 15)
		{
			//multi net
			StartCoroutine(PostIndiv(XML_DB.g_nRec_UID, XML_DB.g_Rec_Name , "multi" , XML_DB.g_nRec_Acc_Score_Multi , XML_DB.g_nRec_Daily_Score_Multi ) );
			
		}
		else if(g_n_Rank_Input_Type == 25)
		{
			//multi online
			StartCoroutine(PostIndiv(XML_DB.g_nRec_UID, XML_DB.g_Rec_Name , "multionline" , XML_DB.g_nRec_Acc_Score_Online , XML_DB.g_nRec_Daily_Score_Online ) );
		}
		
		
		
		
		cdo_adv_work.Act_Show_Banner();
		
		// Status 5 is set back to 1; any other status is left as it is.
		if(XML_DB.g_n_WordGUIStatus == 5)
		{
			XML_DB.g_n_WordGUIStatus = 1;
		}
		
		
		
		// A second save, so the status change above is stored too.
		XML_DB.Q_DataSave();
		
		
		
	}
	
	
	/// <summary>
	/// Buttons 44, 45, 46, 58 and 59 set the ranking selection type to 0, 1, 2, 6 and 7, then
	/// redraw through Update_Rank_Sel_Type_Image_data.
	/// </summary>
	public void button44_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nRec_rank_sel_type = 0;
		Update_Rank_Sel_Type_Image_data();
	}
	
	public void button45_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nRec_rank_sel_type = 1;
		Update_Rank_Sel_Type_Image_data();
	}
	
	public void button46_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nRec_rank_sel_type = 2;
		Update_Rank_Sel_Type_Image_data();
	}
		
	
	/// <summary>
	/// Steps the dropdown selection back by one, re-enables button48 and applies the new row
	/// through DropDownList_TriggerAction.
	/// </summary>
	public void button47_ClickUp(iGUI.iGUIButton caller)
	{
		this.button48.setEnabled(true);
		this.dropDownList1.selectedIndex--;
		if (this.dropDownList1.selectedIndex < 0)
		{
			 // Wrapping down from below zero lands on the last row, 17.
			 this.dropDownList1.selectedIndex = 17;	
		}

		
		XML_DB.SndEffect_Play(0);
		DropDownList_TriggerAction();
	}
	
	/// <summary>
	/// Steps the dropdown selection forward by one, re-enables button47 and applies the new row.
	/// </summary>
	public void button48_ClickUp(iGUI.iGUIButton caller)
	{

		
		this.button47.setEnabled(true);
		this.dropDownList1.selectedIndex++;
		// Stepping past the last row, 17, wraps to 0.
		if (this.dropDownList1.selectedIndex > 17)
		{
			 this.dropDownList1.selectedIndex = 0;	
		}

		
		
		XML_DB.SndEffect_Play(0);
		DropDownList_TriggerAction();
	}
	
	
	/// <summary>
	/// Applies the current dropdown row again without changing it.
	/// </summary>
	public void button49_ClickUp(iGUI.iGUIButton caller)
	{

		
		
		XML_DB.SndEffect_Play(0);
		DropDownList_TriggerAction();
	}
	
	
	public void button58_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nRec_rank_sel_type = 6;
		Update_Rank_Sel_Type_Image_data();
	}
	public void button59_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nRec_rank_sel_type = 7;
		Update_Rank_Sel_Type_Image_data();
	}


	
	
	/// <summary>
	/// Closes container20 and returns to the main menu with code "1"; image345_Click does the same.
	/// </summary>
	public void button42_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		this.container20.setEnabled(false);
		this.container2.setEnabled(true);
		
		g_str_Menu_Cur = "1";
	}
	
	public void image345_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		
		this.container20.setEnabled(false);
		this.container2.setEnabled(true);
		
		g_str_Menu_Cur = "1";
		
		
	}
	


	
	
	#endregion
	
	
	
}
