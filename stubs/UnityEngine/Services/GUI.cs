// Stand-in for UnityEngine's immediate-mode GUI and Gizmos: textures and text fields drawn are listed for the host's `screen`; a text field can receive the host's typed text.
namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>Host: while non-null, GUI.TextField returns this text (what was typed into the field).</summary>
		public static string TypedText;

		public static GUISkin skin = new GUISkin();

		/// <summary>Host: while non-null, each texture and text field drawn is listed here (the `screen` command's GUI pass).</summary>
		public static System.Collections.Generic.List<string> Drawn;

		public static void DrawTexture(Rect position, Texture image) { if (Drawn != null && image != null) Drawn.Add((image.name.Length > 0 ? image.name : "(unnamed)") + " at " + position.center); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
		public static void Box(Rect position, string text) { }
		public static void Label(Rect position, string text) { }

		public static string TextField(Rect position, string text)
		{
			text = TypedText ?? text;
			if (Drawn != null) Drawn.Add("text field \"" + text + "\" at " + position.center);
			return text;
		}
	}

	public class GUISkin
	{
		public GUIStyle textField = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
