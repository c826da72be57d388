/*
 * Finishes store purchases and drives the weapon screen. Check_IAP_IOS_Done covers iOS and Amazon,
 * and Check_IAB_Done covers Google. Both read the flags and strings held in cdo_iap_work, report
 * the order through the PostPurchased coroutine, pass a coin amount chosen by SKU to
 * CoinsAdd_Update, and then blank the shared purchase fields. The weapon tab handlers store a
 * category in g_n_WeaponDeal_Sel_One and a sub-type in g_n_WeaponDeal_Sel_Two. They read the item
 * the selected car has equipped in that slot from XML_DB.lis_CarData and pass all three to
 * WeaponDetail_Display, which rebuilds the buttons, prices, text and images. The car detail
 * buttons forward to CarDetail_* methods.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// Handles a completed purchase on iOS or Amazon. The platform is checked first, so on other
	/// platforms the shared cdo_iap_work state is left for Check_IAB_Done.
	/// </summary>
	void Check_IAP_IOS_Done()
	{
		if(XML_DB.g_nSel_PlatformID == SELPID_iOS || XML_DB.g_nSel_PlatformID == SELPID_Amazon)
		{
			if(cdo_iap_work.g_n_complete == 1)
			{
				// The completion flag is cleared before any work is done, so this purchase is
				// handled only once even if the method is called again.
				cdo_iap_work.g_n_complete = 0;
				
				// Arguments are evaluated when this call is made, so the coroutine gets the order
				// ID, SKU and time before the fields are blanked further down.
				StartCoroutine(this.PostPurchased(cdo_iap_work.g_item_orderID, cdo_iap_work.g_itm_sku, cdo_iap_work.g_item_purchaseTime));
				
				// SKU matching is a substring test against configured strings S[72] to S[76], each
				// paired with I[5] to I[9]. The first match wins, so the order of the chain
				// matters if one configured string is contained in another.
				if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[72].sValue)))
					CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[5].nValue);
				else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[73].sValue)))
					CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[6].nValue);
				else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[74].sValue)))
					CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[7].nValue);
				else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[75].sValue)))
					CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[8].nValue);
				else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[76].sValue)))
					CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[9].nValue);
				else if(cdo_iap_work.g_itm_sku.Contains("dailysale"))
					CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[5].nValue * 2);
				
				// Blanks the purchase fields so the next purchase starts with no leftover order
				// data.
				cdo_iap_work.g_item_purchaseTime = string.Empty;
				cdo_iap_work.g_item_orderID = string.Empty;
				cdo_iap_work.g_item_payload = string.Empty;
				cdo_iap_work.g_str_server_verify = string.Empty;
				cdo_iap_work.g_itm_sku = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Handles a completed Google purchase. It has two paths: g_n_post_pass is set after a server
	/// check, and g_n_post_fail is set for the other outcome. Each path first reports the purchase
	/// through PostPurchased and clears its own flag.
	/// </summary>
	void Check_IAB_Done()
	{
		if(XML_DB.g_nSel_PlatformID != SELPID_Google)
			return;
		
		if(cdo_iap_work.g_n_complete == 1)
		{
			if(cdo_iap_work.g_n_post_pass == 1)
			{
				StartCoroutine(this.PostPurchased(cdo_iap_work.g_item_orderID, cdo_iap_work.g_itm_sku, cdo_iap_work.g_item_purchaseTime));
				// Clearing the pass flag right after the post keeps this branch from running again
				// on the next call.
				cdo_iap_work.g_n_post_pass = 0;
				
				// Four configured marker strings are looked for inside the server verification
				// text: S[240] means success, and S[242] and S[243] mean network or API errors.
				string str = (string)(XML_DB.g_lis_BaseValue_S[240].sValue);
				string strFail = (string)(XML_DB.g_lis_BaseValue_S[241].sValue);
				string strNet_Err = (string)(XML_DB.g_lis_BaseValue_S[242].sValue);
				string strAPI_Err = (string)(XML_DB.g_lis_BaseValue_S[243].sValue);
				
				// On a network or API error, all purchase state is reset, including the completion
				// flag, and no coins are credited.
				if(cdo_iap_work.g_str_server_verify.Contains(strNet_Err) || cdo_iap_work.g_str_server_verify.Contains(strAPI_Err))
				{
					cdo_iap_work.g_n_post_pass = 0;
					cdo_iap_work.g_n_complete = 0;
					cdo_iap_work.g_item_purchaseTime = string.Empty;
					cdo_iap_work.g_item_orderID = string.Empty;
					cdo_iap_work.g_item_payload = string.Empty;
					cdo_iap_work.g_str_server_verify = string.Empty;
					cdo_iap_work.g_itm_sku = string.Empty;
				}
				
				// Coins are credited only when the verification text contains the success marker.
				// The SKU-to-amount table is the same as on iOS.
				if(cdo_iap_work.g_str_server_verify.Contains(str))
				{
					cdo_iap_work.g_n_complete = 0;
					
					if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[72].sValue)))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[5].nValue);
					else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[73].sValue)))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[6].nValue);
					else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[74].sValue)))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[7].nValue);
					else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[75].sValue)))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[8].nValue);
					else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[76].sValue)))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[9].nValue);
					else if(cdo_iap_work.g_itm_sku.Contains("dailysale"))
					{
						// DateTime ticks count 100-nanosecond units, so dividing by 10,000,000
						// stores the daily-sale purchase time in whole seconds.
						XML_DB.g_l_Time_DailySale = System.DateTime.Now.Ticks/10000000;
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[5].nValue * 2);
					}
					
					// Blanks the purchase fields after crediting so the same order cannot be
					// credited twice.
					cdo_iap_work.g_item_purchaseTime = string.Empty;
					cdo_iap_work.g_item_orderID = string.Empty;
					cdo_iap_work.g_item_payload = string.Empty;
					cdo_iap_work.g_str_server_verify = string.Empty;
					cdo_iap_work.g_itm_sku = string.Empty;
				}
			}
			
			// This path runs independently of the pass path above. Both can run in the same call
			// if both flags are set.
			if(cdo_iap_work.g_n_post_fail == 1)
			{
				StartCoroutine(this.PostPurchased(cdo_iap_work.g_item_orderID, cdo_iap_work.g_itm_sku, cdo_iap_work.g_item_purchaseTime));
				cdo_iap_work.g_n_post_fail = 0;
				
				string strFail = (string)(XML_DB.g_lis_BaseValue_S[241].sValue);
				
				// Coins are credited here only when the order ID contains the S[241] marker.
				if(cdo_iap_work.g_item_orderID.Contains(strFail))
				{
					cdo_iap_work.g_n_complete = 0;
					
					if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[72].sValue)))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[5].nValue);
					else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[73].sValue)))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[6].nValue);
					else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[74].sValue)))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[7].nValue);
					else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[75].sValue)))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[8].nValue);
					else if(cdo_iap_work.g_itm_sku.Contains((string)(XML_DB.g_lis_BaseValue_S[76].sValue)))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[9].nValue);
					else if(cdo_iap_work.g_itm_sku.Contains("dailysale"))
						CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[5].nValue * 2);
					
					// Unlike the other resets, this one leaves g_itm_sku as it is.
					cdo_iap_work.g_item_purchaseTime = string.Empty;
					cdo_iap_work.g_item_orderID = string.Empty;
					cdo_iap_work.g_item_payload = string.Empty;
					cdo_iap_work.g_str_server_verify = string.Empty;
				}
			}
		}
	}



	///////////
	public void button102_ClickUp(iGUIButton caller)
	{
		// Every handler in this file plays sound effect 0 before acting.
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Select(g_n_Car_Detail_Sel);
		
		return;
	}
	
	public void button103_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// Buys the car detail item with mode 0, then redraws the display so the new ownership and
		// prices appear.
		CarDetail_buy(g_n_Car_Detail_Sel, 0);
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
		
		return;
	}
	
	public void button104_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// Same as button103, but with purchase mode 1.
		CarDetail_buy(g_n_Car_Detail_Sel, 1);
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
		
		return;
	}
	
	public void button100_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// Steps the grade selection back by one. button101 steps it forward by one.
		CarDetail_Grade_Arrow(-1);
	}
	
	public void button101_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Grade_Arrow(1);
	}
	
	
	//武器介面, 大分類功能
	void WeaponDetail_Display(int _Top, int _Child, int _Seq)
	{
		// Resets all five category tabs to their unselected look. The active tab is highlighted
		// again near the end of this method. _Top selects the category: 0 is the launcher, 1 is
		// missiles with six sub-types, 2 is the gun and 3 is mines.
		button113.style.normal.background = button113.style.onNormal.background;
		button114.style.normal.background = button114.style.onNormal.background;
		button115.style.normal.background = button115.style.onNormal.background;
		button116.style.normal.background = button116.style.onNormal.background;
		button117.style.normal.background = button117.style.onNormal.background;
		
		// Hides every conditional control first. Each later step turns on only what the current
		// item needs, so nothing from a previous selection stays visible.
		button118.setEnabled(false);
		button119.setEnabled(false);
		button120.setEnabled(false);
		button121.setEnabled(false);
		button122.setEnabled(false);
		button123.setEnabled(false);
		button124.setEnabled(false);
		button125.setEnabled(false);
		button126.setEnabled(false);
		button127.setEnabled(false);
		button128.setEnabled(false);
		
		label155.setEnabled(false);
		label156.setEnabled(false);
		label157.setEnabled(false);
		
		image236.setEnabled(false);
		image237.setEnabled(false);
		image238.setEnabled(false);
		image239.setEnabled(false);
		
		
		//基本設定
		image236.setEnabled(true);
		image237.setEnabled(true);
		label155.setEnabled(true);
		
		//負重桌
		image238.setEnabled(false);
		image239.setEnabled(false);
		label156.setEnabled(false);
		
		// image234 and image235 start enabled and are hidden below at the first or last item of
		// the list.
		image234.setEnabled(true);
		image235.setEnabled(true);
		
		button126.setEnabled(false);
		button127.setEnabled(false);
		button128.setEnabled(false);
		
		label157.setEnabled(false);
		
		// Item 0 counts as owned even if the purchase check fails. Owned items offer the equip
		// button, and unowned items offer the two buy buttons.
		if(XML_DB.WeaponDetail_Buy_Check(XML_DB.g_nCarSel, _Top, _Child, _Seq) == true || _Seq == 0)
		{
			//武器裝備
			if(_Top == 0)
			{
				// The equip button appears only when the item shown is not the one already fitted
				// in that slot.
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher)
					button126.setEnabled(true);
			}
			else if(_Top == 1)
			{
				//飛彈_地空
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground && _Child == 0)
					button126.setEnabled(true);
				//飛彈_空空
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky && _Child == 1)
					button126.setEnabled(true);
				//飛彈_遠程地空
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground && _Child == 2)
					button126.setEnabled(true);
				//飛彈_遠程空空
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky && _Child == 3)
					button126.setEnabled(true);
				//飛彈_反裝甲地空
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground && _Child == 4)
					button126.setEnabled(true);
				//飛彈_反裝甲空空
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky && _Child == 5)
					button126.setEnabled(true);
			}
			else if(_Top == 2)
			{
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun)
					button126.setEnabled(true);
			}
			else if(_Top == 3)
			{
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine)
					button126.setEnabled(true);
			}
		}
		else
		{
			// Both buy buttons start passive and are enabled only when the player can afford them.
			int nCoin = XML_DB.Get_WeaponDetail_Price(_Top, _Child, _Seq);
			
			button127.passive = true;
			button128.passive = true;
			
			button127.setEnabled(true);
			button128.setEnabled(true);
			label157.setEnabled(true);
			
			button127.label.text = XML_Get_ITEM_Text("button127", 0) + "\n( " + nCoin.ToString("c0") + " )";
			// The second buy option costs half the coin price, using integer division, plus 5 ×
			// _Seq ADc. For example, a price of 1001 at item 3 needs 500 coins and 15 ADc. "c0"
			// formats the number as currency with no decimals in the current culture.
			button128.label.text = XML_Get_ITEM_Text("button128", 0) + "\n( " + (nCoin/2).ToString("c0") + "  &  ADc: " + (5 * _Seq).ToString() + " )";
			
			if ((int)(XML_DB.g_obs_nMoney) >= nCoin)
			{
				button127.passive = false;
			}
			
			//進階購置
			if ((int)(XML_DB.g_obs_nMoney) >= (nCoin/2) && (int)(XML_DB.g_obs_Now_nAdvClick) >= 5 * _Seq)
			{
				button128.passive = false;
			}
		}
		
		// At item 0 there is nothing before it, so image234 is hidden.
		if (_Seq == 0)
		{
			image234.setEnabled(false);
		}
		
		int nList_Size = XML_DB.Get_WeaponDetail_Item_Size(_Top, _Child);
		// Hides image235 at the last item. For example, with 5 items and _Seq 4, 4 + 1 >= 5 hides
		// it.
		if ((_Seq + 1) >= nList_Size)
		{
			image235.setEnabled(false);
		}
		
		// The launcher category fills only the first panel, which is left to
		// Show_WD_Missile_Detail_Info.
		if(_Top == 0)
		{
			//桌面狀態列
			button113.style.normal.background = button113.style.onHover.background;
			
			//桌面詳細資料
			Show_WD_Missile_Detail_Info(_Top, _Child, _Seq);
		}
		else if(_Top == 1)
		{
			//桌面狀態列
			button114.style.normal.background = button114.style.onHover.background;
			//內容物捲軸
			button118.setEnabled(true);
			// Shows the six missile sub-type buttons, clears their highlight, and then highlights
			// the one for _Child.
			button119.setEnabled(true);
			button120.setEnabled(true);
			button121.setEnabled(true);
			button122.setEnabled(true);
			button123.setEnabled(true);
			button118.style.normal.background = button118.style.onNormal.background;
			button119.style.normal.background = button119.style.onNormal.background;
			button120.style.normal.background = button120.style.onNormal.background;
			button121.style.normal.background = button121.style.onNormal.background;
			button122.style.normal.background = button122.style.onNormal.background;
			button123.style.normal.background = button123.style.onNormal.background;
			switch(_Child)
			{
				case 0:
				button118.style.normal.background = button118.style.onHover.background;
				break;
				case 1:
				button119.style.normal.background = button119.style.onHover.background;
				break;
				case 2:
				button120.style.normal.background = button120.style.onHover.background;
				break;
				case 3:
				button121.style.normal.background = button121.style.onHover.background;
				break;
				case 4:
				button122.style.normal.background = button122.style.onHover.background;
				break;
				case 5:
				button123.style.normal.background = button123.style.onHover.background;
				break;
			}
			
			image238.setEnabled(true);
			image239.setEnabled(true);
			label156.setEnabled(true);
			
			// The first panel shows the equipped launcher, not the missile. That call also makes
			// sub-type buttons passive when the launcher does not allow them.
			Show_WD_Missile_Detail_Info(0, 0, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher);
			
			string strMemo = XML_Get_ITEM_Text("label155", 0) + "  " 
				+ XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n"
				+ XML_Get_ITEM_Text("label155", 1) + "\n";
			
			string strAllow = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
			// Missile content is a '_'-separated string. The first three fields are shown with
			// captions 10 to 12, and they are skipped if fewer than three fields exist.
			string [] strAllows = strAllow.Split('_');
			
			
			if(strAllows.Length >= 3)
			{
				string str = strAllows[0];
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 10) + "  " + str + "\n";
				str = strAllows[1];
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 11) + "  " + str + "\n";
				str = strAllows[2];
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 12) + "  " + str + "\n";
			}
			strMemo = strMemo + "=================================\n";
			strMemo = strMemo + XML_Get_ITEM_Text("label155", 13) + "\n";
			// The description text index depends on the sub-type: child 3 uses label155 entry 113.
			strMemo = strMemo + XML_Get_ITEM_Text("label155", 110 + _Child) + "\n";
			
			label156.label.text = strMemo;
			/////
			string strCarIDSeq = "weap_" + _Top + "_" + _Child + "_" + _Seq;
			// The image resource is named by category, sub-type and item. For example, (1, 3, 2)
			// loads "weap/weap_1_3_2".
			image239.image = Resources.Load("weap/" + strCarIDSeq) as Texture;
		}
		else if(_Top == 2)
		{
			//桌面狀態列
			button115.style.normal.background = button115.style.onHover.background;
			//桌面詳細資料
			string strMemo = XML_Get_ITEM_Text("label155", 0) + "  " 
				+ XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n"
				+ XML_Get_ITEM_Text("label155", 1) + "\n";
			
			string strAllow = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
			string [] strAllows = strAllow.Split('_');
			
			if(strAllows.Length >= 6)
			{
				string str = strAllows[0];
				if(str == "1")
				{
					strMemo = strMemo + XML_Get_ITEM_Text("label155", 2) + "\n";
				}
				str = strAllows[1];
				if(str == "1")
				{
					strMemo = strMemo + XML_Get_ITEM_Text("label155", 3) + "\n";
				}
				str = strAllows[2];
				if(str == "1")
				{
					strMemo = strMemo + XML_Get_ITEM_Text("label155", 4) + "\n";
				}
			}
			strMemo = strMemo + "=================================\n";
			strMemo = strMemo + XML_Get_ITEM_Text("label155", 13) + "\n";
			strMemo = strMemo + XML_Get_ITEM_Text("label155", 120) + "\n";
			
			label155.label.text = strMemo;
			string strCarIDSeq = "weap_" + _Top + "_" + _Child + "_" + _Seq;
			image237.image = Resources.Load("weap/" + strCarIDSeq) as Texture;
			
			/////
			strMemo = XML_Get_ITEM_Text("label155", 1) + "\n";
			
			if(strAllows.Length >= 6)
			{
				string str = strAllows[3];
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 10) + "  " + str + "\n";
				str = strAllows[4];
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 11) + "  " + str + "\n";
				str = strAllows[5];
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 12) + "  " + str + "\n";
			}
			
			label156.label.text = strMemo;
			// The second panel's image uses the same resource name with a "_B" suffix.
			strCarIDSeq = "weap_" + _Top + "_" + _Child + "_" + _Seq + "_B";
			image239.image = Resources.Load("weap/" + strCarIDSeq) as Texture;
			
			image238.setEnabled(true);
			image239.setEnabled(true);
			label156.setEnabled(true);
		}
		else if(_Top == 3)
		{
			//桌面狀態列
			button117.style.normal.background = button117.style.onHover.background;
			//桌面詳細資料
			
			//基本設定
			image236.setEnabled(true);
			// Mines use only the first panel, so the second panel is hidden again here.
			image237.setEnabled(true);
			label155.setEnabled(true);
			
			//負重桌
			image238.setEnabled(false);
			image239.setEnabled(false);
			label156.setEnabled(false);
			
			string strMemo = XML_Get_ITEM_Text("label155", 0) + "  " 
				+ XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n"
				+ XML_Get_ITEM_Text("label155", 1) + "\n";
			
			string strAllow = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
			
				// Mine content is not split. The whole content string is shown as the value for
				// caption 12.
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 12) + "  " + strAllow + "\n";
				
			strMemo = strMemo + "=================================\n";
			strMemo = strMemo + XML_Get_ITEM_Text("label155", 13) + "\n";
			strMemo = strMemo + XML_Get_ITEM_Text("label155", 130) + "\n";
			
			label155.label.text = strMemo;
			string strCarIDSeq = "weap_" + _Top + "_" + _Child + "_" + _Seq;
			image237.image = Resources.Load("weap/" + strCarIDSeq) as Texture;
		}
	}
	
	/// <summary>
	/// Fills the first panel with a launcher's details and sets which missile sub-type buttons are
	/// clickable. WeaponDetail_Display calls it for category 0 and also for the equipped launcher
	/// under category 1.
	/// </summary>
	void Show_WD_Missile_Detail_Info(int _Top, int _Child, int _Seq)
	{
		string strMemo = XML_Get_ITEM_Text("label155", 0) + "  " 
			+ XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n"
			+ XML_Get_ITEM_Text("label155", 1) + "\n";
		
		string strAllow = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
		
		// All six missile sub-type buttons start passive. Launcher flags enable them below, and
		// with fewer than four fields they all stay passive.
		button118.passive = true;
		button119.passive = true;
		button120.passive = true;
		button121.passive = true;
		button122.passive = true;
		button123.passive = true;
		
		string [] strAllows = strAllow.Split('_');
		
		if(strAllows.Length >= 4)
		{
			string str = strAllows[0];
			// Flags 0 and 1 both unlock buttons 118 and 120, flag 2 unlocks 119 and 121, and flag
			// 3 unlocks 122 and 123. For example, "1_0_1_0" leaves only 122 and 123 passive.
			if(str == "1")
			{
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 2) + "\n";
				button118.passive = false;
				button120.passive = false;
			}
			str = strAllows[1];
			if(str == "1")
			{
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 3) + "\n";
				button118.passive = false;
				button120.passive = false;
			}
			str = strAllows[2];
			if(str == "1")
			{
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 4) + "\n";
				button119.passive = false;
				button121.passive = false;
			}
			str = strAllows[3];
			if(str == "1")
			{
				strMemo = strMemo + XML_Get_ITEM_Text("label155", 5) + "\n";
				button122.passive = false;
				button123.passive = false;
			}
		}
		strMemo = strMemo + "=================================\n";
		strMemo = strMemo + XML_Get_ITEM_Text("label155", 13) + "\n";
		strMemo = strMemo + XML_Get_ITEM_Text("label155", 100) + "\n";
		
		label155.label.text = strMemo;
		string strCarIDSeq = "weap_" + _Top + "_" + _Child + "_" + _Seq;
		image237.image = Resources.Load("weap/" + strCarIDSeq) as Texture;
	}


	//武器介面 左邊
	public void button99_ClickUp(iGUIButton caller)
	{	
		XML_DB.SndEffect_Play(0);
		// Opens the weapon screen: it hides the shop and store containers, shows the weapon
		// container, and applies the car's skin unless its color is -1.
		image304.setEnabled(false);
		
		CarDetail_Display_Update(7);
		
		CarDetail_Sel_Reset();
		
		container33.setEnabled(false);		//商店內容
		container35.setEnabled(false);		//門店介面
		container36.setEnabled(true);		//武器狀態
		
		
		if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != -1)
			Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor);

		// Draws item 0 of the launcher category first. The second call below redraws with the
		// equipped launcher and overwrites the result.
		WeaponDetail_Display(0, 0, 0);
		
		// The selection globals are reset to the launcher category each time the screen opens.
		g_n_WeaponDeal_Sel_One = 0;
		g_n_WeaponDeal_Sel_Two = 0;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
	
	//武器介面 右邊 機場
	public void button113_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// Each tab handler follows the same pattern: reset the car detail selection, store the
		// category and sub-type, pick the equipped item for that slot, and redraw.
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 0;
		g_n_WeaponDeal_Sel_Two = 0;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
	
	//武器介面 右邊 飛彈
	public void button114_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 0;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
	
	//武器介面 右邊 機炮
	public void button115_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 2;
		g_n_WeaponDeal_Sel_Two = 0;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
	
	//武器介面 右邊 蜜蜂
	public void button116_ClickUp(iGUIButton caller)
	{
		// This tab only plays the sound and does not change the selection or the display.
		XML_DB.SndEffect_Play(0);
		
	}
	
	//武器介面 右邊 地雷
	public void button117_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 3;
		g_n_WeaponDeal_Sel_Two = 0;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
	
	//武器介面 右邊 飛彈 類型：地空
	public void button118_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 0;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
	
	//武器介面 右邊 飛彈 類型：地空  區域：空中
	public void button119_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 1;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
	
	//武器介面 右邊 飛彈 類型：遠程
	public void button120_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 2;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
	
	//武器介面 右邊 飛彈 類型：遠程  區域：空中
	public void button121_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 3;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
	
	//武器介面 右邊 飛彈 類型：反坦克
	public void button122_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 4;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
	
	//武器介面 右邊 飛彈 類型：反坦克  區域：空中
	public void button123_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Sel_Reset();
		
		// Draws item 0 of this sub-type first. The call at the end redraws with the equipped item.
		WeaponDetail_Display(1, 5, 0);
		
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 5;
		
		int _Top = g_n_WeaponDeal_Sel_One;
		int _Child = g_n_WeaponDeal_Sel_Two;
		int _Seq = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky;
		
		WeaponDetail_Display(_Top, _Child, _Seq);
	}
}
