// Stand-in for the Unity engine (not the engine itself): IMGUI drawn as a text listing. Layout
// places nothing; each control gets a number in drawing order, and the host clicks or sets it.
namespace UnityEngine {
	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle ();
		public GUIStyle button = new GUIStyle ();
		public GUIStyle box = new GUIStyle ();
		public GUIStyle verticalSlider = new GUIStyle ();
		public GUIStyle verticalSliderThumb = new GUIStyle ();
	}

	public class GUIStyle {
		public int fontSize;
		public RectOffset overflow = new RectOffset ();
		public RectOffset padding = new RectOffset ();
	}

	public class RectOffset {
		public int left, right, top, bottom;
	}

	public class GUILayoutOption {
	}

	public static class GUI {
		public delegate void WindowFunction (int id);

		public static GUISkin skin;

		/// <summary>
		/// The rectangle is ignored here. In Unity it sets where the button is drawn and where a
		/// click counts.
		/// </summary>
		public static bool Button (Rect position, string text) {
			return Engine.Control ("button " + text);
		}

		public static bool Button (Rect position, Texture image) {
			return Button (position, Engine.Name (image));
		}

		public static void Label (Rect position, string text) {
			Engine.Draw ("label " + text);
		}

		/// <summary>Draws the window's contents at once and returns its rectangle unmoved.</summary>
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text) {
			Engine.Draw ("window " + id + " " + text);
			func (id);
			return clientRect;
		}
	}

	public static class GUILayout {
		public static void BeginArea (Rect screenRect) { }
		public static void EndArea () { }
		public static void BeginHorizontal (params GUILayoutOption[] options) { }
		public static void EndHorizontal () { }
		public static void BeginVertical (params GUILayoutOption[] options) { }
		public static void EndVertical () { }
		public static void FlexibleSpace () { }
		public static void Space (float pixels) { }
		public static GUILayoutOption Width (float width) { return new GUILayoutOption (); }
		public static GUILayoutOption Height (float height) { return new GUILayoutOption (); }

		public static void Box (string text, params GUILayoutOption[] options) {
			Engine.Draw ("box " + text);
		}

		public static void Box (string text, GUIStyle style, params GUILayoutOption[] options) {
			Box (text);
		}

		public static void Box (Texture image, params GUILayoutOption[] options) {
			Box (Engine.Name (image));
		}

		public static void Label (string text, params GUILayoutOption[] options) {
			Engine.Draw ("label " + text);
		}

		public static bool Button (string text, params GUILayoutOption[] options) {
			return Engine.Control ("button " + text);
		}

		public static bool Button (Texture image, params GUILayoutOption[] options) {
			return Button (Engine.Name (image));
		}

		/// <summary>
		/// The top and bottom values are ignored, so the result is not kept to that range, unlike
		/// Unity's slider.
		/// </summary>
		public static float VerticalSlider (float value, float topValue, float bottomValue, params GUILayoutOption[] options) {
			return Engine.Slider (value);
		}
	}

	public static class GUILayoutUtility {
		/// <summary>Layout places nothing, so every rectangle is empty.</summary>
		public static Rect GetLastRect () {
			return new Rect ();
		}
	}
}
