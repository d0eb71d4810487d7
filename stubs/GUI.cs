// Stand-in for the Unity engine: immediate-mode GUI. What it draws is recorded in GUI.drawn for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState (), hover = new GUIStyleState (), focused = new GUIStyleState (), active = new GUIStyleState ();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap, richText;

		public GUIStyle () { }

		public GUIStyle (GUIStyle other)
		{
			normal.textColor = other.normal.textColor;
			hover.textColor = other.hover.textColor;
			focused.textColor = other.focused.textColor;
			active.textColor = other.active.textColor;
			fontSize = other.fontSize;
			fontStyle = other.fontStyle;
			alignment = other.alignment;
			wordWrap = other.wordWrap;
			richText = other.richText;
		}
	}

	public class GUISkin
	{
		public GUIStyle textField = new GUIStyle ();
	}

	public static class GUIUtility
	{
		public static string systemCopyBuffer = "";
	}

	/// <summary>
	/// Records each control drawn in the frame's Repaint pass as "Control: text".
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();
		public static readonly List<string> drawn = new List<string> ();

		static void Draw (string control, string text)
		{
			if (Event.current != null && Event.current.type == EventType.Repaint)
				drawn.Add (control + ": " + text);
		}

		public static string TextArea (Rect position, string text, GUIStyle style)
		{
			Draw ("TextArea", text);
			return text;
		}

		/// <summary>
		/// True for a MouseUp event inside the button's rect.
		/// </summary>
		public static bool Button (Rect position, string text)
		{
			Draw ("Button", text);
			return Event.current != null && Event.current.type == EventType.MouseUp && position.Contains (Event.current.mousePosition);
		}
	}
}
