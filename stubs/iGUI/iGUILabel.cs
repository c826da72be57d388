// Stand-in for the iGUI asset's text label (iGUI.iGUILabel).
using UnityEngine;

namespace iGUI
{
	public class iGUILabel : iGUIElement
	{
		public Color labelColor = Color.white;
		public Color color = Color.white;

		public void setColor(Color color)
		{
			this.color = color;
		}
	}
}
