using System.Collections.Generic;
using UnityEngine;

// The room layer of multiplayer (modes 15, 20 and 25): the room's seats and chat lines, and the room
// messages each player sends, through PhotonWork. Mode 25 is Photon online; modes 15 and 20 run over
// a local link (Bluetooth, Wi-Fi), a device these machines lack: its stand-in is the same in-process
// loopback server that stands in for Photon, so the three modes run the same way.
public static class NetCoreWork
{
	// One seat of the room; the index in g_lis_RoomMemeber is the seat number.
	public class RoomMember
	{
		public bool bUse;
		public string strUID = string.Empty;
		public string strName = string.Empty;
		public int nHost;
		public int nStatus;         // 0 in the room, 1 car set (ready), 2 racing
		public int nSelCar;
		public string strEquip;
		public string strStatistics = string.Empty;
		public int nRank = -1;
		public int nScore;
		public GameObject g_obj;
		public CarAI_CKIT g_scp_RCar2;
	}

	// One chat line; g_lis_ChatMsg[0] is the newest.
	public class ChatMsg
	{
		public string strName = string.Empty;
		public string strMsg = string.Empty;
	}

	const int MAX_SEATS = 6;
	const int CHAT_LINES = 20;

	public static List<RoomMember> g_lis_RoomMemeber = NewSeats();
	public static List<ChatMsg> g_lis_ChatMsg = NewChat();

	public static string g_str_PlayerID = string.Empty;
	public static string g_str_Name = string.Empty;
	public static int g_n_ChatRoomSeqID = -1;
	public static int g_n_Server = 0;
	public static int g_n_ServerInitialized = 0;
	public static int g_n_Connect2Server = 0;
	public static bool g_b_ReqUpdate = false;
	public static int g_n_Sel_Track = 0;
	public static int g_n_Laps = 1;
	public static int g_n_Stage = 0;
	public static int g_n_OtherGameQuit = 0;
	public static int g_n_CountDown = -1;
	public static int g_n_BattleStart = 0;
	public static int g_n_ServerDown = 0;
	public static int g_Result_Score_Got = 0;
	public static int g_n_GameVersion = 0;
	public static bool g_b_BToothLock = false;

	static List<RoomMember> NewSeats()
	{
		List<RoomMember> seats = new List<RoomMember>();
		for (int i = 0; i < MAX_SEATS; i++)
		{
			seats.Add(new RoomMember());
		}
		return seats;
	}

	static List<ChatMsg> NewChat()
	{
		List<ChatMsg> lines = new List<ChatMsg>();
		for (int i = 0; i < CHAT_LINES; i++)
		{
			lines.Add(new ChatMsg());
		}
		return lines;
	}

	// Entering the multiplayer screen: empty seats and chat, no seat, not host, no countdown.
	public static void Reset()
	{
		g_lis_RoomMemeber = NewSeats();
		g_lis_ChatMsg = NewChat();
		g_str_Name = XML_DB.g_Rec_Name;
		g_n_ChatRoomSeqID = -1;
		g_n_Server = 0;
		g_n_ServerInitialized = 0;
		g_n_Connect2Server = 0;
		g_n_Sel_Track = 0;
		g_n_Laps = 1;
		g_n_Stage = 0;
		g_n_OtherGameQuit = 0;
		g_n_CountDown = -1;
		g_n_BattleStart = 0;
		g_n_ServerDown = 0;
		g_b_ReqUpdate = true;
	}

	static int SeatOf(string uid)
	{
		for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
		{
			if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == uid) return i;
		}
		return -1;
	}

	// Seats a player: a fresh entry in use with that uid.
	static void Take(int seat, string uid)
	{
		RoomMember m = new RoomMember();
		m.bUse = true;
		m.strUID = uid;
		g_lis_RoomMemeber[seat] = m;
	}

	// A player entered the room. The host gives it the first free seat and tells everyone ("011");
	// the others learn its seat from the "021" it then sends.
	public static void Member_Add(string uid)
	{
		if (g_n_Server != 1) return;
		int seat = SeatOf(uid);
		if (seat < 0)
		{
			for (int i = 0; i < g_lis_RoomMemeber.Count && seat < 0; i++)
			{
				if (!g_lis_RoomMemeber[i].bUse) seat = i;
			}
			if (seat < 0) return;
			Take(seat, uid);
		}
		g_b_ReqUpdate = true;
		Send(0, "011", uid, string.Empty, seat.ToString());
	}

	// A player left the room: its seat is free. The entry keeps its uid and host flag for Client_Quit.
	public static void Member_Remove(string uid)
	{
		int seat = SeatOf(uid);
		if (seat < 0) return;
		g_lis_RoomMemeber[seat].bUse = false;
		g_lis_RoomMemeber[seat].nStatus = 0;
		g_b_ReqUpdate = true;
	}

	// A player left the game: when it was the host, the room's server is down.
	public static void Client_Quit(string uid)
	{
		if (uid == g_str_PlayerID) return;
		foreach (RoomMember m in g_lis_RoomMemeber)
		{
			if (m.strUID == uid && m.nHost == 1) g_n_ServerDown = 1;
		}
		g_b_ReqUpdate = true;
	}

	// This player created the room: it takes seat 0 as the host.
	public static void BT_SetThisBeHost()
	{
		Take(0, g_str_PlayerID);
		g_lis_RoomMemeber[0].strName = g_str_Name;
		g_lis_RoomMemeber[0].nHost = 1;
		g_lis_RoomMemeber[0].nSelCar = XML_DB.g_nCarSel;
		g_n_ChatRoomSeqID = 0;
		g_n_Server = 1;
		g_b_ReqUpdate = true;
	}

	// The host's race countdown step: set here and sent to the others ("60").
	public static void S2A_CountDown(int n)
	{
		g_n_CountDown = n;
		Send(1, "60", n.ToString(), string.Empty, string.Empty);
	}

	// The host's track and laps ("030").
	public static void S2C_Track_Set()
	{
		Send(1, "030", g_n_Sel_Track.ToString(), g_n_Laps.ToString(), string.Empty);
	}

	public static void Send2All_MyCar()
	{
		Send(0, "40", XML_DB.g_nCarSel.ToString(), string.Empty, string.Empty);
	}

	// My car and its equipment ("035"): car, colour, the six part levels and the nine weapon levels.
	public static void Send2All_Car_Set()
	{
		int nCar = XML_DB.g_nCarSel;
		XML_DB.clsCarData c = XML_DB.lis_CarData[nCar];
		int[] fields = { nCar, c.nColor, c.nL_Engine, c.nL_Turbo, c.nL_Gears, c.nL_Wheels, c.nL_Brake, c.nL_Susp,
			c.nWD_L_Launcher, c.nWD_L_Rocket_SRKM_Ground, c.nWD_L_Rocket_SRKM_Sky, c.nWD_L_Rocket_LRKM_Ground,
			c.nWD_L_Rocket_LRKM_Sky, c.nWD_L_Rocket_AntiM_Ground, c.nWD_L_Rocket_AntiM_Sky, c.nWD_L_Gun, c.nWD_L_Mine };
		Send(0, "035", g_str_PlayerID, nCar.ToString(), string.Join("_", fields));
	}

	// My offline and online race counts: total, won, lost ("025").
	public static void Send2All_MyStatistics()
	{
		int[] counts = { XML_DB.g_n_Offline_Total, XML_DB.g_n_Offline_Win, XML_DB.g_n_Offline_Lose,
			XML_DB.g_n_Online_Total, XML_DB.g_n_Online_Win, XML_DB.g_n_Online_Lose };
		Send(0, "025", string.Join("_", counts), string.Empty, string.Empty);
	}

	// My status (sent +1) and car ("50").
	public static void Send2All_MyStatus()
	{
		int nStatus = 0;
		if (g_n_ChatRoomSeqID >= 0 && g_n_ChatRoomSeqID < g_lis_RoomMemeber.Count)
		{
			nStatus = g_lis_RoomMemeber[g_n_ChatRoomSeqID].nStatus;
		}
		Send(0, "50", (nStatus + 1).ToString(), XML_DB.g_nCarSel.ToString(), string.Empty);
	}

	// I left a race before its end ("100").
	public static void Send2All_Back2ChatRoom_UnfinishedGame()
	{
		Send(0, "100", string.Empty, string.Empty, string.Empty);
	}

	// Modes 15, 20 and 25 have a link to the room.
	static bool Linked
	{
		get { return XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25; }
	}

	// A room message: gate 0 to everyone (me too), any other gate to the others.
	public static void Send(int nGate, string sA, string sB, string sC, string sD)
	{
		if (Linked)
		{
			PhotonWork.Send(nGate, sA, sB, sC, sD);
		}
	}

	// A trap for every player, me too.
	public static void Send2O_Traps(int nType, Vector3 v3Pos, Quaternion quaRot)
	{
		if (Linked)
		{
			PhotonWork.Send2O_Traps(nType, v3Pos, quaRot);
		}
		else
		{
			CreateTraps.g_Net_nCreateType = nType;
			CreateTraps.g_Net_v3_Pos = v3Pos;
			CreateTraps.g_Net_qua_Rot = quaRot;
		}
	}

	// My weapon shot, replayed on my car by the others.
	public static void Send2O_WeaponShot(int nType, Vector3 v3Pos, Quaternion quaRot, int nP0, int nP1, int nP2)
	{
		if (Linked)
		{
			PhotonWork.Send2O_WeaponShot(nType, v3Pos, quaRot, nP0, nP1, nP2);
		}
	}
}
