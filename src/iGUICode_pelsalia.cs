using UnityEngine;

/// <summary>
/// The multiplayer lobby screen's GUI code-behind. Only its static members that the world menu
/// uses are here: its root and two containers, shown when the menu hands over to multiplayer, and
/// its menu state.
/// </summary>
public partial class iGUICode_pelsalia : MonoBehaviour
{
	[HideInInspector]
	public static iGUI.iGUIRoot root2;
	[HideInInspector]
	public static iGUI.iGUIContainer container1;
	[HideInInspector]
	public static iGUI.iGUIContainer container3;

	public static string g_str_Menu_Cur = string.Empty;
}
