/*
 * Drives the world menu's car, track, shop and ranking screens. It reads the shared XML_DB state
 * (g_nCarSel, g_nTrackSel, lis_CarData, lis_SceneData and the g_lis_BaseValue_S string table) and
 * writes it onto iGUI widgets. Click handlers change an XML_DB index first and then call a refresh
 * such as sel_car or sel_track_show_map, so the refresh always reads the new index. Ranking panels
 * start GetIndvDailyTotal or PostAddCoins coroutines with keys taken from the base-value table.
 * Level loads run as coroutines that copy async progress into a progress bar.
 */
using System.Collections;
using UnityEngine;

public partial class iGUICode_World : MonoBehaviour {

/// <summary>
/// Any car whose saved nColor is -1 takes the default nColor of the same index in g_lis_Car, and
/// that default is written back into lis_CarData. g_lis_Car must therefore have at least
/// lis_CarData.Count entries in the same order.
/// </summary>
private void Car_Skin_Init() {
		int lv;
		for (int i=0;i<XML_DB.lis_CarData.Count;i++){
				lv=0;
				if (XML_DB.lis_CarData[i].nColor!=-1){
						lv=XML_DB.lis_CarData[i].nColor;
				}else{
						lv=XML_DB.g_lis_Car[i].nColor;
						XML_DB.lis_CarData[i].nColor=lv;
				}
		}

		// The car object is found by a tag made of the base string at index 78 followed by the
		// selected index; for selection 2, that is the prefix plus "2". FindWithTag gives null
		// when no object has that tag, so such an object must exist before this runs.
		string sCarName = (string)XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_nCarSel.ToString();
		GameObject oCar=GameObject.FindWithTag(sCarName);
		lv=XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor;
		// Only colors 0 to 3 reach Skin_Change; any other value leaves the model's current skin as
		// it is.
		if (lv>=0 && lv<4){
				carSkin[] objSkins = oCar.GetComponentsInChildren<carSkin>();
				foreach (carSkin oS in objSkins){
						oS.Skin_Change(XML_DB.g_nCarSel,lv);
				}
		}
		// Launcher and gun bodies are set on each component found under the car from
		// nWD_L_Launcher and nWD_L_Gun, whether or not the color check passed.
		Shoot_Missile[] objMissiles = oCar.GetComponentsInChildren<Shoot_Missile>();
		foreach (Shoot_Missile oM in objMissiles){
				oM.BodyShow( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher );
		}
		Shoot_Gun[] objGuns = oCar.GetComponentsInChildren<Shoot_Gun>();
		foreach (Shoot_Gun oG in objGuns){
				oG.BodyShow( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun );
		}
}

/// <summary>
/// Refreshes the car panel for XML_DB.g_nCarSel: the arrow images, the name, the speed and the lock
/// state, and then the money label.
/// </summary>
private void sel_car(){
	string cs;
	int n;

	int nCarSel = XML_DB.g_nCarSel;

	image142.setEnabled(true);
	image143.setEnabled(true);
	image286.setEnabled(true);
	image287.setEnabled(true);
	// The previous-car arrows hide at index 0 and the next-car arrows hide at the last index; with
	// 3 cars, index 2 gives 2+1 >= 3, so the next arrows hide.
	if (XML_DB.g_nCarSel <= 0) {
			image142.setEnabled(false);
			image286.setEnabled(false);
	}
	if (XML_DB.g_nCarSel+1 >= XML_DB.lis_CarData.Count) {
			image143.setEnabled(false);
			image287.setEnabled(false);
	}

	print("car count "+XML_DB.lis_CarData.Count);

	cs = "car/car_c_0" + XML_DB.lis_CarData[nCarSel].nID.ToString();

	// The name comes from g_lis_Car in the language chosen by g_str_Lang, and any value other than
	// BIG5 or GB falls back to English. The same text is then copied to label283.
	if (XML_DB.g_str_Lang == "BIG5") {
			label47.label.text = XML_DB.g_lis_Car[nCarSel].nam_big5;
	} else if (XML_DB.g_str_Lang == "GB") {
			label47.label.text = XML_DB.g_lis_Car[nCarSel].nam_gb;	
	} else {
			label47.label.text = XML_DB.g_lis_Car[nCarSel].nam_eng;
	}
	label283.label.text = label47.label.text;

	n = XML_DB.lis_CarData[nCarSel].nSpeed;
	label39.label.text = n.ToString() + " km/h";

	cs = "car/star_" + XML_DB.lis_CarData[nCarSel].nAcc.ToString();

		// A car whose nLock is 1 disables button30 and button74 and shows image146; any other
		// nLock value enables both buttons and hides the image.
		if (XML_DB.lis_CarData[nCarSel].nLock == 1){
				button30.setEnabled(false);
				image146.setEnabled(true);

				button74.setEnabled(false);
		}else{
				button30.setEnabled(true);
				image146.setEnabled(false);

				button74.setEnabled(true);
		}
		
		Update_Label_moeny_now();
}

/// <summary>
/// Refreshes the track panel for XML_DB.g_nTrackSel. It fills the labels for g_GV_GameMode 1, 2 or
/// 3, and then sets the map preview, the rank badge and the lock state; any other mode skips the
/// mode labels.
/// </summary>
private void sel_track_show_map(){

		string mapname;
		string cs;
		string[] xyz;

		int nTrackSel = g_nTrackStart;
		nTrackSel = XML_DB.g_nTrackSel;

		image108.setEnabled(true);
		image109.setEnabled(true);
		image288.setEnabled(true);
		image289.setEnabled(true);
		// The previous-track arrows hide at track 0, and the next-track arrows hide from the last
		// index of lis_SceneData on.
		if (nTrackSel == 0) {
				image108.setEnabled(false);
				image288.setEnabled(false);
		}
		if (nTrackSel >= XML_DB.lis_SceneData.Count-1) {
				image109.setEnabled(false);
				image289.setEnabled(false);
		}
				
		if (XML_DB.g_GV_GameMode == 1) {
				// A rank below 4 is shown with its number after the first label21 text, and a rank
				// of 4 or more uses the second label21 text alone.
				if (XML_DB.lis_SceneData[nTrackSel].nRank<4){
						label21.label.text = XML_Get_ITEM_Text("label21",0)+" "+XML_DB.lis_SceneData[nTrackSel].nRank;
				}else{
						label21.label.text = XML_Get_ITEM_Text("label21",1);
				}

				// PrizeType0 must split on '_' into at least four fields. The first three are the
				// prize texts, and the fourth is appended to each, so "100_50_20_X" shows 100X,
				// 50X and 20X.
				xyz=XML_DB.g_lis_Scene[nTrackSel].PrizeType0.Split('_');
				// The displayed track number is one-based, so index 0 shows 1.
				label20.label.text=XML_Get_ITEM_Text("label20",0)+" : "+XML_Get_ITEM_Text("label20",1)+" "+(XML_DB.g_nTrackSel+1);

				label23.label.text=xyz[0]+xyz[3];
				label24.label.text=xyz[1]+xyz[3];
				label25.label.text=xyz[2]+xyz[3];

				// label58 shows 1 for tracks 0 and 1, 2 for tracks 2 to 4, and 3 for tracks 5 to
				// 7. Any other index keeps the "3" set first.
				label58.label.text="3";
				switch(nTrackSel){
						case 0: label58.label.text="1"; break;
						case 1: label58.label.text="1"; break;
						case 2: label58.label.text="2"; break;
						case 3: label58.label.text="2"; break;
						case 4: label58.label.text="2"; break;
						case 5: label58.label.text="3"; break;
						case 6: label58.label.text="3"; break;
						case 7: label58.label.text="3"; break;

				}
		} else if (XML_DB.g_GV_GameMode == 2) {
				label26.label.text=XML_Get_ITEM_Text("label26",0)+" : "+XML_Get_ITEM_Text("label20",1)+" "+(XML_DB.g_nTrackSel+1);
				label29.label.text=XML_DB.lis_SceneData[nTrackSel].nScore2.ToString();
				// PrizeType1 needs at least two fields: the first gets an M suffix, and the second
				// follows the LB_T_32 text.
				xyz=XML_DB.g_lis_Scene[nTrackSel].PrizeType1.Split('_');
				label31.label.text=xyz[0]+"M";

				cs=XML_Get_ITEM_Text("LB_T_32",0);
				label32.label.text=cs+": "+xyz[1];
		} else if (XML_DB.g_GV_GameMode == 3) {
				label33.label.text=XML_Get_ITEM_Text("label33",0)+" : "+XML_Get_ITEM_Text("label20",1)+" "+(XML_DB.g_nTrackSel+1);

				label35.label.text=XML_DB.lis_SceneData[nTrackSel].nScore3.ToString();
				// PrizeType2 needs at least two fields and is read crosswise: the second field
				// goes to label36 and the first to label37.
				xyz=XML_DB.g_lis_Scene[nTrackSel].PrizeType2.Split('_');
				
				cs=XML_Get_ITEM_Text("LB_T_36",0);
				label36.label.text=cs+": "+ xyz[1];
				
				cs=XML_Get_ITEM_Text("LB_T_37",0);
				label37.label.text=cs+": "+ xyz[0];
		}
		
		// The preview is loaded from Resources under "track/" plus the scene's sWorldMView; if
		// nothing loads there, the as-cast leaves the image null.
		mapname=XML_DB.g_lis_Scene[nTrackSel].sWorldMView;
				
		cs = "track/" + mapname;
				
		image164.image=Resources.Load(cs) as Texture;

		// The track/rank_N badge appears only in mode 1 with a rank below 4, for example
		// track/rank_2.
		if (XML_DB.lis_SceneData[nTrackSel].nRank<4 && XML_DB.g_GV_GameMode==1){
			cs = "track/rank_" + XML_DB.lis_SceneData[nTrackSel].nRank.ToString();
			image113.image=Resources.Load(cs) as Texture;
			image113.setEnabled(true);
		}else{
			image113.setEnabled(false);
		}

		nTrackSel = XML_DB.g_nTrackSel;
		if (XML_DB.lis_SceneData[nTrackSel].nLock==1){
				image303.setEnabled(true);
		}else{
				image303.setEnabled(false);
		}
		
		nTrackSel = XML_DB.g_nTrackSel;
		// A locked track makes button16 passive without changing whether it is enabled, while an
		// unlocked one enables it and clears passive.
		if (XML_DB.lis_SceneData[nTrackSel].nLock == 1) {
				button16.passive=true;
		} else {
				button16.setEnabled(true);
				button16.passive=false;
		}
		Update_Label_moeny_now ();
}

public void image5_Click(iGUI.iGUIImage caller) {
}
public void image8_Click(iGUI.iGUIImage caller) {
		Buy_Car();
}

/// <summary>
/// Must run through StartCoroutine. It swaps container15 for container22 and then, once per frame
/// until the load is done, copies progress into progressBar1 as an integer percent, so progress
/// 0.45 shows 45.
/// </summary>
IEnumerator NewLevel(int _nLevel) {
		AsyncOperation async = Application.LoadLevelAsync(_nLevel);
		container15.setEnabled(false);
		container22.setEnabled(true);
		
		while (!async.isDone) {
				float fRate = async.progress*100.0f;
				progressBar1.value = (int)fRate;            
				yield return null;
		}
}
/// <summary>
/// Same as the index overload, but loads the level by name.
/// </summary>
IEnumerator NewLevel(string _sLevel) {
		AsyncOperation async = Application.LoadLevelAsync(_sLevel);
		container15.setEnabled(false);
		container22.setEnabled(true);
		
		while (!async.isDone) {
				float fRate = async.progress*100.0f;
				progressBar1.value = (int)fRate;              
				yield return null;
		}
}


/// <summary>
/// Makes the type selectors passive, shows image233, clears 30 ranking rows and scrolls to the top
/// before fetching. The three row arrays must each hold at least 30 entries.
/// </summary>
private void Update_Rank_Sel_Type_Image_data(){
	
	dropDownList1.passive=true;
	button47.passive=true;
	button48.passive=true;
	button49.passive=true;

	image233.setEnabled(true);

	label17.label.text=g_str_LB_T_17_0;
	scrollView2.setVerticalScrollPosition(0);
	for (int x=0;x<30;x++){
			g_rank_iGUI_Name[x].setEnabled(false);
			g_rank_iGUImage[x].setEnabled(false); 
			g_rank_iGUI_Value[x].setEnabled(false);
	}
			
	label78.setEnabled(false);
			
	// Each case picks a title text and three keys for GetIndvDailyTotal, some read from
	// g_lis_BaseValue_S and some written literally. Type 0 and any value outside 1 to 18 start no
	// fetch.
	switch (XML_DB.g_nRec_rank_sel_type) {
	case 0: //Acc Money  
			break;
	case 1://Complete Top50 Scenes - Acc
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",0);
			// label78 is shown only for types 1 and 2, and stays hidden for the rest.
			label78.setEnabled(true);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[155].sValue,(string)XML_DB.g_lis_BaseValue_S[170].sValue,(string)XML_DB.g_lis_BaseValue_S[171].sValue ));
			break;
	case 2:	//Complete Top50 Cars - Acc
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",0);
			label78.setEnabled(true);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[156].sValue,(string)XML_DB.g_lis_BaseValue_S[173].sValue,(string)XML_DB.g_lis_BaseValue_S[161].sValue ));
			break;
			
	case 3://Complete Top50 Scenes - Today
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",1);
			StartCoroutine(GetIndvDailyTotal( "TScenes" ,(string)XML_DB.g_lis_BaseValue_S[170].sValue,(string)XML_DB.g_lis_BaseValue_S[171].sValue ));
			break;
	case 4:	//Complete Top 50 Cars - Today
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",2);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[172].sValue,(string)XML_DB.g_lis_BaseValue_S[170].sValue,(string)XML_DB.g_lis_BaseValue_S[171].sValue ));
			break;
	case 5:	//Top 50 Submit TOTAL - Task and Prize Win Count - Acc
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",3);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[199].sValue,(string)XML_DB.g_lis_BaseValue_S[170].sValue,(string)XML_DB.g_lis_BaseValue_S[171].sValue ));
			break;
	case 6:	//Top 50 Coin - Acc
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",4);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[149].sValue,(string)XML_DB.g_lis_BaseValue_S[170].sValue,(string)XML_DB.g_lis_BaseValue_S[171].sValue ));
			break;
	case 7:	//Top 50 Coin - Today
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",5);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[150].sValue,(string)XML_DB.g_lis_BaseValue_S[170].sValue,(string)XML_DB.g_lis_BaseValue_S[171].sValue ));
			break;
			
	case 8:	//Top 50 Submit TOTAL - Task and Prize Win Count - Today
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",3);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[159].sValue,(string)XML_DB.g_lis_BaseValue_S[160].sValue,(string)XML_DB.g_lis_BaseValue_S[161].sValue ));
			break;
	case 9:
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",4);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[162].sValue,(string)XML_DB.g_lis_BaseValue_S[163].sValue,(string)XML_DB.g_lis_BaseValue_S[161].sValue ));
			break;
	case 10:
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",5);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[164].sValue,(string)XML_DB.g_lis_BaseValue_S[165].sValue,(string)XML_DB.g_lis_BaseValue_S[161].sValue ));
			break;
			
	case 11:	//Submit FB Card Complete All - Top50 by Acc
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",2);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[166].sValue,(string)XML_DB.g_lis_BaseValue_S[167].sValue,(string)XML_DB.g_lis_BaseValue_S[161].sValue ));
			break;
			
	case 12:	//Submit FB Card Complete All - Top50 by Today
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",1);
			StartCoroutine(GetIndvDailyTotal((string)XML_DB.g_lis_BaseValue_S[168].sValue,(string)XML_DB.g_lis_BaseValue_S[169].sValue,(string)XML_DB.g_lis_BaseValue_S[161].sValue ));
			break;
	case 13://Send Gift
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",6);
			StartCoroutine(GetIndvDailyTotal("D_Gift","D_GiftTimeInt",(string)XML_DB.g_lis_BaseValue_S[161].sValue ));
			break;
	case 14://Send Gift
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",6);
			StartCoroutine(GetIndvDailyTotal("TGift","D_GiftTimeInt",(string)XML_DB.g_lis_BaseValue_S[171].sValue ));
			break;
	case 15://Multipl Play
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",0);
			StartCoroutine(GetIndvDailyTotal("D_Multi","D_MultiTimeInt",(string)XML_DB.g_lis_BaseValue_S[161].sValue ));
			break;
	case 16://Multipl Play
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",0);
			StartCoroutine(GetIndvDailyTotal("TMulti","D_MultiTimeInt",(string)XML_DB.g_lis_BaseValue_S[171].sValue ));
			break;
	case 17://Online Play
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",0);
			StartCoroutine(GetIndvDailyTotal("D_MultiOnline","D_MultiOnlineTimeInt",(string)XML_DB.g_lis_BaseValue_S[161].sValue ));
			break;
	case 18://Online Play
			label79.label.text = XML_Get_ITEM_Text("LB_T_79",0);
			StartCoroutine(GetIndvDailyTotal("TMultiOnline","D_MultiOnlineTimeInt",(string)XML_DB.g_lis_BaseValue_S[171].sValue ));
			break;
	}

	// The save runs for every type, right after the coroutine has been started rather than after
	// it finishes.
	XML_DB.Q_DataSave();
}
	
	
public void image74_Click(iGUI.iGUIImage caller) {	
		Application.Quit();
}
	
/// <summary>
/// Each click advances g_nSel, hides both rows of six images, and then shows the pair for the new
/// step. Step 6 swaps container4 for container3, and steps past 6 leave all twelve images hidden.
/// </summary>
public void image30_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);

		g_nSel=g_nSel+1;

		image18.setEnabled(false);
		image19.setEnabled(false);
		image20.setEnabled(false);
		image21.setEnabled(false);
		image22.setEnabled(false);
		image23.setEnabled(false);
		
		image31.setEnabled(false);
		image32.setEnabled(false);
		image33.setEnabled(false);
		image34.setEnabled(false);
		image35.setEnabled(false);
		image36.setEnabled(false);
		
		switch(g_nSel){
				case 1: image19.setEnabled(true);
						image32.setEnabled(true); break;
				case 2: image20.setEnabled(true);				
						image33.setEnabled(true); break;
				case 3: image21.setEnabled(true);
						image34.setEnabled(true); break;
				case 4: image22.setEnabled(true);
						image35.setEnabled(true); break;
				case 5: image23.setEnabled(true);
						image36.setEnabled(true); break;
				case 6: container3.setEnabled(true);
						container4.setEnabled(false); break;
		}
}

public void image52_Click(iGUI.iGUIImage caller) {    
		XML_DB.SndEffect_Play(0);

		// g_nSet_Ctrl cycles 0, 1, 2 and back to 0 before the setup text is redrawn.
		XML_DB.g_nSet_Ctrl++;
		if(XML_DB.g_nSet_Ctrl>2){XML_DB.g_nSet_Ctrl=0;}
		setup_message_update();
}

public void image53_Click(iGUI.iGUIImage caller) {          
		XML_DB.SndEffect_Play(0);
		
		// g_nSet_Disp toggles between 0 and 1.
		g_nSet_Disp++;
		if(g_nSet_Disp>1){g_nSet_Disp=0;}
		setup_message_update();
}
	
/// <summary>
/// Counts the scenes whose nLock is 0; any other value counts as locked.
/// </summary>
int Get_Scenes_unlock(){
		int x;
		int nxx=0;
		for(x=0;x<XML_DB.lis_SceneData.Count;x++){
				if (XML_DB.lis_SceneData[x].nLock==0){
						nxx++;
				}
		}
		return nxx;
}
/// <summary>
/// Counts the cars whose nLock is 0, by the same rule as the scene count.
/// </summary>
int Get_Cars_unlock(){
		int x;
		int nxx=0;
		for(x=0;x<XML_DB.lis_CarData.Count;x++){
				if (XML_DB.lis_CarData[x].nLock==0){
						nxx++;
				}
		}
		return nxx;
}

/// <summary>
/// Types 0, 15 and 25 show the score labels plus label51, and every other type shows the
/// previous/current pair in label53 and label54. The name field is prefilled from g_Rec_Name.
/// </summary>
private void Update_Rank_Input_UI(){

		label68.setEnabled(false);
		label70.setEnabled(false);
		label72.setEnabled(false);
		label2.setEnabled(false);
		label3.setEnabled(false);
		label52.setEnabled(false);

		label69.setEnabled(false);
		label71.setEnabled(false);
		label53.setEnabled(false);
		label54.setEnabled(false);
		label51.setEnabled(false);
		if(g_n_Rank_Input_Type==0 || g_n_Rank_Input_Type==15 || g_n_Rank_Input_Type==25){
				label68.setEnabled(true);
				label70.setEnabled(true);
				label72.setEnabled(true);
				label2.setEnabled(true);
				label3.setEnabled(true);
				label52.setEnabled(true);
				
				label51.setEnabled(true);
		}else{
				label69.setEnabled(true);
				label71.setEnabled(true);
				label53.setEnabled(true);
				label54.setEnabled(true);
		}

		int mxx=0;
		int nxx=0;

		image188.setEnabled(true);
		button41.setEnabled(true);
		textfield1.value = XML_DB.g_Rec_Name;

		switch(g_n_Rank_Input_Type){
		case 0:
				label67.label.text = XML_Get_ITEM_Text("label67",0);
				break;
				
		case 1:
				label67.label.text = XML_Get_ITEM_Text("label67",3);
				// The previous value is the unlocked count minus one, so 5 unlocked scenes show 4
				// and then 5.
				nxx=Get_Scenes_unlock();
				mxx=nxx-1;
				label53.label.text = mxx.ToString();
				label54.label.text = nxx.ToString();
				break;
		case 2:
				label67.label.text = XML_Get_ITEM_Text("label67",2);
				nxx=Get_Cars_unlock();
				mxx=nxx-1;
				label53.label.text = mxx.ToString();
				label54.label.text = nxx.ToString();
				break;
		case 3:
				label67.label.text = XML_Get_ITEM_Text("label67",1);
				// The previous total is the recorded total minus the new amount, so 1200 and 200
				// show 1000 and then 1200. PostAddCoins is then started with the name and the
				// added amount.
				label53.label.text = ((int)XML_DB.g_nRec_Acc_MoneyAdd-g_n_MoneyAdd_New).ToString();
				label54.label.text = XML_DB.g_nRec_Acc_MoneyAdd.ToString();

				StartCoroutine(PostAddCoins(XML_DB.g_Rec_Name,g_n_MoneyAdd_New ));
				break;
		case 4:
				label67.label.text = XML_Get_ITEM_Text("label67",4);
				label53.label.text = ((int)XML_DB.g_nRec_AdvClick-1).ToString();
				label54.label.text = XML_DB.g_nRec_AdvClick.ToString();
				break;
		case 5:
				label67.label.text = XML_Get_ITEM_Text("label67",5);
				label53.label.text = ((int)XML_DB.g_nRec_FBShare-XML_DB.g_nFBNew).ToString();
				label54.label.text = XML_DB.g_nRec_FBShare.ToString();
				// g_nFBNew is cleared after display, so a second call shows the same number twice.
				XML_DB.g_nFBNew=0;
				break;
		case 6:
				label67.label.text = XML_Get_ITEM_Text("label67",6);
				label53.label.text = (XML_DB.g_nRec_GIFT_Total-1).ToString();
				label54.label.text = XML_DB.g_nRec_GIFT_Total.ToString();
				break;
		case 15:
				label67.label.text = XML_Get_ITEM_Text("label67",8);
				// Types 15 and 25 show NetCoreWork's last result score with the accumulated and
				// daily totals of their own record fields.
				label2.label.text = NetCoreWork.g_Result_Score_Got.ToString();
				label3.label.text = XML_DB.g_nRec_Acc_Score_Multi.ToString();
				label52.label.text = XML_DB.g_nRec_Daily_Score_Multi.ToString();
				break;
		case 25:
				label67.label.text = XML_Get_ITEM_Text("label67",9);
				label2.label.text = NetCoreWork.g_Result_Score_Got.ToString();
				label3.label.text = XML_DB.g_nRec_Acc_Score_Online.ToString();
				label52.label.text = XML_DB.g_nRec_Daily_Score_Online.ToString();
				break;
		}

}
	
/// <summary>
/// Reacts only when the scene's nTrial is 1. It clears and saves the flag, hides image179, returns
/// to container15 and refreshes the car panel, so a second click does nothing.
/// </summary>
public void image179_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);

		if (XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nTrial == 1){
				XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nTrial = 0;
				XML_DB.Q_DataSave();
				
				image179.setEnabled(false);
				
				XML_DB.SndEffect_Play(0);
				
				container15.setEnabled(true);
				container11.setEnabled(false);
				container12.setEnabled(false);
				container13.setEnabled(false);
				container14.setEnabled(false);
				
				sel_car();
		}
		
}
/// <summary>
/// Polls touches for the shop detail panel and returns at once while container10 is disabled.
/// </summary>
private void ShopDetail_ItemQty(){
		if (container10.enabled==false){return;}

		bool bMinus=false;
		bool bPlus=false;
		Vector3 aMouse;

		foreach(Touch t in Input.touches)
		{
				aMouse=(Vector3)t.position;
				// Touch y counts from the bottom, but the GUI rects count from the top, so y is
				// flipped; on an 800-pixel screen, y 100 becomes 700.
				aMouse.y=Screen.height-aMouse.y;
				
				if (image93.rect.Contains(aMouse)){
						bMinus=true;
				}
				if (image94.rect.Contains(aMouse)){
						bPlus=true;
				}
		}
		
		// Several touches on one image still change the quantity by one per call, but each call
		// made while a touch stays on the image changes it again.
		if (bMinus){
				g_nBuy_Qty--;
				// The quantity floors at 1, so at a unit price of 30 the amount never drops below
				// 30.
				if (g_nBuy_Qty<1){g_nBuy_Qty=1;}
				g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
				
				label14.label.text=g_nBuy_Amount.ToString();
				label13.label.text=g_nBuy_Qty.ToString();
				
				// Buying is allowed only when the player's money covers the total.
				if (g_nBuy_Amount <= (int)XML_DB.g_obs_nMoney){
						button54.setEnabled(true);
				}else{
						button54.setEnabled(false);
				}
		}
		if (bPlus){
				// The quantity has no upper bound; button54 disables once the amount exceeds the
				// player's money.
				g_nBuy_Qty++;
				
				g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
				
				label14.label.text=g_nBuy_Amount.ToString();
				label13.label.text=g_nBuy_Qty.ToString();

				if (g_nBuy_Amount <= (int)XML_DB.g_obs_nMoney){
						button54.setEnabled(true);
				}else{
						button54.setEnabled(false);
				}
		}
}

/// <summary>
/// Plays only the click sound, since ShopDetail_ItemQty changes the quantity.
/// </summary>
public void image93_Click(iGUI.iGUIImage caller) {      
		XML_DB.SndEffect_Play(0);
}

public void image94_Click(iGUI.iGUIImage caller) {      
		XML_DB.SndEffect_Play(0);
}

/// <summary>
/// Steps to the previous track, clamped at 0, and then refreshes the map, arrows, group text,
/// slider and completion hint.
/// </summary>
private void Sel_Track_Prev(){
		XML_DB.SndEffect_Play(0);

		XML_DB.g_nTrackSel--;
		if (XML_DB.g_nTrackSel<0){XML_DB.g_nTrackSel=0;}
		sel_track_show_map();

		image109.setEnabled(true);
		image289.setEnabled(true);
		// The next-track arrows are re-enabled after the step back, and the previous-track arrows
		// hide at index 0.
		if (XML_DB.g_nTrackSel-1<0){
				image108.setEnabled(false);
				image288.setEnabled(false);
		}

		// Index 16 and above form the second group, where label16 switches text and image112
		// shows.
		if(XML_DB.g_nTrackSel<16){
				label16.label.text = XML_Get_ITEM_Text("label16",0);
				image112.setEnabled(false);
		}else{
				label16.label.text = XML_Get_ITEM_Text("label16",1);
				image112.setEnabled(true);
		}
		
		// The slider is one-based, so track index 0 sets it to 1.
		intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel+1);

		label178.setEnabled(false);
		image114.setEnabled(false);
		// For index 16 and above, label178 and image114 show while any of the first 16 tracks is
		// still locked.
		if (XML_DB.g_nTrackSel>=16){
			if (CompleteTrack_1_to_16()==false){
				label178.setEnabled(true);
				image114.setEnabled(true);
			}
		}

}

/// <summary>
/// After the step back, Scene_Action runs twice with the key at index 79, first with action 80 and
/// then with 81.
/// </summary>
public void image108_Click(iGUI.iGUIImage caller) {     
		Sel_Track_Prev();

		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);
}

/// <summary>
/// Returns true only when none of the first 16 scenes has nLock 1, so lis_SceneData needs at least
/// 16 entries.
/// </summary>
bool CompleteTrack_1_to_16(){
	bool bC=true;
	for(int x=0;x<16;x++){
		if (XML_DB.lis_SceneData[x].nLock==1){
			bC=false;
		}
	}
	if(bC==false){return false;}
	return true;
}

}
