// Stand-in for the iGUI asset's text field (iGUI.iGUITextfield).
namespace iGUI
{
	public class iGUITextfield : iGUIElement
	{
		public string value = "";
		public bool focused { get; private set; }

		public void focus()
		{
			focused = true;
		}
	}
}
