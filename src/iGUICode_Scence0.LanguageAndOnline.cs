/*
 * Connects the in-game menus of one scene to language tables, social sharing, touch driving and
 * the multiplayer race flow. Text and font sizes come from g_lis_Lang, which SQL_2_LANG rebuilds
 * from an XML resource; the lookup helpers then scan that list by name or variable and sequence
 * number. For multiplayer modes 15, 20 and 25, Create_Cars_Mode15 spawns one car per ready room
 * member and promotes the members from status 1 to 2. Once the local car stops running,
 * Result_Mode_Multiplayer ranks the player by distance, awards the score, saves it and sends it to
 * the server. Most button handlers change a setting in XML_DB and call Q_DataSave so the change
 * persists.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Net.Sockets;
using iGUI;

public partial class iGUICode_Scence0 : MonoBehaviour
{
	/// <summary>
	/// Applies language entries to every registered label. An entry whose Name matches the label's
	/// variableName sets both text and font size; an entry whose VAR matches sets only the font
	/// size. Sizes are scaled by (width/height)/1.777, which is 1 at 1920x1080 and about 0.75 at
	/// 1024x768.
	/// </summary>
	void Update_Direct_Label_Change()
	{
		// Fixed at sequence 0, so only entries with SEQ 0 are applied here.
		int n_Local_Language_ID = 0;
		
		int i;
		int n;
		float AxisDevider = ((float)Screen.width/Screen.height)/1.777f;
		for( n = 0; n < g_lis_igui_lbl.Count; n++ )
		{
			// Null or destroyed labels in the list are skipped.
			if( g_lis_igui_lbl[n] )
			{
				for( i = 0; i < g_lis_Lang.Count; i++ )
				{
					if( g_lis_Lang[i].Name == g_lis_igui_lbl[n].variableName && g_lis_Lang[i].SEQ == n_Local_Language_ID )
					{						
						g_lis_igui_lbl[n].label.text = g_lis_Lang[i].sTEXT;
						g_lis_igui_lbl[n].setDynamicFontSize(g_lis_Lang[i].fDFS*AxisDevider);
					}
					
					if( g_lis_Lang[i].VAR == g_lis_igui_lbl[n].variableName && g_lis_Lang[i].SEQ == n_Local_Language_ID )
					{
						g_lis_igui_lbl[n].setDynamicFontSize(g_lis_Lang[i].fDFS*AxisDevider);
					}
				}
			}
		}
	}

	public void image29_Click (iGUIImage caller)
    {
		// Ignored while popup menu stage 1 is active.
		if( g_nPopUpMenuStage == 1 ) return;
		XML_DB.SndEffect_Play(4);
		// Toggles the anti-slip-out setting; any value other than 0 becomes 0.
		if( XML_DB.g_nAntiSO == 0 )
			XML_DB.g_nAntiSO = 1;
        else
			XML_DB.g_nAntiSO = 0;
		AntiSlipOut_Update();
		XML_DB.Q_DataSave();
    }
	
	/// <summary>
	/// Returns the text of the first entry matching both Name and SEQ, or the literal "none" when
	/// no entry matches.
	/// </summary>
	String XML_Get_ITEM_Text( String strName, int nSeq )
	{
		String sReturn = "none";
		for( int i = 0; i < g_lis_Lang.Count; i++ )
		{
			if( g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq )
			{	return g_lis_Lang[i].sTEXT;
			}
		}
		return sReturn;
	}
		
	/// <summary>
	/// Share button with two presses. The first press requests a screen capture and sets stage 1.
	/// The second press posts the saved screenshot and returns to stage 0.
	/// </summary>
	public void button16_ClickUp (iGUIButton caller)
    {
		XML_DB.SndEffect_Play(4);
		
		cdo_fb_work.Act_LoadUserData();
		// Nothing happens without stored user data that holds a valid ID.
		if( !cdo_fb_work.Act_Check_Valid_ID() ) return;
        
		// When offline, label23 shows the sequence-2 message and the share stage is left
		// unchanged.
		if( Application.internetReachability == NetworkReachability.NotReachable )
		{
			label23.opacity = 1;
			label23.setEnabled(true);
			label23.label.text = XML_Get_ITEM_Text("label23",2);
			return;
		}
		label23.setEnabled(false);
		if( g_n_Facebook_Stage == 0 )
		{
			g_n_Start_Screen_Capture = 1;
			g_n_Facebook_Stage = 1;
			g_nScreenCapture_TimeCount = 0;
			button16.label.text = XML_Get_ITEM_Text("button16",1);
			// Passive blocks further clicks; other code must clear it once the capture finishes.
			button16.passive = true;
		}
        else
		{
			image33.setEnabled(false);
			button16.passive = true;
			Publish_Image_On_Facebook();
			g_nFB_Share_Status = 1;	// 開始送出
			button16.label.text = XML_Get_ITEM_Text("button16",6);

			g_n_Facebook_Stage = 0;
			// The idle hint depends on whether ranking is hidden: sequence 0 if shown, 3 if
			// hidden.
			if( !XML_DB.g_b_Hide_Ranking ) 
				label23.label.text = XML_Get_ITEM_Text("label23",0);
			else
				label23.label.text = XML_Get_ITEM_Text("label23",3);
			g_n_Facebook_logon_status = 0;
		}
    }


	private bool Check_Valid_Permission()
	{
		return false;
	}
	/// <summary>
	/// Returns up to the first 80 characters of the response body when the status is 200 through
	/// 298, or an empty string otherwise. Any exception, including those GetResponse throws for
	/// error statuses, also yields an empty string.
	/// </summary>
	public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try {

            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document
                        char[] cs = new char[80];
                        // A single Read may return fewer than 80 characters, so only nRead
                        // characters are kept.
                        int nRead = reader.Read(cs, 0, cs.Length);
                        html = new string(cs, 0, nRead);
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }
        return html;
    }



	public void button17_ClickUp (iGUIButton caller) {
		
	}

	/// <summary>
	/// Hashes the ASCII bytes of the input with SHA-256 and returns 64 uppercase hex characters,
	/// two per byte ("X2"). Non-ASCII characters are encoded as '?' before hashing.
	/// </summary>
	public string Md5Sum(string input)
    {
        System.Security.Cryptography.SHA256 sha256 = System.Security.Cryptography.SHA256.Create();  

        byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);  
        byte[] hashBytes = sha256.ComputeHash(inputBytes);  
   
    StringBuilder sb = new StringBuilder();  
            for (int i = 0; i < hashBytes.Length; i++)  
            {  
             sb.Append(hashBytes[i].ToString("X2"));  
             }  
            return sb.ToString();  
    }


	/// <summary>
	/// Toggles display of the profile picture. Turning it on starts an asynchronous download, and
	/// the picture appears only when that download finishes.
	/// </summary>
	public void button18_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(4);
		cdo_fb_work.Act_LoadUserData();
		if( !cdo_fb_work.Act_Check_Valid_ID() ) return;

		if( g_n_Show_FB_Profile_Pic == 0 )
		{
			g_n_Show_FB_Profile_Pic = 1;
			button18.label.text = XML_Get_ITEM_Text("button18",1);
			String sFID;
			
			sFID = cdo_fb_work.Act_Get_ID();
			StartCoroutine( Load_Facebook_Image(sFID) );
		}
        else
		{
			button18.label.text = XML_Get_ITEM_Text("button18",0);
			g_n_Show_FB_Profile_Pic = 0;
			image34.setEnabled(false);
		}
        
    }

	/// <summary>
	/// Coroutine that downloads the large profile picture for the given ID into the shared Texx2D
	/// and shows it in image34. The while loop runs once because of the final break.
	/// </summary>
	private IEnumerator Load_Facebook_Image( string _strFBID )
	{
		// A new 4x4 texture is created on each call; LoadImageIntoTexture resizes it to the
		// downloaded image.
		Texx2D = new Texture2D( 4, 4 ); 
		
		string url = "http://graph.facebook.com/" + _strFBID + "/picture?type=large";
		while( true )
		{
			// Start a download of the given URL
			WWW www = new WWW (url);
			
			// Wait for download to complete
			yield return www;
			
			// assign texture
			www.LoadImageIntoTexture(Texx2D);
			
			image34.image = Texx2D;
			image34.setEnabled(true);
			
			break;
		}
	}

	/// <summary>
	/// Converts touches into steering and brake input for the player car, but only during a started
	/// battle with a running player car.
	/// </summary>
	private void AndroidControlling()
	{
		if( gobjs_Car.Length <= 0 ) return;
		if( g_nBattleStart != 1 ) return;
		CarAI_CKIT cPlayerAI = g_scpt_PlayerAI;
		if( !cPlayerAI.g_bRun ) return;
		
		
		
		bool bTouchLeft = false;
        bool bTouchRight = false;
		bool bTouchBrake = false;
		Vector3 vPosTouch;
        foreach( Touch TouchNow in Input.touches )
    	{
			vPosTouch = TouchNow.position;
			// Touch positions have their origin at the bottom-left, while GUI rects use the
			// top-left, so y is flipped before hit testing.
			vPosTouch.y = Screen.height - vPosTouch.y;
			// The on-screen steering buttons count only in control mode 0; the brake button counts
			// in every mode.
			if( XML_DB.g_nSet_Ctrl == 0 )
			{
				if( button1.rect.Contains(vPosTouch) )
					bTouchLeft = true;
				else if( button2.rect.Contains(vPosTouch) )
					bTouchRight = true;
			}
			if( button8.rect.Contains(vPosTouch) )
				bTouchBrake = true;
			
        }

		if( Input.touches.Length == 0 )
		{
			bTouchLeft = false;
			bTouchRight = false;
		}
		if( XML_DB.g_nSet_Ctrl  == 0 )
		{		
			// With no steering touch, both keys are released and the move direction resets to 0.
			// If touches hit both sides, left wins because it is checked first.
			if( (!bTouchLeft && !bTouchRight) || Input.touches.Length == 0 )
			{
				if( !bTouchLeft ) Act_Move_Left_KeyUp();
				if( !bTouchRight ) Act_Move_Right_KeyUp();
				
				
				g_nPlayerMoveDir = 0;
			}
			else
			if( bTouchLeft )
			{
				Act_Move_Left_KeyDown();
				Act_Move_Right_KeyUp();
				
			}
			else if( bTouchRight )
			{
				Act_Move_Left_KeyUp();
				Act_Move_Right_KeyDown();
				
			}
		}
		if( bTouchBrake )
            Act_Brake_KeyDown();
        else
            Act_Brake_KeyUp();
	}
	
	/// <summary>
	/// Runs only in modes 15, 20 and 25. Cars go into gobjs_Car in spawn order, packed by nIndex.
	/// g_list_scp_Player and cTmp.nLine use the room slot i instead, so the two arrays can differ
	/// in their indices.
	/// </summary>
	private void Create_Cars_Mode15()
	{
		if( XML_DB.g_GV_GameMode != 15 && XML_DB.g_GV_GameMode != 20 && XML_DB.g_GV_GameMode != 25 ) return;
		GameObject tmpPos;
		int i;
		string[] ws;
		int nScene = gDat_Battle.g_s_nSceneID;
		int nLocCarSel = 0;
		
		
		int nIndex = 0;
		
		// Members that are ready (status 1) are promoted to racing (status 2). Both totals then
		// count the racing members.
		for( i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++ )
		{
			if( NetCoreWork.g_lis_RoomMemeber[i].bUse && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 1 )
			{	NetCoreWork.g_lis_RoomMemeber[i].nStatus = 2;	}
		}
		g_nTotalCar = 0;
		g_n_InitTotal = 0;
		for( i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++ )
		{
			if( NetCoreWork.g_lis_RoomMemeber[i].bUse && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 )
			{	g_nTotalCar++;
				g_n_InitTotal++;
			}
		}		

		// With an invalid scene ID, the car counts are still set but no cars are spawned.
		if( nScene < 0 || nScene >= XML_DB.g_lis_Scene.Count )
		{
			Check_Missile_Trigger_allow();
			return;
		}
		
		for( i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++ )
		{
			if( NetCoreWork.g_lis_RoomMemeber[i].bUse && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 )
			{
				// Each slot i needs a scene object tagged "Pos"+i. The car keeps only that
				// object's yaw and starts 1 unit above it.
				tmpPos = GameObject.FindWithTag("Pos"+i.ToString());
				
				Vector3 v3Start_Pos = tmpPos.transform.position;
				Vector3 v3Start_Rot = new Vector3(0, tmpPos.transform.eulerAngles.y, 0);
				Quaternion quaternion = Quaternion.Euler(v3Start_Rot);
				v3Start_Pos.y += 1;
				
				// The equip string is '_'-separated: field 0 is the car index, fields 1 to 7 are
				// parts, and fields 8 to 16 are weapons. A null string becomes empty, so every
				// field reads as 0.
				ws = (NetCoreWork.g_lis_RoomMemeber[i].strEquip ?? string.Empty).Split('_');
				nLocCarSel = Equip_Value( ws, 0 );
				// An out-of-range car index falls back to car 0.
				if( nLocCarSel < 0 || nLocCarSel >= XML_DB.g_lis_Car.Count ) nLocCarSel = 0;
				GameObject Prefab = Resources.Load("PreFab/" + XML_DB.g_lis_Car[nLocCarSel].PreFabName, typeof(GameObject)) as GameObject;
				
			
				gobjs_Car[nIndex] = Instantiate(Prefab, v3Start_Pos, quaternion) as GameObject;
				gobjs_Car[nIndex].name += "ID"+i.ToString()+"_";
				NetCoreWork.g_lis_RoomMemeber[i].g_obj = gobjs_Car[nIndex];
				
				gDat_Battle.g_lis_gameobj.Add( gobjs_Car[nIndex] );
				
				CarAI_CKIT cTmp = gobjs_Car[nIndex].GetComponent<CarAI_CKIT>();
				
				
				NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2 = cTmp;
				g_list_scp_Player[i] = cTmp;
				cTmp.g_n_Car_Sel = nLocCarSel;
				
				cTmp.nLine = i;
				
				cTmp.g_n_CS0_Color = Equip_Value(ws, 1);
				cTmp.g_n_CS1_Engine = Equip_Value(ws, 2);
				cTmp.g_n_CS2_Turbo = Equip_Value(ws, 3);
				cTmp.g_n_CS3_Gear = Equip_Value(ws, 4);
				cTmp.g_n_CS4_Wheel = Equip_Value(ws, 5);
				cTmp.g_n_CS5_brake = Equip_Value(ws, 6);
				cTmp.g_n_CS6_susp = Equip_Value(ws, 7);

				cTmp.g_nWD_L_Launcher = Equip_Value(ws, 8);
				cTmp.g_nWD_L_Rocket_SRKM_Ground = Equip_Value(ws, 9);
				cTmp.g_nWD_L_Rocket_SRKM_Sky = Equip_Value(ws, 10);
				cTmp.g_nWD_L_Rocket_LRKM_Ground = Equip_Value(ws, 11);
				cTmp.g_nWD_L_Rocket_LRKM_Sky = Equip_Value(ws, 12);
				cTmp.g_nWD_L_Rocket_AntiM_Ground = Equip_Value(ws, 13);
				cTmp.g_nWD_L_Rocket_AntiM_Sky = Equip_Value(ws, 14);
				cTmp.g_nWD_L_Gun = Equip_Value(ws, 15);
				cTmp.g_nWD_L_Mine = Equip_Value(ws, 16);
				
				cTmp.g_n_AnitSlipOut = 1;
				
				cTmp.g_nArmorDefend = XML_DB.g_lis_Car[nLocCarSel].nArmor;
				cTmp.g_nBodyHealth = XML_DB.g_lis_Car[nLocCarSel].nArmor;
				
				// The local player is the member whose strUID contains the player ID. That car
				// gets player control, the saved item counts and the camera.
				if( NetCoreWork.g_lis_RoomMemeber[i].strUID.Contains( NetCoreWork.g_str_PlayerID ) )
				{
					g_scpt_PlayerAI = cTmp;
					cTmp.g_bPlayerControl = true;
					cTmp.g_PlayerControlType = XML_DB.g_nSet_Ctrl;
					cTmp.g_nSet_Accelero_Axis_Swap = XML_DB.g_nSet_Accelero_Axis_Swap;
					// Sensitivity levels 0 to 4 map to 0.5 + 0.25 × level (level 3 gives 1.25).
					// Any other level leaves the prefab's value unchanged.
					switch( XML_DB.g_nRec_Sensitive )
					{
						case 0:	cTmp.g_f_Sensitive = 0.50f;	break;
						case 1:	cTmp.g_f_Sensitive = 0.75f;	break;
						case 2:	cTmp.g_f_Sensitive = 1.00f;	break;
						case 3:	cTmp.g_f_Sensitive = 1.25f;	break;
						case 4:	cTmp.g_f_Sensitive = 1.50f;	break;
					}
					cTmp.g_nItem_Gun = XML_DB.g_nRec_Item_Gun_G ;
					cTmp.g_nItem_Speed = XML_DB.g_nRec_Item_Speed;
					cTmp.g_nItem_Missile = XML_DB.g_nRec_Item_Missile_SRAM_G;
					cTmp.g_nItem_Mine = XML_DB.g_nRec_Item_Mine;
					cTmp.g_nItem_Missile_SRAM_S = XML_DB.g_nRec_Item_Missile_SRAM_S;
					cTmp.g_nItem_Missile_LRCM_G = XML_DB.g_nRec_Item_Missile_LRCM_G;				
					cTmp.g_nItem_Missile_LRCM_S = XML_DB.g_nRec_Item_Missile_LRCM_S;
					cTmp.g_nItem_Missile_AMM_G = XML_DB.g_nRec_Item_Missile_AMM_G;
					cTmp.g_nItem_Missile_AMM_S = XML_DB.g_nRec_Item_Missile_AMM_S;
					cTmp.g_nItem_Gun_S = XML_DB.g_nRec_Item_Gun_S;
					
					camfollow tmpCamFollow = (camfollow)Camera.main.GetComponent(typeof(camfollow));
					tmpCamFollow.target = cTmp.transform;
					
					XML_DB.g_nSet_View = 0;
				}
				else
				{
					// Other players' cars get 100000 of every item.
					cTmp.g_nItem_Gun = 100000;
					cTmp.g_nItem_Speed = 100000;
					cTmp.g_nItem_Missile = 100000;
					cTmp.g_nItem_Mine = 100000;
					cTmp.g_nItem_Missile_SRAM_S = 100000;
					cTmp.g_nItem_Missile_LRCM_G = 100000;				
					cTmp.g_nItem_Missile_LRCM_S = 100000;
					cTmp.g_nItem_Missile_AMM_G = 100000;
					cTmp.g_nItem_Missile_AMM_S = 100000;
					cTmp.g_nItem_Gun_S = 100000;
					cTmp.g_bPlayerControl = false;
					
				}
				
				cTmp.g_nGameMode = XML_DB.g_GV_GameMode;
				cTmp.Update_Inside_Property();
				cTmp.g_v3_Start_Pos = v3Start_Pos;
				cTmp.g_v3_Start_Rot = v3Start_Rot;
				cTmp.Set_Init_Rot( tmpPos.transform.eulerAngles.y );
				cTmp.nLine = i;
				cTmp.g_nSet_SW_Snd = XML_DB.g_nSet_SW_Snd;
				cTmp.g_nSet_SW_Vibra = XML_DB.g_nSet_SW_Vibra;
				cTmp.SetCarKit_Sound_Flag( XML_DB.g_nSet_SW_Snd );
				cTmp.g_nRace_TotalCircle = 1;
				
				nIndex++;
			}
		}//	Loop
		Check_Missile_Trigger_allow();
	}	

	/// <summary>
	/// Returns field nIdx as an int, or 0 when the index is past the end or the text does not
	/// parse. For "3_1_x", index 2 and index 5 both give 0.
	/// </summary>
	private static int Equip_Value( string[] ws, int nIdx )
	{
		int nValue;
		if( nIdx < ws.Length && int.TryParse( ws[nIdx], out nValue ) ) return nValue;
		return 0;
	}

	private void Language_Update()
	{
		SQL_2_LANG();
	}

	/// <summary>
	/// Rebuilds g_lis_Lang from the TextAsset at "xml/" + g_lang_table_name + g_str_Lang. Each BTN
	/// element becomes one entry, and its TEXT goes through XML_TO_STRING_ADD_LineBreak.
	/// </summary>
	void SQL_2_LANG()
	{
		// Cleared first, so entries from the previous language do not remain.
		g_lis_Lang.Clear();
		
		TextAsset XML3Data = (TextAsset)Resources.Load("xml/" + g_lang_table_name + g_str_Lang, typeof(TextAsset));
		
		string DB_Content = XML3Data.ToString();
		
		XMLInStream instream = new XMLInStream(DB_Content);

		instream.List("BTN", entryStream => {	

			string i_Name = "";
			int i_SEQ = 0;
			string i_VAR = "";
			float i_fDFS = 0f;
			string i_sTEXT = "";
			
			entryStream.Attribute("Name", out i_Name).Attribute("Var", out i_VAR).Attribute("SEQ", out i_SEQ).Attribute("DFS", out i_fDFS).Attribute("TEXT", out i_sTEXT);
			clsLang tLang = new clsLang();
			tLang.Name = i_Name;
			tLang.SEQ = i_SEQ;
			tLang.VAR = i_VAR;
			tLang.fDFS = i_fDFS;
			tLang.sTEXT = XML_TO_STRING_ADD_LineBreak(i_sTEXT);
			g_lis_Lang.Add(tLang);

		});
		
		
	}
	/// <summary>
	/// True if any entry has this VAR and SEQ; Name is not checked.
	/// </summary>
	public bool CHK_VAR_Exist(string strVar, int nSeq)
	{
		for( int i = 0; i < g_lis_Lang.Count; i++ )
		{
			if( g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq )
			{	return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Matches by VAR rather than Name and returns "none" when nothing is found.
	/// </summary>
	public String Get_VAR_Text( String strVar, int nSeq )
	{
		String sReturn = "none";
		for( int i = 0; i < g_lis_Lang.Count; i++ )
		{
			if( g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq )
			{	return g_lis_Lang[i].sTEXT;
			}
		}
		return sReturn;
	}
	
	/// <summary>
	/// Returns the matched font size scaled by (width/height)/1.777. The 0.5 fallback is returned
	/// unscaled.
	/// </summary>
	public float Get_VAR_DFS( String strVar, int nSeq )
	{
		float nReturn = 0.5f;
		float Devider = ((float)Screen.width/Screen.height);
		Devider /= 1.777f;
		for( int i = 0; i < g_lis_Lang.Count; i++ )
		{
			if( g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq )
			{	return g_lis_Lang[i].fDFS * Devider;
			}
		}
		
		return nReturn;
	}

	/// <summary>
	/// On server loss, locks the menus and shows the container6 notice once. Container6 being
	/// enabled blocks repeat runs, and the notice is also skipped when the results panel
	/// (container2) is open.
	/// </summary>
	private void Multiplayer_Other_Pic_Pos_update()
	{
		if( g_bReq_Quit ) return;
		if( NetCoreWork.g_n_Stage >= 10 ) return;
		
		
		
		if( NetCoreWork.g_n_ServerDown == 1 && !container6.enabled && !container2.enabled )
		{
			container1.passive = true;
			container2.passive = true;
			container3.passive = true;
			container4.passive = true;
			container5.passive = true;
			
			container7.setEnabled(false);
			container8.setEnabled(false);
			
			container6.setEnabled(true);
			label52.label.text = XML_Get_ITEM_Text("label52",1);
			
			
			// Takes one back from the played-match total, since this match was cut off before it
			// finished.
			if( XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 )
			    XML_DB.g_n_Offline_Total -= 1;	// 補救偵數
			if( XML_DB.g_GV_GameMode == 25 )
			    XML_DB.g_n_Online_Total -= 1;	// 補救偵數
			XML_DB.Q_DataSave();
		}
		
	}

	/// <summary>
	/// Fills the result rows while the result panel is open. Each member with rank 0 to 5 writes
	/// name and score into that row; other ranks are ignored.
	/// </summary>
	private void Result_Menu_Multiplayer()
	{
		int i;
		
		if( !container5.enabled ) return;
		
		for( i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++ )
		{
			if( NetCoreWork.g_lis_RoomMemeber[i].nRank != -1 )
			{
				int nIndex = NetCoreWork.g_lis_RoomMemeber[i].nRank;
				if( nIndex >= 0 && nIndex < 6 )
				{
					g_lis_ResultGUIItems[nIndex].lblName.label.text = NetCoreWork.g_lis_RoomMemeber[i].strName;
					g_lis_ResultGUIItems[nIndex].lblScore.label.text = NetCoreWork.g_lis_RoomMemeber[i].nScore.ToString();
					// The local player's row, identified by g_n_ChatRoomSeqID, is drawn in
					// magenta.
					if( i == NetCoreWork.g_n_ChatRoomSeqID )
					{
						g_lis_ResultGUIItems[nIndex].lblName.color = Color.magenta;
						g_lis_ResultGUIItems[nIndex].lblName.labelColor = Color.magenta;
						g_lis_ResultGUIItems[nIndex].lblScore.color = Color.magenta;
						g_lis_ResultGUIItems[nIndex].lblScore.labelColor = Color.magenta;
					}
				}
			}
		}
	}
	
	private void Result_Mode_Multiplayer()
	{
		Result_Menu_Multiplayer();
		
		if( XML_DB.g_GV_GameMode != 15 && XML_DB.g_GV_GameMode != 20 && XML_DB.g_GV_GameMode != 25 ) return;
		
		int nCarTotal = g_n_InitTotal;
		int i;
		// The places that count as a win depend on the starting car count: top 1 with 2 or 3 cars,
		// top 2 with 4 or 5, and top 3 with 6 or any other count.
		int nNeedRank = 3;
		switch (nCarTotal)
		{
		  case 2:nNeedRank = 1;break;
		  case 3:nNeedRank = 1;break;
		  case 4:nNeedRank = 2;break;
		  case 5:nNeedRank = 2;break;
		  case 6:nNeedRank = 3;break;
		}
			
		// Runs once per race. After the player's car stops, container2 is enabled, and that blocks
		// later passes.
		if( !g_scpt_PlayerAI.g_bRun && !container2.enabled )
		{
			
			if( XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25 )
			{
				image32.setEnabled(false);
				container1.setEnabled(false);	
				container2.setEnabled(true);
				
				CreateTraps.g_b_Allow = false;
				g_nPrev_View_Type = XML_DB.g_nSet_View;
				XML_DB.g_nSet_View = 3;	// Back view
				if( g_n_No_Restart == 1 ) 
				{	image54.setEnabled(true);
					button4.setEnabled(false);
				}
				
				i = 1;
				float fDistanceSelf = g_scpt_PlayerAI.g_Race_fAccDistance+g_scpt_PlayerAI.g_Race_fRunLength;
				
				i = 1;
				// Rank is 1 plus the number of other racing or ranked members that are farther
				// along. With self at 500, others at 600 and 400, the player is ranked 2.
				for( int n = 0; n < NetCoreWork.g_lis_RoomMemeber.Count; n++ )
				{
					if( n == NetCoreWork.g_n_ChatRoomSeqID ) continue;
					if( NetCoreWork.g_lis_RoomMemeber[n].nStatus == 2 || NetCoreWork.g_lis_RoomMemeber[n].nRank != -1 )
					{
						if( NetCoreWork.g_lis_RoomMemeber[n].bUse )
						{
							CarAI_CKIT cRacingCts = g_list_scp_Player[n];
							float fDistanceOther = cRacingCts.g_Race_fAccDistance+cRacingCts.g_Race_fRunLength;
							if( fDistanceSelf < fDistanceOther ) i++;
						}
					}
				}
				g_nPlayer_Rank = i;
				
				int nSceneRank = XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nRank;
				// The scene record keeps the best (lowest) rank reached.
				if( g_nPlayer_Rank < nSceneRank ) 
				{
					XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nRank = g_nPlayer_Rank;
					nSceneRank = g_nPlayer_Rank;
				}
				
				label5.label.text = nSceneRank.ToString();
				label6.label.text = g_nPlayer_Rank.ToString();
				label7.label.text = g_strPlayer_Time;
				
				int nScore = 0;
				float f = 1.0f;
				// Score multiplier by g_nTotalCar: 0.25 for 2 cars, up to 2.0 for 6, and 1.0 for
				// any other count.
				switch (g_nTotalCar)
				{
				  case 2:f = 0.25f;break;
				  case 3:f = 0.50f;break;
				  case 4:f = 1.00f;break;
				  case 5:f = 1.50f;break;
				  case 6:f = 2.00f;break;
				}
				
				if( g_nPlayer_Rank <= nNeedRank )
				{
					if( XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 ) XML_DB.g_n_Offline_Win+=1;
				    if( XML_DB.g_GV_GameMode == 25 ) XML_DB.g_n_Online_Win+=1;
					String[] ws = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
					
					// PrizeType0 holds '_'-separated prizes by place. With "1000_600_300", rank 2
					// and 4 cars, the score is 600 × 1.0 = 600.
					int nSee = int.Parse( ws[g_nPlayer_Rank-1] );
					
					nScore = (int)(nSee*f);
					label8.label.text = nScore.ToString();
					NetCoreWork.g_Result_Score_Got = nScore;
					
					Get_Award( nScore );
					if( XML_DB.g_GV_GameMode == 15 ||XML_DB.g_GV_GameMode == 20 ) XML_DB.g_nRec_Daily_Score_Multi+=nScore;
					if( XML_DB.g_GV_GameMode == 15 ||XML_DB.g_GV_GameMode == 20 ) XML_DB.g_nRec_Acc_Score_Multi+=nScore;
					if( XML_DB.g_GV_GameMode == 25 ) XML_DB.g_nRec_Daily_Score_Online+=nScore;
					if( XML_DB.g_GV_GameMode == 25 ) XML_DB.g_nRec_Acc_Score_Online+=nScore;
				}
				else
				{
					if( XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 ) XML_DB.g_n_Offline_Lose+=1;
				    if( XML_DB.g_GV_GameMode == 25 ) XML_DB.g_n_Online_Lose+=1;
				}
				
				
			
				XML_DB.Q_DataSave();
				
				// 送出數據!!!
				int nGate = 0;
				String strFunc = "110";
				// Reports a zero-based rank and the score under function code "110". A losing
				// player sends a score of 0.
				NetCoreWork.Send( nGate, strFunc, (g_nPlayer_Rank-1).ToString(), nScore.ToString(), String.Empty  );
				
				button5.setEnabled(false);
				label22.setEnabled(false);
				Color cColor = new Color();
				cColor.r = 1f;
				cColor.g = 0.5f;
				cColor.b = 0.5f;
				cColor.a = 1f;
				label28.label.text = XML_Get_ITEM_Text( "label28", XML_DB.g_GV_GameMode  );
				label28.setColor(cColor);
				
				Save_Weapon();
				container5.setEnabled(true);
				container5.passive = false;
				
				for( i = 0; i < g_lis_ResultGUIItems.Count; i ++ )
				{
					g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
				}
			}
		}
	}

	/// <summary>
	/// True only for points within 300 units of the main camera and less than 90 degrees off its
	/// forward direction, meaning in front of it.
	/// </summary>
	bool Check_Visible_In_Camera( Vector3 vPosObj )
	{
		Vector3 p0 = vPosObj - Camera.main.transform.position;
		float angle = Vector3.Angle(Camera.main.transform.forward, p0);
		
		if( Vector3.Magnitude( p0 ) > 300 ) return false;
		
		if(angle < 90 )
		{
			return true;
		}
        else
		{
			return false;
		}
	}
	

	
	/// <summary>
	/// Requests leaving the race. In mode 10, it also sets game stage 12.
	/// </summary>
	public void button21_ClickUp (iGUIButton caller)
	{

		if( XML_DB.g_GV_GameMode == 10 )
		{
			XML_DB.g_n_Stage_Game = 12;
		}
		g_bReq_Quit = true;
    }
	
	/// <summary>
	/// Fades the opening panel each call: by 0.02 in mode 10, otherwise by 0.06. From 1.0 at 0.06,
	/// it hides on the 17th call.
	/// </summary>
	void Opening_Show()
	{
		if( !g_b_OpenShow_Allow ) return;
		if( !container4.enabled ) return;
		if( g_nBattleStartCountDownStage == 20 ) return;
		
		g_f_Open_FadeOutRate -= 0.02f;
		if( XML_DB.g_GV_GameMode != 10 ) g_f_Open_FadeOutRate -= 0.04f;
		container4.opacity = g_f_Open_FadeOutRate;
		
		if( g_f_Open_FadeOutRate < 0 )
		container4.setEnabled(false);
	}
	
	//Send my weapon to other
	void SendWeapon2Other( int _nType, Vector3 v3Pos, Quaternion quaRot, int nP0, int nP1, int nP2 )
	{
		// Sends only in multiplayer modes, which are numbered at or above g_n_Multi_Base.
		if( XML_DB.g_GV_GameMode < XML_DB.g_n_Multi_Base ) return;
		NetCoreWork.Send2O_WeaponShot( _nType, v3Pos, quaRot, nP0, nP1, nP2 );
	} 
	
	/// <summary>
	/// Cycles the sensitivity level 0 to 4, wrapping back to 0. It applies the same 0.5 + 0.25 ×
	/// level mapping used at spawn, then saves.
	/// </summary>
	public void button20_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);
		XML_DB.g_nRec_Sensitive++;
		if( XML_DB.g_nRec_Sensitive > 4 ) XML_DB.g_nRec_Sensitive = 0;
		button20.label.text = XML_Get_ITEM_Text( "button20", XML_DB.g_nRec_Sensitive );
		switch( XML_DB.g_nRec_Sensitive )
		{
			case 0:	g_scpt_PlayerAI.g_f_Sensitive = 0.50f;	break;
			case 1:	g_scpt_PlayerAI.g_f_Sensitive = 0.75f;	break;
			case 2:	g_scpt_PlayerAI.g_f_Sensitive = 1.00f;	break;
			case 3:	g_scpt_PlayerAI.g_f_Sensitive = 1.25f;	break;
			case 4:	g_scpt_PlayerAI.g_f_Sensitive = 1.50f;	break;
		}
		XML_DB.Q_DataSave();
    }
	
	/// <summary>
	/// Loads the saved screenshot from persistentDataPath and decodes it. LoadImage resizes the 2x2
	/// texture to the image size. The result is posted with a fixed caption.
	/// </summary>
	void Publish_Image_On_Facebook()
	{
		String fullPath = Application.persistentDataPath + "/" + screenshotFilename;
		byte[] fileData = File.ReadAllBytes(fullPath);
		Texture2D tex = new Texture2D(2, 2);
		tex.LoadImage(fileData);
		cdo_fb_work.Act_Post_Image("Armored Car HD \nAmazing Racing Game\nPlay: http://links.example/play\nIOS: http://links.example/ios\nAmazon: http://links.example/amazon", tex );
    }
	void Checking_FB_UserInfo()
	{
	}
	
	/// <summary>
	/// Toggles accelerometer axis swapping between 0 and 1, applies it to the player car, then
	/// saves.
	/// </summary>
	public void button22_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);
		XML_DB.g_nSet_Accelero_Axis_Swap++;
		if( XML_DB.g_nSet_Accelero_Axis_Swap > 1 ) XML_DB.g_nSet_Accelero_Axis_Swap = 0;
		button22.label.text = XML_Get_ITEM_Text( "button22", XML_DB.g_nSet_Accelero_Axis_Swap );
		g_scpt_PlayerAI.g_nSet_Accelero_Axis_Swap = XML_DB.g_nSet_Accelero_Axis_Swap;
		XML_DB.Q_DataSave();
		
    }
}
