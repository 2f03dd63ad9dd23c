// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI, GUILayout, GUIStyle, GUISkin): each control
// is recorded as one `[gui]` line for the console's `screen`, and a click goes to the first Button, Toggle,
// HorizontalSlider or scroll view's scrollbar whose shown rect holds it. A scroll view clips what it holds to its rect.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUILayoutOption { }

	public class GUIStyle
	{
		public string name;
		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
		public float CalcHeight(GUIContent content, float width) => 25 * (content.text ?? "").Split('\n').Length;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static int depth;
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static Vector2 offset;
		internal static Rect? clip;
		internal static Stack<(Vector2, Rect?)> scrolls = new Stack<(Vector2, Rect?)>();

		internal static void Fresh()
		{
			color = Color.white;
			matrix = Matrix4x4.identity;
			offset = Vector2.zero;
			clip = null;
			scrolls.Clear();
		}

		static Rect Place(Rect r) => new Rect(matrix.t.x + matrix.s.x * (r.x + offset.x), matrix.t.y + matrix.s.y * (r.y + offset.y), r.width * matrix.s.x, r.height * matrix.s.y);

		// Within a scroll view, only the part of the rect inside the view is listed and returned; a rect wholly outside
		// is returned empty, so that it takes no click.
		internal static Rect Draw(string kind, string text, GUIStyle style, Rect r)
		{
			Rect s = Place(r);
			if (clip is Rect c)
			{
				float x = Math.Max(s.x, c.x), y = Math.Max(s.y, c.y);
				s = new Rect(x, y, Math.Min(s.x + s.width, c.x + c.width) - x, Math.Min(s.y + s.height, c.y + c.height) - y);
				if (s.width <= 0 || s.height <= 0) return s;
			}
			Host.gui.Add($"[gui] {kind} \"{(text ?? "").Replace("\n", "\\n")}\" {style?.name ?? "-"} ({Px(s.x)},{Px(s.y)},{Px(s.width)},{Px(s.height)})");
			return s;
		}

		static int Px(float f) => (int)Math.Round(f, MidpointRounding.AwayFromZero);

		public static bool Button(Rect position, string text) => Button(position, text, null);
		public static bool Button(Rect position, string text, GUIStyle style) => Host.TakeClick(Draw("Button", text, style, position)) != null;

		public static void Box(Rect position, string text) => Draw("Box", text, null, position);
		public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", text, style, position);
		public static void Label(Rect position, string text) => Draw("Label", text, null, position);
		public static void DrawTexture(Rect position, Texture image) => Draw("DrawTexture", image?.name, null, position);

		public static string TextArea(Rect position, string text)
		{
			Draw("TextArea", text, null, position);
			return text;
		}

		public static bool Toggle(Rect position, bool value, string text) => Host.TakeClick(Draw("Toggle", text, null, position)) != null ? !value : value;

		// The slider lists its value as its text; a click sets the value where it falls along the slider. Its thumb is
		// 10 px wide, so a click within half a thumb of either end sets that end's value.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Rect s = Draw("HorizontalSlider", value.ToString("0.##", CultureInfo.InvariantCulture), null, position);
			Vector2? at = Host.TakeClick(s);
			return at is Vector2 p ? leftValue + (rightValue - leftValue) * Mathf.Clamp01((p.x - s.x - 5) / (s.width - 10)) : value;
		}

		// Content taller than the view gets a scrollbar 15 units wide along the view's right edge, listing the scroll
		// position's y; a click on it scrolls to its place along the bar.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			float range = viewRect.height - position.height;
			if (range > 0)
			{
				Rect bar = Draw("VerticalScrollbar", scrollPosition.y.ToString("0.##", CultureInfo.InvariantCulture), null, new Rect(position.x + position.width - 15, position.y, 15, position.height));
				if (Host.TakeClick(bar) is Vector2 p) scrollPosition.y = range * Mathf.Clamp01((p.y - bar.y) / bar.height);
			}
			scrolls.Push((offset, clip));
			clip = Place(position);
			offset = new Vector2(offset.x + position.x - scrollPosition.x, offset.y + position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() => (offset, clip) = scrolls.Pop();
	}

	// A window runs its function once its caller's OnGUI has returned, as Unity's windows do, and stacks each
	// GUILayout.Button inside the window's rect, 25 px high each.
	public static class GUILayout
	{
		internal static Rect area;
		internal static int row;
		internal static List<(int id, Rect rect, GUI.WindowFunction func, Matrix4x4 matrix)> windows = new List<(int, Rect, GUI.WindowFunction, Matrix4x4)>();

		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) => Window(id, screenRect, func, text, null, options);

		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, GUIStyle style, params GUILayoutOption[] options)
		{
			windows.Add((id, screenRect, func, GUI.matrix));
			return screenRect;
		}

		public static bool Button(string text, params GUILayoutOption[] options) => GUI.Button(new Rect(area.x, area.y + 25 * row++, area.width, 25), text);

		internal static void RunWindows()
		{
			var open = windows.ToArray();
			windows.Clear();
			foreach (var w in open)
			{
				GUI.Fresh();
				GUI.matrix = w.matrix;
				area = w.rect;
				row = 0;
				w.func(w.id);
			}
		}
	}
}
