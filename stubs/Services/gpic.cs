// Stand-in for the game's cross-promotion icons (gpic). Ready at start; no promotion slot has a link of
// its own, so the game opens its own store links (XML_DB.OpenGameURL) instead.
#pragma warning disable CS8981 // the wrapper's own lower-case name
public static class gpic
{
	public static bool g_b_InitDone = true;
	public static bool g_b_req_UI_Update;

	// 1 when promotion slot `slot` has its own link.
	public static int Get_b_Visible_ADV(int slot)
	{
		return 0;
	}

	// Opens slot's own link; no slot has one.
	public static void OpenURL_ADV(int slot, int platformId)
	{
	}
}
