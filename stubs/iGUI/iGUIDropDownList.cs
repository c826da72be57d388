// Stand-in for the iGUI asset's drop-down list (iGUI.iGUIDropDownList): 18 options, as the world menu's list had.
using UnityEngine;

namespace iGUI
{
	public class iGUIDropDownList : iGUIElement
	{
		public int selectedIndex;
		public GUIContent[] options;

		public iGUIDropDownList()
		{
			options = new GUIContent[18];
			for (int i = 0; i < options.Length; i++)
				options[i] = new GUIContent();
		}
	}
}
