/*
 * Runs the per-frame race flow for single-player and multiplayer scenes: a start countdown,
 * steering input, HUD refresh, a per-mode win and rank check, and the result screen with scoring,
 * awards and unlocking. Update is the driver: after both data sets report loaded, it calls the
 * cheap per-frame steps every frame, then runs the HUD, mode and result steps only once every ten
 * frames. The steps share state through fields such as g_nBattleStart, g_bWin, g_nPlayer_Rank and
 * g_str_niceTime, so Racing_Menu_Info must run before Running_diff_mode, and that before
 * Result_Mode. Button handlers save weapons and records, notify the network in some modes, and
 * load other levels. Language entries are read from XML into g_lis_Lang and later applied to
 * button labels and font sizes.
 */
using NetCore;
using iGUI;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class iGUICode_Scence0 : MonoBehaviour
{
/// <summary>
/// Builds the start sequence from g_fBattleStartCountDown, which is accumulated from frame time, so
/// it runs at real frame rate and stops advancing once the stage reaches 9.
/// </summary>
void CountDown()
	{
		// Multiplayer modes (at or above g_n_Multi_Base) skip this countdown entirely.
		if (XML_DB.g_GV_GameMode >=XML_DB.g_n_Multi_Base )
			return;	

		// Stage moves 0 → 1 → 2 → 3 → 8 → 9; each step fires once, guarded by both the timer
		// window and the current stage, so images and sounds are not repeated each frame. Stage 8
		// runs after the start, so steering is held only before it.
		if(g_nBattleStartCountDownStage<9)
		{
			g_b_OpenShow_Allow =true;
			camfollow.g_b_RunAllow =true;
			// Until the race starts, the steering direction is forced back to neutral every frame,
			// so early input has no effect.
			if(g_nBattleStart==0) g_nPlayerMoveDir =0;

			g_fBattleStartCountDown+= Time.deltaTime;
			// The first step fires at 2 seconds; every car gets RunStart(0) and is made kinematic,
			// which holds it on the grid until stage 8 releases it.
			if( g_fBattleStartCountDown>=2 && g_nBattleStartCountDownStage ==0)
				{
					image11.setEnabled(true);
					image11.setOpacity(1);
					image11.image=Resources.Load("game/CoutDown_3") as Texture; 
					image11.fadeTo(0,1);		
					g_nBattleStartCountDownStage =1;									

						for(int i =0;i< g_nTotalCar ;i++)		
						{
      						CarAI_CKIT script =  gobjs_Car[i].GetComponent<CarAI_CKIT>(); 
							script.RunStart(0);
							script.SetKinetic (true);
							
						}								

							XML_DB.SndEffect_Play(0);							
				}
			// The later windows are open intervals (3–4, 4–5, 5–6 seconds); each changes image and
			// sound only once because it also checks the stage.
			if( g_fBattleStartCountDown>3 && g_fBattleStartCountDown<4)
			{
					if( g_nBattleStartCountDownStage ==1) 
					{
						image11.setOpacity(1);
						image11.image=Resources.Load("game/CoutDown_2") as Texture; 
						image11.fadeTo(0,1);
						g_nBattleStartCountDownStage =2;	
						XML_DB.SndEffect_Play(1);
					}

					image11.image=Resources.Load("game/CoutDown_2") as Texture; 

			}
			else if(g_fBattleStartCountDown>4 && g_fBattleStartCountDown<5)
			{
					if( g_nBattleStartCountDownStage ==2) 
						{	
							image11.setOpacity(1);
							image11.image=Resources.Load("game/CoutDown_1") as Texture; 	
							image11.fadeTo(0,1);
							g_nBattleStartCountDownStage =3;	
							XML_DB.SndEffect_Play(2);
						}
			}		
			else if(g_fBattleStartCountDown>5 && g_fBattleStartCountDown<6)
			{
					if( g_nBattleStartCountDownStage ==3) 
						{	
							// Stage 3 jumps straight to 8; values 4 to 7 are never used.
							g_nBattleStartCountDownStage =8;								
							for(int i =0;i< g_nTotalCar ;i++)		
							{
      							CarAI_CKIT script =  gobjs_Car[i].GetComponent<CarAI_CKIT>(); 
								// RunStart(1) lets every car drive; g_nBattleStart=1 then enables
								// the speed effect and marks the race as running.
								script.RunStart(1);
								
								g_nBattleStart=1;
							}										
									CreateTraps.g_b_Allow =true;
							image11.setEnabled(false);
							image12.setEnabled(true);
							image12.setOpacity(1);
							image12.setScale(1);
							image12.fadeTo(0,1);
							image12.scaleTo(3,1);
							XML_DB.SndEffect_Play(3);
		
							// Background music starts only when the music setting is 1 and then
							// loops.
							if(XML_DB.g_nSet_SW_Music==1 )
							{
								bgmMusic.Play();
								bgmMusic.loop =true;
							}
						}
			}										
			else if(g_fBattleStartCountDown>8 && g_nBattleStartCountDownStage==8)
			{	
					g_nBattleStartCountDownStage=9;
					image12.setEnabled(false);											
			}	

		}

	}
/// <summary>
/// Runs every frame and only toggles two images; nothing else reads g_nGlobalRunCount here.
/// </summary>
void SpeedUP_Menu_Effect()
	{
		// The flashing effect runs only when the camera FOV is above 51 during the race; image13
		// shows on counts divisible by 6 and image14 on counts of 3 mod 6.
		if( camfollow.CamFOV>51 && g_nBattleStart==1)
		{
			// With a 6-frame cycle, count 6 shows image13, count 9 shows image14, and the other
			// four frames show neither, giving a flicker.
			g_nGlobalRunCount++;
			if(g_nGlobalRunCount%6==0)
			{		
					image13.setEnabled(true);	
					image14.setEnabled(false);
			}
			else if(g_nGlobalRunCount%6==3)
			{
					image13.setEnabled(false);	
					image14.setEnabled(true);
			}	
			else 
				{
					image13.setEnabled(false);	
					image14.setEnabled(false);
				}
		}
		else
		{		
				image13.setEnabled(false);	
				image14.setEnabled(false);
		}

	}
/// <summary>
/// Steering from g_nPlayerMoveDir is forwarded only for control setting 0.
/// </summary>
void Car_Moving()
	{
		if(XML_DB.g_nSet_Ctrl==0)
		{
   				// The direction is remapped: -1 sends 0, 1 sends 1, and 0 (neutral) sends -1.
   				if(g_nPlayerMoveDir==-1)	g_scpt_PlayerAI.Car_Touch_Ctrl( 0);
   				if(g_nPlayerMoveDir==1)		g_scpt_PlayerAI.Car_Touch_Ctrl( 1);
				if(g_nPlayerMoveDir==0)		g_scpt_PlayerAI.Car_Touch_Ctrl( -1);
		}
	}
/// <summary>
/// Called from the ten-frame branch of Update, so the labels refresh at a tenth of the frame rate.
/// </summary>
void Racing_Menu_Info()
	{
		// Item counts are copied into the saved record and the buttons only when the player script
		// raises the flag; clearing it first means each request is handled once.
		if(g_scpt_PlayerAI.g_bReqUIUpdate==true)
			{
				g_scpt_PlayerAI.g_bReqUIUpdate=false;
				XML_DB.g_nRec_Item_Gun_G 			= g_scpt_PlayerAI.g_nItem_Gun;				
				XML_DB.g_nRec_Item_Speed 			= g_scpt_PlayerAI.g_nItem_Speed;
				XML_DB.g_nRec_Item_Missile_SRAM_G 	= g_scpt_PlayerAI.g_nItem_Missile;					
				XML_DB.g_nRec_Item_Mine 			= g_scpt_PlayerAI.g_nItem_Mine ;			

				XML_DB.g_nRec_Item_Missile_SRAM_S 	= g_scpt_PlayerAI.g_nItem_Missile_SRAM_S;			
				XML_DB.g_nRec_Item_Missile_LRCM_G 	= g_scpt_PlayerAI.g_nItem_Missile_LRCM_G;				
				XML_DB.g_nRec_Item_Missile_LRCM_S 	= g_scpt_PlayerAI.g_nItem_Missile_LRCM_S;			
				XML_DB.g_nRec_Item_Missile_AMM_G	= g_scpt_PlayerAI.g_nItem_Missile_AMM_G;			
				XML_DB.g_nRec_Item_Missile_AMM_S 	= g_scpt_PlayerAI.g_nItem_Missile_AMM_S ;			

				button10.label.text = XML_DB.g_nRec_Item_Speed.ToString();			
				button11.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();			
				button12.label.text = XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();		
				button13.label.text = XML_DB.g_nRec_Item_Mine.ToString();

				button24.label.text = XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();					
				button26.label.text = XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();						
				button25.label.text = XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();			
				button28.label.text = XML_DB.g_nRec_Item_Missile_AMM_G.ToString();					
				button27.label.text = XML_DB.g_nRec_Item_Missile_AMM_S.ToString();			
			}

		// Shows current lap over total laps, for example "2  /  3".
		label1.label.text = g_scpt_PlayerAI.g_nCircle.ToString()+"  /  "+g_scpt_PlayerAI.g_nRace_TotalCircle.ToString();
		// Rigidbody speed is in metres per second; multiplying by 3.6 gives km/h, so 25 m/s
		// displays as "90 km/h".
		label4.label.text = Mathf.Round(g_scpt_PlayerAI.rigidbody.velocity.magnitude*3.6f).ToString()+" km/h";

        // Splits lap time into minutes, seconds and hundredths: 75.437 s gives 1, 15 and 43, shown
        // as "1:15:43".
        int minutes = Mathf.FloorToInt(g_scpt_PlayerAI.g_fCircleTime / 60F);
        int seconds = Mathf.FloorToInt(g_scpt_PlayerAI.g_fCircleTime - minutes * 60);
        int fraction = Mathf.FloorToInt((g_scpt_PlayerAI.g_fCircleTime-minutes*60-seconds) * 100);
    	// g_str_niceTime is later copied into g_strPlayer_Time for the result screen.
    	g_str_niceTime= string.Format("{0:0}:{1:00}:{2:00}", minutes, seconds, fraction);

		 
		label3.label.text = g_str_niceTime;

	}
/// <summary>
/// Checks the target for the distance and duel modes, then works out the player's rank while the
/// race is still on; g_bWin is reset at the start of every call.
/// </summary>
void Running_diff_mode()
	{
		g_bWin=false;
			
      	CarAI_CKIT script  =  g_scpt_PlayerAI; 
		// Mode 2: distance is (accumulated plus current run length) times 4, clamped to 0 and the
		// target; reaching the target stops the player and marks a win.
		if(XML_DB.g_GV_GameMode ==2 )
		{		
			progressBar1.value = script.g_nLife;		
			label2.label.text= script.g_nScore.ToString();
			
			float dist= ( script.g_Race_fAccDistance + script.g_Race_fRunLength)*4; 
			if(dist<0)	dist=0;
			if(dist > g_nTg_Dist)
			{
				dist = g_nTg_Dist;
				script.g_bRun =false;
				g_bWin = true;
			}
			else
				{
					g_bWin=false;
				}
				label2.label.text =((int)(dist) ).ToString()+" / "+ g_nTg_Dist.ToString();
		}
		// Mode 3 compares the player's scaled distance with that of the car at index 1; the lead
		// must pass g_nTg_Dist to win, and then both cars are stopped.
		if(XML_DB.g_GV_GameMode ==3)
		{		
			float dist		= ( script.g_Race_fAccDistance + script.g_Race_fRunLength)*4; 
			// From here `script` refers to the car at index 1, and it is set back to the player
			// only on a win, so the check below uses whichever car it holds at that point.
			script 			=  gobjs_Car[1].GetComponent<CarAI_CKIT>(); 
			float distOpp	= ( script.g_Race_fAccDistance + script.g_Race_fRunLength)*4; 

			float dist_last = dist - distOpp;
			label2.label.text = ((int)dist_last) .ToString()+" / "+ g_nTg_Dist.ToString()+"M";

			if(dist_last > g_nTg_Dist)
				{
					script.g_bRun =false;
					script 			=  g_scpt_PlayerAI; 
					script.g_bRun =false;
					g_bWin = true;
				}		
					else
				{
					g_bWin=false;
				}
		}		
		// Ranks are worked out only while the car runs and before the result container is shown.
		if(script.g_bRun==true && container2.enabled==false )
		{


			// Rank starts at last place and drops by one for each other car (from index 1; index 0
			// is skipped) with less distance: with 4 cars and 2 behind, the rank is 2.
			int intRank = g_nTotalCar;
			float dist_index= 	script.g_Race_fAccDistance + script.g_Race_fRunLength;			

			if(XML_DB.g_GV_GameMode ==XML_DB.g_n_Multi_Base||XML_DB.g_GV_GameMode ==XML_DB.g_n_Multi_Base+5||XML_DB.g_GV_GameMode ==XML_DB.g_n_Multi_Base+10||XML_DB.g_GV_GameMode ==XML_DB.g_n_Multi_Base+15)
			{
				intRank=g_nTotalCar;	//	<< in title play count from 1
				for(int i =1;i< g_nTotalCar ;i++)
				{
      				CarAI_CKIT sc =  gobjs_Car[i].GetComponent<CarAI_CKIT>(); 
					float dist_indiv= 	sc.g_Race_fAccDistance + sc.g_Race_fRunLength;		
					if(dist_index>dist_indiv)	intRank--;											
				}
			}


			if(XML_DB.g_GV_GameMode ==1 )
			{
				 intRank=g_nTotalCar;	//	<< in title play count from 1
				for(int i =1;i< g_nTotalCar ;i++)
				{
      				CarAI_CKIT sc =  gobjs_Car[i].GetComponent<CarAI_CKIT>(); 
					float dist_indiv= 	sc.g_Race_fAccDistance + sc.g_Race_fRunLength;		
					if(dist_index>dist_indiv)	intRank--;											
				}
			}



			if(XML_DB.g_GV_GameMode ==XML_DB.g_n_Multi_Base||XML_DB.g_GV_GameMode ==XML_DB.g_n_Multi_Base+5||XML_DB.g_GV_GameMode ==XML_DB.g_n_Multi_Base+10||XML_DB.g_GV_GameMode ==XML_DB.g_n_Multi_Base+15)
			{
					label2.label.text = ( intRank).ToString();
					g_nPlayer_Rank = intRank;
			}

			if(XML_DB.g_GV_GameMode ==1 )
			{
				label2.label.text = ( intRank).ToString();
				// Only mode 1 passes the rank on to adjust CPU speeds.
				Monitor_CPU_Car_Speed(intRank);
				g_nPlayer_Rank = intRank;
			}
				g_strPlayer_Time = g_str_niceTime;
		}	
	}
/// <summary>
/// Shows the single-player result once: each branch requires the result container to be hidden and
/// then enables it, so later calls fall through.
/// </summary>
void Result_Mode()
	{		
		if(XML_DB.g_GV_GameMode >= XML_DB.g_n_Multi_Base) {

			return;
		}


		int intRank = g_nTotalCar;

      	CarAI_CKIT script =  g_scpt_PlayerAI; 	

		// Result artwork uses "BIG5" or "GB" when that is the language, otherwise "ENG".
		string tmp_str_Lang ="ENG";
		if(g_str_Lang=="BIG5" ||g_str_Lang=="GB" )
		{
			tmp_str_Lang= g_str_Lang;
		}


		if(script.g_bRun==false && container2.enabled==false  && XML_DB.g_GV_GameMode ==3)			//time
		{
			
			container1.setEnabled(false);
			container3.setEnabled(false);
			container2.setEnabled(true);	

			// The current view is saved before switching to view 3, and button5 restores it.
			g_nPrev_View_Type =XML_DB.g_nSet_View ;	
			XML_DB.g_nSet_View =3;
				if(g_RT_n_Disable_Restart ==1 )
				{
					image54.setEnabled(true);
					button4.setEnabled(false);
				}
			
		 	int tmp_index_score = XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nScore3;
				// Time-mode score is track length ×24 minus 50 per second; length 500 and a 60 s
				// lap give 12000 − 3000 = 9000, and only a higher value replaces nScore3.
				script.g_nScore = (int)( gDat_Battle.g_fLen_Track*6*4   - script.g_fCircleTime * 50 ) ;
				if(tmp_index_score<script.g_nScore)
					XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nScore3 = script.g_nScore ;	
		
			label5.label.text = XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nScore3.ToString();
			label6.label.text = script.g_nScore.ToString();
			label7.label.text = g_strPlayer_Time;
	     
	         image32.setEnabled(false);

			if(g_bWin)
					{
						label8.label.text =g_nTg_Award.ToString();
						image27.image=Resources.Load("game/over_ui_good_"+tmp_str_Lang) as Texture; 
						Get_Award(g_nTg_Award);					
						XML_DB.g_n_tmp_Acc_Score_Battle_New += g_nTg_Award;

								XML_DB.Q_DataSave();

						button5.setEnabled(false);
						// The next-stage button is offered only on a win and while the scene index
						// is below the scene count.
						if( gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count) 
								button5.setEnabled(true);								
					}	
					else 
					{
						label8.label.text ="0";	
						image27.image=Resources.Load("game/over_ui_failure_"+tmp_str_Lang) as Texture; 	
						button5.setEnabled(false);					
					}			
					Save_Weapon();

			// error message
				Color col;
				col = new Color();
				col.r=0;
				col.g=255;
				col.b=255;
				col.a=255;		
				label28.label.text = XML_Get_ITEM_Text("label28" , XML_DB.g_GV_GameMode);
				label28.setColor(col);					

				XML_DB.Q_DataSave();
		}

		if(script.g_bRun==false && container2.enabled==false  && XML_DB.g_GV_GameMode ==2)	//dist
		{			
			container1.setEnabled(false);			
			container2.setEnabled(true);	

			g_nPrev_View_Type =XML_DB.g_nSet_View ;	
			XML_DB.g_nSet_View =3;
				if(g_RT_n_Disable_Restart ==1 )
				{
					image54.setEnabled(true);
					button4.setEnabled(false);
				}			

			image32.setEnabled(false);
			int tmp_index_score = XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nScore2;
				// Distance-mode score is the target minus 20 per second, for example 3000 − 90×20
				// = 1200; a higher score replaces nScore2 and is saved at once.
				script.g_nScore = (int)( g_nTg_Dist  - script.g_fCircleTime * 20 ) ;
				if(tmp_index_score < script.g_nScore){
					tmp_index_score = script.g_nScore ;					
					XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nScore2 = script.g_nScore ;										
					XML_DB.Q_DataSave();				
				}
			
			label5.label.text = (tmp_index_score).ToString();
			label6.label.text = script.g_nScore.ToString();
			label7.label.text = g_strPlayer_Time;

			// error message
				Color col = new Color();
				col.r=0;
				col.g=255;
				col.b=132;
				col.a=255;		
				label28.label.text = XML_Get_ITEM_Text("label28" , XML_DB.g_GV_GameMode );
				label28.setColor(col);					

				// In this mode the award depends on remaining life, not on g_bWin.
				if(script.g_nLife >0)	
					{
						label8.label.text =g_nTg_Award.ToString();	
						Get_Award(g_nTg_Award);

						XML_DB.g_n_tmp_Acc_Score_Battle_New += g_nTg_Award;						
						XML_DB.Q_DataSave();
								if( gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count )
							 		button5.setEnabled(true);
					}
					else 
							button5.setEnabled(false);
					Save_Weapon();

			XML_DB.Q_DataSave();


		}


		if(script.g_bRun==false && container2.enabled==false && XML_DB.g_GV_GameMode ==1)			//rank
		{			
			container1.setEnabled(false);			
			container2.setEnabled(true);	

			g_nPrev_View_Type =XML_DB.g_nSet_View ;	
			XML_DB.g_nSet_View =3;
				if(g_RT_n_Disable_Restart ==1 )
				{
					image54.setEnabled(true);
					button4.setEnabled(false);
				}						

			// Recomputes the final rank the same way as during the race, comparing the player with
			// cars from index 1 on.
			float dist_indiv=0;
			float dist_index= 	script.g_Race_fAccDistance + script.g_Race_fRunLength;
			intRank = g_nTotalCar;			
			image32.setEnabled(false);

			for(int i =1;i< g_nTotalCar ;i++)
				{
      				CarAI_CKIT sc =  gobjs_Car[i].GetComponent<CarAI_CKIT>(); 
					dist_indiv= 	sc.g_Race_fAccDistance + sc.g_Race_fRunLength;		
					if(dist_index>dist_indiv)	intRank--;						
				}

				g_nPlayer_Rank=intRank;

				int tmp_index = XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nRank;
				// A lower rank number is better, so the stored nRank is replaced only by a smaller
				// value.
				if(g_nPlayer_Rank < tmp_index )
					{
						tmp_index = g_nPlayer_Rank ;					
						XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nRank = tmp_index ;										
						XML_DB.Q_DataSave();									
					}			

			label5.label.text = (tmp_index).ToString();
			label6.label.text = g_nPlayer_Rank.ToString();
			label7.label.text = g_strPlayer_Time;

			// Only ranks 1 to 3 get a badge and a prize.
			if(g_nPlayer_Rank < 4)
				{
	     			 image32.setEnabled(true);				
					image32.image=Resources.Load("track/rank_"+g_nPlayer_Rank) as Texture; 
 				// PrizeType0 holds underscore-separated prizes by place; a value such as
 				// "300_200_100" gives 200 for rank 2.
 				string[] tmpData = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
				label8.label.text =tmpData[g_nPlayer_Rank-1];		
					int tmp_Val =0;
					tmp_Val = int.Parse(tmpData[g_nPlayer_Rank-1]);
					Get_Award(tmp_Val);
				XML_DB.g_n_tmp_Acc_Score_Battle_New += int.Parse(tmpData[g_nPlayer_Rank-1]);
				XML_DB.Q_DataSave();
					button5.setEnabled(true);
					label22.setEnabled(false);
					
									// The next scene is unlocked only if one exists after the
									// current one; label22 appears only when it was locked before.
									if( gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count-1)
									{
												int sTMP = gDat_Battle.g_s_nSceneID +1;					
												int tmp_level_N2 = XML_DB.lis_SceneData[sTMP ].nLock;
												if( tmp_level_N2 ==1 )
													{
														label22.setEnabled(true);
														XML_DB.lis_SceneData[sTMP ].nLock = 0;					
														XML_DB.Q_DataSave();									
													}
									}								

						Save_Weapon();	
				}

			// error message
				Color col = new Color();
				col.r=255;
				col.g=128;
				col.b=128;
				col.a=255;		
				label28.label.text = XML_Get_ITEM_Text("label28" , XML_DB.g_GV_GameMode);
				label28.setColor(col);					
				XML_DB.Q_DataSave();
		}
	}
/// <summary>
/// Eases the on-screen wheel toward a target; with a lerp factor of 0.35, a steer angle of 0.5
/// (target 15) moves the image from 0 to 5.25 in one frame.
/// </summary>
void Menu_Wheel_Anim()
	{
		// With g_nAntiSO at 1, the wheel follows the auto-slip driving range instead of the steer
		// angle.
		if(XML_DB.g_nAntiSO == 1)
			{
				g_f_Pic_tiring_angle =Mathf.Lerp(g_f_Pic_tiring_angle,10* g_scpt_PlayerAI.g_f_AutoSlip_DrivingRange,0.35f);
			}
		else
			{
				g_f_Pic_tiring_angle =Mathf.Lerp(g_f_Pic_tiring_angle,30* g_scpt_PlayerAI.g_fRT_SteerAngle,0.35f);
			}
		
			image29.setRotation(g_f_Pic_tiring_angle);
	}
void Update()
	{


		// While container4 is shown, time runs at normal speed and the view is forced to 0, even
		// before loading finishes.
		if(container4.enabled)
		{
			Time.timeScale = 1;
			XML_DB.g_nSet_View = 0;
		}

		// Nothing else runs until both the global data and the battle data have loaded.
		if(!XML_DB.g_bLoad_Done || !gDat_Battle.g_bLoad_Done) 
			return;
		
		// InitG runs once, on the first frame after loading that sees the request flag.
		if(g_bReq_Init)
		{
			g_bReq_Init=false;
			InitG();
		}

			Editor_Input();
			Check_FB_Share();

		
			Sim_Keyboard();	
			AndroidControlling();
			InitPlaySet();
			
			Arrow_Anim();
			
			AndroidSpecKey();
		
			ResultMenu_Anim_Capture();

			CountDown();

			CountDown_Bluetooth();
			 MapPos_update();
			 MapPos_update_Multi();
			Meter_update();					

			SpeedUP_Menu_Effect();			
			Car_Moving();
			
 			Menu_Wheel_Anim();

			Opening_Show();
			Checking_FB_UserInfo();
			Multiplayer_Other_Pic_Pos_update();

			// The counter counts 1 to 10; calls that leave it below 10 return here, so the steps
			// below run on every tenth call and then it resets.
			g_nRunCount++;
			if(g_nRunCount<10)	return;
				g_nRunCount=0;

			Racing_Menu_Info();

			Running_diff_mode();
			Result_Mode();		
			Result_Mode_Multiplayer();	

			Check_IAB_Done();			
			Check_IAP_IOS_Done();
			Check_Admob_Click();
				// The quit request is cleared before level 1 loads, so the load is issued only
				// once from here.
				if(g_bReq_Quit)
				{
					g_bReq_Quit=false;
					Application.LoadLevel(1);
				}	

			// button31 stays passive until no finger is on the screen, which keeps a held touch
			// from pressing it.
			if (container7.enabled==true && button31.passive==true)
				{
						if (Input.touches.Length == 0)
						{
							button31.passive=false;
							
						}	
				}	
	}
/// <summary>
/// Writes the waypoint layout to an XML file under the project's Resources folder, for each object
/// named with the waypoint head and a three-digit index from 000 to 299 that exists in the scene.
/// </summary>
public void button7_ClickUp(iGUIButton caller){


		StreamWriter SW;
		SW = File.CreateText (Application.dataPath + "/Resources/xml/" +gDat_Battle.g_st_stWPFileName+".XML");
		print(" saving WP "+Application.dataPath + "/Resources/xml/" +gDat_Battle.g_st_stWPFileName+".XML");
		string tmp="aaaa";
		SW.WriteLine("<SCENE>");						
		GameObject tmpObj1 ;
		Vector3 total3D =new Vector3(0,0,0);
		Vector3 total3Dleft =new Vector3(0,0,0);
		Ray ray;
		ray = new Ray();
		RaycastHit hit;
				
		for (int i = 0; i < 300; i++)
		{

			// Indexes are zero-padded to three digits: 7 becomes "_007", 42 becomes "_042".
			if(i<10)	tmpObj1 = GameObject.Find(gstr_WPHead+"_00" + (i).ToString());
			else if(i>=10 && i<100)	tmpObj1 = GameObject.Find(gstr_WPHead+"_0" + (i).ToString());
			else tmpObj1 = GameObject.Find(gstr_WPHead+"_" + (i).ToString());

			  if( tmpObj1)
			  {
						Vector3 tmpVec;
						tmpVec = tmpObj1.transform.position;
						// The ray starts 0.2 units above the waypoint and is cast to its right and
						// then to its left, up to 10000 units, to find the track edges.
						tmpVec.y+=0.2f;	

						ray.origin = tmpVec;					
						ray.direction = tmpObj1.transform.right;			

			  			if(Physics.Raycast(ray,out hit,10000))	
						{
							// The edge points are declared outside the loop, so if a ray misses,
							// the point from an earlier waypoint (or zero) is written.
							total3D = hit.point;						
						}

						ray.direction = -tmpObj1.transform.right;				
			  			if(Physics.Raycast(ray,out hit,10000))	
						{	
							total3Dleft = hit.point;						
						}

						// Each line holds the waypoint position (x0..z0), the right hit (x1..z1)
						// and the left hit (x2..z2), with the index as element text.
						tmp= string.Format("<WAYPOINT ID=\""+ (i).ToString()+"\" x0=\"" +  tmpVec.x.ToString()+
													"\" y0=\"" + tmpVec.y.ToString() +
													"\" z0=\"" + tmpVec.z.ToString() +
													"\" x1=\"" + total3D.x.ToString() +
													"\" y1=\"" + total3D.y.ToString() +
													"\" z1=\"" + total3D.z.ToString() +
													"\" x2=\"" + total3Dleft.x.ToString() +
													"\" y2=\"" + total3Dleft.y.ToString() +
													"\" z2=\"" + total3Dleft.z.ToString() 
													) +"\" >"+ (i).ToString()+"</WAYPOINT>";
						SW.WriteLine(tmp);						
			  }
		}						
		SW.WriteLine("</SCENE>\n");						
		SW.Close();
}

/// <summary>
/// Leaves the race for level 1: single-player modes (below 5) save weapons and records first.
/// </summary>
public void button3_ClickUp(iGUIButton caller){

			XML_DB.SndEffect_Play(4);
			if(XML_DB.g_GV_GameMode <5)	
			{
				XML_DB.g_n_WordGUIStatus = 1;

				Save_Weapon();

				XML_DB.Q_DataSave();
			}
			// Network modes 15, 20 and 25 set stage 20 and tell the other players the game ended
			// unfinished.
			if(XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25)
			{
				NetCoreWork.g_n_Stage = 20;	
				NetCoreWork.Send2All_Back2ChatRoom_UnfinishedGame();
				NetCoreWork.g_n_OtherGameQuit = 0;
			}

							g_bReq_Quit=true;
					Application.LoadLevel(1);
	}
public void button4_ClickUp(iGUIButton caller){

			XML_DB.SndEffect_Play(4);
			Save_Weapon();

			reStartGame();	

}
/// <summary>
/// Loads the next scene when one exists and is unlocked, otherwise returns to level 1 with a quit
/// request.
/// </summary>
public void button5_ClickUp(iGUIButton caller){

			XML_DB.SndEffect_Play(4);	
			int nNextScene = gDat_Battle.g_s_nSceneID +1;

			// Clamping keeps the nLock lookup inside the list on the last scene, where the index
			// check below then sends the player to the menu.
			if(nNextScene>= XML_DB.g_lis_Scene.Count)
				nNextScene = XML_DB.g_lis_Scene.Count-1;

			Save_Weapon();
			int tmp_level_N2 = XML_DB.lis_SceneData[nNextScene ].nLock;
				XML_DB.g_nSet_View = g_nPrev_View_Type;		
			if( gDat_Battle.g_s_nSceneID+1 < XML_DB.g_lis_Scene.Count && tmp_level_N2 ==0 )
			{
			XML_DB.Q_DataSave();
			XML_DB.g_nTrackSel = gDat_Battle.g_s_nSceneID+1;
				string tmpSceneName =XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID+1].strLoadScene;
				Application.LoadLevel( tmpSceneName);
			}
			else
			{
				g_nTestValue =888;
						XML_DB.g_n_WordGUIStatus = 1;					
				XML_DB.Q_DataSave();
				g_bReq_Quit=true;
				Application.LoadLevel(1);
			}
	}
/// <summary>
/// Closes the pause container and resumes time.
/// </summary>
public void button6_ClickUp(iGUIButton caller){
			g_nPopUpMenuStage=0;
			XML_DB.SndEffect_Play(4);
			container3.setEnabled(false);	
			Time.timeScale=1;	
			g_nPopUpMenuStage=0;
	}
public void button14_ClickUp(iGUIButton caller){

			Time.timeScale=1;	
			g_nPopUpMenuStage =0;
			XML_DB.SndEffect_Play(4);		
			bgmMusic.Stop();					
			container3.setEnabled(false);
			reStartGame();

	}
/// <summary>
/// Same exit path as button3, but the time scale is reset only in single-player modes and network
/// modes use stage 10.
/// </summary>
public void button15_ClickUp(iGUIButton caller){

			g_nPopUpMenuStage=0;
			XML_DB.SndEffect_Play(4);
			container3.setEnabled(false);
			if(XML_DB.g_GV_GameMode <5)	
				{
				Time.timeScale=1;			
				XML_DB.g_n_WordGUIStatus = 1;
				XML_DB.Q_DataSave();
				Save_Weapon();
				}
			if(XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25)
			{
				NetCoreWork.g_n_Stage = 10;	
				NetCoreWork.Send2All_Back2ChatRoom_UnfinishedGame();
				NetCoreWork.g_n_OtherGameQuit = 0;
			}
				g_bReq_Quit=true;
				Application.LoadLevel(1);

						
	}
/// <summary>
/// Clearing first keeps repeated loads from stacking duplicate entries, since both calls append.
/// </summary>
void XML_LOAD_Lang_all()
	{
		g_lis_Lang.Clear();

			XML_LOAD_LANG_INDIV("BTN");
			XML_LOAD_LANG_INDIV("LBL");

	}

	/// <summary>
	/// Loads the language file for the current XML_DB.g_str_Lang on each call and adds one clsLang
	/// per element named by strType.
	/// </summary>
	void	XML_LOAD_LANG_INDIV(string strType)
	{
			TextAsset tmpTA = (TextAsset) Resources.Load ("xml/Language_game_"+XML_DB.g_str_Lang, typeof(TextAsset));
			print("xml/Language_game_"+XML_DB.g_str_Lang);
			
			string tmpstr = tmpTA.ToString();
	        XMLInStream xml = new XMLInStream( tmpstr );
			xml.List(strType, entryStream =>{
				string strName;
				int nSeq;
				string strVar;
				float fDfs;
				string strText;
						
				entryStream
					.Attribute("Name", out strName)
					.Attribute("Var", out strVar)
					.Attribute("SEQ", out nSeq)
					.Attribute("DFS", out fDfs)
					.Attribute("TEXT", out strText)
					;

				clsLang tb = new clsLang();
				tb.Name = strName;
				tb.SEQ = nSeq;
				tb.VAR = strVar;
				tb.fDFS = fDfs;
				tb.sTEXT = XML_TO_STRING_ADD_LineBreak(strText);//把~号替换成换行符
				
				g_lis_Lang.Add(tb);
			});

	}

  /// <summary>
  /// Splits on '~' and rejoins with newlines: "A~B~C" becomes "A\nB\nC"; text without '~' is
  /// returned unchanged.
  /// </summary>
  string  XML_TO_STRING_ADD_LineBreak (string strSource)
	{
		string strOut;
		string[] strArr = strSource.Split('~');
		strOut = strArr[0];
		for (int i = 1; i < strArr.Length; i++) {
			strOut = strOut + "\n" + strArr[i];
		}
		return strOut;

		}

	  /// <summary>
	  /// Applies language entries with SEQ 0 to buttons: a Name match sets label text and font
	  /// size, a VAR match sets only the size.
	  /// </summary>
	  void Update_Direct_Button_Change ()
	{

		// Font sizes scale against a 16:9 screen: 2400×1080 gives 2.222 / 1.777 ≈ 1.25, so sizes
		// grow by about a quarter.
		float scaleX =(float)Screen.width/(float)Screen.height/1.777f;
		int x,y;
        for ( y=0 ; y < g_lis_igui_btn.Count ; y ++)
		{	
			    // Empty slots in the button list are skipped.
			    if(g_lis_igui_btn[y] ) {
				for ( x=0 ; x < g_lis_Lang.Count ; x ++)
				{			                                  
				    if(g_lis_Lang[x].Name == g_lis_igui_btn[y].variableName && g_lis_Lang[x].SEQ == 0)
					{
								       
						g_lis_igui_btn[y].label.text= g_lis_Lang[x].sTEXT;					                                   			
						g_lis_igui_btn[y].setDynamicFontSize(g_lis_Lang[x].fDFS*scaleX);							
					}
						
				    if(g_lis_Lang[x].VAR == g_lis_igui_btn[y].variableName && g_lis_Lang[x].SEQ == 0)
					{						
		        		g_lis_igui_btn[y].setDynamicFontSize(g_lis_Lang[x].fDFS*scaleX);			    		                                
	        	}
				}
			}
		}	
	}
}
