using UnityEngine;
using iGUI;

/// <summary>
/// The multiplayer lobby, the online screen's code-behind (root2 of iGUICode_ggs). The world menu
/// shows it with menu "10" and brings its room view back after a race. Room list (container1):
/// connect, the rooms, a room name to create or join. Room (container3): the seats, the chat,
/// ready / not ready, and the host's start of the track chosen in the world menu. The back button
/// sits on root2 and leaves for the world menu's multiplayer screen.
/// </summary>
public partial class iGUICode_pelsalia : iGUICode_ggs
{
	[HideInInspector]
	public static iGUI.iGUIContainer container1;
	[HideInInspector]
	public static iGUI.iGUIContainer container3;

	[HideInInspector]	public iGUILabel label1;		// the rooms
	[HideInInspector]	public iGUITextfield textfield1;	// the room name
	[HideInInspector]	public iGUIButton button1;		// create
	[HideInInspector]	public iGUIButton button2;		// join
	[HideInInspector]	public iGUIButton button3;		// back
	[HideInInspector]	public iGUILabel label2;		// the seats
	[HideInInspector]	public iGUILabel label3;		// the newest chat lines
	[HideInInspector]	public iGUITextfield textfield2;	// a chat line
	[HideInInspector]	public iGUIButton button4;		// send
	[HideInInspector]	public iGUIButton button5;		// ready
	[HideInInspector]	public iGUIButton button6;		// not ready
	[HideInInspector]	public iGUIButton button7;		// start

	public static string g_str_Menu_Cur = string.Empty;
	string g_str_Menu_Pre = string.Empty;
	const int CHAT_SHOWN = 6;

	void Update()
	{
		// Entered again (the world menu reset the link) with the old room view on: Menu_OnOff too.
		if (g_str_Menu_Cur != g_str_Menu_Pre || (root2.enabled && container3.enabled && NetCoreWork.g_n_Connect2Server == 0))
		{
			g_str_Menu_Pre = g_str_Menu_Cur;
			Menu_OnOff();
		}
		if (g_bReq_LangUpdate)
		{
			g_bReq_LangUpdate = false;
			Lang_Update();
			NetCoreWork.g_b_ReqUpdate = true;
		}
		if (!root2.enabled) return;

		if (container1.enabled)
		{
			label1.label.text = PhotonCore.g_str_Msg2;
			// In a room now (created or joined): the room view.
			if (NetCoreWork.g_n_Connect2Server == 1)
			{
				container1.setEnabled(false);
				container3.setEnabled(true);
				NetCoreWork.g_n_Stage = 1;
				NetCoreWork.g_b_ReqUpdate = true;
			}
		}
		if (container3.enabled && NetCoreWork.g_b_ReqUpdate)
		{
			NetCoreWork.g_b_ReqUpdate = false;
			Room_Update();
		}
	}

	/// <summary>
	/// "10", from the world menu: the room view while still seated in a room, else the room list,
	/// out of a room no longer seated in, connecting.
	/// </summary>
	void Menu_OnOff()
	{
		if (g_str_Menu_Cur != "10") return;
		Lang_Update();
		bool bInRoom = NetCoreWork.g_n_Connect2Server == 1;
		container1.setEnabled(!bInRoom);
		container3.setEnabled(bInRoom);
		if (!bInRoom)
		{
			textfield1.value = g_str_OnlineRoom_Header;
			if (PhotonNetwork.room != null) PhotonNetwork.LeaveRoom();
			PhotonCore.Init();
		}
		NetCoreWork.g_b_ReqUpdate = true;
	}

	// Captions from the world language table (entries "ggs_<field>").
	void Lang_Update()
	{
		iGUICode_World world = iGUICode_World.getInstance();
		if (!world) return;
		foreach (iGUIButton b in new iGUIButton[] { button1, button2, button3, button4, button5, button6, button7 })
		{
			b.label.text = world.XML_Get_ITEM_Text("ggs_" + b.variableName, 0);
		}
	}

	string Car_Name(int nCar)
	{
		if (nCar < 0 || nCar >= XML_DB.g_lis_Car.Count) return string.Empty;
		if (XML_DB.g_str_Lang == "BIG5") return XML_DB.g_lis_Car[nCar].nam_big5;
		if (XML_DB.g_str_Lang == "GB") return XML_DB.g_lis_Car[nCar].nam_gb;
		return XML_DB.g_lis_Car[nCar].nam_eng;
	}

	/// <summary>
	/// Seats (name, car, ready or racing, host mark), the newest chat lines oldest first, and the
	/// buttons: ready from my seat's status 0, not ready from ready or racing (back from a race), start
	/// for the host when all are ready.
	/// </summary>
	void Room_Update()
	{
		Lang_Update();
		iGUICode_World world = iGUICode_World.getInstance();
		string str = string.Empty;
		bool bAllReady = true;
		for (int i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
		{
			NetCoreWork.RoomMember m = NetCoreWork.g_lis_RoomMemeber[i];
			if (!m.bUse) continue;
			str = str + (i + 1) + ". " + m.strName + "  " + Car_Name(m.nSelCar);
			if (m.nStatus == 1) str = str + "  " + world.XML_Get_ITEM_Text("ggs_button5", 0);
			if (m.nStatus == 2) str = str + "  " + world.XML_Get_ITEM_Text("ggs_label2", 0);
			if (m.nHost == 1) str = str + "  " + world.XML_Get_ITEM_Text("ggs_label2", 1);
			str = str + "\n";
			if (m.nStatus != 1) bAllReady = false;
		}
		label2.label.text = str;

		str = string.Empty;
		for (int i = CHAT_SHOWN - 1; i >= 0; i--)
		{
			NetCoreWork.ChatMsg c = NetCoreWork.g_lis_ChatMsg[i];
			if (c.strMsg.Length > 0) str = str + c.strName + ": " + c.strMsg + "\n";
		}
		label3.label.text = str;

		int nMine = NetCoreWork.g_n_ChatRoomSeqID;
		bool bReady = nMine >= 0 && nMine < NetCoreWork.g_lis_RoomMemeber.Count && NetCoreWork.g_lis_RoomMemeber[nMine].nStatus != 0;
		button5.passive = bReady;
		button6.passive = !bReady;
		button7.setEnabled(NetCoreWork.g_n_Server == 1);
		// The track must be one the host has unlocked.
		button7.passive = !bAllReady || XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nLock != 0;
	}

	public void button1_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		PhotonCore.CreateRoom(textfield1.value);
	}

	public void button2_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		PhotonCore.JoinRoom(textfield1.value);
	}

	// Back to the world menu's multiplayer screen, out of any room.
	public void button3_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		if (PhotonNetwork.room != null) PhotonNetwork.LeaveRoom();
		root2.setEnabled(false);
		iGUICode_World.root1.setEnabled(true);
		g_str_Menu_Cur = string.Empty;
	}

	public void button4_ClickUp(iGUIButton caller)
	{
		if (textfield2.value.Length == 0) return;
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Send(0, "000", string.Empty, NetCoreWork.g_str_Name, textfield2.value);
		textfield2.value = string.Empty;
	}

	public void button5_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		NetCoreWork.g_n_Stage = 2;
		NetCoreWork.Send2All_Car_Set();
	}

	public void button6_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		NetCoreWork.g_n_Stage = 1;
		NetCoreWork.Send(0, "036", string.Empty, string.Empty, string.Empty);
	}

	// The host starts: the world menu's track to the others, then "038" to all.
	public void button7_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		NetCoreWork.g_n_Sel_Track = XML_DB.g_nTrackSel;
		NetCoreWork.S2C_Track_Set();
		NetCoreWork.Send(0, "038", string.Empty, string.Empty, string.Empty);
	}
}
