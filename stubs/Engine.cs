// Stand-in for the Unity engine's static services (UnityEngine): time, screen, input, levels,
// PlayerPrefs, the log, physics queries and the immediate-mode GUI, with only the members that the
// game's scripts, the start and the tests call. Own code; the host (Host.cs) sets input and time.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 in this stub, whereas Unity reports the real window or display
		/// size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// Only two keys exist in this stub, unlike Unity's full KeyCode list.
	/// </summary>
	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static bool mouseDown, mouseWasDown;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		/// <summary>
		/// Only button 0 is ever down in this stub, while Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysBefore.Contains(key) && !keys.Contains(key); }
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Host.RequestLevel(name, 0); }
		/// <summary>Ends one frame later than LoadLevel: the load runs in the background for a frame.</summary>
		public static void LoadLevelAsync(string name) { Host.RequestLevel(name, 1); }
	}

	/// <summary>Integer settings, kept in PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static SortedDictionary<string, int> values;

		internal static SortedDictionary<string, int> All()
		{
			if (values == null)
			{
				values = new SortedDictionary<string, int>(StringComparer.Ordinal);
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
					}
			}
			return values;
		}

		static void Write()
		{
			StringWriter w = new StringWriter();
			foreach (KeyValuePair<string, int> kv in values) w.WriteLine(kv.Key + "=" + kv.Value);
			System.IO.File.WriteAllText(File, w.ToString());
		}

		public static int GetInt(string key) { int v; return All().TryGetValue(key, out v) ? v : 0; }
		/// <summary>
		/// Each SetInt writes the file at once, whereas Unity keeps changes until PlayerPrefs.Save
		/// or a normal quit.
		/// </summary>
		public static void SetInt(string key, int value) { All()[key] = value; Write(); }
		public static void DeleteAll() { All().Clear(); Write(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		/// <summary>
		/// Draws nothing in this stub; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Hits the solid boxes of active objects off layer 2 (Ignore Raycast), nearest first.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (BoxCollider box in Host.Colliders())
			{
				// This stub skips trigger boxes and knows only box colliders, while Unity's
				// Raycast by default also hits triggers.
				if (box.isTrigger || box.gameObject.layer == 2) continue;
				float near = 0, far = distance;
				Vector3 min = box.min, max = box.max;
				if (!Slab(origin.x, d.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
					|| !Slab(origin.z, d.z, min.z, max.z, ref near, ref far) || near >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { point = origin + d * near, distance = near, collider = box };
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}

	public sealed class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			foreach (GUIStyle s in customStyles)
				if (s.name == styleName) return s;
			Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return new GUIStyle();
		}
	}

	/// <summary>Immediate-mode GUI in a space with its origin top-left; each frame's calls are kept for
	/// the host's description of the screen.</summary>
	public static class GUI
	{
		static GUISkin current;
		static readonly GUISkin builtin = new GUISkin { name = "default" };
		public static GUISkin skin { get { return current ?? builtin; } set { current = value; } }
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static List<string> calls = new List<string>();

		internal static void Reset() { current = null; matrix = Matrix4x4.identity; }

		/// <summary>The rectangle in screen pixels with the origin bottom-left, as the mouse gives them.</summary>
		static Rect OnScreen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			float x = Math.Min(a.x, b.x), top = Math.Min(a.y, b.y);
			return new Rect(x, Screen.height - Math.Max(a.y, b.y), Math.Abs(b.x - a.x), Math.Max(a.y, b.y) - top);
		}

		internal static string Span(Rect r) { return string.Format("x {0:0}..{1:0} y {2:0}..{3:0}", r.x, r.x + r.width, r.y, r.y + r.height); }

		static string Where(Rect r) { return Span(OnScreen(r)); }

		static string Quoted(string text) { return text == "" ? "" : " \"" + text + "\""; }

		public static void Box(Rect position, string text) { Box(position, text, new GUIStyle { name = "box" }); }
		public static void Box(Rect position, string text, GUIStyle style) { calls.Add("box " + style.name + Quoted(text)); }
		public static void Label(Rect position, string text) { calls.Add("label" + Quoted(text)); }
		public static void DrawTexture(Rect position, Texture image) { calls.Add("texture " + (image == null ? "none" : image.name) + " " + Where(position)); }
		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }

		/// <summary>True in the frame in which the left button is released inside the rectangle.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			calls.Add("button " + style.name + Quoted(text) + " " + Where(position));
			return Input.mouseWasDown && !Input.mouseDown && OnScreen(position).Contains(Input.mousePosition);
		}
	}
}
