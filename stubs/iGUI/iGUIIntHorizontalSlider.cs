// Stand-in for the iGUI asset's whole-number slider (iGUI.iGUIIntHorizontalSlider).
namespace iGUI
{
	public class iGUIIntHorizontalSlider : iGUIElement
	{
		public int value;
		public int max;
		public int allowedMax;

		// Sets the value without calling the change handlers.
		public void setValueSilent(int value)
		{
			this.value = value;
		}
	}
}
