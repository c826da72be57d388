// Stand-in for the iGUI asset's element base class (iGUI.iGUIElement). No drawing: an element keeps the
// values the scripts read back. Tweens (fadeTo, scaleTo, positionTo, moveTo) set their final value at once.
// The host creates the elements of each iGUICode_* component and sets variableName to the field's name.
using UnityEngine;

namespace iGUI
{
	public abstract class iGUIElement : UnityEngine.Object
	{
		public string variableName;
		public bool enabled = true;
		public bool passive;
		public float opacity = 1f;
		public int layer;
		public float scale = 1f;
		public Rect rect;
		public GUIContent label = new GUIContent();
		public GUIStyle style = new GUIStyle();

		public void setEnabled(bool enabled)
		{
			this.enabled = enabled;
		}

		public void setVariableName(string name)
		{
			variableName = name;
		}

		public void setOpacity(float opacity)
		{
			this.opacity = opacity;
		}

		public void setScale(float scale)
		{
			this.scale = scale;
		}

		// Rotation and font size only change the drawing: nothing to keep.
		public void setRotation(float rotation)
		{
		}

		public void setDynamicFontSize(float size)
		{
		}

		public void setPosition(Vector2 position)
		{
			rect.x = position.x;
			rect.y = position.y;
		}

		public void setWidth(float width)
		{
			rect.width = width;
		}

		public void setHeight(float height)
		{
			rect.height = height;
		}

		public Rect getAbsoluteRect()
		{
			return rect;
		}

		public Rect getAbsoluteRectNonScaled()
		{
			return rect;
		}

		public void fadeTo(float opacity, float time)
		{
			this.opacity = opacity;
		}

		public void scaleTo(float scale, float time)
		{
			this.scale = scale;
		}

		public void positionTo(Vector2 position, float time)
		{
			setPosition(position);
		}

		public void moveTo(Rect target, float time)
		{
			rect = target;
		}

		public void moveTo(Rect from, Rect to, float delay, float time)
		{
			rect = to;
		}
	}
}
