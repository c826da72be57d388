/*
 * Runs the garage's daily-reward popup and the car-detail upgrade panel, all on the car at
 * XML_DB.g_nCarSel. Daily_Reward is a two-stage state machine on g_n_DailyReward_Stage: stage 0
 * grants random item amounts once more than 86400 seconds have passed since
 * XML_DB.g_nLastTime_DailyReward, adds them to the saved item totals and opens container30. Stage
 * 1 keeps that popup's countdown label current and drops back to stage 0 when the period ends.
 * CarDetail_Select commits a pending part level and calls CarDetail_Display_FULL to rebuild the
 * stat text, while CarDetail_Sel_Reset discards pending choices by copying the committed levels
 * back.
 */
using UnityEngine;
using System;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
	
//*****UI LOGIC CODE ////  
	public void button88_ClickUp(iGUIButton caller) {
		// Reopens the reward popup using the amounts Daily_Reward stored in XML_DB, so it shows
		// the last grant again without granting anything.
		XML_DB.SndEffect_Play(0);
		label141.label.text = "+" + XML_DB.g_n_daily_reward_speed.ToString ();
		label142.label.text = "+" + XML_DB.g_n_daily_reward_mine.ToString ();
		label143.label.text = "+" + XML_DB.g_n_daily_reward_missile.ToString ();
		label144.label.text = "+" + XML_DB.g_n_daily_reward_gun.ToString ();
		// The icon name ends in the car's committed level for that weapon; for example, level 2
		// loads "weap/weap_1_0_2". The "as Texture" cast gives null if the loaded asset is not a
		// Texture.
		string resName = "weap_1_0_" + XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
		image91.image = Resources.Load ("weap/" + resName) as Texture;
		resName = "weap_3_0_" + XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_L_Mine;
		image90.image = Resources.Load ("weap/" + resName) as Texture;
		// Passive is cleared on container30 after the blanket call, so the popup ends up
		// interactive even if that call also reached it.
		Set_All_Container_Passive (true);
		container30.setEnabled (true);
		container30.passive = false;
	}

	/// <summary>
	/// Returns early while a language choice is pending or container25, container19 or container7
	/// is open, so nothing is granted or counted down behind those screens.
	/// </summary>
	void Daily_Reward(){
		if (XML_DB.g_b_req_lang_sel == true) {
			return;
		
		}
		if (container25.enabled == true) {
			return;
		}
		if (container19.enabled == true) {
			return;
		}
		if (container7.enabled == true) {
			return;
		}

		// The stage moves to 1 whether or not a reward is due. A call made before the period ends
		// therefore goes straight to the countdown branch.
		if (g_n_DailyReward_Stage == 0) {
			g_n_DailyReward_Stage = 1;

			// Current local time in whole seconds. 86400 is one day in seconds, compared against
			// the saved time of the last grant.
			long curTime = (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
			if (curTime > XML_DB.g_nLastTime_DailyReward + 86400) {
				XML_DB.g_nLastTime_DailyReward = curTime;
				// Random.Range with int arguments excludes the maximum, so speed, mine and missile
				// fall in 10–30 and gun in 50–150. FloorToInt leaves these whole numbers
				// unchanged.
				int n_speed = Mathf.FloorToInt (UnityEngine.Random.Range (10, 31));
				label141.label.text = "+" + n_speed.ToString ();

				int n_mine = Mathf.FloorToInt (UnityEngine.Random.Range (10, 31));
				label142.label.text = "+" + n_mine.ToString ();
				
				int n_missile = Mathf.FloorToInt (UnityEngine.Random.Range (10, 31));
				label143.label.text = "+" + n_missile.ToString ();
				
				int n_gun = Mathf.FloorToInt (UnityEngine.Random.Range (50, 151));
				label144.label.text = "+" + n_gun.ToString ();
				string resName = "weap_1_0_" + XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
				image91.image = Resources.Load ("weap/" + resName) as Texture;
				resName = "weap_3_0_" + XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_L_Mine;
				image90.image = Resources.Load ("weap/" + resName) as Texture;
				g_str_Menu_Cur = "11";
				
				// The amounts are stored so button88_ClickUp can show the same figures later.
				XML_DB.g_n_daily_reward_speed = n_speed;
				XML_DB.g_n_daily_reward_mine = n_mine;
				XML_DB.g_n_daily_reward_gun = n_gun;
				XML_DB.g_n_daily_reward_missile = n_missile;


				Set_All_Container_Passive (true);
				container30.setEnabled (true);
				container30.passive = false;

				cdo_fb_work.Act_Logout ();
				// The rewards are added to the running item totals, and Q_DataSave persists them
				// together with the new last-grant time.
				XML_DB.g_nRec_Item_Speed += n_speed;
				XML_DB.g_nRec_Item_Gun_G += n_gun;
				XML_DB.g_nRec_Item_Missile_SRAM_G += n_missile;
				XML_DB.g_nRec_Item_Mine += n_mine;
				XML_DB.Q_DataSave ();
			}
		} else if (g_n_DailyReward_Stage == 1) {
			long curTime = (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
			// Once the day has elapsed, the stage returns to 0 so the next call grants again.
			// Meanwhile an open popup shows text entry 2 of label145.
			if (curTime > XML_DB.g_nLastTime_DailyReward + 86400) {
				g_n_DailyReward_Stage = 0;
				if (container30.enabled == true) {
					label145.label.text = XML_Get_ITEM_Text ("label145", 2);
				}
			} else {	
				if (container30.enabled == true) {	
					// The result is at most 86400 here, so the int cast fits. For example, 3725
					// seconds gives 1 hour, 2 minutes and 5 seconds, shown as "1''2'5".
					int remainSec = (int)(XML_DB.g_nLastTime_DailyReward + 86400 - curTime);
					int hours = remainSec / 3600;
					int restSec = remainSec % 3600;
					int minutes = restSec / 60;
					int seconds = restSec % 60;

					string timeStr = hours.ToString () + "''" + minutes.ToString () + "'" + seconds.ToString ();
					label145.label.text = XML_Get_ITEM_Text ("label145", 0) + timeStr + " " + XML_Get_ITEM_Text ("label145", 1);
				}
			}
		}
	}


	/// <summary>
	/// _type 1–6 picks engine, turbo, gears, wheels, brake or suspension. The pending nSel_ level
	/// is copied to the committed nL_ level only when it does not exceed the matching nB_ level,
	/// and the data is saved only then. Any other value commits nothing. In every case the panel is
	/// redrawn and button102 is disabled.
	/// </summary>
	private void CarDetail_Select(int _type){
		switch(_type){
		case 1:
			
			if (XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Engine <= XML_DB.lis_CarData [XML_DB.g_nCarSel].nB_Engine) {
				XML_DB.lis_CarData [XML_DB.g_nCarSel].nL_Engine = XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Engine;
				XML_DB.Q_DataSave ();
			}
			break;
		case 2:
			if (XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Turbo <= XML_DB.lis_CarData [XML_DB.g_nCarSel].nB_Turbo) {
				XML_DB.lis_CarData [XML_DB.g_nCarSel].nL_Turbo = XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Turbo;
				XML_DB.Q_DataSave ();
			}
			break;
		case 3:
			if (XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Gears <= XML_DB.lis_CarData [XML_DB.g_nCarSel].nB_Gears) {
				XML_DB.lis_CarData [XML_DB.g_nCarSel].nL_Gears = XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Gears;
				XML_DB.Q_DataSave ();
			}
			break;
		case 4:
			if (XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Wheels <= XML_DB.lis_CarData [XML_DB.g_nCarSel].nB_Wheels) {
				XML_DB.lis_CarData [XML_DB.g_nCarSel].nL_Wheels = XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Wheels;
				XML_DB.Q_DataSave ();
			}
			break;
		case 5:
			if (XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Brake <= XML_DB.lis_CarData [XML_DB.g_nCarSel].nB_Brake) {
				XML_DB.lis_CarData [XML_DB.g_nCarSel].nL_Brake = XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Brake;
				XML_DB.Q_DataSave ();
			}
			break;
		case 6:
			if (XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Susp <= XML_DB.lis_CarData [XML_DB.g_nCarSel].nB_Susp) {
				XML_DB.lis_CarData [XML_DB.g_nCarSel].nL_Susp = XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Susp;
				XML_DB.Q_DataSave ();
			}
			break;
		default:
			break;
		}
		
		
		CarDetail_Display_FULL ();
		button102.setEnabled (false);
	}

	/// <summary>
	/// For each part type, scans g_lis_cardetail for entries whose nT equals the type and whose nLv
	/// equals the car's committed level. strContent holds '_'-separated fields. A type with no
	/// matching entry adds no text, and a matching entry with too few fields throws on indexing.
	/// </summary>
	private void CarDetail_Display_FULL(){
		string temp_str = string.Empty;
		string str = string.Empty;
		string[] values;
		int i;
		for (i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
			if (XML_DB.g_lis_cardetail[i].nT == 1 && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine) {
				temp_str = XML_DB.g_lis_cardetail[i].strContent;
				values = temp_str.Split('_');
				
				// Levels are stored from 0 and shown from 1, so a stored 0 displays as 1.
				int lv_n = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine+1;
				str  = XML_Get_ITEM_Text("label6",1)+" "+lv_n+"\n";
				str += " "+XML_Get_ITEM_Text("label6",2) + " " + values[0] + " km/h\n";
				str += " "+XML_Get_ITEM_Text("label6",3) + " " + values[1] + "\n";
				// Shows two thirds of the third field using integer division; for example, 100
				// becomes 200 / 3 = 66. int.Parse throws if the field is not a whole number.
				int fuel = int.Parse(values[2]) * 2 / 3;
				str += " "+XML_Get_ITEM_Text("label6",4) + " " + fuel.ToString() + "\n\n";

				// The summary takes its speed from the matching detail entry and its armor from
				// g_lis_Car rather than lis_CarData. If several entries match, the last one wins.
				label41.label.text = XML_Get_ITEM_Text("label41",0) + "  " + values[0] + " km/h\n" +
					XML_Get_ITEM_Text("label41",1) + "  " + XML_DB.g_lis_Car[XML_DB.g_nCarSel].nArmor.ToString();
			}
		}
		
		for (i = 0; i < XML_DB.g_lis_cardetail.Count; i++){
			if (XML_DB.g_lis_cardetail[i].nT == 2 && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo) {
				temp_str = XML_DB.g_lis_cardetail[i].strContent;
				values = temp_str.Split('_');
				
				int lv_n = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo+1;
				str += XML_Get_ITEM_Text("label6",5) + " " + lv_n + "\n";
				str += " "+XML_Get_ITEM_Text("label6",6) + " " + values[0] + "%\n";
				str += " "+XML_Get_ITEM_Text("label6",7) + " " + values[2] + "\n\n";
			}
		}

		for (i = 0; i < XML_DB.g_lis_cardetail.Count; i++){
			// The gears entry must have at least five fields, because all five are appended in
			// order.
			if (XML_DB.g_lis_cardetail[i].nT == 3 && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears) {
				temp_str = XML_DB.g_lis_cardetail[i].strContent;
				values = temp_str.Split('_');
				
				int lv_n = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears+1;
				str += XML_Get_ITEM_Text("label6",9) + " " + lv_n + "\n";
				str += " "+XML_Get_ITEM_Text("label6",10) + " " + values[0];
				str += " " + values[1];
				str += " " + values[2];
				str += " " + values[3];
				str += " " + values[4] + "\n\n";
			}
		}

		// Engine, turbo and gears text goes to label39. The wheels section then assigns str rather
		// than appending, starting the text for label5.
		label39.label.text = str;
		for (i = 0; i < XML_DB.g_lis_cardetail.Count; i++){
			if (XML_DB.g_lis_cardetail[i].nT == 4 && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels) {
				temp_str = XML_DB.g_lis_cardetail[i].strContent;
				values = temp_str.Split('_');
				
				int lv_n = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels+1;
				// If no wheels entry matches, this assignment never runs, and the brake and
				// suspension text is appended to the text already shown in label39.
				str = XML_Get_ITEM_Text("label6",12) + " " + lv_n + "\n";
				str += " "+XML_Get_ITEM_Text("label6",13) + " " + values[0] + "\n\n";
			}
		}
		
		for (i = 0; i < XML_DB.g_lis_cardetail.Count; i++){
			if (XML_DB.g_lis_cardetail[i].nT == 5 && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake) {
				temp_str = XML_DB.g_lis_cardetail[i].strContent;
				values = temp_str.Split('_');
				
				int lv_n = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake+1;
				str += XML_Get_ITEM_Text("label6",14) + " " + lv_n + "\n";
				str += " "+XML_Get_ITEM_Text("label6",15) + " " + values[0] + "\n\n";
			}
		}
		
		for (i = 0; i < XML_DB.g_lis_cardetail.Count; i++){
			if (XML_DB.g_lis_cardetail[i].nT == 6 && XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp) {
				temp_str = XML_DB.g_lis_cardetail[i].strContent;
				values = temp_str.Split('_');
				
				int lv_n = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp+1;
				str += XML_Get_ITEM_Text("label6",16) + " " + lv_n + "\n";
				str += " "+XML_Get_ITEM_Text("label6",17) + " " + values[0] + "\n";
				str += " "+XML_Get_ITEM_Text("label6",18) + " " + values[1] + "\n";
				str += " "+XML_Get_ITEM_Text("label6",19) + " " + values[2] + "\n\n";
			}
		}

		label5.label.text = str;
	}
	
	/// <summary>
	/// Throws away uncommitted choices by copying each committed level back into its pending slot.
	/// </summary>
	private void CarDetail_Sel_Reset(){
		
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Engine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Turbo = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Gears = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Wheels = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Brake = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nSel_Susp = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp;
		// Change_Car_Gun runs only when the pending gun differs from the committed one, so an
		// unchanged gun triggers no call. The same rule applies to the launcher below.
		if (XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Gun != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun){
			XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Gun = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun;
			Change_Car_Gun( XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Gun);
		}
		if (XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Launcher != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher){
			XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Launcher = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher;
			Change_Car_MLauncher( XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Launcher);
		}
		// The remaining weapon slots have no matching Change_ call here, so they are copied
		// without a check.
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Mine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
		XML_DB.lis_CarData [XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky;
		
	}
}
