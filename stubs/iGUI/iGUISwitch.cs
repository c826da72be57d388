// Stand-in for the iGUI asset's on/off switch (iGUI.iGUISwitch): declared in the race screen, no member used.
namespace iGUI
{
	public class iGUISwitch : iGUIElement
	{
	}
}
