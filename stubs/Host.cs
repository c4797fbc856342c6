// Stand-in for the Unity player's loop (not an engine API): the scene builders, the frame, the
// messages, coroutines, mouse messages, triggers and level loads that the engine would run, and the
// calls with which the start and the tests drive it and read the screen. Own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static string pendingLevel;
		static int pendingFrames, frameCount;
		static bool building;
		static GUITexture hovered;
		static GameObject pressed;

		internal static List<GameObject> Objects() { return new List<GameObject>(objects); }
		internal static void Add(GameObject go) { objects.Add(go); }

		internal static IEnumerable<BoxCollider> Colliders()
		{
			foreach (GameObject go in Objects())
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box != null && go.activeInHierarchy) yield return box;
			}
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb && !building && c.gameObject.activeInHierarchy) Awake(mb);
		}

		static void Awake(MonoBehaviour mb) { mb.awoken = true; Invoke(mb, "Awake", null); }

		/// <summary>Sends the message to every script of the object; false when none has it.</summary>
		internal static bool Send(GameObject go, string name, object arg)
		{
			bool found = false;
			foreach (Component c in new List<Component>(go.components))
				if (c is MonoBehaviour mb) found |= Invoke(mb, name, arg);
			return found;
		}

		static bool Invoke(MonoBehaviour mb, string name, object arg)
		{
			string key = mb.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = mb.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		/// <summary>Runs the routine to its next yield and notes when it may go on.</summary>
		static bool Step(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			r.frame = frameCount + 1;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds - 1e-4f : 0;
			return true;
		}

		static void Call(string message)
		{
			foreach (GameObject go in Objects())
				foreach (Component c in new List<Component>(go.components))
					if (c is MonoBehaviour mb && mb.started && mb.enabled && go.activeInHierarchy)
					{
						if (message == "OnGUI") GUI.Reset();
						Invoke(mb, message, null);
					}
		}

		/// <summary>Wakes the scripts of active objects that are not awake yet; returns all of them.</summary>
		static List<MonoBehaviour> AwakeAll()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb) scripts.Add(mb);
			foreach (MonoBehaviour mb in scripts)
				if (!mb.awoken) Awake(mb);
			return scripts;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		/// <summary>A trigger that starts to overlap the collider of an object with a Rigidbody hears of it.</summary>
		static void Triggers()
		{
			List<BoxCollider> all = new List<BoxCollider>(Colliders());
			List<BoxCollider> bodies = all.FindAll(c => c.gameObject.GetComponent<Rigidbody>() != null);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (BoxCollider trigger in all)
				if (trigger.isTrigger)
					foreach (BoxCollider body in bodies)
						if (body != trigger && Overlap(trigger, body))
						{
							now.Add((trigger, body));
							// Only the trigger's object hears OnTriggerEnter, and no OnTriggerStay
							// or OnTriggerExit is sent, whereas Unity also tells the other
							// collider's object.
							if (!touching.Contains((trigger, body))) Send(trigger.gameObject, "OnTriggerEnter", body);
						}
			touching = now;
		}

		static void MouseMessages()
		{
			GUITexture top = null;
			foreach (GameObject go in Objects())
			{
				GUITexture g = go.GetComponent<GUITexture>();
				if (g != null && g.HitTest(Input.mousePosition) && (top == null || g.transform.position.z >= top.transform.position.z)) top = g;
			}
			if (top != hovered)
			{
				if (hovered != null && !hovered.gameObject.destroyed) Send(hovered.gameObject, "OnMouseExit", null);
				if (top != null) Send(top.gameObject, "OnMouseEnter", null);
				hovered = top;
			}
			if (Input.mouseDown && !Input.mouseWasDown && top != null) { pressed = top.gameObject; Send(pressed, "OnMouseDown", null); }
			if (!Input.mouseDown && Input.mouseWasDown && pressed != null)
			{
				GameObject up = pressed;
				pressed = null;
				if (!up.destroyed) Send(up, "OnMouseUp", null);
			}
		}

		/// <summary>
		/// Each frame lasts a fixed 0.02 seconds scaled by timeScale and runs FixedUpdate once, or
		/// not at all while paused. Unity instead measures real frame time and may run FixedUpdate
		/// zero or several times in a frame.
		/// </summary>
		static void Frame()
		{
			frameCount++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in AwakeAll())
				if (!mb.started && mb.enabled) { mb.started = true; Invoke(mb, "Start", null); }
			if (Time.timeScale > 0)
			{
				Call("FixedUpdate");
				Triggers();
			}
			MouseMessages();
			Call("Update");
			foreach (Routine r in new List<Routine>(routines))
			{
				if (r.owner.gameObject.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frameCount >= r.frame && Time.time >= r.until && !Step(r)) routines.Remove(r);
			}
			Call("LateUpdate");
			GUI.calls = new List<string>();
			// OnGUI runs once per frame here, while Unity calls it at least twice per frame, for
			// layout and repaint, plus once for each input event.
			Call("OnGUI");
			Input.mouseWasDown = Input.mouseDown;
			Input.keysBefore.Clear();
			Input.keysBefore.UnionWith(Input.keys);
			if (pendingLevel != null && pendingFrames-- <= 0) Load();
		}

		internal static void RequestLevel(string name, int frames)
		{
			if (!levels.ContainsKey(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			pendingLevel = name;
			pendingFrames = frames;
		}

		static void Load()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in Objects())
				if (!go.transform.root.gameObject.kept) { go.destroyed = true; objects.Remove(go); }
			touching.Clear();
			Application.loadedLevelName = name;
			building = true;
			levels[name]();
			building = false;
			Console.WriteLine("level: " + name);
			AwakeAll();
		}

		// ---- host calls: for the start and the tests only ----

		/// <summary>An empty engine: no objects, no levels, time 0, input idle, a desktop player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			levels.Clear();
			routines = new List<Routine>();
			touching.Clear();
			pendingLevel = null;
			hovered = null;
			pressed = null;
			Time.time = 0;
			Time.timeScale = 1;
			Input.mouseDown = Input.mouseWasDown = false;
			Input.keys.Clear();
			Input.keysBefore.Clear();
			Input.touches = new Touch[0];
			Application.platform = RuntimePlatform.LinuxPlayer;
			GUI.calls = new List<string>();
		}

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }

		public static void LoadFirstLevel(string name) { pendingLevel = name; Load(); }

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		public static void SetMouse(float x, float y, bool down)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = down;
		}

		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		public static void SetKey(KeyCode key, bool down)
		{
			if (down) Input.keys.Add(key);
			else Input.keys.Remove(key);
		}

		/// <summary>The level, the time, the last frame's GUI calls and each active object worth a line.</summary>
		public static string Describe()
		{
			StringBuilder s = new StringBuilder();
			s.AppendLine(string.Format(CultureInfo.InvariantCulture, "level {0}  time {1:0.00}  timeScale {2}", Application.loadedLevelName, Time.time, Time.timeScale));
			foreach (string call in GUI.calls) s.AppendLine("  gui " + call);
			foreach (GameObject go in Objects())
			{
				if (!go.activeInHierarchy) continue;
				StringBuilder line = new StringBuilder("  " + go.name + " " + go.transform.position);
				foreach (Component c in go.components)
				{
					if (c is GUITexture t)
						line.Append(" | texture " + (t.texture == null ? "none" : t.texture.name) + (t.enabled ? "" : " (hidden)") + " " + GUI.Span(t.GetScreenRect()));
					else if (c is GUIText g) line.Append(" | text \"" + g.text + "\"");
					else if (c is AudioSource a) line.Append(" | audio " + (a.clip == null ? "none" : a.clip.name) + (a.isPlaying ? " playing" : "") + " volume " + a.volume);
					else if (c is Animation an)
					{
						foreach (KeyValuePair<string, AnimationState> st in an.states)
							if (st.Value.weight > 0) line.Append(" | clip " + st.Key);
					}
					else if (c is Renderer rd)
					{
						foreach (KeyValuePair<string, Vector2> o in rd.material.offsets)
							line.Append(" | " + o.Key + " offset " + o.Value + " scale " + rd.material.scales[o.Key]);
					}
				}
				if (go.transform.parent == null || line.ToString().Contains("|")) s.AppendLine(line.ToString());
			}
			return s.ToString();
		}

		public static string Prefs()
		{
			StringBuilder s = new StringBuilder();
			foreach (KeyValuePair<string, int> kv in PlayerPrefs.All()) s.AppendLine(kv.Key + "=" + kv.Value);
			return s.ToString();
		}
	}
}
