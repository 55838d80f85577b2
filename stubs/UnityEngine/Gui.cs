// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI calls are kept as a record of
// what was drawn, and a button is pressed when this frame's tap lies in its rect.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState ();

		internal string Art { get { return normal.background != null ? normal.background.name : name; } }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static GUISkin skin;
		internal static readonly List<string> drawn = new List<string> ();

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			drawn.Add ("Button " + position + " " + (text != "" ? text : style.Art));
			return Engine.tap.HasValue && position.Contains (new Vector2 (Engine.tap.Value.x, Screen.height - Engine.tap.Value.y));
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			drawn.Add ("DrawTexture " + position + " " + (image != null ? image.name : "none"));
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			drawn.Add ("Label " + position + " " + text);
		}
	}
}
