/*
 * Drives the car and track purchase panels and binds the ranking widgets into arrays. Car_Action
 * and Scene_Action each take an action type and a price type, and match both against strings in
 * XML_DB.g_lis_BaseValue_S. The index-79 action rewrites the price labels and sets which buttons
 * are enabled or passive for the car at g_nCarSel or the track at g_nTrackSel. The index-114
 * action checks and deducts the player's money, ad-click and share counters, clears the item's
 * nLock, saves through Q_DataSave and then re-runs the index-79 action to refresh the panel.
 * Balances, lock flags and selection indices are static fields on XML_DB, and IGUI_ITEM_Binding
 * fills four 30-slot ranking arrays.
 */
using UnityEngine;
using System;
using iGUI;

public partial class iGUICode_World : MonoBehaviour 
{	
	/// <summary>
	/// Handles the car panel for the car at XML_DB.g_nCarSel, which must be a valid index into both
	/// g_lis_Car and lis_CarData. An action type that matches neither the index-79 nor the
	/// index-114 string does nothing.
	/// </summary>
	private void Car_Action(string _actType,string _PriceType)
	{
		
		// Display pass: rebuilds the price labels, then sets control states from the car's nLock
		// and EnB flags.
		if(_actType == XML_DB.g_lis_BaseValue_S[79].sValue)
		{

			// The same prefix text is used for both button66 and button67, so one price type
			// always writes only one of the two buttons.
			string _t=XML_Get_ITEM_Text( "button66" , 0);
			
			if(_PriceType ==  XML_DB.g_lis_BaseValue_S[181].sValue)
			{
				string[] _p;
				string v=(string)XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].PriceT0;
				// PriceT0 holds three '_'-separated numbers. For "500_3_2", _p is {"500","3","2"}
				// and the label reads prefix + " $500" + the index-70 separator + "3" + " FBs: 2".
				// Fewer than three parts throws IndexOutOfRangeException here.
				_p=v.Split('_');
				button66.label.text=_t+" $"+_p[0]+(string)XML_DB.g_lis_BaseValue_S[70].sValue+_p[1]+" FBs: "+_p[2];
			}
			else if(_PriceType ==  XML_DB.g_lis_BaseValue_S[182].sValue)
			{
				string[] _p;
				string v=(string)XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].PriceT1;
				// PriceT1 has two parts (money, then ad clicks) and goes on button67, not
				// button66.
				_p=v.Split('_');
				button67.label.text=_t+" $"+_p[0]+(string)XML_DB.g_lis_BaseValue_S[70].sValue+_p[1];
			}
			else if(_PriceType ==  XML_DB.g_lis_BaseValue_S[183].sValue)
			{
				// This price type writes the plain numeric Price onto button67. It has no matching
				// branch in the enable logic or the purchase pass below.
				button67.label.text=_t+" $"+XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].Price.ToString();
			}
			else if(_PriceType ==  XML_DB.g_lis_BaseValue_S[80].sValue)
			{
				// "c0" formats Price as currency with no decimals in the current culture, so 1200
				// becomes "$1,200" under en-US.
				button66.label.text=_t+" " + XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].Price.ToString("c0");
			}
			else if(_PriceType ==  XML_DB.g_lis_BaseValue_S[81].sValue)
			{
				string[] _p;
				string v=(string)XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].Price_PLAY;
				_p=v.Split('_');
				
				// Only the money part is parsed, so it can be currency-formatted. int.Parse throws
				// FormatException if that part is not an integer.
				int _m=int.Parse(_p[0]);
				
				button67.label.text=_t+" "+_m.ToString("c0")+(string)XML_DB.g_lis_BaseValue_S[70].sValue+_p[1];
		
			}
			
			
	
			// nLock 0 is the value a purchase writes below, so an unlocked car has every purchase
			// control switched off.
			if(XML_DB.lis_CarData[ XML_DB.g_nCarSel ].nLock == 0)
			{
				button31.setEnabled(false);
				button66.setEnabled(false);
				button67.setEnabled(false);
				label122.setEnabled(false);
				
				button32.setEnabled(false);
			}
			
			
			// Locked with EnB 1: only button31 is enabled, and all buy paths stay off.
			if(XML_DB.lis_CarData[ XML_DB.g_nCarSel ].nLock == 1 && XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].EnB == 1)
			{
			
				button31.setEnabled(true);
				button66.setEnabled(false);
				button67.setEnabled(false);
				label122.setEnabled(false);
				
				button32.setEnabled(false);
			}
				
				
			// Locked with EnB 0: the buy button for the current price type is enabled but starts
			// passive. It becomes active only when every cost in its price string can be paid.
			if(XML_DB.lis_CarData[ XML_DB.g_nCarSel ].nLock == 1 && XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].EnB == 0)
			{
			
				button31.setEnabled(false);
				
				
				// When g_b_Hide_Add_Button is true, button32 is left in whatever state it already
				// had, not disabled.
				if(g_b_Hide_Add_Button == false)
				{
				button32.setEnabled(true);
				}
				
				
				
				if(_PriceType ==  XML_DB.g_lis_BaseValue_S[80].sValue)
				{
					button66.setEnabled(true);
					button66.passive=true;
					
					// A Price of 0 or less keeps the button passive even with enough money. With
					// money 1000 and Price 800 the button becomes active; with money 700 it stays
					// passive.
					if(XML_DB.g_obs_nMoney >= XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].Price && XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].Price > 0)
					{
						button66.passive=false;
					}
				}
				
				if(_PriceType ==  XML_DB.g_lis_BaseValue_S[81].sValue)
				{
					
					
					// label122 is switched on with button67 and stays on unless the affordability
					// test below passes.
					button67.passive=true;
					button67.setEnabled(true);
					label122.setEnabled(true);
					string[] _p;
					string v=(string)XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].Price_PLAY;
					_p=v.Split('_');
					
					
					int _m=int.Parse(_p[0]);
					int _times=int.Parse(_p[1]);
					
					// For Price_PLAY "1200_5" with money 1500 and 5 ad clicks, both tests pass and
					// button67 becomes active. With 4 clicks it stays passive.
					if(XML_DB.g_obs_nMoney >= _m && 
						XML_DB.g_obs_Now_nAdvClick >= _times && _m > 0)
					{
						button67.passive=false;
						// Once affordable, label122 follows button66's enabled state. For this
						// price type button66 is not enabled in this pass, so its state comes from
						// earlier calls.
						if(button66.enabled)
						{
						label122.setEnabled(true);
						}else{
							label122.setEnabled(false);
						}
					}
					
				}
				
				
				
				
				
				// The three-part price needs money, ad clicks and the g_obs_Now_nFBShare count all
				// at or above their parts, with a positive money part.
				if(_PriceType ==  XML_DB.g_lis_BaseValue_S[181].sValue)
				{
					button66.setEnabled(true);
					button66.passive=true;
					
					string[] _p;
					string v=(string)XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].PriceT0;
					_p=v.Split('_');
					
					int _m=int.Parse(_p[0]);
					int _times=int.Parse(_p[1]);
					int _fb_times=int.Parse(_p[2]);
					
					
					if(XML_DB.g_obs_nMoney >= _m && 
					XML_DB.g_obs_Now_nAdvClick >= _times && XML_DB.g_obs_Now_nFBShare >= _fb_times && _m > 0)
					{
						button66.passive=false;
					}
					
				}
				
				if(_PriceType ==  XML_DB.g_lis_BaseValue_S[182].sValue)
				{
					
					
					button67.passive=true;
					button67.setEnabled(true);
					label122.setEnabled(true);
					string[] _p;
					string v=(string)XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].PriceT1;
					_p=v.Split('_');
					
					int _m=int.Parse(_p[0]);
					int _times=int.Parse(_p[1]);
					
					
					if(XML_DB.g_obs_nMoney >= _m && 
					XML_DB.g_obs_Now_nAdvClick >= _times && _m > 0)
					{
						button67.passive=false;
						
						if(button66.enabled)
						{
						label122.setEnabled(true);
						}else{
							label122.setEnabled(false);
						}
						
					}
					
				}
				
				
			}
			
			
		
				
		}
		
		
		
		
		
		// Purchase pass: only a locked car (nLock 1) can be bought. Each price type repeats the
		// affordability test of the display pass before deducting anything.
		if(_actType == XML_DB.g_lis_BaseValue_S[114].sValue)
		{
			
			if(g_b_Hide_Add_Button == false)
			{
			// button32 is enabled here whenever the flag is false, even when the car is already
			// unlocked and nothing else happens.
			button32.setEnabled(true);
			}
			
			if(XML_DB.lis_CarData[ XML_DB.g_nCarSel ].nLock == 1)
			{
						
						
						// Money is the only cost here. With money 1000 and Price 800, the balance
						// drops to 200 and the car unlocks.
						if(_PriceType ==  XML_DB.g_lis_BaseValue_S[80].sValue 
						&& XML_DB.g_obs_nMoney >= XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].Price 
						&& XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].Price > 0)
						{
							
							// Order within a purchase: deduct costs, set nLock to 0, count the
							// daily car purchase, save, then call RankInputShow(2). Saving before
							// the rank call means the stored data already holds the new balance.
							XML_DB.g_obs_nMoney-=XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].Price;
							XML_DB.lis_CarData[ XML_DB.g_nCarSel ].nLock=0;
							XML_DB.g_nRec_Daily_Cars++;
							XML_DB.Q_DataSave();
							
							RankInputShow(2);
						}
						
						if(_PriceType ==  XML_DB.g_lis_BaseValue_S[81].sValue)
						{
							
							
							string[] _p;
							string v=(string)XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].Price_PLAY;
							_p=v.Split('_');
							
							
							int _m=int.Parse(_p[0]);
							int _times=int.Parse(_p[1]);
							
							if(XML_DB.g_obs_nMoney >= _m && 
							XML_DB.g_obs_Now_nAdvClick >= _times && _m > 0)
							{
								// Both the money and the ad-click parts are consumed. With
								// "1200_5", money 1500 and 7 clicks leave 300 money and 2 clicks.
								XML_DB.g_obs_nMoney-=_m;
								XML_DB.g_obs_Now_nAdvClick-=_times;
								XML_DB.lis_CarData[ XML_DB.g_nCarSel ].nLock=0;
								XML_DB.g_nRec_Daily_Cars++;
								
								XML_DB.Q_DataSave();
								RankInputShow(2);
							}
						}
						if(_PriceType ==  XML_DB.g_lis_BaseValue_S[181].sValue)
						{
							
							string[] _p;
							string v=(string)XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].PriceT0;
							_p=v.Split('_');
							
							int _m=int.Parse(_p[0]);
							int _times=int.Parse(_p[1]);
							int _fb_times=int.Parse(_p[2]);
							
							
							if(XML_DB.g_obs_nMoney >= _m && 
							XML_DB.g_obs_Now_nAdvClick >= _times && XML_DB.g_obs_Now_nFBShare >= _fb_times && _m > 0)
							{
								// Three counters are decremented together, so a successful
								// three-part purchase consumes ad clicks and shares as well as
								// money.
								XML_DB.g_obs_nMoney-=_m;
								XML_DB.g_obs_Now_nAdvClick-=_times;
								XML_DB.g_obs_Now_nFBShare-=_fb_times;
								XML_DB.lis_CarData[ XML_DB.g_nCarSel ].nLock=0;
								XML_DB.g_nRec_Daily_Cars++;
								XML_DB.Q_DataSave();
								RankInputShow(2);
							}
						}
						
						if(_PriceType ==  XML_DB.g_lis_BaseValue_S[182].sValue)
						{

							string[] _p;
							string v=(string)XML_DB.g_lis_Car[ XML_DB.g_nCarSel ].PriceT1;
							_p=v.Split('_');
							
							int _m=int.Parse(_p[0]);
							int _times=int.Parse(_p[1]);
							
							
							if(XML_DB.g_obs_nMoney >= _m && 
							XML_DB.g_obs_Now_nAdvClick >= _times && _m > 0)
							{
								XML_DB.g_obs_nMoney-=_m;
								XML_DB.g_obs_Now_nAdvClick-=_times;
								XML_DB.lis_CarData[ XML_DB.g_nCarSel ].nLock=0;
								XML_DB.g_nRec_Daily_Cars++;
								XML_DB.Q_DataSave();
								RankInputShow(2);
							}
						}
						
						// Runs after any of the price branches, whether or not a purchase
						// happened. It re-enters the display pass so labels and button states
						// reflect the new lock state and balances, then the money label and car
						// selection are refreshed.
						Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,_PriceType);
						Update_Label_moeny_now();
						sel_car();
			}
			

		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Track counterpart of Car_Action, working on g_lis_Scene and lis_SceneData at g_nTrackSel,
	/// with button68/button69/label123 in place of button66/button67/label122.
	/// </summary>
	private void Scene_Action(string _actType,string _PriceType)
	{
		
			// Shows the one-based track number with two digits on every call: index 0 gives "01"
			// and index 15 gives "16".
			label286.label.text=(XML_DB.g_nTrackSel+1).ToString("D2");
			

		if(_actType == XML_DB.g_lis_BaseValue_S[79].sValue)
		{
			// Unlike the car panel, there is no branch for the index-183 price type here.
			string _t=XML_Get_ITEM_Text( "button68" , 0);
			
			if(_PriceType ==  XML_DB.g_lis_BaseValue_S[181].sValue)
			{
				string[] _p;
				string v=(string)XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].PriceT0;
				_p=v.Split('_');
				button68.label.text=_t+" $"+_p[0]+(string)XML_DB.g_lis_BaseValue_S[70].sValue+_p[1]+" FBs: "+_p[2];
			}
			else if(_PriceType ==  XML_DB.g_lis_BaseValue_S[182].sValue)
			{
				string[] _p;
				string v=(string)XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].PriceT1;
				_p=v.Split('_');
				button69.label.text=_t+" $"+_p[0]+(string)XML_DB.g_lis_BaseValue_S[70].sValue+_p[1];
			}
			else if(_PriceType ==  XML_DB.g_lis_BaseValue_S[80].sValue)
			{
				button68.label.text=_t+" " + XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].Price.ToString("c0");
			}
			else if(_PriceType ==  XML_DB.g_lis_BaseValue_S[81].sValue)
			{
				string[] _p;
				string v=(string)XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].Price_PLAY;
				_p=v.Split('_');
				
				int _m=int.Parse(_p[0]);
				
				button69.label.text=_t+" "+_m.ToString("c0")+(string)XML_DB.g_lis_BaseValue_S[70].sValue+_p[1];
		
			}
			
			
	
			// The unlocked-track state is applied only while container11 is enabled. With it
			// disabled, an unlocked track leaves the controls as they were.
			if(XML_DB.lis_SceneData[ XML_DB.g_nTrackSel ].nLock == 0 && container11.enabled == true)
			{
				button17.setEnabled(false);
				button68.setEnabled(false);
				button69.setEnabled(false);
				label123.setEnabled(false);
				
				button18.setEnabled(false);
				
				button16.setEnabled(true);
				button16.passive=false;
				
				// Enables one container per game mode 1, 2 or 3. Any other g_GV_GameMode value
				// enables none of them.
				switch(XML_DB.g_GV_GameMode)
				{
					
					case 1:container12.setEnabled(true);break;
					case 2:container13.setEnabled(true);break;
					case 3:container14.setEnabled(true);break;
					
					
				}

				
				image313.setEnabled(false);
			}
			
			
			// Locked with EnB 1: button16 is enabled but passive and button17 is on, while the buy
			// buttons stay off.
			if(XML_DB.lis_SceneData[ XML_DB.g_nTrackSel ].nLock == 1 && XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].EnB == 1)
			{
				button68.setEnabled(false);
				button69.setEnabled(false);
				label123.setEnabled(false);
				
				button18.setEnabled(false);
				
				button16.setEnabled(true);
				button16.passive=true;
				
				button17.setEnabled(true);
				
				image313.setEnabled(true);
			}
				
				
			// Locked with EnB 0: the buy controls follow the same per-price-type rules as the car
			// panel.
			if(XML_DB.lis_SceneData[ XML_DB.g_nTrackSel ].nLock == 1 && XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].EnB == 0)
			{
				image313.setEnabled(true);
			
				button17.setEnabled(false);
				if(g_b_Hide_Add_Button == false)
				{
				button18.setEnabled(true);
				}
				
				button16.setEnabled(true);
				button16.passive=true;
				
				// The mode containers opened for an unlocked track are hidden while the track is
				// locked.
				container12.setEnabled(false);
				container13.setEnabled(false);
				container14.setEnabled(false);
				
				
				if(_PriceType ==  XML_DB.g_lis_BaseValue_S[80].sValue)
				{
					button68.setEnabled(true);
					button68.passive=true;
					
					if(XML_DB.g_obs_nMoney >= XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].Price && XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].Price > 0)
					{
						button68.passive=false;
					}
				}
				
				if(_PriceType ==  XML_DB.g_lis_BaseValue_S[81].sValue)
				{
					
					
					button69.passive=true;
					button69.setEnabled(true);
					label123.setEnabled(true);
					string[] _p;
					string v=(string)XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].Price_PLAY;
					_p=v.Split('_');
					
					
					int _m=int.Parse(_p[0]);
					int _times=int.Parse(_p[1]);
					
					if(XML_DB.g_obs_nMoney >= _m && 
						XML_DB.g_obs_Now_nAdvClick >= _times && _m > 0)
					{
						button69.passive=false;
						if(button68.enabled)
						{
						label123.setEnabled(true);
						}else{
							label123.setEnabled(false);
						}
					}
					
				}
				
				
				
				
				
				if(_PriceType ==  XML_DB.g_lis_BaseValue_S[181].sValue)
				{
					button68.setEnabled(true);
					button68.passive=true;
					
					string[] _p;
					string v=(string)XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].PriceT0;
					_p=v.Split('_');
					
					int _m=int.Parse(_p[0]);
					int _times=int.Parse(_p[1]);
					int _fb_times=int.Parse(_p[2]);
					
					
					if(XML_DB.g_obs_nMoney >= _m && 
					XML_DB.g_obs_Now_nAdvClick >= _times && XML_DB.g_obs_Now_nFBShare >= _fb_times && _m > 0)
					{
						button68.passive=false;
					}
					
				}
				
				if(_PriceType ==  XML_DB.g_lis_BaseValue_S[182].sValue)
				{
					
					
					button69.passive=true;
					button69.setEnabled(true);
					label123.setEnabled(true);
					string[] _p;
					string v=(string)XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].PriceT1;
					_p=v.Split('_');
					
					int _m=int.Parse(_p[0]);
					int _times=int.Parse(_p[1]);
					
					
					if(XML_DB.g_obs_nMoney >= _m && 
					XML_DB.g_obs_Now_nAdvClick >= _times && _m > 0)
					{
						button69.passive=false;
						
						if(button68.enabled)
						{
						label123.setEnabled(true);
						}else{
							label123.setEnabled(false);
						}
						
					}
					
				}
				


				
			}
			
			
			// Applies after the lock-state logic for track index 16 and above (the 17th track
			// onward). Unless CompleteTrack_1_to_16 returns true, every purchase control is turned
			// off and button16 is made passive, whatever the lock state decided.
			if(XML_DB.g_nTrackSel>=16)
			{
				if(!CompleteTrack_1_to_16())
				{
					
						 button17.setEnabled(false);
							button68.setEnabled(false);
							button69.setEnabled(false);
							label123.setEnabled(false);
			
							button18.setEnabled(false);
						
						button16.passive=true;
				}
			}
				
				
			
				
		}
		
		
		
		// The lock test is part of this condition, so an unlocked track skips the purchase pass,
		// including the refresh call at its end.
		if(_actType == XML_DB.g_lis_BaseValue_S[114].sValue && XML_DB.lis_SceneData[ XML_DB.g_nTrackSel ].nLock == 1)
		{
			
						
						if(_PriceType ==  XML_DB.g_lis_BaseValue_S[80].sValue 
						&& XML_DB.g_obs_nMoney >= XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].Price 
						&& XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].Price > 0)
						{
							XML_DB.g_obs_nMoney-=XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].Price;
							XML_DB.lis_SceneData[ XML_DB.g_nTrackSel ].nLock=0;
							XML_DB.g_nRec_Daily_Scene++;
							
							
							// The map is refreshed before the save, so the map shows the newly
							// unlocked track. Track purchases count in g_nRec_Daily_Scene and call
							// RankInputShow(1), where car purchases call RankInputShow(2).
							sel_track_show_map();
							XML_DB.Q_DataSave();
							
							RankInputShow(1);
						}
						
						if(_PriceType ==  XML_DB.g_lis_BaseValue_S[81].sValue)
						{
							
							string[] _p;
							string v=(string)XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].Price_PLAY;
							_p=v.Split('_');
							
							
							int _m=int.Parse(_p[0]);
							int _times=int.Parse(_p[1]);
							
							if(XML_DB.g_obs_nMoney >= _m && 
							XML_DB.g_obs_Now_nAdvClick >= _times && _m > 0)
							{
								XML_DB.g_obs_nMoney-=_m;
								XML_DB.g_obs_Now_nAdvClick-=_times;
								XML_DB.lis_SceneData[ XML_DB.g_nTrackSel ].nLock=0;
								XML_DB.g_nRec_Daily_Scene++;
								
								
							sel_track_show_map();
								XML_DB.Q_DataSave();
								
							RankInputShow(1);
							}
						}
						if(_PriceType ==  XML_DB.g_lis_BaseValue_S[181].sValue)
						{
							
							string[] _p;
							string v=(string)XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].PriceT0;
							_p=v.Split('_');
							
							int _m=int.Parse(_p[0]);
							int _times=int.Parse(_p[1]);
							int _fb_times=int.Parse(_p[2]);
							
							
							if(XML_DB.g_obs_nMoney >= _m && 
							XML_DB.g_obs_Now_nAdvClick >= _times && XML_DB.g_obs_Now_nFBShare >= _fb_times && _m > 0)
							{
								XML_DB.g_obs_nMoney-=_m;
								XML_DB.g_obs_Now_nAdvClick-=_times;
								XML_DB.g_obs_Now_nFBShare-=_fb_times;
								XML_DB.lis_SceneData[ XML_DB.g_nTrackSel ].nLock=0;
								XML_DB.g_nRec_Daily_Scene++;
								
								
							sel_track_show_map();
								XML_DB.Q_DataSave();
								
							RankInputShow(1);
							}
						}
						
						if(_PriceType ==  XML_DB.g_lis_BaseValue_S[182].sValue)
						{

							string[] _p;
							string v=(string)XML_DB.g_lis_Scene[ XML_DB.g_nTrackSel ].PriceT1;
							_p=v.Split('_');
							
							int _m=int.Parse(_p[0]);
							int _times=int.Parse(_p[1]);
							
							
							if(XML_DB.g_obs_nMoney >= _m && 
							XML_DB.g_obs_Now_nAdvClick >= _times && _m > 0)
							{
								XML_DB.g_obs_nMoney-=_m;
								XML_DB.g_obs_Now_nAdvClick-=_times;
								XML_DB.lis_SceneData[ XML_DB.g_nTrackSel ].nLock=0;
								XML_DB.g_nRec_Daily_Scene++;
								
								
							sel_track_show_map();
							XML_DB.Q_DataSave();
								
							RankInputShow(1);
							}
						}
						
						
						// Re-runs the display pass so the panel reflects the purchase. It runs
						// after any price branch, even when none of them bought anything.
						Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,_PriceType);
						Update_Label_moeny_now();
		

		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Fills the four ranking arrays so that slot i of each one refers to the widgets of the same
	/// row, for i from 0 to 29. Each array must already exist with at least 30 elements, or the
	/// assignments throw.
	/// </summary>
	void IGUI_ITEM_Binding()
	{
		// Image slots 0 to 29 map to image251 to image280 in order.
		g_rank_iGUImage[0]=image251;
		g_rank_iGUImage[1]=image252;
		g_rank_iGUImage[2]=image253;
		g_rank_iGUImage[3]=image254;
		g_rank_iGUImage[4]=image255;
		g_rank_iGUImage[5]=image256;
		g_rank_iGUImage[6]=image257;
		g_rank_iGUImage[7]=image258;
		g_rank_iGUImage[8]=image259;
		g_rank_iGUImage[9]=image260;
		g_rank_iGUImage[10]=image261;
		g_rank_iGUImage[11]=image262;
		g_rank_iGUImage[12]=image263;
		g_rank_iGUImage[13]=image264;
		g_rank_iGUImage[14]=image265;
		g_rank_iGUImage[15]=image266;
		g_rank_iGUImage[16]=image267;
		g_rank_iGUImage[17]=image268;
		g_rank_iGUImage[18]=image269;
		g_rank_iGUImage[19]=image270;
		g_rank_iGUImage[20]=image271;
		g_rank_iGUImage[21]=image272;
		g_rank_iGUImage[22]=image273;
		g_rank_iGUImage[23]=image274;
		g_rank_iGUImage[24]=image275;
		g_rank_iGUImage[25]=image276;
		g_rank_iGUImage[26]=image277;
		g_rank_iGUImage[27]=image278;
		g_rank_iGUImage[28]=image279;
		g_rank_iGUImage[29]=image280;
		
		
		
		// Number labels: label186 to label215.
		g_rank_iGUI_Num[0]=label186;
		g_rank_iGUI_Num[1]=label187;
		g_rank_iGUI_Num[2]=label188;
		g_rank_iGUI_Num[3]=label189;
		g_rank_iGUI_Num[4]=label190;
		g_rank_iGUI_Num[5]=label191;
		g_rank_iGUI_Num[6]=label192;
		g_rank_iGUI_Num[7]=label193;
		g_rank_iGUI_Num[8]=label194;
		g_rank_iGUI_Num[9]=label195;
		g_rank_iGUI_Num[10]=label196;
		g_rank_iGUI_Num[11]=label197;
		g_rank_iGUI_Num[12]=label198;
		g_rank_iGUI_Num[13]=label199;
		g_rank_iGUI_Num[14]=label200;
		g_rank_iGUI_Num[15]=label201;
		g_rank_iGUI_Num[16]=label202;
		g_rank_iGUI_Num[17]=label203;
		g_rank_iGUI_Num[18]=label204;
		g_rank_iGUI_Num[19]=label205;
		g_rank_iGUI_Num[20]=label206;
		g_rank_iGUI_Num[21]=label207;
		g_rank_iGUI_Num[22]=label208;
		g_rank_iGUI_Num[23]=label209;
		g_rank_iGUI_Num[24]=label210;
		g_rank_iGUI_Num[25]=label211;
		g_rank_iGUI_Num[26]=label212;
		g_rank_iGUI_Num[27]=label213;
		g_rank_iGUI_Num[28]=label214;
		g_rank_iGUI_Num[29]=label215;
		
		
		
		// Name labels: label216 to label245.
		g_rank_iGUI_Name[0]=label216;
		g_rank_iGUI_Name[1]=label217;
		g_rank_iGUI_Name[2]=label218;
		g_rank_iGUI_Name[3]=label219;
		g_rank_iGUI_Name[4]=label220;
		g_rank_iGUI_Name[5]=label221;
		g_rank_iGUI_Name[6]=label222;
		g_rank_iGUI_Name[7]=label223;
		g_rank_iGUI_Name[8]=label224;
		g_rank_iGUI_Name[9]=label225;
		g_rank_iGUI_Name[10]=label226;
		g_rank_iGUI_Name[11]=label227;
		g_rank_iGUI_Name[12]=label228;
		g_rank_iGUI_Name[13]=label229;
		g_rank_iGUI_Name[14]=label230;
		g_rank_iGUI_Name[15]=label231;
		g_rank_iGUI_Name[16]=label232;
		g_rank_iGUI_Name[17]=label233;
		g_rank_iGUI_Name[18]=label234;
		g_rank_iGUI_Name[19]=label235;
		g_rank_iGUI_Name[20]=label236;
		g_rank_iGUI_Name[21]=label237;
		g_rank_iGUI_Name[22]=label238;
		g_rank_iGUI_Name[23]=label239;
		g_rank_iGUI_Name[24]=label240;
		g_rank_iGUI_Name[25]=label241;
		g_rank_iGUI_Name[26]=label242;
		g_rank_iGUI_Name[27]=label243;
		g_rank_iGUI_Name[28]=label244;
		g_rank_iGUI_Name[29]=label245;
		
		
		// Value labels: label246 to label275.
		g_rank_iGUI_Value[0]=label246;
		g_rank_iGUI_Value[1]=label247;
		g_rank_iGUI_Value[2]=label248;
		g_rank_iGUI_Value[3]=label249;
		g_rank_iGUI_Value[4]=label250;
		g_rank_iGUI_Value[5]=label251;
		g_rank_iGUI_Value[6]=label252;
		g_rank_iGUI_Value[7]=label253;
		g_rank_iGUI_Value[8]=label254;
		g_rank_iGUI_Value[9]=label255;
		g_rank_iGUI_Value[10]=label256;
		g_rank_iGUI_Value[11]=label257;
		g_rank_iGUI_Value[12]=label258;
		g_rank_iGUI_Value[13]=label259;
		g_rank_iGUI_Value[14]=label260;
		g_rank_iGUI_Value[15]=label261;
		g_rank_iGUI_Value[16]=label262;
		g_rank_iGUI_Value[17]=label263;
		g_rank_iGUI_Value[18]=label264;
		g_rank_iGUI_Value[19]=label265;
		g_rank_iGUI_Value[20]=label266;
		g_rank_iGUI_Value[21]=label267;
		g_rank_iGUI_Value[22]=label268;
		g_rank_iGUI_Value[23]=label269;
		g_rank_iGUI_Value[24]=label270;
		g_rank_iGUI_Value[25]=label271;
		g_rank_iGUI_Value[26]=label272;
		g_rank_iGUI_Value[27]=label273;
		g_rank_iGUI_Value[28]=label274;
		g_rank_iGUI_Value[29]=label275;
		
	}
	
	
	
}
