using UnityEngine;

/// <summary>
/// The online screen's GUI code-behind. Only its static members that the world menu uses are here:
/// its root (hidden at start by MainCoreUI), the online room-name prefix and the request to reload
/// its texts after a language change.
/// </summary>
public partial class iGUICode_ggs : MonoBehaviour
{
	[HideInInspector]
	public static iGUI.iGUIRoot root2;

	public static string g_str_OnlineRoom_Header = string.Empty;
	public static bool g_bReq_LangUpdate = false;
}
