// Stand-in for the iGUI asset's image (iGUI.iGUIImage).
using UnityEngine;

namespace iGUI
{
	public class iGUIImage : iGUIElement
	{
		public Texture image;
		public ScaleMode scaleMode = ScaleMode.StretchToFill;

		// The image's texture animation of that name (it keeps no state).
		public iGUITextureAnimation getTextureAnimation(string name)
		{
			return new iGUITextureAnimation();
		}
	}
}
