// Stand-in for the iGUI asset's progress bar (iGUI.iGUIProgressBar).
namespace iGUI
{
	public class iGUIProgressBar : iGUIElement
	{
		public float value;
	}
}
