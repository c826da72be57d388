/*
 * Runs the in-race item popup: it shows nine bonus items with their bonus size and stored counts,
 * lets the player pick one, and then either shows an interstitial ad or starts a purchase,
 * depending on XML_DB.g_b_Hide_Game_IAP. The Check_ methods read shared flags in cdo_adv_work and
 * cdo_iap_work, and when an ad was left long enough or a purchase finished they call
 * OneDollarItemAdd. That method grants the item chosen by g_n_1dollarItemType, which an image
 * click must set first. Granting copies the live count from g_scpt_PlayerAI into the stored XML_DB
 * field, adds the bonus, copies it back and saves.
 */
using UnityEngine;
using XmlParser;

public partial class iGUICode_Scence0 : MonoBehaviour
{
	// build as function for code reuse
	public void button24_ClickDown(iGUI.iGUIButton caller)
	{
		// The five missile buttons pass a pair of numbers to Act_Missile_KeyDown, and
		// OneDollarItemAdd writes counts onto them: SRAM_S to button24, LRCM_S to button25, LRCM_G
		// to button26, AMM_S to button27 and AMM_G to button28.
		Act_Missile_KeyDown(1,0);
	}
//-----------
	public void button25_ClickDown(iGUI.iGUIButton caller)
	{
		Act_Missile_KeyDown(1,1);
	}
//-----------
	public void button26_ClickDown(iGUI.iGUIButton caller)
	{
		Act_Missile_KeyDown(0,1);
	}
//-----------
	public void button27_ClickDown(iGUI.iGUIButton caller)
	{
		Act_Missile_KeyDown(1,2);
	}
//-----------
	public void button28_ClickDown(iGUI.iGUIButton caller)
	{
		Act_Missile_KeyDown(0,2);
	}
//-----------

	public void button19_ClickDown(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);
		// Closes only the item popup and leaves Time.timeScale as it is, unlike button31.
		container7.setEnabled(false);
	}
//-----------
	
	public void button31_ClickDown(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);
		container3.setEnabled(false);
		container7.setEnabled(false);
		// Restores normal speed after Check_Admob_Click slowed time to 0.001.
		Time.timeScale=1;
		g_nPopUpMenuStage=0;
		print("button31");
	}
    #region classes 
    /// <summary>
    /// Plain field holders with no behaviour; the popup code in this file does not use them.
    /// </summary>
    public class clsLang
	{
		public string Name;
		public int SEQ;
		public string VAR;
		public float fDFS;
		public string sTEXT;
	}
	// ***************************
	
    public class clsGGSGUIItems
	{
		public iGUI.iGUIImage img_Pic;
	}

	public class clsResultGUIItems
	{
		public iGUI.iGUIImage img_Pic;
		public iGUI.iGUILabel lblName;
		public iGUI.iGUILabel lblScore;
		public string strParticiptant;
		public float fRacLength;
	}
	#endregion

	/// <summary>
	/// Loads the nine item icons and fills their labels with item text, bonus and count.
	/// </summary>
	private void Items_Display()
	{
		image35.image = Resources.Load("shop/bonus_nitro")as Texture;
		// Icon paths append the selected car's weapon level from
		// XML_DB.lis_CarData[XML_DB.g_nCarSel]. For example, a mine level of 2 loads
		// "weap/weap_3_0_2".
		image54.image = Resources.Load("weap/weap_2_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun+"_B")as Texture;
		image38.image = Resources.Load("weap/weap_3_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine)as Texture;
		image81.image = Resources.Load("weap/weap_1_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground )as Texture;
		image82.image = Resources.Load("weap/weap_1_1_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky)as Texture;
		image83.image = Resources.Load("weap/weap_1_2_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground)as Texture;
		image84.image = Resources.Load("weap/weap_1_3_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky)as Texture;
		image85.image = Resources.Load("weap/weap_1_4_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground)as Texture;
		image86.image = Resources.Load("weap/weap_1_5_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky)as Texture;

		int nTmp_Val;

		string sTmp= XML_Get_ITEM_Text("label25",1);

		// Base values 13 to 21 are the bonus for each item, in the same order that
		// OneDollarItemAdd uses. In ad mode the bonus is divided by 5 with integer division, so a
		// base of 23 shows +4.
		nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[13].nValue;
		if(XML_DB.g_b_Hide_Game_IAP){nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[13].nValue/5;}
		// Each label reads name, " (+bonus)", a line break, then "[ sTmp: count ]". The count is
		// the stored g_nRec value, so it matches the live count only after Save_Weapon or
		// OneDollarItemAdd has run.
		label25.label.text=XML_Get_ITEM_Text("label25",0)+" (+"+nTmp_Val+")"+"\n"+"[ "+ sTmp+": "+XML_DB.g_nRec_Item_Speed+" ]";

		nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[14].nValue;
		if(XML_DB.g_b_Hide_Game_IAP){nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[14].nValue/5;}
		label26.label.text=XML_Get_ITEM_Text("label26",0)+" (+"+nTmp_Val+")"+"\n"+"[ "+ sTmp+": "+XML_DB.g_nRec_Item_Mine+" ]";

		nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[15].nValue;
		if(XML_DB.g_b_Hide_Game_IAP){nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[15].nValue/5;}
		label27.label.text=XML_Get_ITEM_Text("label27",0)+" (+"+nTmp_Val+")"+"\n"+"[ "+ sTmp+": "+XML_DB.g_nRec_Item_Gun_G+" ]";

		nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[16].nValue;
		if(XML_DB.g_b_Hide_Game_IAP){nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[16].nValue/5;}
		label54.label.text=XML_Get_ITEM_Text("label54",0)+" (+"+nTmp_Val+")"+"\n"+"[ "+ sTmp+": "+XML_DB.g_nRec_Item_Missile_SRAM_G+" ]";

		nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[17].nValue;
		if(XML_DB.g_b_Hide_Game_IAP){nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[17].nValue/5;}
		label55.label.text=XML_Get_ITEM_Text("label55",0)+" (+"+nTmp_Val+")"+"\n"+"[ "+ sTmp+": "+XML_DB.g_nRec_Item_Missile_SRAM_S+" ]";

		nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[18].nValue;
		if(XML_DB.g_b_Hide_Game_IAP){nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[18].nValue/5;}
		label56.label.text=XML_Get_ITEM_Text("label56",0)+" (+"+nTmp_Val+")"+"\n"+"[ "+ sTmp+": "+XML_DB.g_nRec_Item_Missile_LRCM_G+" ]";

		nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[19].nValue;
		if(XML_DB.g_b_Hide_Game_IAP){nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[19].nValue/5;}
		label57.label.text=XML_Get_ITEM_Text("label57",0)+" (+"+nTmp_Val+")"+"\n"+"[ "+ sTmp+": "+XML_DB.g_nRec_Item_Missile_LRCM_S+" ]";

		nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[20].nValue;
		if(XML_DB.g_b_Hide_Game_IAP){nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[20].nValue/5;}
		label58.label.text=XML_Get_ITEM_Text("label58",0)+" (+"+nTmp_Val+")"+"\n"+"[ "+ sTmp+": "+XML_DB.g_nRec_Item_Missile_AMM_G+" ]";

		nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[21].nValue;
		if(XML_DB.g_b_Hide_Game_IAP){nTmp_Val=(int)XML_DB.g_lis_BaseValue_I[21].nValue/5;}
		label59.label.text=XML_Get_ITEM_Text("label59",0)+" (+"+nTmp_Val+")"+"\n"+"[ "+ sTmp+": "+XML_DB.g_nRec_Item_Missile_AMM_S+" ]";
	}
	
	
	/// <summary>
	/// Opens the item popup with label60 text 10 in ad mode or text 0 otherwise.
	/// </summary>
	public void button29_ClickDown(iGUI.iGUIButton caller)
	{
		if(XML_DB.g_b_Hide_Game_IAP){
			label60.label.text=XML_Get_ITEM_Text("label60",10);}
		else{
			label60.label.text=XML_Get_ITEM_Text("label60",0);}
		XML_DB.SndEffect_Play(4);
		container7.setEnabled(true);
		
		// The scales are reset before the icons are reloaded, so no icon stays enlarged from an
		// earlier pick.
		Items_Image_Reset();
		Items_Display();
		
		button19.setEnabled(true);
		// While the popup is opened from here, button19 is the only close button enabled.
		button31.setEnabled(false);
	}
	
	//----
	
	void Save_Weapon()
	{
		// Copies every live count into its stored field and saves once at the end. SRAM_G comes
		// from g_nItem_Missile and Gun_G from g_nItem_Gun.
		XML_DB.g_nRec_Item_Gun_G=g_scpt_PlayerAI.g_nItem_Gun;
		XML_DB.g_nRec_Item_Speed=g_scpt_PlayerAI.g_nItem_Speed;
		XML_DB.g_nRec_Item_Missile_SRAM_G=g_scpt_PlayerAI.g_nItem_Missile;
		XML_DB.g_nRec_Item_Mine=g_scpt_PlayerAI.g_nItem_Mine;
		XML_DB.g_nRec_Item_Gun_S=g_scpt_PlayerAI.g_nItem_Gun_S;
		XML_DB.g_nRec_Item_Missile_SRAM_S=g_scpt_PlayerAI.g_nItem_Missile_SRAM_S;
		XML_DB.g_nRec_Item_Missile_LRCM_G=g_scpt_PlayerAI.g_nItem_Missile_LRCM_G;
		XML_DB.g_nRec_Item_Missile_LRCM_S=g_scpt_PlayerAI.g_nItem_Missile_LRCM_S;
		XML_DB.g_nRec_Item_Missile_AMM_G=g_scpt_PlayerAI.g_nItem_Missile_AMM_G;
		XML_DB.g_nRec_Item_Missile_AMM_S=g_scpt_PlayerAI.g_nItem_Missile_AMM_S;
		XML_DB.Q_DataSave();
	}

	// Pays a race prize into the money; the callers save.
	void Get_Award(int _Amount)
	{
		XML_DB.g_obs_nMoney += _Amount;
	}
	
	/// <summary>
	/// Two-phase check of the interstitial ad state, which runs only while container7 or container8
	/// is shown.
	/// </summary>
	void Check_Admob_Click()
	{
		if(!container7.enabled && !container8.enabled)
		{
			return;
		}

		bool bTmp=false;
		// Phase one detects that an ad has started. Platform 2 also requires that no resume has
		// been recorded after the last pause.
		if(XML_DB.g_nSel_PlatformID==2)
		{
			if(cdo_adv_work.g_n_InterPresentScreen<=-1 && cdo_adv_work.g_n_InterLeaveApp<1 && cdo_adv_work.g_l_time_app_resume <= cdo_adv_work.g_l_time_app_pause)
			{
				bTmp=true;
			}
		}
		else
		{
			if(cdo_adv_work.g_n_InterPresentScreen<=-1 && cdo_adv_work.g_n_InterLeaveApp<1)
			{
				bTmp=true;
			}
		}		

		// When an ad starts, InterPresentScreen is set to 0 so this phase does not match again.
		// Time is slowed to 0.001 in every game mode except 15, 20 and 25, and a cyan message is
		// shown.
		if(bTmp)
		{
			cdo_adv_work.g_n_InterPresentScreen=0;
			if(XML_DB.g_GV_GameMode != 15 && XML_DB.g_GV_GameMode != 20 && XML_DB.g_GV_GameMode != 25 )
			{
				Time.timeScale=0.001f;
			}
			label60.label.text=XML_Get_ITEM_Text("label60",5);
			label60.labelColor=Color.cyan;
		}
		
		// Phase two detects the return from the ad: a resume time later than the pause time. On
		// platform 2, a present-screen value of -1 is enough to enter this check even without the
		// leave-app flag.
		bTmp=false;
		if(XML_DB.g_nSel_PlatformID==2)
		{
			if(cdo_adv_work.g_n_InterLeaveApp==1 || cdo_adv_work.g_n_InterPresentScreen==-1)
			{
				if(cdo_adv_work.g_l_time_app_resume > cdo_adv_work.g_l_time_app_pause)
				{
					bTmp=true;
				}
			}		
		}
		else
		{
			if( cdo_adv_work.g_n_InterLeaveApp==1 && cdo_adv_work.g_l_time_app_resume > cdo_adv_work.g_l_time_app_pause)
			{
				bTmp=true;
			}
		}
		
		if(bTmp){
			if(XML_DB.g_GV_GameMode != 15 && XML_DB.g_GV_GameMode != 20 && XML_DB.g_GV_GameMode != 25 )
			{
				Time.timeScale=0.001f;
			}
			
			// InterLeaveApp is set to 2 and InterPresentScreen to 0, so neither platform's
			// condition matches on the next check until other code changes them.
			cdo_adv_work.g_n_InterLeaveApp=2;
			cdo_adv_work.g_n_InterPresentScreen=0;

			int nIntDur;
			nIntDur=10;
			
			// The reward needs at least 10 units between pause and resume. For example, pause 100
			// and resume 112 gives 12, which grants the item. Resume 105 gives 5 and shows the
			// magenta text 1 instead.
			if((cdo_adv_work.g_l_time_app_resume-cdo_adv_work.g_l_time_app_pause)>=nIntDur){
				OneDollarItemAdd();
				Items_Display();
				
				label60.label.text=XML_Get_ITEM_Text("label60",10);
				label60.labelColor=Color.green;			
				// Makes container7 passive while container8 is shown; button30 reverses both.
				container7.passive=true;
				container8.setEnabled(true);
			}
			else{
				label60.label.text=XML_Get_ITEM_Text("label60",1);
				label60.labelColor=Color.magenta;
			}
			cdo_adv_work.g_f_Time2ReloadInterAdv=0f;
		}		
	}	

	/// <summary>
	/// Grants one bonus to the item chosen by g_n_1dollarItemType. Case n uses base value 13+n,
	/// divided by 5 in ad mode.
	/// </summary>
	void OneDollarItemAdd()
	{
		// A type outside 0 to 8 matches no case, yet still shows container8 and saves.
		switch(g_n_1dollarItemType)
		{
		case 0:
			// Each case starts from the live count so the grant builds on what is current. For
			// example, a live count of 3 with base 25 becomes 28, or 3+5=8 in ad mode. The result
			// is written back to both copies and to the item's button label.
			XML_DB.g_nRec_Item_Speed=g_scpt_PlayerAI.g_nItem_Speed;
			if(XML_DB.g_b_Hide_Game_IAP)
			{
				XML_DB.g_nRec_Item_Speed=XML_DB.g_nRec_Item_Speed+((int)XML_DB.g_lis_BaseValue_I[13].nValue/5);
			}else{
				XML_DB.g_nRec_Item_Speed=XML_DB.g_nRec_Item_Speed+((int)XML_DB.g_lis_BaseValue_I[13].nValue);
			}
			g_scpt_PlayerAI.g_nItem_Speed=XML_DB.g_nRec_Item_Speed;
			button10.label.text=XML_DB.g_nRec_Item_Speed.ToString();
			break;
			
		case 1:
			XML_DB.g_nRec_Item_Mine=g_scpt_PlayerAI.g_nItem_Mine;
			
			if(XML_DB.g_b_Hide_Game_IAP)
			{
				XML_DB.g_nRec_Item_Mine=XML_DB.g_nRec_Item_Mine+((int)XML_DB.g_lis_BaseValue_I[14].nValue/5);
			}else{
				XML_DB.g_nRec_Item_Mine=XML_DB.g_nRec_Item_Mine+((int)XML_DB.g_lis_BaseValue_I[14].nValue);
			}
			
			g_scpt_PlayerAI.g_nItem_Mine=XML_DB.g_nRec_Item_Mine;
			button13.label.text=XML_DB.g_nRec_Item_Mine.ToString();
			break;
			
		case 2:
			XML_DB.g_nRec_Item_Gun_G=g_scpt_PlayerAI.g_nItem_Gun;
			if(XML_DB.g_b_Hide_Game_IAP)
			{
				XML_DB.g_nRec_Item_Gun_G=XML_DB.g_nRec_Item_Gun_G+((int)XML_DB.g_lis_BaseValue_I[15].nValue/5);
			}else{
				XML_DB.g_nRec_Item_Gun_G=XML_DB.g_nRec_Item_Gun_G+((int)XML_DB.g_lis_BaseValue_I[15].nValue);
			}
			g_scpt_PlayerAI.g_nItem_Gun=XML_DB.g_nRec_Item_Gun_G;
			button11.label.text=XML_DB.g_nRec_Item_Gun_G.ToString();
			break;
			
		case 3:
			XML_DB.g_nRec_Item_Missile_SRAM_G=g_scpt_PlayerAI.g_nItem_Missile;
			if(XML_DB.g_b_Hide_Game_IAP)
			{
				XML_DB.g_nRec_Item_Missile_SRAM_G=XML_DB.g_nRec_Item_Missile_SRAM_G+((int)XML_DB.g_lis_BaseValue_I[16].nValue/5);
			}else{
				XML_DB.g_nRec_Item_Missile_SRAM_G=XML_DB.g_nRec_Item_Missile_SRAM_G+((int)XML_DB.g_lis_BaseValue_I[16].nValue);
			}
			g_scpt_PlayerAI.g_nItem_Missile=XML_DB.g_nRec_Item_Missile_SRAM_G;
			button12.label.text=XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();
			break;
			
		case 4:
			XML_DB.g_nRec_Item_Missile_SRAM_S=g_scpt_PlayerAI.g_nItem_Missile_SRAM_S;
			if(XML_DB.g_b_Hide_Game_IAP)
			{
				XML_DB.g_nRec_Item_Missile_SRAM_S=XML_DB.g_nRec_Item_Missile_SRAM_S+((int)XML_DB.g_lis_BaseValue_I[17].nValue/5);
			}else{
				XML_DB.g_nRec_Item_Missile_SRAM_S=XML_DB.g_nRec_Item_Missile_SRAM_S+((int)XML_DB.g_lis_BaseValue_I[17].nValue);
			}
			g_scpt_PlayerAI.g_nItem_Missile_SRAM_S=XML_DB.g_nRec_Item_Missile_SRAM_S;
			button24.label.text=XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();
			break;
			
		case 5:
			XML_DB.g_nRec_Item_Missile_LRCM_G=g_scpt_PlayerAI.g_nItem_Missile_LRCM_G;
			if(XML_DB.g_b_Hide_Game_IAP)
			{
				XML_DB.g_nRec_Item_Missile_LRCM_G=XML_DB.g_nRec_Item_Missile_LRCM_G+((int)XML_DB.g_lis_BaseValue_I[18].nValue/5);
			}else{
				XML_DB.g_nRec_Item_Missile_LRCM_G=XML_DB.g_nRec_Item_Missile_LRCM_G+((int)XML_DB.g_lis_BaseValue_I[18].nValue);
			}
			g_scpt_PlayerAI.g_nItem_Missile_LRCM_G=XML_DB.g_nRec_Item_Missile_LRCM_G;
			button26.label.text=XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();
			break;
			
		case 6:
			XML_DB.g_nRec_Item_Missile_LRCM_S=g_scpt_PlayerAI.g_nItem_Missile_LRCM_S;
			if(XML_DB.g_b_Hide_Game_IAP)
			{
				XML_DB.g_nRec_Item_Missile_LRCM_S=XML_DB.g_nRec_Item_Missile_LRCM_S+((int)XML_DB.g_lis_BaseValue_I[19].nValue/5);
			}else{
				XML_DB.g_nRec_Item_Missile_LRCM_S=XML_DB.g_nRec_Item_Missile_LRCM_S+((int)XML_DB.g_lis_BaseValue_I[19].nValue);
			}
			g_scpt_PlayerAI.g_nItem_Missile_LRCM_S=XML_DB.g_nRec_Item_Missile_LRCM_S;
			button25.label.text=XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();
			break;
			
		case 7:
			XML_DB.g_nRec_Item_Missile_AMM_G=g_scpt_PlayerAI.g_nItem_Missile_AMM_G;
			if(XML_DB.g_b_Hide_Game_IAP)
			{
				XML_DB.g_nRec_Item_Missile_AMM_G=XML_DB.g_nRec_Item_Missile_AMM_G+((int)XML_DB.g_lis_BaseValue_I[20].nValue/5);
			}else{
				XML_DB.g_nRec_Item_Missile_AMM_G=XML_DB.g_nRec_Item_Missile_AMM_G+((int)XML_DB.g_lis_BaseValue_I[20].nValue);
			}
			g_scpt_PlayerAI.g_nItem_Missile_AMM_G=XML_DB.g_nRec_Item_Missile_AMM_G;
			button28.label.text=XML_DB.g_nRec_Item_Missile_AMM_G.ToString();
			break;
			
		case 8:
			XML_DB.g_nRec_Item_Missile_AMM_S=g_scpt_PlayerAI.g_nItem_Missile_AMM_S;
			if(XML_DB.g_b_Hide_Game_IAP)
			{
				XML_DB.g_nRec_Item_Missile_AMM_S=XML_DB.g_nRec_Item_Missile_AMM_S+((int)XML_DB.g_lis_BaseValue_I[21].nValue/5);
			}else{
				XML_DB.g_nRec_Item_Missile_AMM_S=XML_DB.g_nRec_Item_Missile_AMM_S+((int)XML_DB.g_lis_BaseValue_I[21].nValue);
			}
			g_scpt_PlayerAI.g_nItem_Missile_AMM_S=XML_DB.g_nRec_Item_Missile_AMM_S;
			button27.label.text=XML_DB.g_nRec_Item_Missile_AMM_S.ToString();
			break;
		}
		// Saving happens once after the switch, for every type.
		container8.setEnabled(true);
		XML_DB.Q_DataSave();
	}
	
	/// <summary>
	/// Completes a store purchase on platform 0 by checking the flags that cdo_iap_work sets.
	/// </summary>
	void Check_IAB_Done()
	{
		if(g_nSel_PlatformID!=0){return;}

		if(cdo_iap_work.g_n_complete==1)
		{
			if(cdo_iap_work.g_n_post_pass==1)
			{
				// The pass flag is cleared first, so each verification reply is handled only once.
				cdo_iap_work.g_n_post_pass=0;

				// String base values 240 to 243 are matched against the server reply and the order
				// ID.
				string sTmp=(string) XML_DB.g_lis_BaseValue_S[240].sValue;
				string sTmp1=(string) XML_DB.g_lis_BaseValue_S[241].sValue;
				string sTmp2=(string) XML_DB.g_lis_BaseValue_S[242].sValue;
				string sTmp3=(string) XML_DB.g_lis_BaseValue_S[243].sValue;
				

				// A reply containing entry 242 or 243 clears the whole purchase state without
				// granting anything.
				if(cdo_iap_work.g_str_server_verify.Contains(sTmp2) || cdo_iap_work.g_str_server_verify.Contains(sTmp3))
				{
                    cdo_iap_work.g_n_post_pass = 0;
					cdo_iap_work.g_n_complete=0;
        			cdo_iap_work.g_item_purchaseTime=string.Empty;
					cdo_iap_work.g_item_orderID=string.Empty;
					cdo_iap_work.g_item_payload=string.Empty;
					cdo_iap_work.g_str_server_verify=string.Empty;
	                cdo_iap_work.g_itm_sku=string.Empty; 
				}

				// A reply containing entry 240 grants the chosen item, clears the state and
				// refreshes the labels.
				if(cdo_iap_work.g_str_server_verify.Contains(sTmp))
				{
					cdo_iap_work.g_n_complete=0;
        			OneDollarItemAdd();
					cdo_iap_work.g_item_purchaseTime=string.Empty;
					cdo_iap_work.g_item_orderID=string.Empty;
					cdo_iap_work.g_item_payload=string.Empty;
					cdo_iap_work.g_str_server_verify=string.Empty;
	                cdo_iap_work.g_itm_sku=string.Empty; 
				    Items_Display();
				}
			}

			// When posting to the server failed, an order ID containing entry 241 still grants the
			// item.
			if (cdo_iap_work.g_n_post_fail == 1)
			{
				cdo_iap_work.g_n_post_fail = 0;
				string sTmp1 = (string)XML_DB.g_lis_BaseValue_S[241].sValue;
				if (cdo_iap_work.g_item_orderID.Contains(sTmp1))
				{
					cdo_iap_work.g_n_complete = 0;
					OneDollarItemAdd();
					cdo_iap_work.g_item_purchaseTime = string.Empty;
					cdo_iap_work.g_item_orderID = string.Empty;
					cdo_iap_work.g_item_payload = string.Empty;
					cdo_iap_work.g_str_server_verify = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// On platforms 2 and 4, any completed purchase grants the item at once without a server check.
	/// It then clears the state so the grant happens once per completion.
	/// </summary>
	void Check_IAP_IOS_Done()
	{
		if(g_nSel_PlatformID == 2 || g_nSel_PlatformID==4)
		{
			if(cdo_iap_work.g_n_complete==1)
			{
				cdo_iap_work.g_n_complete=0;
				OneDollarItemAdd();
				
				cdo_iap_work.g_item_purchaseTime=string.Empty;
				cdo_iap_work.g_item_orderID=string.Empty;
				cdo_iap_work.g_item_payload=string.Empty;
				cdo_iap_work.g_str_server_verify=string.Empty;
				cdo_iap_work.g_itm_sku=string.Empty;
				
				Items_Display();
			}
		}
	}
	
	/// <summary>
	/// Returns every icon to normal size; the click handlers then enlarge the chosen one to 1.5 to
	/// mark the pick.
	/// </summary>
	void Items_Image_Reset()
	{
		image35.setScale(1);
		image38.setScale(1);
		image54.setScale(1);
		image81.setScale(1);
		image82.setScale(1);
		image83.setScale(1);
		image84.setScale(1);
		image85.setScale(1);
		image86.setScale(1);
	}

	/// <summary>
	/// Ad mode loads and shows an interstitial, and Check_Admob_Click grants the reward later.
	/// Otherwise a purchase starts, and Check_IAB_Done or Check_IAP_IOS_Done grants it.
	/// </summary>
	void Buy_Adv_Switch(string sItem)
	{
		if(XML_DB.g_b_Hide_Game_IAP)
		{
			cdo_adv_work.Act_Start_InterAd();
			cdo_adv_work.Act_Show_InterAd();
		}
		else
		{
			cdo_iap_work.Act_Purchase(sItem);
		}
	}
	
	public void image35_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play(4);
		Items_Image_Reset();
		image35.setScale(1.5f);
		// All nine image handlers pass the same product ID and differ only by icon and type 0 to
		// 8. The type is set before Buy_Adv_Switch because the later grant reads it.
		g_n_1dollarItemType=0;
		Buy_Adv_Switch("com.wellador.armoredcarhd.ic1usditems");
	}
	
	public void image38_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play(4);
		Items_Image_Reset();
		image38.setScale(1.5f);
		g_n_1dollarItemType=1;
		Buy_Adv_Switch("com.wellador.armoredcarhd.ic1usditems");
	}
	
	public void image54_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play(4);
		Items_Image_Reset();
		image54.setScale(1.5f);
		g_n_1dollarItemType=2;
		Buy_Adv_Switch("com.wellador.armoredcarhd.ic1usditems");
	}
	
	public void image81_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play(4);
		Items_Image_Reset();
		image81.setScale(1.5f);
		g_n_1dollarItemType=3;
		Buy_Adv_Switch("com.wellador.armoredcarhd.ic1usditems");
	}
	
	public void image82_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play(4);
		Items_Image_Reset();
		image82.setScale(1.5f);
		g_n_1dollarItemType=4;
		Buy_Adv_Switch("com.wellador.armoredcarhd.ic1usditems");
	}
	
	public void image83_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play(4);
		Items_Image_Reset();
		image83.setScale(1.5f);
		g_n_1dollarItemType=5;
		Buy_Adv_Switch("com.wellador.armoredcarhd.ic1usditems");
	}
	
	public void image84_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play(4);
		Items_Image_Reset();
		image84.setScale(1.5f);
		g_n_1dollarItemType=6;
		Buy_Adv_Switch("com.wellador.armoredcarhd.ic1usditems");
	}
	
	public void image85_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play(4);
		Items_Image_Reset();
		image85.setScale(1.5f);
		g_n_1dollarItemType=7;
		Buy_Adv_Switch("com.wellador.armoredcarhd.ic1usditems");
	}
	
	public void image86_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play(4);
		Items_Image_Reset();
		image86.setScale(1.5f);
		g_n_1dollarItemType=8;
		Buy_Adv_Switch("com.wellador.armoredcarhd.ic1usditems");
	}
	
	public void button30_ClickDown(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);
		// Dismisses container8 and makes container7 respond to input again.
		container7.passive=false;
		container8.setEnabled(false);
	}
	
	void MenuButton_AdjPadding()
	{
		int nI;
		float fY_Scale;
		
		// Padding scales with screen height against 540. At 1080 the factor is 2, so 10 becomes
		// 20; at 720, 10 becomes 13 after truncation. Each call multiplies the current padding
		// again, so a second call would scale it twice.
		fY_Scale=(float)Screen.height/540;
		for(nI=0;nI<g_lis_igui_btn.Count;nI++)
		{
			g_lis_igui_btn[nI].style.padding.top=(int)(g_lis_igui_btn[nI].style.padding.top*fY_Scale);
			g_lis_igui_btn[nI].style.padding.bottom=(int)(g_lis_igui_btn[nI].style.padding.bottom*fY_Scale);
			g_lis_igui_btn[nI].style.padding.left=(int)(g_lis_igui_btn[nI].style.padding.left*fY_Scale);
			g_lis_igui_btn[nI].style.padding.right=(int)(g_lis_igui_btn[nI].style.padding.right*fY_Scale);
		}
	}

	public void button32_ClickUp(iGUI.iGUIButton caller)
	{
		// Opens a store page for platform IDs 0, 2 and 4; any other ID does nothing.
		switch(XML_DB.g_nSel_PlatformID)
		{
			case 0:	Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcarhd");break;
			case 2:	Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcarhd\0");break;			
			case 4:	Application.OpenURL("http://www.amazon.com/gp/product/B00JIKF6HA");break;
		}
	}
}
