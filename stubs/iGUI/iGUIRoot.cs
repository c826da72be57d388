// Stand-in for the iGUI asset's root element (iGUI.iGUIRoot).
namespace iGUI
{
	public class iGUIRoot : iGUIElement
	{
		public bool dynamicFontResizing;
	}
}
