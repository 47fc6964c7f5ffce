// Stand-in for Unity's UnityEngine (the host engine, not rebuilt): the immediate-mode GUI. Nothing is
// rendered; each control is recorded in Engine.screen when OnGUI repaints, and hit tests undo GUI.matrix.
using System;

namespace UnityEngine
{
	// Controls are recorded with their style's background as the texture shown.
	public static class GUI
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;
		internal static bool usado;

		public static void Label(Rect position, string text, GUIStyle style) { Engine.Mostrar("Label", text, position, style.normal.background); }

		// True on the event of the mouse button coming up inside it, for the first such control only, when
		// the press began inside it too.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.Mostrar("Button", text, position, style.normal.background);
			if (usado || Event.current.type != EventType.MouseUp || !Dentro(position)) return false;
			usado = true;
			return true;
		}

		// True on each repaint while the mouse button is held down inside it, after a press that began
		// inside it.
		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			Engine.Mostrar("RepeatButton", text, position, style.normal.background);
			return Event.current.type == EventType.Repaint && Engine.mousePreso && Dentro(position);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true)
		{
			Engine.Mostrar("DrawTexture", null, position, image);
		}

		static bool Dentro(Rect r)
		{
			Matrix4x4 m = matrix.inverse;
			return r.Contains(m.MultiplyPoint(Engine.mouse)) && r.Contains(m.MultiplyPoint(Engine.mousePressao));
		}
	}

	// The GUI event that OnGUI is handling.
	public class Event
	{
		public static Event current { get; internal set; }
		public EventType type;
	}

	public enum EventType { MouseDown, MouseUp, KeyDown, Repaint }

	public static class GUIUtility
	{
		// Rotates what follows by angle degrees (clockwise on screen) about pivot.
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			float c = Mathf.Cos(angle * Mathf.Deg2Rad), s = Mathf.Sin(angle * Mathf.Deg2Rad);
			var r = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c };
			r.m03 = pivotPoint.x - (c * pivotPoint.x - s * pivotPoint.y);
			r.m13 = pivotPoint.y - (s * pivotPoint.x + c * pivotPoint.y);
			GUI.matrix = GUI.matrix * r;
		}
	}

	[Serializable]
	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public enum ScaleMode { StretchToFill }
}
