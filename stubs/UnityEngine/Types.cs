// Stand-in for the Unity engine (UnityEngine): enums, attributes, touch, contact points, GUI style types.
using System;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter, MiddleRight }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public enum ScaleMode { StretchToFill, ScaleToFit }

	public enum TextureFormat { DXT1 = 10 }

	public enum AudioRolloffMode { Logarithmic }

	public enum KeyCode
	{
		Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	/// <summary>
	/// Only finger id and position are kept, while Unity's Touch also carries phase, deltaPosition
	/// and tapCount.
	/// </summary>
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
	}

	public class GUIContent
	{
		public string text = "";
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class RectOffset
	{
		public int left;
		public int right;
		public int top;
		public int bottom;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState();
		public GUIStyleState onHover = new GUIStyleState();
		public TextAnchor alignment = TextAnchor.UpperLeft;
		public RectOffset padding = new RectOffset();
	}
}
