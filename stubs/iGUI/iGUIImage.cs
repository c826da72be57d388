// Stand-in for the iGUI asset's image (iGUI.iGUIImage).
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIImage : iGUIElement
	{
		public Texture image;
		public ScaleMode scaleMode = ScaleMode.StretchToFill;
		readonly Dictionary<string, iGUITextureAnimation> animations = new Dictionary<string, iGUITextureAnimation>();

		// The image's texture animation of that name (one object per name).
		public iGUITextureAnimation getTextureAnimation(string name)
		{
			iGUITextureAnimation animation;
			if (!animations.TryGetValue(name, out animation))
			{
				animation = new iGUITextureAnimation();
				animations[name] = animation;
			}
			return animation;
		}
	}
}
