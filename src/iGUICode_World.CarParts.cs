/*
 * Drives the car-upgrade panel for the selected car, XML_DB.lis_CarData[XML_DB.g_nCarSel].
 * CarDetail_Display_Update shows one tab. For tabs 1 to 6 it reads the XML_DB.g_lis_cardetail row
 * whose nT is the tab and whose nLv is the car's selected level for that part, then decides which
 * buy, use and level-step buttons appear. CarDetail_check_money_amount sets whether the two buy
 * buttons are passive, from the stored money and ad-click count. CarDetail_buy charges through
 * CarDetail_Buying, writes the selected level into the car's nL_ and nB_ fields, saves through
 * XML_DB.Q_DataSave and calls CarDetail_Display_FULL. All state lives in XML_DB statics and this
 * class's GUI fields, including g_n_Car_Detail_Sel.
 */
using UnityEngine;

public partial class iGUICode_World : MonoBehaviour {

	/// <summary>
	/// Shows tab _type of the upgrade panel. Tabs 0 and 7 only toggle panels and labels. Tabs 1 to
	/// 6 each map to one part's nSel_, nL_ and nB_ fields on the selected car.
	/// </summary>
	void CarDetail_Display_Update(int _type)
	{
		// All eight tab buttons go back to their onNormal look first, so only the tab chosen in
		// the switch below gets the onHover look; without this the previously chosen tab would
		// stay highlighted.
		button90.style.normal.background = button90.style.onNormal.background;
		button90.style.normal.textColor = button90.style.onNormal.textColor;
		
		button91.style.normal.background = button91.style.onNormal.background;
		button91.style.normal.textColor = button91.style.onNormal.textColor;
		
		button92.style.normal.background = button92.style.onNormal.background;
		button92.style.normal.textColor = button92.style.onNormal.textColor;
		
		button93.style.normal.background = button93.style.onNormal.background;
		button93.style.normal.textColor = button93.style.onNormal.textColor;
		
		button96.style.normal.background = button96.style.onNormal.background;
		button96.style.normal.textColor = button96.style.onNormal.textColor;
		
		button97.style.normal.background = button97.style.onNormal.background;
		button97.style.normal.textColor = button97.style.onNormal.textColor;
		
		button3.style.normal.background = button3.style.onNormal.background;
		button3.style.normal.textColor = button3.style.onNormal.textColor;

		button99.style.normal.background = button99.style.onNormal.background;
		button99.style.normal.textColor = button99.style.onNormal.textColor;
		
		// An nColor of -1 is skipped; any other value goes to Change_Car_Skin, so the skin is
		// reapplied on every tab change.
		if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != -1 )
		{
			Change_Car_Skin( XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor );
		}
		

		// Stored before the switch because the buy branches pass g_n_Car_Detail_Sel, not _type, to
		// CarDetail_Check_enough_money; the two are equal at that point.
		g_n_Car_Detail_Sel = _type;

		// Tabs 1 through 6 swap container33 for container35. Tab 0 reverses this inside its own
		// case, and tab 7 or any other value leaves the containers as they were.
		if( _type >= 1 && _type < 7 )
		{
			container33.setEnabled( false );
			container35.setEnabled( true );
			button95.setEnabled( false );
		}

		// These labels and images are switched on for every tab; case 7 switches them back off
		// afterwards.
		container36.setEnabled( false );
		label48.setEnabled( true );
		label47.setEnabled( true );
		label41.setEnabled( true );
		image126.setEnabled( true );
		image1.setEnabled( true );
		label39.setEnabled( true );
		label5.setEnabled( true );

		string st = string.Empty;
		string st2 = string.Empty;
		string[] st_a;
		// now_Sel stays -1 for tabs 0 and 7 and for unmatched values, which matters to the
		// step-button check at the end of the method.
		int i, nl, g, now_Sel = -1;
		
		// button102 starts hidden. A part case shows it only when the selected level is owned but
		// differs from the level stored in nL_.
		button102.setEnabled( false );
		
		switch( _type )
		{
		case 0:
		{	
			container33.setEnabled( true );
			container35.setEnabled( false );
			button95.setEnabled( false );
			
			
			// Tab 0 gets the onHover look but none of the part rows, price labels or buy buttons.
			button90.style.normal.background = button90.style.onHover.background;
			button90.style.normal.textColor = button90.style.onHover.textColor;
		}break;
			
		case 1:
		{
			// Levels are zero-based: the display adds 1 and the end of the method treats 0 as the
			// lowest step.
			now_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine;
			
			
			// Every row is scanned with no break, so if several rows share nT and nLv, the last
			// one's text and buttons are what remain.
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine )
					{
						st = XML_DB.g_lis_cardetail[i].strContent;
						// strContent is an underscore-separated list. The engine reads fields 0, 1
						// and 2, so a row with fewer fields throws IndexOutOfRangeException.
						st_a = st.Split('_');
						
						nl = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine+1;
						
						st2 = XML_Get_ITEM_Text("label6", 0) + " " + nl + "\n";
						st2 += XML_Get_ITEM_Text("label6", 2) + " " + st_a[0] + " km/h\n";
						st2 += XML_Get_ITEM_Text("label6", 3) + " " + st_a[1] + "\n";
						// Integer math on field 2, e.g. "100" gives 200 / 3 = 66 with the
						// remainder dropped. int.Parse throws on non-numeric text.
						g = ( (int.Parse(st_a[2]) * 2) / 3 );
						st2 += " " + XML_Get_ITEM_Text("label6", 4) + " " + g.ToString() + "\n\n";

						label153.label.text = st2;
						
						// A selected level above nB_Engine is one not yet bought, so the buy
						// controls show. At or below it they are hidden.
						if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine > XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Engine )
						{
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							// Format "c0" renders nP as currency in the current culture with no
							// decimals.
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + XML_DB.g_lis_cardetail[i].nP.ToString("c0") + " )";
							// The second option costs half: cast to int, then integer division,
							// e.g. nP 1999 gives 999. This is the same halving CarDetail_Buying
							// applies to (int)nP.
							nl = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + nl.ToString("c0") + " & ADc: " + 5 + " )";
							
							// An nEnB of 1 replaces label150 and both buy buttons with button142.
							// Any other value keeps them and passes the tab on to
							// CarDetail_Check_enough_money.
							if( XML_DB.g_lis_cardetail[i].nEnB == 1 )
							{
								button142.setEnabled( true );
								label150.setEnabled(false);
								button103.setEnabled( false );
								button104.setEnabled( false );
							}
							else
							{
								button142.setEnabled( false );
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );
							}
						}
						else
						{
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button142.setEnabled( false );
							
							// For an owned level, button102 appears only if that level is not
							// already in nL_Engine. CarDetail_buy sets both nL_ and nB_, so right
							// after a purchase it stays hidden.
							if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine != XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine )
							{
								button102.setEnabled( true );
							}
						}

					}
				}
			}
			
			// The tab is highlighted after the loop here. Cases 3 to 6 do it before their loops,
			// with the same result.
			button91.style.normal.background = button91.style.onHover.background;
			button91.style.normal.textColor = button91.style.onHover.textColor;
		}break;
			
		case 2:
		{
			// Tabs 2 to 6 follow the engine pattern on their own fields and differ only in which
			// strContent fields they show.
			now_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo;
			
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo )
					{
						st = XML_DB.g_lis_cardetail[i].strContent;
						st_a = st.Split('_');
						
						nl = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo+1;
						
						st2 = XML_Get_ITEM_Text("label6", 0) + " " + nl + "\n";
						// Turbo shows field 0 as a percentage and then field 2, so the row needs
						// at least three fields even though field 1 is not shown.
						st2 += XML_Get_ITEM_Text("label6", 6) + " " + st_a[0] + "%\n";
						st2 += XML_Get_ITEM_Text("label6", 7) + " " + st_a[2] + "\n";
						
						label153.label.text = st2;
						
						// Same buy, button142 and button102 rules as the engine case, keyed on the
						// turbo fields.
						if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo > XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Turbo )
						{
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + XML_DB.g_lis_cardetail[i].nP.ToString("c0") + " )";
							nl = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + nl.ToString("c0") + " & ADc: " + 5 + " )";
							
							if( XML_DB.g_lis_cardetail[i].nEnB == 1 )
							{
								button142.setEnabled( true );
								label150.setEnabled(false);
								button103.setEnabled( false );
								button104.setEnabled( false );
							}
							else
							{
								button142.setEnabled( false );
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );
							}
						}
						else
						{
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button142.setEnabled( false );
							
							if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo != XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo )
							{
								button102.setEnabled( true );
							}
						}
						
					}
				}
			}
			
			button92.style.normal.background = button92.style.onHover.background;
			button92.style.normal.textColor = button92.style.onHover.textColor;
		}break;
			
			
		case 3:
		{
			now_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears;
			
			button93.style.normal.background = button93.style.onHover.background;
			button93.style.normal.textColor = button93.style.onHover.textColor;
			
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears )
					{
						st = XML_DB.g_lis_cardetail[i].strContent;
						st_a = st.Split('_');
						
						nl = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears+1;
						
						st2 = XML_Get_ITEM_Text("label6", 0) + " " + nl + "\n";
						// Gears need at least five fields. Each of indexes 0 to 4 gets one line
						// with the same label text plus its index in brackets.
						st2 += XML_Get_ITEM_Text("label6", 11) + "[0]: " + st_a[0] + "\n";
						st2 += XML_Get_ITEM_Text("label6", 11) + "[1]: " +st_a[1] + "\n";
						st2 += XML_Get_ITEM_Text("label6", 11) + "[2]: " +st_a[2] + "\n";
						st2 += XML_Get_ITEM_Text("label6", 11) + "[3]: " +st_a[3] + "\n";
						st2 += XML_Get_ITEM_Text("label6", 11) + "[4]: " +st_a[4] + "\n";
						
						label153.label.text = st2;
						
						// Same buy rules as the engine case, keyed on the gear fields.
						if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears > XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Gears )
						{
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + XML_DB.g_lis_cardetail[i].nP.ToString("c0") + " )";
							nl = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + nl.ToString("c0") + " & ADc: " + 5 + " )";
							
							if( XML_DB.g_lis_cardetail[i].nEnB == 1 )
							{
								button142.setEnabled( true );
								label150.setEnabled(false);
								button103.setEnabled( false );
								button104.setEnabled( false );
							}
							else
							{
								button142.setEnabled( false );
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );
							}
						}
						else
						{
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button142.setEnabled( false );
							
							if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears != XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears )
							{
								button102.setEnabled( true );
							}
						}
						
					}
				}
			}
			
		}break;
			
		
		case 4:
		{
			now_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels;
			
			button96.style.normal.background = button96.style.onHover.background;
			button96.style.normal.textColor = button96.style.onHover.textColor;

			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels )
					{
						st = XML_DB.g_lis_cardetail[i].strContent;
						st_a = st.Split('_');
						
						nl = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels+1;
						
						st2 = XML_Get_ITEM_Text("label6", 0) + " " + nl + "\n";
						// Wheels show only field 0.
						st2 += XML_Get_ITEM_Text("label6", 13) + " " + st_a[0] + "\n";
						
						label153.label.text = st2;
						
						// Same buy rules as the engine case, keyed on the wheel fields.
						if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels > XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Wheels )
						{
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + XML_DB.g_lis_cardetail[i].nP.ToString("c0") + " )";
							nl = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + nl.ToString("c0") + " & ADc: " + 5 + " )";
							
							if( XML_DB.g_lis_cardetail[i].nEnB == 1 )
							{
								button142.setEnabled( true );
								label150.setEnabled(false);
								button103.setEnabled( false );
								button104.setEnabled( false );
							}
							else
							{
								button142.setEnabled( false );
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );
							}
						}
						else
						{
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button142.setEnabled( false );
							
							if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels != XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels )
							{
								button102.setEnabled( true );
							}
						}
						
					}
				}
			}
			
		}break;
			
			
		case 5:
		{
			now_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake;
			
			button97.style.normal.background = button97.style.onHover.background;
			button97.style.normal.textColor = button97.style.onHover.textColor;
			
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake )
					{
						st = XML_DB.g_lis_cardetail[i].strContent;
						st_a = st.Split('_');
						
						nl = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake+1;
						
						st2 = XML_Get_ITEM_Text("label6", 0) + " " + nl + "\n";
						// Brakes show only field 0.
						st2 += XML_Get_ITEM_Text("label6", 15) + " " + st_a[0] + "\n";
						
						label153.label.text = st2;
						
						// Same buy rules as the engine case, keyed on the brake fields.
						if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake > XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Brake )
						{
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + XML_DB.g_lis_cardetail[i].nP.ToString("c0") + " )";
							nl = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + nl.ToString("c0") + " & ADc: " + 5 + " )";
							
							if( XML_DB.g_lis_cardetail[i].nEnB == 1 )
							{
								button142.setEnabled( true );
								label150.setEnabled(false);
								button103.setEnabled( false );
								button104.setEnabled( false );
							}
							else
							{
								button142.setEnabled( false );
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );
							}
						}
						else
						{
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button142.setEnabled( false );
							
							if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake != XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake )
							{
								button102.setEnabled( true );
							}
						}
						
					}
				}
			}
		}break;
			
		case 6:
		{
			now_Sel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp;
			
			button3.style.normal.background = button3.style.onHover.background;
			button3.style.normal.textColor = button3.style.onHover.textColor;
			
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp )
					{
						st = XML_DB.g_lis_cardetail[i].strContent;
						st_a = st.Split('_');
						
						nl = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp+1;
						
						st2 = XML_Get_ITEM_Text("label6", 0) + " " + nl + "\n";
						// Suspension shows fields 0 to 2, each under its own label text.
						st2 += XML_Get_ITEM_Text("label6", 17) + " " + st_a[0] + "\n";
						st2 += XML_Get_ITEM_Text("label6", 18) + " " +  st_a[1] + "\n";
						st2 += XML_Get_ITEM_Text("label6", 19) + " " +  st_a[2] + "\n";

						label153.label.text = st2;
						
						// Same buy rules as the engine case, keyed on the suspension fields.
						if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp > XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Susp )
						{
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + XML_DB.g_lis_cardetail[i].nP.ToString("c0") + " )";
							nl = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + nl.ToString("c0") + " & ADc: " + 5 + " )";
							
							if( XML_DB.g_lis_cardetail[i].nEnB == 1 )
							{
								button142.setEnabled( true );
								label150.setEnabled(false);
								button103.setEnabled( false );
								button104.setEnabled( false );
							}
							else
							{
								button142.setEnabled( false );
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );
							}
						}
						else
						{
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button142.setEnabled( false );
							
							if( XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp != XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp )
							{
								button102.setEnabled( true );
							}
						}
						
					}
				}
			}
			
		}break;
		
		case 7:
		{
			// Tab 7 has no part row and no buy controls. It hides the labels and images switched
			// on before the switch.
			button99.style.normal.background = button99.style.onHover.background;
			button99.style.normal.textColor = button99.style.onHover.textColor;
			
			label48.setEnabled( false );
			label47.setEnabled( false );
			label41.setEnabled( false );
			image126.setEnabled( false );
			image1.setEnabled( false );
			label39.setEnabled( false );
			label5.setEnabled( false );

		}break;
		}
		
		
		// Both step buttons start enabled and at most one is disabled. With max_part 5, level 0
		// disables button100, level 4 disables button101, and levels between keep both. With
		// max_part 1, level 0 hits the first test, so button101 stays enabled. For tabs 0 and 7
		// now_Sel is -1, so neither is disabled unless max_part is 0.
		button100.setEnabled( true );
		button101.setEnabled( true );
		int max_part = XML_DB.Get_Max_CarDetail_Parts(_type);
		if( now_Sel == 0 )	{ button100.setEnabled( false ); }
		else if( now_Sel == max_part-1 ){ button101.setEnabled( false ); }
	}

	/// <summary>
	/// Sets the two buy buttons' passive flags from the stored balance. A button becomes passive
	/// whenever its condition fails, and active again once it holds.
	/// </summary>
	void CarDetail_check_money_amount(int _Amount)
	{
		// Full price: active when money is at least _Amount, e.g. money 500 against price 500
		// passes.
		if( XML_DB.g_obs_nMoney >= _Amount )
		{ button103.passive = false; }
		else
		{ button103.passive = true; }
		
		// Half price uses integer division, e.g. _Amount 1001 needs money of 500. The ad-click
		// count must also reach g_lis_BaseValue_I[10], and both tests must hold.
		if( XML_DB.g_obs_nMoney >= _Amount/2 && XML_DB.g_obs_Now_nAdvClick >= (int)XML_DB.g_lis_BaseValue_I[10].nValue )
		{ button104.passive = false; }
		else
		{ button104.passive = true; }
	}
	
	/// <summary>
	/// Takes _Amount from g_obs_nMoney (_buyT 1: half of it and I[10] ad points, as
	/// CarDetail_check_money_amount allows), saves, and refreshes the money label. Every path
	/// returns true, so callers always go on to set levels.
	/// </summary>
	bool CarDetail_Buying(int _buyT, int _Amount)
	{
		{
			// The halving rounds down, e.g. 1001 becomes 500, the same figure
			// CarDetail_check_money_amount compares against.
			if( _buyT == 1 ) { _Amount /= 2; XML_DB.g_obs_Now_nAdvClick -= (int)XML_DB.g_lis_BaseValue_I[10].nValue; }
			// Any _buyT other than 1 is charged the full _Amount.
			XML_DB.g_obs_nMoney -= _Amount;

			// The money is saved right after the deduction, before the caller writes the new
			// levels and saves again.
			XML_DB.Q_DataSave();

			Update_Label_moeny_now();

			return true;
		}
	}

	/// <summary>
	/// Buys the level currently selected for part tab _type on the selected car; _buyType goes
	/// straight to CarDetail_Buying. Values outside 1 to 6 buy nothing but still redraw the panel.
	/// </summary>
	void CarDetail_buy(int _type, int _buyType)
	{
		switch( _type )
		{
		case 1:
		{
			int i;
			// There is no break: each row matching both the tab and the selected level is charged
			// once, and the levels are written after each charge.
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine )
					{
						// Only the selected level's row is priced. Choosing a level several steps
						// above nB_Engine charges just that row's nP and moves straight to that
						// level.
						if( CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP) == true )
						{
							// Writing the selection into both nL_ and nB_ makes the next display
							// see nSel == nB, which hides the buy controls and keeps button102
							// off.
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Engine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine;
							
							// This second save stores the new levels; the save inside
							// CarDetail_Buying came before they were set.
							XML_DB.Q_DataSave();
						}
					}
				}
			}
			
			// Only the background is set here, not the text colour as in CarDetail_Display_Update.
			button91.style.normal.background = button91.style.onHover.background;
		}break;
			
		// Cases 2 to 6 repeat the engine steps on their own nSel_, nL_ and nB_ fields.
		case 2:
		{
			int i;
			
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo )
					{
						if( CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP) == true )
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Turbo = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo;
							
							XML_DB.Q_DataSave();
						}
					}
				}
			}
			
			button92.style.normal.background = button92.style.onHover.background;
		}break;
			
			
		case 3:
		{
			int i;
			
			button93.style.normal.background = button93.style.onHover.background;
			
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears )
					{
						if( CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP) == true )
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Gears = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears;
							
							XML_DB.Q_DataSave();
						}
					}
				}
			}
			
		}break;
			
			
		case 4:
		{
			int i;
			
			button96.style.normal.background = button96.style.onHover.background;
			
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels )
					{
						if( CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP) == true )
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Wheels = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels;
							
							XML_DB.Q_DataSave();
						}
					}
				}
			}
			
		}break;
		
			
		case 5:
		{
			int i;
			
			button97.style.normal.background = button97.style.onHover.background;
			
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake )
					{
						if( CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP) == true )
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Brake = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake;
							
							XML_DB.Q_DataSave();
						}
					}
				}
			}
		}break;
			
		case 6:
		{
			int i;
			
			button3.style.normal.background = button3.style.onHover.background;
			
			for( i = 0; i < XML_DB.g_lis_cardetail.Count; i++ )
			{
				if( XML_DB.g_lis_cardetail[i].nT == _type )
				{	
					if( XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp )
					{
						if( CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP) == true )
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Susp = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp;
							
							XML_DB.Q_DataSave();
						}
					}
				}
			}
			
		}break;
		}
		
		// Runs after every case, unmatched tabs included, so the panel is redrawn from the updated
		// data.
		CarDetail_Display_FULL();


	}

}
