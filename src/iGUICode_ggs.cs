using UnityEngine;

/// <summary>
/// The online screen's GUI code-behind, under its first name: its root (hidden at start by
/// MainCoreUI), the online room-name prefix and the request to reload its texts after a language
/// change. The screen itself is iGUICode_pelsalia, which derives from it: both names reach the one
/// root2.
/// </summary>
public partial class iGUICode_ggs : MonoBehaviour
{
	[HideInInspector]
	public static iGUI.iGUIRoot root2;

	public static string g_str_OnlineRoom_Header = string.Empty;
	public static bool g_bReq_LangUpdate = false;
}
