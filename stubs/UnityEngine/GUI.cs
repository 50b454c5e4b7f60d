// Stand-in for the game engine, not the engine: immediate-mode GUI without rendering. It records
// what each call would draw (text or texture name and on-screen rect) and answers button clicks
// from the host's finger.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot) { }
	}

	/// <summary>GUI coordinates have their origin at the top left.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static List<Rect> groups = new List<Rect>();
		static Vector2? click;

		internal static void Begin()
		{
			Engine.Drawn.Clear();
			groups.Clear();
			matrix = Matrix4x4.identity;
			click = Input.Lifted();
		}

		public static void BeginGroup(Rect r) { groups.Add(Place(r)); }
		public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }

		/// <summary>The rect within its groups, before the matrix.</summary>
		static Rect Place(Rect r)
		{
			if (groups.Count == 0) return r;
			Rect g = groups[groups.Count - 1];
			return new Rect(r.x + g.x, r.y + g.y, r.width, r.height);
		}

		/// <summary>Records the item and returns its visible on-screen rect, or null when the groups clip it all.</summary>
		static Rect? Draw(string kind, string content, Rect r)
		{
			Rect p = Place(r);
			float x0 = p.x, y0 = p.y, x1 = p.x + p.width, y1 = p.y + p.height;
			foreach (Rect g in groups)
			{
				x0 = Math.Max(x0, g.x); y0 = Math.Max(y0, g.y);
				x1 = Math.Min(x1, g.x + g.width); y1 = Math.Min(y1, g.y + g.height);
			}
			if (x1 <= x0 || y1 <= y0) return null;
			Rect s = matrix.Apply(new Rect(x0, y0, x1 - x0, y1 - y0));
			Engine.Drawn.Add(string.Format("{0} {1} {2:0} {3:0} {4:0} {5:0}", kind, content, s.x, s.y, s.width, s.height));
			return s;
		}

		static string Name(Texture2D t) { return t == null ? "(none)" : t.name; }

		public static void Label(Rect r, string text, GUIStyle style) { Draw("Label", "\"" + text + "\"", r); }
		public static void Label(Rect r, Texture2D image, GUIStyle style) { Draw("Label", Name(image), r); }
		public static void Label(Rect r, Texture2D image) { Draw("Label", Name(image), r); }
		public static void DrawTexture(Rect r, Texture2D image, ScaleMode mode, bool alphaBlend, float aspect) { Draw("Texture", Name(image), r); }
		public static bool Button(Rect r, Texture2D image, GUIStyle style) { return Clicked(Draw("Button", Name(image), r)); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Clicked(Draw("Button", "\"" + text + "\"", r)); }

		/// <summary>True once, on the frame the finger lifts inside the button; the click is then used.</summary>
		static bool Clicked(Rect? r)
		{
			if (r == null || click == null || !r.Value.Contains(click.Value)) return false;
			click = null;
			return true;
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture2D texture;

		/// <summary>p in screen pixels from the bottom left; the inset is offset by position.x*W, position.y*H.</summary>
		public bool HitTest(Vector3 p)
		{
			Vector3 o = transform.position;
			return new Rect(pixelInset.x + o.x * Screen.width, pixelInset.y + o.y * Screen.height, pixelInset.width, pixelInset.height).Contains(p);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }

	public struct Touch
	{
		public int fingerId, tapCount;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	/// <summary>The host's one finger, as touch and as mouse; screen pixels from the bottom left.</summary>
	public static class Input
	{
		static bool present, keyUp;
		static Touch finger;

		internal static void Clear() { present = keyUp = false; }

		/// <summary>Host: the finger goes down; the next frame sees Began.</summary>
		public static void Down(float x, float y)
		{
			present = true;
			finger = new Touch { position = new Vector2(x, y), phase = TouchPhase.Began, tapCount = 1 };
		}

		/// <summary>Host: the finger moves; the next frame sees Moved with the delta.</summary>
		public static void Move(float x, float y)
		{
			if (!present) return;
			Vector2 p = new Vector2(x, y);
			finger.deltaPosition += p - finger.position;
			finger.position = p;
			if (finger.phase != TouchPhase.Began) finger.phase = TouchPhase.Moved;
		}

		/// <summary>Host: the finger lifts; the next frame sees Ended.</summary>
		public static void Up() { if (present) finger.phase = TouchPhase.Ended; }

		/// <summary>Host: GetKeyUp is true for the next frame.</summary>
		public static void Key(KeyCode key) { keyUp = true; }

		internal static void Advance()
		{
			keyUp = false;
			if (finger.phase == TouchPhase.Ended) present = false;
			finger.phase = TouchPhase.Stationary;
			finger.deltaPosition = Vector2.zero;
		}

		internal static Vector2? Lifted()
		{
			if (!present || finger.phase != TouchPhase.Ended) return null;
			return new Vector2(finger.position.x, Screen.height - finger.position.y);
		}

		public static int touchCount { get { return present ? 1 : 0; } }
		public static Touch[] touches { get { Touch t = finger; t.deltaTime = Time.deltaTime; return present ? new[] { t } : new Touch[0]; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return finger.position; } }
		public static bool GetMouseButton(int button) { return present && finger.phase != TouchPhase.Ended; }
		public static bool GetMouseButtonDown(int button) { return present && finger.phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return present && finger.phase == TouchPhase.Ended; }
		public static bool GetKeyUp(KeyCode key) { return keyUp; }
	}
}
