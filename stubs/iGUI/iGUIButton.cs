// Stand-in for the iGUI asset's button (iGUI.iGUIButton). The host calls its owner's <field>_ClickDown/_Click/_ClickUp handlers.
namespace iGUI
{
	public class iGUIButton : iGUIElement
	{
	}
}
