// Stand-in for the iGUI asset's text field (iGUI.iGUITextfield).
namespace iGUI
{
	public class iGUITextfield : iGUIElement
	{
		public string value = "";

		// Focus only matters to a keyboard on screen: nothing to keep.
		public void focus()
		{
		}
	}
}
