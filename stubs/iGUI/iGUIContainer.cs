// Stand-in for the iGUI asset's container (iGUI.iGUIContainer). Children are not tracked: no code walks them.
namespace iGUI
{
	public class iGUIContainer : iGUIElement
	{
	}
}
