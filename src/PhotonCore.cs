/*
 * Handles Photon connection and room events for a multiplayer room and feeds changes into
 * NetCoreWork's shared member list and flags. Static calls start the connection and create or join
 * rooms, and the callbacks below append progress text to g_str_Msg0. g_n_PhotonInit tracks
 * connection state: 1 when connected, -1 after a failure and 0 after a disconnect. Each frame,
 * Update rebuilds a room-list string and, in game mode 25, regularly removes members that are no
 * longer in Photon's player list. Players are keyed by their Photon ID wrapped in underscores, so
 * ID 5 becomes "_5_".
 */
using UnityEngine;

public class PhotonCore : Photon.MonoBehaviour
{
    private string gameVersion = "v1.0";

    /// <summary>
    /// Log text that the callbacks below keep appending to; g_str_Msg2 instead holds the room list
    /// that Update rebuilds.
    /// </summary>
    public static string g_str_Msg0 = string.Empty;
    public static string g_str_Msg1 = string.Empty;
    public static string g_str_Msg2 = string.Empty;
    public static string g_str_GameVersion = string.Empty;
    

    ////////////////
    private int     PlayerConnect;
    public static int g_n_PhotonInit;
    private string  g_str_RoomName = string.Empty;
    private string  g_str_PlayerName = string.Empty;
    private float   g_fTime2Refresh = 0f;
    
    void Awake()
    {
        // Copied into a static so that the static Init, which has no instance, can pass it to
        // ConnectUsingSettings.
        g_str_GameVersion = gameVersion;
        // #important# this is needed, as OTHERWISE the PhotonViews instantiated by the MasterClient will be destroyed once he loads a new level
        DontDestroyOnLoad(transform.gameObject);

    }
    // Use this for initialization
    void Start()
    {
    }
    void Check_Photon_PlayerList()
    {
        // Pruning runs only in game mode 25, and only once the frame time adds up to 3 seconds.
        // The timer is reset even when not connected, so an offline pass just waits another 3
        // seconds.
        if(XML_DB.g_GV_GameMode != 25)
            return;
        
        g_fTime2Refresh = g_fTime2Refresh + Time.deltaTime;
        if(g_fTime2Refresh < 3.0f)
            return;

        g_fTime2Refresh = 0f;

        if(!PhotonNetwork.connected)
            return;

        int i,j;
        bool bFound = false;
        // For each used slot, looks for a Photon player whose wrapped ID matches its strUID. The
        // first slot with no match is removed and the loop stops, so several stale entries take
        // several 3-second passes to clear.
        for(j = 0 ; j < NetCoreWork.g_lis_RoomMemeber.Count ; j++)
        {
            if(NetCoreWork.g_lis_RoomMemeber[j].bUse == true)
            {
                bFound = false;

                for(i = 0 ; i < PhotonNetwork.playerList.Length ; i++)
                {
                    if(NetCoreWork.g_lis_RoomMemeber[j].strUID == "_"+PhotonNetwork.playerList[i].ID.ToString()+"_")
                    {
                        bFound = true;
                    }
                }
                if(bFound == false)
                {
                    NetCoreWork.Member_Remove(NetCoreWork.g_lis_RoomMemeber[j].strUID);
                    break;
                }
            }
        }

    }

    void Update()
    {
        Check_Photon_PlayerList();

        g_str_Msg2 = string.Empty;
        // Built from scratch each frame with one line per listed room; a room "Race1" holding 2 of
        // 6 players gives "2/6  Race1".
        foreach(RoomInfo game in PhotonNetwork.GetRoomList())
        {
            g_str_Msg2 = g_str_Msg2 + game.playerCount +"/" + game.maxPlayers +"  " + game.name + "\n";
            
        }
        
    }

    public static void Init()
    {
        // The flag check blocks a second connect while g_n_PhotonInit still reads 1 from
        // OnConnectedToPhoton; after a failure (-1) or a disconnect (0), Init tries again.
        if (!PhotonNetwork.connected && g_n_PhotonInit != 1)  // connect if we are not connected to the server
        {
            PhotonNetwork.ConnectUsingSettings(g_str_GameVersion);
            
        }
    }
    public static void CreateRoom(string sRoomName) 
    {
        // Creates a visible, open room for at most 6 players.
        PhotonNetwork.CreateRoom(sRoomName, true, true, 6);
    }
    public static void JoinRoom(string sRoomName)
    {
        PhotonNetwork.JoinRoom(sRoomName);
    }
    public static void SendChat(string sMsg)
    {

    }



    ////////////////////////////////////////////////////////////////////////////
    // the service function to listen server message  /////////////////////////
    ////////////////////////////////////////////////////////////////////////////
    void OnConnectedToPhoton()
    {
        g_str_Msg0 = g_str_Msg0+"SupportLogger OnConnectedToPhoton().\n";

        print("SupportLogger OnConnectedToPhoton().");
         g_n_PhotonInit = 1;
    }
    
    public void OnFailedToConnectToPhoton(DisconnectCause cause) 
    {
        g_str_Msg0 = g_str_Msg0+"SupportLogger OnFailedToConnectToPhoton("+cause+").\n";
        g_n_PhotonInit = -1;
    }
   
      
    /////////
    public void OnJoinedLobby()
    {  
        g_str_Msg0 = g_str_Msg0 + "SupportLogger OnJoinedLobby\n";
				
    }

    public void OnLeftLobby()
    {
        g_str_Msg0 = g_str_Msg0 + "OnLeftLobby\n";
    }
     
    public void OnDisconnectedFromPhoton()
    {
        g_str_Msg0 = g_str_Msg0 + "OnDisconnectedFromPhoton\n";
        g_n_PhotonInit = 0;
        
        print("OnDisconnectedFromPhoton");
    }


    

    public void OnJoinedRoom()
    {
        g_str_Msg0 = g_str_Msg0 + "SupportLogger OnJoinedRoom\n";
        g_str_Msg0 = g_str_Msg0 + "PlayerID "+PhotonNetwork.player.ID+" Name "+PhotonNetwork.player.name+"\n";
        // Stores this client's ID in the same "_ID_" form used for member UIDs, so that
        // PhotonWork.NetMsg2 can compare it with IDs carried in messages.
        NetCoreWork.g_str_PlayerID = "_" + PhotonNetwork.player.ID.ToString() + "_";
        NetCoreWork.g_n_Connect2Server = 1;

	}
    public void OnCreatedRoom()
    {
        g_str_Msg0 = g_str_Msg0 + "SupportLogger OnCreatedRoom("+PhotonNetwork.room+"). "+PhotonNetwork.lobby+" GameServer:"+PhotonNetwork.ServerAddress+"\n";
        // The room creator marks itself as server and host; NetMsg2's "011" case later checks
        // g_n_Server to decide whether to send the track and car setup.
        NetCoreWork.g_n_ServerInitialized = 1;
        NetCoreWork.g_n_Server = 1;
        
        NetCoreWork.g_str_PlayerID = "_" + PhotonNetwork.player.ID.ToString() + "_";
        NetCoreWork.BT_SetThisBeHost();
	}
    public void OnPhotonCreateRoomFailed()
    {
        g_str_Msg0 = g_str_Msg0 + "OnPhotonCreateRoomFailed\n";
    }
    

    public void OnLeftRoom()
    {
        g_str_Msg0 = g_str_Msg0 + "SupportLogger OnLeftRoom().\n";
	}
    ///////////////////////

    
    
    public void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {        
        NetCoreWork.Member_Add("_"+newPlayer.ID.ToString()+"_");
        g_str_Msg0 = g_str_Msg0 + "Player connected "+newPlayer.ID+" "+newPlayer.name+"\n";
        
        if(PhotonNetwork.isMasterClient == true)
        {
        }
    }

    public void OnPhotonPlayerDisconnected(PhotonPlayer newPlayer)
    {
        // Removes the leaver under the same wrapped key, raises the update-request flag and passes
        // the key to Client_Quit.
        NetCoreWork.Member_Remove("_"+newPlayer.ID.ToString()+"_");
        NetCoreWork.g_b_ReqUpdate = true;
        NetCoreWork.Client_Quit("_"+newPlayer.ID.ToString()+"_");
        g_str_Msg0 = g_str_Msg0 + "Player disconnected "+newPlayer.ID+" "+newPlayer.name+"\n";
    
        if(PhotonNetwork.isMasterClient == true)
        {
        }
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
    
    }
    public void OnMasterClientSwitched(PhotonPlayer newMasterClient)
    {
        g_str_Msg0 = g_str_Msg0 + "master client switched\n";
	}
	public virtual void OnConnectedToMaster(){
        g_str_Msg0 = g_str_Msg0 + "connected to mater\n";	
	}
	public virtual void OnPhotonRandomJoinFailed(){
        g_str_Msg0 = g_str_Msg0 + "photonradomjoinfailed\n";	
	
	}


	
	


}
