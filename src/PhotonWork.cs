/*
 * Carries both race and lobby traffic over one PhotonView. Static Send methods issue RPCs, and the
 * [PunRPC] handlers apply incoming data to NetCoreWork's room members, to CreateTraps' static
 * fields and to the remote car scripts. Start must run before any Send call, because it caches the
 * PhotonView that those static methods use. Car-state packets are ignored until g_n_BattleStart is
 * nonzero, and they are blended toward the sender's pose with a lerp rate kept per car. NetMsg2
 * switches lobby messages on a code string; its "038" case sets a flag that Update turns into
 * loading the selected track's scene one second later.
 */
using UnityEngine;
using System;


public class PhotonWork : MonoBehaviour {

    private static PhotonView pphotonView;
    public static string g_str_Msg0 = string.Empty;
    public static string g_str_Msg1 = string.Empty;
    private Boolean g_b_ReqLoadLevel = false;
    private float   g_f_Time2LoadLevel = 0f;

    /// <summary>
    /// Set back to 0 each time Start runs; NetMsg_Car drops car packets while it is 0.
    /// </summary>
    public static int g_n_BattleStart = 0;

    void Start()
    {
        g_n_BattleStart = 0;
        // Cached in a static so the static Send methods can reach it; the PhotonView must sit on
        // this same GameObject.
        pphotonView = GetComponent<PhotonView>();

    }

    void Update()
    {
        if(g_b_ReqLoadLevel == true)
        {
            // Time counts only while a load is requested. Once it passes one second, the flag and
            // timer are cleared before loading, so each request loads the scene once.
            g_f_Time2LoadLevel = g_f_Time2LoadLevel + Time.deltaTime;
            
            if(g_f_Time2LoadLevel > 1f)
            {
                g_f_Time2LoadLevel = 0f;
                g_b_ReqLoadLevel = false;
                // Indexes g_lis_Scene with the selected track; NetMsg2's "030" case only accepts a
                // track index that lies within that list.
                String str_Scene = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].strLoadScene;
                print("load scene "+str_Scene);
                Application.LoadLevel(str_Scene);
            }
        }


    }
    public static void Send2O_CarInfo(int nSID,float fMT_Left,float fMT_Right,float fMT_RLeft,float fMT_RRight,int nCurGear,Vector3 v3Velocity,Vector3 v3P,
                                                Vector3 v3F,Quaternion qRot,float fMotor,float fBoost,float fMaxSpeed,float fSteerAngle,int nMisOrient)
    {
        // The RPC arguments are not in the parameter order: the sender's player ID and seat index
        // are inserted after v3Velocity to match NetMsg_Car's signature, and the two orders must
        // stay in step.
        pphotonView.RPC("NetMsg_Car",PhotonTargets.Others, nSID, fMT_Left,fMT_Right,fMT_RLeft,fMT_RRight,nCurGear,v3Velocity,
							NetCoreWork.g_str_PlayerID,NetCoreWork.g_n_ChatRoomSeqID,
                            v3P, v3F, qRot,fMotor,fBoost,fMaxSpeed,fSteerAngle,nMisOrient);

    }
    public static void Send2O_CarShoot(int nType,int _P0,int _P1,int _P2)
    {
        // Sent to Others only, so the sender never runs its own NetMsg_Shoot; the same holds for
        // NetMsg_WeaponShot below.
        pphotonView.RPC("NetMsg_Shoot",PhotonTargets.Others, NetCoreWork.g_str_PlayerID,NetCoreWork.g_n_ChatRoomSeqID,
                            nType,_P0,_P1,_P2);
    }
    public static void Send2O_WeaponShot(int nType,Vector3 v3Pos,Quaternion quaRot,int _P0,int _P1,int _P2)
    {
        pphotonView.RPC("NetMsg_WeaponShot",PhotonTargets.Others, NetCoreWork.g_str_PlayerID,NetCoreWork.g_n_ChatRoomSeqID,
                            nType,v3Pos,quaRot,_P0,_P1,_P2);
    }
    public static void Send2O_Traps(int nType,Vector3 v3Pos,Quaternion quaRot)
    {
        // Sent to All, so the sender also runs NetMsg_Traps and ends up with the same CreateTraps
        // values as every other client.
        pphotonView.RPC("NetMsg_Traps",PhotonTargets.All, nType,v3Pos,quaRot);
    }
    public static void Send(int nMode ,string sA ,string sB,string sC,string sD)
    {
        // Mode 0 includes this client, which then handles its own message in NetMsg2; any other
        // mode reaches only the other players.
        if(nMode == 0)
            pphotonView.RPC("NetMsg2", PhotonTargets.All , NetCoreWork.g_str_PlayerID,sA,sB,sC,sD);
        else
            pphotonView.RPC("NetMsg2", PhotonTargets.Others , NetCoreWork.g_str_PlayerID,sA,sB,sC,sD);

    }
    
    [PunRPC]
    public void NetMsg_Traps(int _Type ,Vector3 v3pos ,Quaternion qRot)
    {
        // Only stores the type, position and rotation in CreateTraps' static fields; nothing here
        // creates the trap, and a second message overwrites the first if it arrives before they
        // are read.
        CreateTraps.g_Net_nCreateType = _Type;
        CreateTraps.g_Net_v3_Pos = v3pos;
        CreateTraps.g_Net_qua_Rot = qRot;
    }

    [PunRPC]
    public void NetMsg_Shoot(string strPlayer,int nRoomPos,int nType ,
                                                int nP0,int nP1,int nP2)
    {
    }
    [PunRPC]
    public void NetMsg_WeaponShot(string strPlayer, int nRoomPos, int nType,Vector3 v3Pos,Quaternion quaRot,
												int nP0, int nP1, int nP2)
    {                  

        // nRoomPos is the sender's seat index (its g_n_ChatRoomSeqID). The message is dropped
        // unless that index is in range and both the car object and its script exist.
        if(nRoomPos >= 0 &&
           nRoomPos < NetCoreWork.g_lis_RoomMemeber.Count && 
           NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj != null &&
           NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2 != null)
        {
            // Moves the remote car to the sender's reported pose first, so Car_Touch_Ctrl runs
            // with the car at that position and rotation.
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.transform.position = v3Pos;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.transform.rotation = quaRot;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.Car_Touch_Ctrl(nType,nP0,nP1,nP2);
        }
    }
	[PunRPC]
    public void NetMsg_Car(int nSID,float fMT_Left,float fMT_Right,float fMT_RLeft,float fMT_RRight,int nCurGear,Vector3 v3Velocity,string strPlayer,int nRoomPos,
                            Vector3 v3Pos,Vector3 v3Forward,Quaternion quaRot,float fMotor,float fBoost,
                            float fMaxSpeed,float fSteerAngle,int nMisOrient)
    {
        // Uses the same seat bounds and null checks as NetMsg_WeaponShot, and also drops the
        // packet until g_n_BattleStart is nonzero.
        if(nRoomPos >= 0 &&
           nRoomPos < NetCoreWork.g_lis_RoomMemeber.Count && 
           g_n_BattleStart != 0 &&
           NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj != null &&
           NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2 != null)
        {
            // Control inputs are copied straight onto the remote car's controller, and both front
            // wheels share the one steer angle.
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.gcomp_JCtrl.motorInput = fMotor;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.gcomp_JCtrl.g_f_TurboBoost = fBoost;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.gcomp_JCtrl.maxSpeed = fMaxSpeed;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.gcomp_JCtrl.Wheel_FL.steerAngle = fSteerAngle;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.gcomp_JCtrl.Wheel_FL.motorTorque = fMT_Left;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.gcomp_JCtrl.Wheel_FR.steerAngle = fSteerAngle;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.gcomp_JCtrl.Wheel_FR.motorTorque = fMT_Right;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_Script_Now_Missile.g_n_WeaponOritent = nMisOrient;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.gcomp_JCtrl.Wheel_RL.motorTorque = fMT_RLeft;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.gcomp_JCtrl.Wheel_RR.motorTorque = fMT_RRight;
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.gcomp_JCtrl.CurrentGear = nCurGear;

            float fDist = Vector3.Magnitude(NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.position - v3Pos);

            // A reported speed below about 3.33 resets the rate to 0.05; for example, speed 3
            // gives 9, which is under 10. While the car stays slow, every packet therefore blends
            // position, rotation and velocity by only 5%.
            if((v3Velocity.magnitude*3.0f) < 10.0f)
            {
                NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate = 0.05f;
            }
            // Once the rate has reached 1, the car only takes the sender's velocity. A drift of
            // more than 1.5 units from the sent position restarts the blend at 0.05 instead of
            // snapping.
            if(fDist > 1.5f && 
            NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate >= 1.0f)
            {
                NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.rigidbody.velocity = v3Velocity;
                NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate       = 0.05f;
            }
            else 
            {
                if(NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate >= 1.0f)
                {
                    NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.rigidbody.velocity = v3Velocity;
                }
                else
                {
                
                    // The rate rises by 0.1 per packet. Starting from 0.05, nine packets blend at
                    // about 0.05, 0.15 and so on up to 0.85; the tenth, at about 0.95, snaps
                    // position, rotation and velocity outright, after which the rate is past 1.
                    if(NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate < 0.9f)
                    {
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.position = Vector3.Lerp(NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.position,v3Pos,NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate);
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation = Quaternion.Lerp(NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation,quaRot,NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate);

                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.rigidbody.velocity  = 
                        Vector3.Lerp(NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.rigidbody.velocity,v3Velocity,NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate);
                    }
                    else
                    {
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.position = v3Pos;
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation = quaRot;
                        NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.rigidbody.velocity = v3Velocity;
                    }
                    NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate       = NetCoreWork.g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate + 0.1f;
                }
            }
        }
    }






    
    
    [PunRPC]
    public void NetMsg2(string strPlayer,string strA,string strB,string strC,string strD)
    {    
        int i;
        String str;
        // strPlayer is the sender's wrapped ID, since Send always passes g_str_PlayerID, and strA
        // selects the action. strB to strD are specific to each case, and their numeric fields go
        // through int.Parse, which throws on text that is not a whole number.
        switch(strA)
        {
        case "000":
            // Shifts the 20-entry chat history down one slot, dropping index 19, then writes the
            // newest name and message at index 0; g_lis_ChatMsg must hold at least 20 entries.
            for(i=19;i>0;i--)
            {
                NetCoreWork.g_lis_ChatMsg[i].strName = NetCoreWork.g_lis_ChatMsg[i-1].strName;
                NetCoreWork.g_lis_ChatMsg[i].strMsg = NetCoreWork.g_lis_ChatMsg[i-1].strMsg;
            }
            NetCoreWork.g_lis_ChatMsg[0].strName = strC;
            NetCoreWork.g_lis_ChatMsg[0].strMsg  = strD;

            NetCoreWork.g_b_ReqUpdate = true;
        break;
        case "010":
            NetCoreWork.Member_Add(strB);
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "012":
		    NetCoreWork.Member_Remove(strB);
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "011":
            // Applies only on the client whose ID is in strB and that has no seat yet (-1). strD
            // gives the seat, and the client fills its own slot only when that seat is in range.
            if(strB == NetCoreWork.g_str_PlayerID && NetCoreWork.g_n_ChatRoomSeqID == -1)
            {
                NetCoreWork.g_n_ChatRoomSeqID = int.Parse(strD);
                if(NetCoreWork.g_n_ChatRoomSeqID >= 0 && NetCoreWork.g_n_ChatRoomSeqID < NetCoreWork.g_lis_RoomMemeber.Count)
                {
                    str = g_str_Msg1;
                    g_str_Msg1 = str+"g_n_ChatRoomSeqID "+NetCoreWork.g_n_ChatRoomSeqID+NetCoreWork.g_str_Name;
                    NetCoreWork.g_lis_RoomMemeber[NetCoreWork.g_n_ChatRoomSeqID].strUID = NetCoreWork.g_str_PlayerID;
                    NetCoreWork.g_lis_RoomMemeber[NetCoreWork.g_n_ChatRoomSeqID].strName = NetCoreWork.g_str_Name;
                    NetCoreWork.g_lis_RoomMemeber[NetCoreWork.g_n_ChatRoomSeqID].bUse = true;
                }
            }
					// Runs whether or not the check above matched, so each client handling "011"
					// broadcasts a "021". Its strD joins the seat and server flag with '_', so
					// seat 2 with g_n_Server 0 gives "2_0"; the client then broadcasts its
					// statistics and status.
					Send(0,"021",NetCoreWork.g_str_PlayerID,NetCoreWork.g_str_Name,
									NetCoreWork.g_n_ChatRoomSeqID.ToString()+"_"+NetCoreWork.g_n_Server.ToString());
					NetCoreWork.Send2All_MyStatistics();
                    NetCoreWork.Send2All_MyStatus();
                    // Only the server also pushes the track setting and its own car.
                    if(NetCoreWork.g_n_Server == 1)
                    {
                        NetCoreWork.S2C_Track_Set();
						NetCoreWork.Send2All_MyCar();
                    }
                    
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "020":
            // strD is the seat index. An out-of-range seat skips the slot update, but the car
            // reply below is still sent.
            int n_RoomPos = int.Parse(strD);
            if(n_RoomPos >= 0 && n_RoomPos < NetCoreWork.g_lis_RoomMemeber.Count)
            {
                g_str_Msg1 = g_str_Msg1+strB+strC;
                NetCoreWork.g_lis_RoomMemeber[n_RoomPos].strUID = strB;
                NetCoreWork.g_lis_RoomMemeber[n_RoomPos].strName = strC;
                NetCoreWork.g_lis_RoomMemeber[n_RoomPos].bUse = true;
                // Outside game mode 25, seat 0 is always marked as host.
                if(n_RoomPos == 0 && XML_DB.g_GV_GameMode != 25)
                {
                    NetCoreWork.g_lis_RoomMemeber[n_RoomPos].nHost = 1;
                }
            }
            // In stage 2 this client calls Send2All_Car_Set; in any other stage it sends only its
            // own car.
            if(NetCoreWork.g_n_Stage == 2)
            {
                NetCoreWork.Send2All_Car_Set();
            }
            else
            {
                NetCoreWork.Send2All_MyCar();
            }
            
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "021":
            // strD is split into seat and host flag, so "2_1" gives seat 2 with nHost 1; the
            // seat-0 rule below can still raise nHost to 1.
            string[] str4_Param = strD.Split('_');
            n_RoomPos = int.Parse(str4_Param[0]);
            if(n_RoomPos >= 0 && n_RoomPos < NetCoreWork.g_lis_RoomMemeber.Count)
            {
                g_str_Msg1 = g_str_Msg1+strB+strC;
                NetCoreWork.g_lis_RoomMemeber[n_RoomPos].strUID = strB;
                NetCoreWork.g_lis_RoomMemeber[n_RoomPos].strName = strC;
                NetCoreWork.g_lis_RoomMemeber[n_RoomPos].bUse = true;
                NetCoreWork.g_lis_RoomMemeber[n_RoomPos].nHost = int.Parse(str4_Param[1]);
                if(n_RoomPos == 0 && XML_DB.g_GV_GameMode != 25)
                {
                    NetCoreWork.g_lis_RoomMemeber[n_RoomPos].nHost = 1;
                }
            }
            if(NetCoreWork.g_n_Stage == 2)
            {
                NetCoreWork.Send2All_Car_Set();
            }
            else
            {
                NetCoreWork.Send2All_MyCar();
            }
            
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "025":
            // Stores strB as statistics on every used slot whose UID matches the sender.
            for(i=0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++)
            {
                if(NetCoreWork.g_lis_RoomMemeber[i].bUse == true)
                {
                    if(NetCoreWork.g_lis_RoomMemeber[i].strUID == strPlayer)
                    {
                        NetCoreWork.g_lis_RoomMemeber[i].strStatistics = strB;
                    }
                }
            }
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "030":
            // The track index is taken only if it lies within g_lis_Scene; the lap count in strC
            // is stored as sent.
            int n_Track = int.Parse(strB);
            if(n_Track >= 0 && n_Track < XML_DB.g_lis_Scene.Count)
            {
                NetCoreWork.g_n_Sel_Track = n_Track;
            }
            NetCoreWork.g_n_Laps      = int.Parse(strC);
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "035":
            // Matches on strB rather than on the sender. Only a slot in status 0 takes the car
            // choice and equipment and moves to status 1, and the first such slot ends the loop.
            for(i=0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++)
            {
                if(NetCoreWork.g_lis_RoomMemeber[i].bUse == true)
                {
                    if(NetCoreWork.g_lis_RoomMemeber[i].strUID == strB)
                    {
                        if(NetCoreWork.g_lis_RoomMemeber[i].nStatus == 0)
                        {
                            NetCoreWork.g_lis_RoomMemeber[i].nSelCar = int.Parse(strC);
                            NetCoreWork.g_lis_RoomMemeber[i].strEquip = strD;
                            NetCoreWork.g_lis_RoomMemeber[i].nStatus = 1;
                            break;
                        }
                    }
                }
            }
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "036":
            for(i=0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++)
            {
                if(NetCoreWork.g_lis_RoomMemeber[i].bUse == true)
                {
                    if(NetCoreWork.g_lis_RoomMemeber[i].strUID == strPlayer)
                    {
                        NetCoreWork.g_lis_RoomMemeber[i].nStatus = 0;
                        g_str_Msg1 = g_str_Msg1 + "*** find ***";
                        break;
                    }
                }
            }
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "038":
            for(i=0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++)
            {   
                // Clears rank and score on every slot, used or not, then moves used slots from
                // status 1 to 2; slots in other states keep their status.
                NetCoreWork.g_lis_RoomMemeber[i].nRank = -1;
                NetCoreWork.g_lis_RoomMemeber[i].nScore  = 0;
            }
            for(i=0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++)
            {   
                if(NetCoreWork.g_lis_RoomMemeber[i].bUse == true)
                {
                    if(NetCoreWork.g_lis_RoomMemeber[i].nStatus == 1)
                        NetCoreWork.g_lis_RoomMemeber[i].nStatus = 2;
                }
            }

            
            // Acts only in stage 2: it moves to stage 3, counts and saves the online game, hides
            // the banner and asks Update to load the track scene one second later.
            if(NetCoreWork.g_n_Stage == 2)
            {
                NetCoreWork.g_n_OtherGameQuit = 0;
                NetCoreWork.g_n_Stage = 3;
                XML_DB.g_n_Online_Total++;
                XML_DB.Q_DataSave();
                welvitra_adv_work.Act_Hide_Banner();
                g_b_ReqLoadLevel = true;
            }
            break;
        case "40":
            for(i=0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++)
            {
                if(NetCoreWork.g_lis_RoomMemeber[i].bUse == true)
                {
                    if(NetCoreWork.g_lis_RoomMemeber[i].strUID == strPlayer)
                    {
                        NetCoreWork.g_lis_RoomMemeber[i].nSelCar = int.Parse(strB);
                        break;
                    }
                }
            }
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "50":
            for(i=0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++)
            {
                if(NetCoreWork.g_lis_RoomMemeber[i].bUse == true)
                {
                    if(NetCoreWork.g_lis_RoomMemeber[i].strUID == strPlayer)
                    {
                        int n_status = int.Parse(strB);
                        // The sent status is one higher than the stored one, so "3" stores 2.
                        NetCoreWork.g_lis_RoomMemeber[i].nStatus = n_status-1;
                        NetCoreWork.g_lis_RoomMemeber[i].nSelCar = int.Parse(strC);;
                    }
                }
            }
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "60":
            // Overwrites the countdown directly, without raising the update flag.
            NetCoreWork.g_n_CountDown = int.Parse(strB);
            break;
        case "100":
            // Any "100" received before stage 10 sets g_n_OtherGameQuit to 2; in every stage, the
            // sender's slot goes back to status 0.
            if(NetCoreWork.g_n_Stage < 10)
            {
                NetCoreWork.g_n_OtherGameQuit = 2;
            }
            for(i=0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++)
            {
                if(NetCoreWork.g_lis_RoomMemeber[i].bUse == true)
                {
                    if(NetCoreWork.g_lis_RoomMemeber[i].strUID == strPlayer)
                    {
                        NetCoreWork.g_lis_RoomMemeber[i].nStatus = 0;
                    }
                }
            }
            NetCoreWork.g_b_ReqUpdate = true;
            break;
        case "110":
            for(i=0 ; i < NetCoreWork.g_lis_RoomMemeber.Count ; i++)
            {
                if(NetCoreWork.g_lis_RoomMemeber[i].bUse == true)
                {
                    if(NetCoreWork.g_lis_RoomMemeber[i].strUID == strPlayer)
                    {
                        // Records the sender's rank and score; like "60", this case does not raise
                        // the update flag.
                        NetCoreWork.g_lis_RoomMemeber[i].nRank = int.Parse(strB);
                        NetCoreWork.g_lis_RoomMemeber[i].nScore = int.Parse(strC);
                    }
                }
            }
            break;
        }
    }
    
}
