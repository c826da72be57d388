/*
 * Runs the weapon shop, car switching and backup panel of the World screen. The shared state is
 * the car list in XML_DB, indexed by XML_DB.g_nCarSel, together with the category pair
 * g_n_WeaponDeal_Sel_One and g_n_WeaponDeal_Sel_Two. Each category has two indices per car: an
 * "Sel" index that the arrow images move within the category's item count, and an "L" index that
 * only a successful purchase, the select button or the saved-record loader writes. Purchase and
 * select both save through Q_DataSave and then redraw through WeaponDetail_Display. Other handlers
 * switch the shown car from a slider, open shop item details, and start backup or restore
 * coroutines that finish by showing the "communication failed" text.
 */
using System;
using UnityEngine;

/// <summary>
/// iGUI generated part of World.cs, this is overwritten whenever you save the component from the GUI editor.
/// </summary>
public partial class iGUICode_World : MonoBehaviour
{
	// INSPECTOR - USED BY EDITOR // DON'T TOUCH
	
	// CONTAINERS
	
	// IGUIELEMENTS
	
	
	
	//CODE-BEHIND // WRITE YOUR CODE BELOW

	
	//Called by iGUIEventSystem
	//Called by "Select Arrow" Image
	//_Dir : (-1)-Left, (1)-Right

	void WeaponDetail_Select_Arrow( int _Dir )
	{
		int sel_one = g_n_WeaponDeal_Sel_One;
		int sel_two = g_n_WeaponDeal_Sel_Two;
		
		int max = 0;
		int sel_return = 0;
		
		// max is the number of items in the chosen category and subcategory. The two clamps keep
		// the browsed index inside 0..max-1. For example, with max 4, index 3 plus a right step
		// gives 4, which is clamped back to 3, and index 0 plus a left step gives -1, which is
		// raised to 0. If max is 0, a right step leaves the index at -1.
		max = XML_DB.Get_WeaponDetail_Item_Size( sel_one, sel_two );
		
		if( sel_one == 0 ) // Launcher
		{
			// Only a negative _Dir moves left. Zero or any positive value takes the increment
			// branch.
			if( _Dir < 0 )
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher--; // nWD_L_Launcher <--> nWD_Sel_Launcher
				if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher < 0 )
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher = 0;
			}
			else
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher++;
				if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher >= max )
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher = max - 1;
			}
			
			sel_return = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher;
			// Only the launcher and gun branches swap the car's visible part while browsing. The
			// rocket and mine branches only change the index and the display.
			Change_Car_MLauncher( sel_return );
		}
		else if( sel_one == 1 ) // Rocket
		{
			// A sel_two outside 0..5 matches no case, so no index moves and sel_return stays 0 for
			// the display call.
			switch( sel_two )
			{
			case 0: // SRKM : Ground
				if( _Dir < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground--; // nWD_L_Rocket_SRKM_Ground <--> nWD_Sel_Rocket_SRKM_Ground
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground < 0 )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground = 0;
				}
				else
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground++;
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground >= max )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground = max - 1;
				}
				sel_return = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground;
				break;
				
			case 1: // SRKM : Sky
				if( _Dir < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky--; // nWD_L_Rocket_SRKM_Sky <--> nWD_Sel_Rocket_SRKM_Sky
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky < 0 )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky = 0;
				}
				else
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky++;
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky >= max )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky = max - 1;
				}
				sel_return = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky;
				break;
				
			case 2: // LRKM : Ground
				if( _Dir < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground--; // nWD_L_Rocket_LRKM_Ground <--> nWD_Sel_Rocket_LRKM_Ground
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground < 0 )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground = 0;
				}
				else
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground++;
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground >= max )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground = max - 1;
				}
				sel_return = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground;
				break;
				
			case 3: // LRKM : Sky
				if( _Dir < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky--;
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky < 0 )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky = 0;
				}
				else
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky++;
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky >= max )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky = max - 1;
				}
				sel_return = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky;
				break;
				
			case 4: // AntiM : Ground
				if( _Dir < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground--;
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground < 0 )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground = 0;
				}
				else
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground++;
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground >= max )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground = max - 1;
				}
				sel_return = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground;
				break;
				
			case 5: // AntiM : Sky
				if( _Dir < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky--;
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky < 0 )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky = 0;
				}
				else
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky++;
					if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky >= max )
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky = max - 1;
				}
				sel_return = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky;
				break;
			}
		}
		else if( sel_one == 2 ) // Gun
		{
			if( _Dir < 0 )
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun--; // nWD_L_Gun <--> nWD_Sel_Gun
				if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun < 0 )
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun = 0;
			}
			else
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun++;
				if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun >= max )
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun = max - 1;
			}
			
			sel_return = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun;
			Change_Car_Gun( sel_return );
		}
		else if( sel_one == 3 ) // Mine
		{
			if( _Dir < 0 )
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine--; // nWD_L_Mine <--> nWD_Sel_Mine
				if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine < 0 )
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine = 0;
			}
			else
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine++;
				if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine >= max )
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine = max - 1;
			}
			
			sel_return = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine;
		}

		// The display receives the browsed index rather than the equipped one, so the panel shows
		// the item under the arrows.
		WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, sel_return );
	}
	
	//Called by iGUIEventSystem
	//Called by "ImgArrow_W_Left" Image
	public void image234_Click(iGUI.iGUIImage caller){
		// Both arrow images play sound effect 0 before stepping, so a click at either end still
		// gives feedback even though the index does not change.
		XML_DB.SndEffect_Play( 0 );
		WeaponDetail_Select_Arrow( -1 );
	}
	
	//Called by iGUIEventSystem
	//Called by "ImgArrow_W_Right" Image
	public void image235_Click(iGUI.iGUIImage caller){
		XML_DB.SndEffect_Play( 0 );
		WeaponDetail_Select_Arrow( 1 );
	}

	//_type : (0)-$, (1)-AP
	bool WeaponDetail_Buy_inner( int _type, int _P, int _Seq )
	{
		// Returns true only after it has deducted the cost, saved and refreshed the money label.
		// Callers rely on this: they write the equipped index only when it returns true, so the
		// balance change and the equip happen together.
		if( _type == 0 )
		{
			// A price of 0 always passes this check and deducts nothing, but the save and label
			// refresh still run.
			if( XML_DB.g_obs_nMoney >= _P )
			{
				XML_DB.g_obs_nMoney -= _P;
				//XML Save
				XML_DB.Q_DataSave();
				Update_Label_moeny_now();
				return true;
			}
		}
		else if( _type == 1 )
		{
			// The second payment mode costs half the price, rounded down by integer division, plus
			// 5 clicks per step of _Seq. For example, a price of 1500 and a _Seq of 2 need at
			// least 750 money and 10 clicks, and a price of 7 costs 3. Both balances must be
			// enough, or neither is touched.
			if( XML_DB.g_obs_nMoney >= (_P/2) && XML_DB.g_obs_Now_nAdvClick >= (5*_Seq) )
			{
				XML_DB.g_obs_nMoney -= (_P/2);
				XML_DB.g_obs_Now_nAdvClick -= (5*_Seq);
				//XML Save
				XML_DB.Q_DataSave();
				Update_Label_moeny_now();
				return true;
			}
		}
		
		// Any _type other than 0 or 1, or too little of either balance, returns false with no
		// deduction and no save.
		return false;
	}

	//_type : (0)-$, (1)-AP
	void WeaponDetail_Buy( int _type )
	{
		// Prices the item currently browsed in the selected category and charges for it. It then
		// makes that item the equipped one and reports it through WeaponDetail_Buy_In. The _type
		// value passes straight through to WeaponDetail_Buy_inner.
		int sel_one = g_n_WeaponDeal_Sel_One;
		int sel_two = g_n_WeaponDeal_Sel_Two;
		
		int return_Sel = 0;
		int price = 0;
		
		if( sel_one == 0 ) // Launcher
		{
			price = XML_DB.Get_WeaponDetail_Price( sel_one, sel_two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher );
			// The browsed index is passed as _Seq, so in the second payment mode items further
			// along the list cost more clicks. Item 0 costs no clicks, item 3 costs 15.
			if( WeaponDetail_Buy_inner( _type, price, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher ) == true )
			{
				// The equipped index is overwritten only inside this success branch.
				// WeaponDetail_Buy_In then receives the car index, category, subcategory and item
				// in that order.
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher;
				return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher;
				XML_DB.WeaponDetail_Buy_In( XML_DB.g_nCarSel, sel_one, sel_two, return_Sel );
			}
		}
		else if( sel_one == 1 ) // Rocket
		{
			switch( sel_two )
			{
			case 0: // SRKM : Ground
				price = XML_DB.Get_WeaponDetail_Price( sel_one, sel_two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground );
				if( WeaponDetail_Buy_inner( _type, price, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground ) == true )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground;
					return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
					XML_DB.WeaponDetail_Buy_In( XML_DB.g_nCarSel, sel_one, sel_two, return_Sel );
				}
				break;
				
			case 1: // SRKM : Sky
				price = XML_DB.Get_WeaponDetail_Price( sel_one, sel_two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky );
				if( WeaponDetail_Buy_inner( _type, price, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky ) == true )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky;
					return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky;
					XML_DB.WeaponDetail_Buy_In( XML_DB.g_nCarSel, sel_one, sel_two, return_Sel );
				}
				break;
				
			case 2: // LRKM : Ground
				price = XML_DB.Get_WeaponDetail_Price( sel_one, sel_two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground );
				if( WeaponDetail_Buy_inner( _type, price, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground ) == true )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground;
					return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground;
					XML_DB.WeaponDetail_Buy_In( XML_DB.g_nCarSel, sel_one, sel_two, return_Sel );
				}
				break;
				
			case 3: // LRKM : Sky
				price = XML_DB.Get_WeaponDetail_Price( sel_one, sel_two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky );
				if( WeaponDetail_Buy_inner( _type, price, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky ) == true )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky;
					return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky;
					XML_DB.WeaponDetail_Buy_In( XML_DB.g_nCarSel, sel_one, sel_two, return_Sel );
				}
				break;
				
			case 4: // AntiM : Ground
				price = XML_DB.Get_WeaponDetail_Price( sel_one, sel_two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground );
				if( WeaponDetail_Buy_inner( _type, price, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground ) == true )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground;
					return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground;
					XML_DB.WeaponDetail_Buy_In( XML_DB.g_nCarSel, sel_one, sel_two, return_Sel );
				}
				break;
				
			case 5: // AntiM : Sky
				price = XML_DB.Get_WeaponDetail_Price( sel_one, sel_two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky );
				if( WeaponDetail_Buy_inner( _type, price, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky ) == true )
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky;
					return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky;
					XML_DB.WeaponDetail_Buy_In( XML_DB.g_nCarSel, sel_one, sel_two, return_Sel );
				}
				break;
			}
		}
		else if( sel_one == 2 ) // Gun
		{
			price = XML_DB.Get_WeaponDetail_Price( sel_one, sel_two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun );
			if( WeaponDetail_Buy_inner( _type, price, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun ) == true )
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun;
				return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun;
				XML_DB.WeaponDetail_Buy_In( XML_DB.g_nCarSel, sel_one, sel_two, return_Sel );
			}
		}
		else if( sel_one == 3 ) // Mine
		{
			price = XML_DB.Get_WeaponDetail_Price( sel_one, sel_two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine );
			if( WeaponDetail_Buy_inner( _type, price, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine ) == true )
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine;
				return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine;
				XML_DB.WeaponDetail_Buy_In( XML_DB.g_nCarSel, sel_one, sel_two, return_Sel );
			}
		}

		// This save runs whether or not the purchase went through. On success
		// WeaponDetail_Buy_inner has already saved once.
		XML_DB.Q_DataSave();
		// When the purchase fails, return_Sel keeps its initial 0, so the display is called with
		// item 0.
		WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, return_Sel );
	}

	//Called by iGUIEventSystem
	//Called by "BtnWeaponChg" Button
	public void button126_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		// Makes the browsed item the equipped one without charging anything. See
		// WeaponDetail_Select.
		WeaponDetail_Select();
	}
	
	//Called by iGUIEventSystem
	//Called by "BtnWeaponBuyCash" Button
	public void button127_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		// Payment mode 0 charges money only.
		WeaponDetail_Buy(0);
	}
	
	//Called by iGUIEventSystem
	//Called by "BtnWeaponBuyAP" Button
	public void button128_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		// Payment mode 1 charges half the price in money plus clicks.
		WeaponDetail_Buy(1);
	}

	void WeaponDetail_Car_Load()
	{
		// When no saved entry exists, the text stays "none". It has no '_', so the loop below
		// changes no car.
		string _strTemp = "none";
		// The storage key is read from the base-value string table at a fixed index and cast to
		// string for both ES2 calls.
		if( ES2.Exists( (string)XML_DB.g_lis_BaseValue_S[252].sValue ) == true )
			_strTemp = ES2.Load<string>( (string)XML_DB.g_lis_BaseValue_S[252].sValue );
		
		// Records are separated by '#'. Empty or malformed pieces, such as one after a trailing
		// '#', fail the '_' test or the field count and are skipped.
		string[] st_sp_carData = _strTemp.Split('#');
		int size = st_sp_carData.Length;
		
		//--------#-------	:: 48
		int Car_Seq=-1;
		int Weapon_Launcher=-1;
		int Weapon_Gun=-1;
		int Weapon_Mine=-1;
		int Weapon_R_L_Ground=-1;
		int Weapon_R_L_Sky=-1;
		int Weapon_R_SRKM_Ground=-1;
		int Weapon_R_SRKM_Sky=-1;
		int Weapon_R_A_Ground=-1;
		int Weapon_R_A_Sky=-1;
		
		for( int i=0; i<size; i++ )
		{
			if( st_sp_carData[i].Contains("_") == true )
			{
				string[] tempCar_sp = st_sp_carData[i].Split('_');
				// A record must have exactly 10 '_'-separated fields, in this order: car index,
				// gun, launcher, mine, AntiM ground, AntiM sky, LRKM ground, LRKM sky, SRKM
				// ground, SRKM sky. This order differs from the order of the local declarations
				// above. For example, "0_1_2_0_0_0_0_0_0_0" gives car 0 gun 1 and launcher 2.
				if( tempCar_sp.Length == 10 )
				{
					_strTemp = tempCar_sp[0];
					// int.Parse throws a FormatException on a field that is not an integer, which
					// ends the whole load at that record.
					Car_Seq = int.Parse( _strTemp );
					
					_strTemp = tempCar_sp[1];
					Weapon_Gun = int.Parse( _strTemp );
					
					_strTemp = tempCar_sp[2];
					Weapon_Launcher = int.Parse( _strTemp );
					
					_strTemp = tempCar_sp[3];
					Weapon_Mine = int.Parse( _strTemp );
					
					_strTemp = tempCar_sp[4];
					Weapon_R_A_Ground = int.Parse( _strTemp );
					
					_strTemp = tempCar_sp[5];
					Weapon_R_A_Sky = int.Parse( _strTemp );
					
					_strTemp = tempCar_sp[6];
					Weapon_R_L_Ground = int.Parse( _strTemp );
					
					_strTemp = tempCar_sp[7];
					Weapon_R_L_Sky = int.Parse( _strTemp );
					
					_strTemp = tempCar_sp[8];
					Weapon_R_SRKM_Ground = int.Parse( _strTemp );
					
					_strTemp = tempCar_sp[9];
					Weapon_R_SRKM_Sky = int.Parse( _strTemp );
					
					// A record whose car index is outside the loaded car list is parsed and then
					// ignored. A later record for the same car overwrites an earlier one.
					if( Car_Seq >= 0 && Car_Seq < XML_DB.lis_CarData.Count )
					{
						XML_DB.lis_CarData[Car_Seq].nWD_L_Gun = Weapon_Gun;
						XML_DB.lis_CarData[Car_Seq].nWD_L_Launcher = Weapon_Launcher;
						XML_DB.lis_CarData[Car_Seq].nWD_L_Mine = Weapon_Mine;
						
						XML_DB.lis_CarData[Car_Seq].nWD_L_Rocket_AntiM_Ground = Weapon_R_A_Ground;
						XML_DB.lis_CarData[Car_Seq].nWD_L_Rocket_AntiM_Sky = Weapon_R_A_Sky;
						XML_DB.lis_CarData[Car_Seq].nWD_L_Rocket_LRKM_Ground = Weapon_R_L_Ground;
						XML_DB.lis_CarData[Car_Seq].nWD_L_Rocket_LRKM_Sky = Weapon_R_L_Sky;
						XML_DB.lis_CarData[Car_Seq].nWD_L_Rocket_SRKM_Ground = Weapon_R_SRKM_Ground;
						XML_DB.lis_CarData[Car_Seq].nWD_L_Rocket_SRKM_Sky = Weapon_R_SRKM_Sky;
						
						// The browsed indices are set equal to the equipped ones, so the arrows
						// start on the item the car already carries.
						XML_DB.lis_CarData[Car_Seq].nWD_Sel_Gun = Weapon_Gun;
						XML_DB.lis_CarData[Car_Seq].nWD_Sel_Launcher = Weapon_Launcher;
						XML_DB.lis_CarData[Car_Seq].nWD_Sel_Mine = Weapon_Mine;
						
						XML_DB.lis_CarData[Car_Seq].nWD_Sel_Rocket_AntiM_Ground = Weapon_R_A_Ground;
						XML_DB.lis_CarData[Car_Seq].nWD_Sel_Rocket_AntiM_Sky = Weapon_R_A_Sky;
						XML_DB.lis_CarData[Car_Seq].nWD_Sel_Rocket_LRKM_Ground = Weapon_R_L_Ground;
						XML_DB.lis_CarData[Car_Seq].nWD_Sel_Rocket_LRKM_Sky = Weapon_R_L_Sky;
						XML_DB.lis_CarData[Car_Seq].nWD_Sel_Rocket_SRKM_Ground = Weapon_R_SRKM_Ground;
						XML_DB.lis_CarData[Car_Seq].nWD_Sel_Rocket_SRKM_Sky = Weapon_R_SRKM_Sky;
					}
				}
			}
		}
	}

	//Called by button126_ClickUp();
	void WeaponDetail_Select()
	{
		// Copies the browsed index into the equipped index for the current category with no
		// charge, then saves and redraws. Unlike the arrow handler, it calls neither
		// Change_Car_MLauncher nor Change_Car_Gun.
		int sel_one = g_n_WeaponDeal_Sel_One;
		int sel_two = g_n_WeaponDeal_Sel_Two;
		int return_Sel = 0;

		if( sel_one == 0 ) // Launcher
		{
			XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher;
			return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher;
		}
		else if( sel_one == 1 ) // Rocket
		{
			// As in the arrow handler, a sel_two outside 0..5 changes nothing and leaves
			// return_Sel at 0.
			switch( sel_two )
			{
			case 0: // SRKM : Ground
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground;
				return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
				break;
				
			case 1: // SRKM : Sky
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky;
				return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky;
				break;
				
			case 2: // LRKM : Ground
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground;
				return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground;
				break;
				
			case 3: // LRKM : Sky
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky;
				return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky;
				break;
				
			case 4: // AntiM : Ground
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground;
				return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground;
				break;
				
			case 5: // AntiM : Sky
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky;
				return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky;
				break;
			}
		}
		else if( sel_one == 2 ) // Gun
		{
			XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun;
			return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun;
		}
		else if( sel_one == 3 ) // Mine
		{
			XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine;
			return_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine;
		}
		
		// The save runs even when sel_one matched no branch.
		XML_DB.Q_DataSave();
		WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, return_Sel );
	}

	//Called by iGUIEventSystem
	//Called by "Btn_Ucar1" Button
	public void button129_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		// Each of the five car buttons enables container10 and shows a shop item detail. The
		// buttons map in order to item ids 4 through 8.
		container10.setEnabled( true );
		setup_shop_item_detail_show(4);
	}
	
	//Called by iGUIEventSystem
	//Called by "Btn_Ucar2" Button
	public void button130_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		container10.setEnabled( true );
		setup_shop_item_detail_show(5);
	}
	
	//Called by iGUIEventSystem
	//Called by "Btn_Ucar3" Button
	public void button131_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		container10.setEnabled( true );
		setup_shop_item_detail_show(6);
	}
	
	//Called by iGUIEventSystem
	//Called by "Btn_Ucar4" Button
	public void button132_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		container10.setEnabled( true );
		setup_shop_item_detail_show(7);
	}
	
	//Called by iGUIEventSystem
	//Called by "Btn_Ucar5" Button
	public void button133_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		container10.setEnabled( true );
		setup_shop_item_detail_show(8);
	}
	
	//Called by iGUIEventSystem
	//Called by "intHorizontalSlider1" IntHorizontalSlider
	public void intHorizontalSlider1_DragEnd(iGUI.iGUIIntHorizontalSlider caller){
		// After the track is updated, the same scene target gets two actions in a row, each taken
		// by index from the base-value string table.
		Sel_Track_Slider();
		Scene_Action( (string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue );
		Scene_Action( (string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue );
	}
	
	//Called by iGUIEventSystem
	//Called by "intHorizontalSlider2" IntHorizontalSlider
	public void intHorizontalSlider2_DragEnd(iGUI.iGUIIntHorizontalSlider caller){
		print ( "slider2" );
		// The old car's object name is built from g_nCarSel, so it must be hidden before g_nCarSel
		// changes below.
		string _obj_name = (string)XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_nCarSel;
		Show_Car( _obj_name, false );
		
		// All four arrow images are enabled first, and then only the pairs that sit at an end of
		// the list are disabled again.
		image142.setEnabled( true );
		image143.setEnabled( true );
		image286.setEnabled( true );
		image287.setEnabled( true );

		// The slider is 1-based: a slider value of 1 selects car index 0.
		XML_DB.g_nCarSel = intHorizontalSlider2.value - 1;
		if( XML_DB.g_nCarSel <= 0 )
		{
			image142.setEnabled( false );
			image286.setEnabled( false );
		}
		
		// With a single car, both this pair and the pair disabled above are turned off.
		if( XML_DB.g_nCarSel >= XML_DB.lis_CarData.Count - 1 )
		{
			image143.setEnabled( false );
			image287.setEnabled( false );
		}

		_obj_name = (string)XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_nCarSel;
		// The new car is shown first. Then sel_car, the two car actions, the detail refresh and
		// the skin reset all run against the updated g_nCarSel.
		Show_Car( _obj_name, true );
		sel_car();
		
		Car_Action( (string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue );
		Car_Action( (string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue );


		CarDetail_Display_FULL();
		
		Car_Skin_Init();
	}

	void AddCoins_Label_Update()
	{
		// The text comes from the item-text table under key "label118", entry 0.
		label118.label.text = XML_Get_ITEM_Text("label118", 0); // Check your ownership of "3000 coins" !\nPress "purchase" button if you did not.
	}

	//Called by iGUIEventSystem
	//Called by "btn_ContainerCoins" Button
	public void button1_Click(iGUI.iGUIButton caller){
	}
	
	//Called by iGUIEventSystem
	//Called by "button134" Button
	public void button134_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		// Opens the backup and restore panel, sets container2 passive while the panel is up, and
		// hides the ad banner. button137_ClickUp reverses all three.
		container37.setEnabled( true );
		container2.passive = true;
		
		cdo_adv_work.Act_Hide_Banner();
		
		label185.label.text = XML_Get_ITEM_Text("label185", 0); // Select Backup or Restore
	}
	
	//Called by iGUIEventSystem
	//Called by "button137" Button
	public void button137_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		container37.setEnabled( false );
		container2.passive = false;
		
		cdo_adv_work.Act_Show_Banner();
	}

	//Called by iGUIEventSystem
	//Called by "button135" Button
	public void button135_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		// The reachability check comes first, so with no network neither the user data load nor a
		// coroutine starts.
		if( Application.internetReachability == NetworkReachability.NotReachable )
		{
			label185.label.text = XML_Get_ITEM_Text("label185", 7); // Communication failed ! \npleace check your network status !
			return;
		}
		
		label185.label.text = XML_Get_ITEM_Text("label185", 0); // Select Backup or Restore
		
		cdo_fb_work.Act_LoadUserData();
		// When the ID check fails, the handler returns before starting the coroutine and leaves
		// the button enabled.
		if( cdo_fb_work.Act_Check_Valid_ID() == false )
			return;
		
		// The coroutine runs up to its first yield immediately, so the "please wait" text set
		// below stays visible for one frame before the coroutine replaces it.
		StartCoroutine( Cloud_Backup() );
				
		// The button is disabled only once a backup has actually been started.
		button135.setEnabled( false );
		
		label185.label.text = XML_Get_ITEM_Text("label185", 1); // Backup data to the cloud.\nplease wait few seconds
	}
	//Called by iGUIEventSystem
	//Called by "button136" Button
	public void button136_ClickUp(iGUI.iGUIButton caller){
		XML_DB.SndEffect_Play( 0 );
		if( Application.internetReachability == NetworkReachability.NotReachable )
		{
			label185.label.text = XML_Get_ITEM_Text("label185", 7); // Communication failed ! \npleace check your network status !
			return;
		}
		label185.label.text = XML_Get_ITEM_Text("label185", 0); // Select Backup or Restore
		
		cdo_fb_work.Act_LoadUserData();
		// As with backup, an invalid ID returns early and leaves the restore button enabled.
		if( cdo_fb_work.Act_Check_Valid_ID() == false )
			return;
			
		StartCoroutine( Cloud_Restore() );
				
		// The restore button is disabled only once a restore has been started.
		button136.setEnabled( false );
		
		label185.label.text = XML_Get_ITEM_Text("label185", 3); // Check Cloud data. pleace wait
	}

	// No cloud store is reachable from this build: backup and restore end in the
	// "communication failed" text after one frame.
	System.Collections.IEnumerator Cloud_Backup()
	{
		// Yielding one frame first lets the caller's waiting text appear before the final text is
		// written.
		yield return null;
		label185.label.text = XML_Get_ITEM_Text("label185", 7);
	}

	System.Collections.IEnumerator Cloud_Restore()
	{
		yield return null;
		label185.label.text = XML_Get_ITEM_Text("label185", 7);
	}

	void GPGS_Cloud_Save_Load()
	{
	}
}
