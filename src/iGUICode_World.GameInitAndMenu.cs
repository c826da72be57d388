/*
 * Drives the main menu. At game start a coroutine posts device, currency and score figures with a
 * signed hash to the server, then applies the server time offset, a version notice and a signed
 * coin deduction. A second coroutine fetches ranking rows, fills lis_RankData and redraws 30
 * preallocated rows in scrollView2. Those rows are built either all at once or one element per
 * call with a progress bar, and g_b_DynamCreate guards both ways. The click handlers switch which
 * containers are enabled and record the position in g_str_Menu_Cur as string codes, which back
 * buttons map to parent codes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using iGUI;
using xmlD;	//Add for get got khelper.dll
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{
	//Server Page
	//GameStart
	IEnumerator Post_GameInit() 
	{	
		// Stamps the last-update time with Get_Server_Time before the request is sent.
		XML_DB.g_nRec_LastUpdateSystemTime =Get_Server_Time();
		
		
		WWWForm form = new WWWForm();
		
		// Field names are read from the XML_DB string table by index rather than written inline,
		// so changing that table changes the keys the server receives.
		form.AddField((string)XML_DB.g_lis_BaseValue_S[94].sValue,(string)XML_DB.g_strUDID);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[93].sValue,XML_DB.g_nRec_UID);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[97].sValue,g_str_PlatformType);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[136].sValue,XML_DB.g_str_PlatformVer);
		// The obscured money value is cast to a plain int once and reused in both the form and the
		// hash, so both carry the same number.
		int nT=(int)XML_DB.g_obs_nMoney;
		form.AddField((string)XML_DB.g_lis_BaseValue_S[137].sValue,nT);
		int nT2 = (int)XML_DB.g_obs_Now_nAdvClick;
		form.AddField((string)XML_DB.g_lis_BaseValue_S[138].sValue,nT2);
		int nT3 = XML_DB.g_obs_Now_nFBShare;
		form.AddField((string)XML_DB.g_lis_BaseValue_S[139].sValue,nT3);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[140].sValue,XML_DB.g_s_InstallVersion);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[141].sValue,XML_DB.g_n_BattleCount);
		// Sent as one total, the sum of g_n_Acc_AdvFBsCoins and g_nRec_Acc_MoneyAdd; for example
		// 300 and 1200 are sent as 1500.
		int nSum = XML_DB.g_n_Acc_AdvFBsCoins+(int)XML_DB.g_nRec_Acc_MoneyAdd;
		form.AddField((string)XML_DB.g_lis_BaseValue_S[142].sValue,nSum);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[143].sValue,(int)XML_DB.g_nRec_Acc_Score);
		
		// The signature joins the same values in the same order as the fields above, appends
		// g_secretKey and lowercases the hex digest. Adding, removing or reordering a field means
		// changing this string the same way, or the hash stops matching the values sent.
		string hash = Md5Sum((string)XML_DB.g_strUDID+XML_DB.g_nRec_UID+
			g_str_PlatformType+XML_DB.g_str_PlatformVer+nT+nT2+nT3+
			XML_DB.g_s_InstallVersion+XML_DB.g_n_BattleCount+
			nSum+XML_DB.g_nRec_Acc_Score+g_secretKey).ToLower();
		
		form.AddField((string)XML_DB.g_lis_BaseValue_S[146].sValue,hash);		
		
 		// The coroutine suspends here until the request completes; nothing below runs before that.
 		WWW www = new WWW(g_POst_GameInitUrl,form );
		yield return www;
		
		print (www.text);
		int nReduceCoins = 0;
		// A reply without either marker is ignored: no state changes, and g_bReqGameInit and
		// XML_DB.g_b_ServerGameInit keep their values.
		if (www.text.Contains("PassInit0_")
			||(www.text.Contains("PassInit1_")))	
		{		
			// With the marker as the first token, splitting on '_' and newline gives [1] server
			// seconds, [2] server version, [4] coin deduction and [5] its hash; [3] is not read
			// here. A missing field throws on indexing, and a non-numeric one throws in Parse.
			string[] arr = www.text.Split(new Char [] {'_','\n'});
			// Local clock in whole seconds from DateTime ticks. g_nSysTimeDelta stores server
			// seconds minus this value; for example server 1000500 and local 1000000 store 500.
			Int64 seconds = System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
			//one warn. get game init time.
			XML_DB.g_nSysTimeDelta = Int64.Parse(arr[1])- seconds;
			int nSecInOneDay = int.Parse(arr[1])%(24*60*60);
			int nHourNow = nSecInOneDay/(60*60);
			int nSecNow = nSecInOneDay%(60*60);
			
			
			
			string strVerServer = arr[2];
			// The update notice shows only when the server version is strictly newer and ranking
			// is not hidden.
			if ( NewVersionCome(XML_DB.g_str_PlatformVer,strVerServer)
				&& !g_b_Hide_Ranking)
			{
				label57.setEnabled(true);
				
				string sT0 = XML_Get_ITEM_Text("LB_T_57",0);
				string sT1 = XML_Get_ITEM_Text("LB_T_57",1);
				label57.label.text = sT0+arr[2]+sT1;
			}
			nReduceCoins = int.Parse(arr[4]);
			string strHashReduceCoin = arr[5];
			// The deduction is applied only when the lowercased digest of its text plus
			// g_secretKey equals the server's hash. Otherwise the reply is still accepted but
			// money is unchanged. For example, a matching deduction of 50 lowers money by 50, and
			// a negative value raises it.
			string hashLocal = Md5Sum(nReduceCoins.ToString()+g_secretKey).ToLower();
			if (hashLocal == strHashReduceCoin)
			{
				print("matching");
				int nAA = nReduceCoins*-1;
				
				XML_DB.g_obs_nMoney = (int)XML_DB.g_obs_nMoney+nAA;
			}
			
			// Marks completion in local whole seconds, then saves through Q_DataSave and refreshes
			// the money label, so the deduction is both persisted and visible.
			XML_DB.g_nLastTime_GetServerInit = System.DateTime.Now.Ticks/TimeSpan.TicksPerSecond;
			XML_DB.Q_DataSave();
			Update_Label_moeny_now();
			
			
			// The request flag is cleared and g_b_ServerGameInit is set only on an accepted reply.
			g_bReqGameInit = false;
			
			XML_DB.g_b_ServerGameInit = true;
			
		}
	}
	void Update_Device_Warn()
	{
	}
	/// <summary>
	/// Packs major.minor.patch into major*10000 + minor*100 + patch and compares the two. For
	/// example, 1.2.5 becomes 10205 and 1.3.0 becomes 10300, so the server is newer. Each version
	/// needs at least three numeric parts or the parse throws, and a part above 99 carries into the
	/// next place.
	/// </summary>
	bool NewVersionCome(string strVer_Prog,string strVer_Server)
	{
		string[] arr_prog;
		arr_prog = strVer_Prog.Split('.');
		string[] arr_Server;
		
		arr_Server = strVer_Server.Split('.');
		int nVer_Prog = int.Parse(arr_prog[0])*10000+int.Parse(arr_prog[1])*100+int.Parse(arr_prog[2]);
		int nVer_Server = int.Parse(arr_Server[0])*10000+int.Parse(arr_Server[1])*100+int.Parse(arr_Server[2]);
		
		print(nVer_Prog +" ============  " + nVer_Server);
		if ( nVer_Server  > nVer_Prog)
			return true;
						
		return false;
	}
	
	/// <summary>
	/// Returns 64 uppercase hex characters from the 32-byte digest; every caller here lowercases
	/// the result before sending or comparing.
	/// </summary>
	public string Md5Sum(string input)
    {
        // Use input string to calculate SHA-256 hash
        System.Security.Cryptography.SHA256 md5 = System.Security.Cryptography.SHA256.Create();
        // ASCII encoding replaces any non-ASCII character with '?', so inputs that differ only in
        // such characters hash the same.
        byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
        byte[] hash = md5.ComputeHash(inputBytes);

        // Convert the byte array to hexadecimal string
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            // "X2" pads each byte to two uppercase digits, for example 0x0A becomes "0A", which
            // keeps the output length fixed.
            sb.Append(hash[i].ToString("X2"));
        }
		return sb.ToString();
    }
	
	//GetIndvDailyTotalUrl
	IEnumerator GetIndvDailyTotal(string _Type,string _TypeTime,string _TypeGet) 
	{	
		image201.setEnabled(false); //Update button.
		
		// The day start is shifted back by 28800 seconds, eight hours, before it is sent.
		int nBaseTimeStart = XML_DB.g_nRec_Daily_TimeStart-28800;//- 28800 timezone	
		WWWForm form = new WWWForm();		
		
		form.AddField((string)XML_DB.g_lis_BaseValue_S[130].sValue, getLimitScore);

		form.AddField((string)XML_DB.g_lis_BaseValue_S[131].sValue,_TypeGet);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[132].sValue,_Type);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[133].sValue,(string)XML_DB.g_lis_BaseValue_S[157].sValue);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[134].sValue,_TypeTime);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[135].sValue,nBaseTimeStart);
		
		
 		WWW www = new WWW(g_GetIndvDailyTotalUrl,form );
		yield return www;
		// image233 is hidden as soon as the request returns, whatever the reply.
		image233.setEnabled(false);
		
		// Only an entirely empty reply re-enables the update button for a retry; the literal
		// "Empty" only sets the label.
		if (www.text == string.Empty)
		{
			image201.setEnabled(true);
		}else
		if (www.text == "Empty")
		{
			label17.label.text = g_str_LB_T_17_2;
		}else
		{
			label17.label.text = g_str_LB_T_17_2;
			g_nCreateCount=0;
			// Rows are name, score and car picture id triples, tab-separated and ended by
			// newlines. For example, "A\t10\t3\nB\t5\t1\n" splits into 7 parts (the last empty),
			// and 7/3 gives 2 rows with the leftover part ignored.
			string[] arr = www.text.Split(new Char [] {'\t','\n'});
			g_rect_ScrollView2 = scrollView2.getAbsoluteRect();
			int nCount = arr.Length/3;
			
			// Every entry is marked unused first, so rows left over from an earlier, longer result
			// are hidden by Update_SV_Content.
			for (int i=0;i<lis_RankData.Count;i++)
			{
				lis_RankData[i].bUse = false;
			}
			
			// Entries are reused, not added, so lis_RankData must already hold at least nCount of
			// them.
			for (int i=0 ; i<nCount ; i++)
			{
				lis_RankData[i].strName = arr[i*3];
				string sTT = arr[i*3+1];
				lis_RankData[i].nScore = int.Parse(sTT);
				sTT = arr[i*3+2];
				lis_RankData[i].nCarPicID = int.Parse(sTT);
				lis_RankData[i].bUse = true;
			}
			
			
			//type 2 at 1.2.5
			Update_SV_Content(XML_DB.g_nRec_rank_sel_type);
		}
		
		
		dropDownList1.passive = false;
		button47.passive = false;
		button48.passive = false;
		button49.passive = false;
		
	}
	/// <summary>
	/// Shows the name and shortened score of each used entry and hides all three elements of unused
	/// ones. The car picture loads from car/rank_car plus the id only for types 1, 2 and 10. The
	/// g_rank arrays are indexed by list position, so they need as many elements as lis_RankData,
	/// already created by Create_Dynam_UI.
	/// </summary>
	void Update_SV_Content(int _type)
	{
		for (int i=0 ; i<lis_RankData.Count ; i++)
		{
			{
				if (i<lis_RankData.Count )
				{
					if (lis_RankData[i].bUse)
					{
						g_rank_iGUI_Name[i].setEnabled(true);
						g_rank_iGUI_Name[i].label.text = lis_RankData[i].strName;
						if ( (_type==1)
							||(_type==2)
							||(_type==10))
						{
							g_rank_iGUImage[i].setEnabled(true);
							int nCarPic = lis_RankData[i].nCarPicID;
							g_rank_iGUImage[i].image = Resources.Load("car/rank_car"+nCarPic.ToString()) as Texture;
							
						}
						g_rank_iGUI_Value[i].setEnabled(true);
						
						g_rank_iGUI_Value[i].label.text = XML_DB.Shorten_number(lis_RankData[i].nScore);
					}else
					{
						g_rank_iGUImage[i].setEnabled(false);
						g_rank_iGUI_Name[i].setEnabled(false);
						g_rank_iGUI_Value[i].setEnabled(false);
					}
					
					
					// Runs after the used/unused branch, so a picture enabled earlier is turned
					// off when the current type shows none.
					if ( !(_type==1)
						&& !(_type==2)
						&& !(_type==10))
					{
						g_rank_iGUImage[i].setEnabled(false);
						
					}
				}
			}
		}	
		
	}
	
	/// <summary>
	/// Lays out one ranking element per call, spreading the work over frames.
	/// g_n_UI_CreateTypeCount picks the column (0 number, 1 name, 2 car picture, 3 score) and
	/// g_n_UI_CreateCount picks the row, 0 to 29. It only positions and styles elements already
	/// stored in the g_rank arrays and never creates them. After 30 rows the column advances, and
	/// after the fourth column g_b_DynamCreate is set, which stops this method and Create_Dynam_UI.
	/// </summary>
	void Create_Dynam_UI_One_Per_Frame()
	{
		if (g_b_DynamCreate)
			return;
		int i  = g_n_UI_CreateCount;
		Rect rect =scrollView2.getAbsoluteRect();
		
		if ( g_n_UI_CreateTypeCount == 0)
		{
			
			Vector2 posTemp = new Vector2();
			posTemp.x = rect.width*0.019f;
			// Each row is a third of the view's height, so three fit in view. Each element starts
			// 0.167 of a row down and is 0.67 of a row high, which centres it. For height 300, row
			// 2 starts at 100*0.167 + 200 = 216.7.
			posTemp.y = (rect.height/3)*(0.167f) +(rect.height/3)*i;
			g_rank_iGUI_Num[i].label.text = (i+1).ToString();
			g_rank_iGUI_Num[i].layer = 1;
			g_rank_iGUI_Num[i].setPosition(posTemp);
		
			g_rank_iGUI_Num[i].style.alignment = TextAnchor.MiddleCenter;
		
			g_rank_iGUI_Num[i].setDynamicFontSize(0.8f);
		  	g_rank_iGUI_Num[i].setWidth(rect.width*0.1f);
			g_rank_iGUI_Num[i].setHeight((rect.height/3)*(0.67f));
			
		}
		if ( g_n_UI_CreateTypeCount == 1)
		{
			
			Vector2 posTemp = new Vector2();
			posTemp.x = rect.width*(0.13f);
			posTemp.y =   (rect.height/3)*(0.167f) +(rect.height/3)*i;
			
			
			g_rank_iGUI_Name[i].label.text = string.Empty;
			g_rank_iGUI_Name[i].layer = 1;
			g_rank_iGUI_Name[i].setPosition(posTemp);
		
			g_rank_iGUI_Name[i].style.alignment = TextAnchor.MiddleLeft;
		
			g_rank_iGUI_Name[i].setDynamicFontSize(0.6f);
		  	g_rank_iGUI_Name[i].setWidth(rect.width*0.4f);
			g_rank_iGUI_Name[i].setHeight((rect.height/3)*(0.67f));
		}
		if ( g_n_UI_CreateTypeCount == 2)
		{
			//iGUI_carPic
			g_rank_iGUImage[i].image = Resources.Load("car/rank_car0") as Texture;
			Vector2 posTemp = new Vector2();
			posTemp.x =  (0.609f)*rect.width;
			posTemp.y =   (rect.height/3)*(0.167f) +(rect.height/3)*i;
			g_rank_iGUImage[i].scaleMode = ScaleMode.ScaleToFit ;
			g_rank_iGUImage[i].setPosition(posTemp);
			
		
			g_rank_iGUImage[i].setWidth(rect.width*0.1f);
			g_rank_iGUImage[i].setHeight((rect.height/3)*(0.67f));	
			
		}
		if ( g_n_UI_CreateTypeCount == 3)
		{
			Vector2 posTemp = new Vector2();
			posTemp.x = rect.width*(0.6609f);
			posTemp.y =   (rect.height/3)*(0.167f) +(rect.height/3)*i;
			g_rank_iGUI_Value[i].label.text = string.Empty;
			g_rank_iGUI_Value[i].layer = 1;
			g_rank_iGUI_Value[i].setPosition(posTemp);
		
			g_rank_iGUI_Value[i].style.alignment = TextAnchor.MiddleRight;
		
			g_rank_iGUI_Value[i].setDynamicFontSize(0.6f);
		  	g_rank_iGUI_Value[i].setWidth(rect.width*0.3f);
			g_rank_iGUI_Value[i].setHeight((rect.height/3)*(0.67f));	
		}		
		g_n_UI_CreateCount++;
		
		if ( g_n_UI_CreateCount >= 30)
		{
			g_n_UI_CreateTypeCount++;
			g_n_UI_CreateCount = 0;
			if ( g_n_UI_CreateTypeCount >= 4)
			{
				progressBar2.value = 100;
				g_b_DynamCreate = true;
				return;
			}
		}
		// Progress starts at 45 and grows 15 per finished column plus half a point per row, using
		// integer division; for example column 1 after 10 rows gives 45 + 15 + 5 = 65.
		progressBar2.value = 45+ g_n_UI_CreateTypeCount*15+ g_n_UI_CreateCount/2;
	
	}
	/// <summary>
	/// Creates all 120 ranking elements in one call, 30 per column, and adds them to scrollView2
	/// named Seq_, Name_, carpic and Score_ plus the index. It applies the same layout as the
	/// per-frame method and returns at once if the flag is already set, so elements are not added
	/// twice.
	/// </summary>
	void Create_Dynam_UI()
	{
		if (g_b_DynamCreate)
			return;
		
		
		Rect rect =scrollView2.getAbsoluteRect();
		
		for (int i = 0; (i < 30) ; i++)
		{
			g_rank_iGUI_Num[i] = scrollView2.addElement<iGUILabel>();
			g_rank_iGUI_Num[i].setVariableName("Seq_"+i.ToString());
			
			Vector2 posTemp = new Vector2();
			posTemp.x = rect.width*0.019f;
			posTemp.y = (rect.height/3)*(0.167f) +(rect.height/3)*i;
			g_rank_iGUI_Num[i].label.text = (i+1).ToString();
			g_rank_iGUI_Num[i].layer = 1;
			g_rank_iGUI_Num[i].setPosition(posTemp);
		
			g_rank_iGUI_Num[i].style.alignment = TextAnchor.MiddleCenter;
		
			g_rank_iGUI_Num[i].setDynamicFontSize(0.8f);
		  	g_rank_iGUI_Num[i].setWidth(rect.width*0.1f);
			g_rank_iGUI_Num[i].setHeight((rect.height/3)*(0.67f));	
		}
		
		for (int i = 0 ; (i<30) ; i++)
		{
			g_rank_iGUI_Name[i] = scrollView2.addElement<iGUILabel>();
			g_rank_iGUI_Name[i].setVariableName("Name_"+i.ToString());
			Vector2 posTemp = new Vector2();
			posTemp.x = rect.width*(0.13f);
			posTemp.y =   (rect.height/3)*(0.167f) +(rect.height/3)*i;
			
			
			g_rank_iGUI_Name[i].label.text = string.Empty;
			g_rank_iGUI_Name[i].layer = 1;
			g_rank_iGUI_Name[i].setPosition(posTemp);
		
			g_rank_iGUI_Name[i].style.alignment = TextAnchor.MiddleLeft;
		
			g_rank_iGUI_Name[i].setDynamicFontSize(0.6f);
		  	g_rank_iGUI_Name[i].setWidth(rect.width*0.4f);
			g_rank_iGUI_Name[i].setHeight((rect.height/3)*(0.67f));	
		}
		
		for (int i = 0 ; (i<30) ; i++)
		{
			//iGUI_carPic
			g_rank_iGUImage[i] = scrollView2.addElement<iGUIImage>();
			// Every picture starts as car/rank_car0 until Update_SV_Content loads the entry's own
			// picture.
			g_rank_iGUImage[i].image = Resources.Load("car/rank_car0") as Texture;
			g_rank_iGUImage[i].setVariableName("carpic"+i.ToString());
			Vector2 posTemp = new Vector2();
			posTemp.x =  (0.609f)*rect.width;
			posTemp.y =   (rect.height/3)*(0.167f) +(rect.height/3)*i;
			g_rank_iGUImage[i].scaleMode = ScaleMode.ScaleToFit ;
			g_rank_iGUImage[i].setPosition(posTemp);
			
		
			g_rank_iGUImage[i].setWidth(rect.width*0.1f);
			g_rank_iGUImage[i].setHeight((rect.height/3)*(0.67f));	
		}
		
		
		for (int i = 0 ; (i<30) ; i++)
		{
			
			g_rank_iGUI_Value[i] = scrollView2.addElement<iGUILabel>();
			g_rank_iGUI_Value[i].setVariableName("Score_"+i.ToString());
			Vector2 posTemp = new Vector2();
			posTemp.x = rect.width*(0.6609f);
			posTemp.y =   (rect.height/3)*(0.167f) +(rect.height/3)*i;
			g_rank_iGUI_Value[i].label.text = string.Empty;
			g_rank_iGUI_Value[i].layer = 1;
			g_rank_iGUI_Value[i].setPosition(posTemp);
		
			g_rank_iGUI_Value[i].style.alignment = TextAnchor.MiddleRight;
		
			g_rank_iGUI_Value[i].setDynamicFontSize(0.6f);
		  	g_rank_iGUI_Value[i].setWidth(rect.width*0.3f);
			g_rank_iGUI_Value[i].setHeight((rect.height/3)*(0.67f));	
		}
		// Setting the flag here also makes the per-frame method return immediately.
		g_b_DynamCreate = true;
	}
	/// <summary>
	/// Leaves the main container for container6 and runs Scene_Action twice with the same first
	/// configured string and two different second ones. It then shows button83 with its text.
	/// </summary>
	public void button98_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		
		container2.setEnabled(false);
		container6.setEnabled(true);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);
		button83.label.text = XML_Get_ITEM_Text("button83",0);
		button83.setEnabled(true);//at 1.2.5
		
		// The slider shows one more than g_nTrackSel, so track index 0 appears as 1.
		intHorizontalSlider1.setValueSilent( XML_DB.g_nTrackSel+1);
	}
	/// <summary>
	/// Fills the item screen with the current count of each item, weapon textures whose paths embed
	/// the selected car's level for each weapon, and the prices of the first nine g_lis_Item
	/// entries. g_lis_Item must hold at least nine entries.
	/// </summary>
	public void button4_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container9.setEnabled(true);
		Update_Label_moeny_now();
		label8.label.text = XML_DB.g_nRec_Item_Speed.ToString();
		label9.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();
		label10.label.text = XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();
		label11.label.text = XML_DB.g_nRec_Item_Mine.ToString();
		
		// Only the gun path adds "_B" after the level; for example level 3 loads
		// weap/weap_2_0_3_B.
		image6.image = Resources.Load("weap/weap_2_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun+"_B") as Texture;
		image7.image = Resources.Load("weap/weap_1_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground) as Texture;
		image8.image = Resources.Load("weap/weap_3_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine) as Texture;
		image245.image = Resources.Load("weap/weap_1_1_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky) as Texture;
		image246.image = Resources.Load("weap/weap_1_2_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground) as Texture;
		image247.image = Resources.Load("weap/weap_1_3_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky) as Texture;
		image248.image = Resources.Load("weap/weap_1_4_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground) as Texture;
		image249.image = Resources.Load("weap/weap_1_5_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky) as Texture;
		label173.label.text = XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();
		label174.label.text = XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();
		label175.label.text = XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();
		label176.label.text = XML_DB.g_nRec_Item_Missile_AMM_G.ToString();
		label177.label.text = XML_DB.g_nRec_Item_Missile_AMM_S.ToString();
		
		
		
		g_str_Menu_Cur = "10";
		
		button50.label.text = XML_DB.g_lis_Item[0].Price.ToString();
		button51.label.text = XML_DB.g_lis_Item[1].Price.ToString();
		button52.label.text = XML_DB.g_lis_Item[2].Price.ToString();
		button53.label.text = XML_DB.g_lis_Item[3].Price.ToString();
		button129.label.text = XML_DB.g_lis_Item[4].Price.ToString();
		button130.label.text = XML_DB.g_lis_Item[5].Price.ToString();
		button131.label.text = XML_DB.g_lis_Item[6].Price.ToString();
		button132.label.text = XML_DB.g_lis_Item[7].Price.ToString();
		button133.label.text = XML_DB.g_lis_Item[8].Price.ToString();
		
		
	}
	/// <summary>
	/// Shows the car containers and runs Car_Action with the same two string pairs as button98 uses
	/// for Scene_Action. It then refreshes the car selection and the full details.
	/// </summary>
	public void button5_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container15.setEnabled(true);
		container31.setEnabled(true);
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);
		sel_car();
		button83.label.text = XML_Get_ITEM_Text("button83",0);
		button83.setEnabled(true);//at 1.2.5
		
		
		CarDetail_Display_FULL();
		g_str_Menu_Cur = "9";
	}
	/// <summary>
	/// Opens a store page for g_nSel_PlatformID 0, 2 or 4; any other ID only plays the sound.
	/// </summary>
	public void button6_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		switch (XML_DB.g_nSel_PlatformID)
		{
		case 0:	//Android Game
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		case 2:
			Application.OpenURL("https://itunes.apple.com/us/developer/example-studio/id000000000");
			break;
		case 4:	//amazon game
			Application.OpenURL("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Example%20Studio&node=2350149011");
			break;
		}
	}
	/// <summary>
	/// Stores the page to return to and runs setup_message_update before container7 is shown.
	/// </summary>
	public void button7_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		g_str_last_page = (string)XML_DB.g_lis_BaseValue_S[129].sValue;
		setup_message_update();
		container2.setEnabled(false);
		container7.setEnabled(true);
	}
	public void button153_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container3.setEnabled(true);
		
		g_str_Menu_Cur = "12";
	}
	/// <summary>
	/// Only plays the sound and sets the menu code; no container changes, as with button10.
	/// </summary>
	public void button8_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		g_str_Menu_Cur = "16";	//for plane	at 1.2.5
	}
	/// <summary>
	/// Shows container5 with menu code 13, as button154 also does. The PID label appears only for a
	/// positive UID and adds 10000, for example UID 25 shows "PID: 10025".
	/// </summary>
	public void button9_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container5.setEnabled(true);
		g_str_Menu_Cur = "13";
		if (XML_DB.g_nRec_UID>0){
			label276.label.text = "PID: "+(XML_DB.g_nRec_UID+10000).ToString();
			label276.setEnabled(true);
		}
	}
	public void button154_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container5.setEnabled(true);
		g_str_Menu_Cur = "13";
		if (XML_DB.g_nRec_UID>0){
			label276.label.text = "PID: "+(XML_DB.g_nRec_UID+10000).ToString();
			label276.setEnabled(true);
		}
	}
	public void button10_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		g_str_Menu_Cur = "2";
	}
	/// <summary>
	/// Returns from container6 to the main container. Menu codes 7, 8, 7.1, 7.2 and 7.3 collapse to
	/// "1", and any other code is left as it is.
	/// </summary>
	public void button11_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(true);
		container6.setEnabled(false);
		
		if ( (g_str_Menu_Cur == "7")||
			(g_str_Menu_Cur == "8"))
			{
				g_str_Menu_Cur = "1";
			}
		if ( (g_str_Menu_Cur == "7.1")||
			(g_str_Menu_Cur == "7.2")||
			(g_str_Menu_Cur == "7.3"))
		{
			g_str_Menu_Cur = "1";
		}	
	}
	/// <summary>
	/// image321/button12, image320/button13 and image322/button14 are matching pairs. Each sets
	/// game mode 1, 2 or 3, opens container11 with that mode's container (12, 13 or 14), shows the
	/// track map, saves, and records menu code 8.1, 8.2 or 8.3.
	/// </summary>
	public void image321_Click( iGUIImage caller )
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_GV_GameMode = 1;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container12.setEnabled(true);
		sel_track_show_map();
		// Saved at once, so the chosen mode persists.
		XML_DB.Q_DataSave();
		
		g_str_Menu_Cur = "8.1";
	}
	public void button12_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_GV_GameMode = 1;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container12.setEnabled(true);
		sel_track_show_map();
		XML_DB.Q_DataSave();
		g_str_Menu_Cur = "8.1";
	}
	
	public void image320_Click( iGUIImage caller )
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_GV_GameMode = 2;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container13.setEnabled(true);
		sel_track_show_map();
		XML_DB.Q_DataSave();
		g_str_Menu_Cur = "8.2";
	}
	public void button13_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_GV_GameMode = 2;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container13.setEnabled(true);
		sel_track_show_map();
		XML_DB.Q_DataSave();
		g_str_Menu_Cur = "8.2";
	}
	
	public void image322_Click( iGUIImage caller )
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_GV_GameMode = 3;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container14.setEnabled(true);
		sel_track_show_map();
		XML_DB.Q_DataSave();
		g_str_Menu_Cur = "8.3";
	}
	public void button14_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_GV_GameMode = 3;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container14.setEnabled(true);
		sel_track_show_map();
		XML_DB.Q_DataSave();
		g_str_Menu_Cur = "8.3";
	}
	/// <summary>
	/// Goes back from track selection to container6 and hides container11 and all three mode
	/// containers, whichever was open. Codes 8.1 to 8.3 become "8", and button15 does the same.
	/// </summary>
	public void image310_Click( iGUIImage caller )
	{
		XML_DB.SndEffect_Play(0);
		
		container6.setEnabled(true);
		container11.setEnabled(false);
		container12.setEnabled(false);
		container13.setEnabled(false);
		container14.setEnabled(false);
		if (g_str_Menu_Cur == "8.1" )
		{
			g_str_Menu_Cur = "8";
		}
		
		if (g_str_Menu_Cur == "8.2" )
		{
			g_str_Menu_Cur = "8";
		}
		if (g_str_Menu_Cur == "8.3" )
		{
			g_str_Menu_Cur = "8";
		}
	}
	public void button15_ClickUp( iGUIButton caller )
	{
		XML_DB.SndEffect_Play(0);
		
		container6.setEnabled(true);
		container11.setEnabled(false);
		container12.setEnabled(false);
		container13.setEnabled(false);
		container14.setEnabled(false);
		if (g_str_Menu_Cur == "8.1" )
		{
			g_str_Menu_Cur = "8";
		}
		
		if (g_str_Menu_Cur == "8.2" )
		{
			g_str_Menu_Cur = "8";
		}
		if (g_str_Menu_Cur == "8.3" )
		{
			g_str_Menu_Cur = "8";
		}
	}
}
