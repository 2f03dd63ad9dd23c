// Stand-in for the Unity player (UnityEngine): Input, Screen, Time, Application, QualitySettings, Debug, and
// Host, the frame loop that shared/HOST.md describes. The example's console and the tests drive Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Input
	{
		public static bool anyKey => Host.held.Count > 0;
		/// <summary>
		/// An unknown key name gives false in this stub, unlike Unity, which throws for a name it
		/// does not know.
		/// </summary>
		public static bool GetKey(string name) => Host.held.Contains(name);
		public static bool GetKeyDown(string name) => Host.down.Contains(name);
		/// <summary>
		/// Down and Up are both true on the same frame as a click in this stub, whereas Unity
		/// reports them on separate frames.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => Host.button == button;
		public static bool GetMouseButtonUp(int button) => Host.button == button;
		public static Vector3 mousePosition => new Vector3(Host.mouse.x, Screen.height - Host.mouse.y, 0);

		/// <summary>
		/// Horizontal and Vertical jump straight to -1, 0 or 1 here, without Unity's smoothing. An
		/// axis that is not listed gives 0, unlike Unity, which throws.
		/// </summary>
		public static float GetAxis(string axis) => axis switch
		{
			"Horizontal" => Key("d") - Key("a"),
			"Vertical" => Key("w") - Key("s"),
			"Mouse X" => Host.turn.x,
			"Mouse Y" => Host.turn.y,
			_ => 0
		};

		static float Key(string name) => GetKey(name) ? 1 : 0;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static bool lockCursor, showCursor = true, fullScreen;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			if (width == 0 || height == 0) return;
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time => (float)now;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Print("[log] " + message);
	}

	public static class Application
	{
		public static string dataPath => Host.DataPath ?? Path.Combine(AppContext.BaseDirectory, "Data");
		public static void LoadLevel(string name) => Host.pending = name;
		public static bool isLoadingLevel { get; internal set; }
		public static float GetStreamProgressForLevel(string name) => Host.Levels.ContainsKey(name) ? 1 : 0;

		public static void Quit()
		{
			Host.Print("[quit]");
			Host.Quit = true;
		}
	}

	public static class Host
	{
		public static TextWriter Out = Console.Out;
		public static Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		public static string DataPath;
		public static bool Quit;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static bool building;
		internal static string pending;
		internal static List<string> gui = new List<string>();
		static List<string> shown = new List<string>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		// This frame's input.
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		internal static int button = -1;
		internal static Vector2 mouse = new Vector2(640, 360), turn;
		static bool clickFree;

		public static IReadOnlyList<string> Screen => shown;

		public static void Print(string line) => Out.WriteLine(line);

		// Back to a fresh engine: no scene, time at 0, the screen at 1280x720.
		public static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			touching.Clear();
			shown.Clear();
			pending = null;
			Quit = false;
			Time.now = 0;
			Time.timeScale = 1;
			UnityEngine.Screen.width = 1280;
			UnityEngine.Screen.height = 720;
			UnityEngine.Screen.lockCursor = UnityEngine.Screen.fullScreen = false;
			QualitySettings.currentLevel = QualityLevel.Good;
			mouse = new Vector2(640, 360);
			Camera.stamp = 0;
			frame = 0;
		}

		// A prefab: kept out of the scene until it is instantiated.
		public static GameObject Prefab(GameObject g)
		{
			foreach (GameObject o in g.Tree()) scene.Remove(o);
			return g;
		}

		public static void Press(string key) { held.Add(key); down.Add(key); }
		public static void Hold(string key) => held.Add(key);
		public static void MoveMouse(float x, float y) => mouse = new Vector2(x, y);
		public static void Click(int mouseButton) { button = mouseButton; clickFree = mouseButton == 0; }
		public static void Turn(float dx, float dy) => turn = new Vector2(dx, dy);

		internal static Vector2? TakeClick(Rect screenRect)
		{
			if (!clickFree || !screenRect.Contains(mouse)) return null;
			clickFree = false;
			return mouse;
		}

		internal static List<GameObject> Live() => scene.Where(g => !g.destroyed).ToList();
		internal static IEnumerable<Collider> Colliders() => Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList();

		static List<MonoBehaviour> Running() => Live().Where(g => g.activeSelf).SelectMany(g => g.Behaviours()).Where(mb => mb.enabled && mb.awake).ToList();

		static bool Runs(MonoBehaviour mb) => mb.enabled && !mb.destroyed && !mb.gameObject.destroyed && mb.gameObject.activeSelf;

		internal static void Send(MonoBehaviour mb, string message, params object[] args)
		{
			Type t = mb.GetType();
			if (!methods.TryGetValue((t, message), out MethodInfo m))
				methods[(t, message)] = m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
			if (m == null) return;
			try
			{
				m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Print($"[error] {t.Name}.{message}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (Step(c)) coroutines.Add(c);
			return c;
		}

		static bool Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Print($"[error] {c.owner.GetType().Name} coroutine: {e.GetType().Name}: {e.Message}");
				return false;
			}
			// Only WaitForSeconds delays a coroutine. Any other yielded value, including another
			// Coroutine, resumes it on the next frame, unlike Unity.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.now + w.seconds : Time.now;
			c.frame = frame;
			return true;
		}

		// Destroys the level (all but what was kept on load), then runs the level's builder and wakes it.
		public static void Load(string name)
		{
			pending = null;
			List<GameObject> doomed;
			Application.isLoadingLevel = true;
			while ((doomed = Live().Where(g => !g.persistent && !g.transform.parent).ToList()).Count > 0)
				foreach (GameObject g in doomed) Object.Destroy(g);
			int before = scene.Count;
			building = true;
			try
			{
				Levels[name]();
			}
			finally
			{
				building = false;
				Application.isLoadingLevel = false;
			}
			Print("[level] " + name);
			foreach (GameObject g in scene.Skip(before).ToList()) g.Wake();
		}

		public static void Frame()
		{
			frame++;
			// deltaTime is a fixed 1/30 s scaled by timeScale, not the measured frame time that
			// Unity uses.
			Time.deltaTime = Time.timeScale / 30f;
			Time.now += Time.deltaTime;

			List<MonoBehaviour> running = Running();
			foreach (MonoBehaviour mb in running)
				if (!mb.started && Runs(mb))
				{
					mb.started = true;
					Send(mb, "Start");
				}
			foreach (MonoBehaviour mb in running)
				if (Runs(mb)) Send(mb, "Update");

			foreach (Coroutine c in coroutines.ToList())
				if (!c.owner || !c.owner.gameObject) coroutines.Remove(c);
				else if (c.frame < frame && Time.now >= c.resumeAt - 1e-6 && !Step(c)) coroutines.Remove(c);

			foreach (GameObject g in Live().Where(g => g.activeSelf))
				foreach (Component c in g.components.ToList())
					if (c is Animation a && a.enabled)
						foreach (AnimationState s in a.states.Where(s => s.playing)) s.Advance(Time.deltaTime);

			// Trigger messages and OnMouseDown come after Update here, whereas Unity sends them
			// before Update.
			Triggers();

			if (button == 0 && Camera.Showing is Camera cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, float.MaxValue))
				foreach (MonoBehaviour mb in hit.collider.gameObject.Behaviours()) Send(mb, "OnMouseDown");

			gui.Clear();
			foreach (MonoBehaviour mb in Running().Select((mb, i) => (mb, i)).OrderBy(p => p.mb.guiDepth).ThenBy(p => p.i).Select(p => p.mb))
			{
				if (!Runs(mb)) continue;
				GUI.Fresh();
				GUI.depth = mb.guiDepth;
				// OnGUI runs once per script per frame here, while Unity calls it several times a
				// frame, once for each GUI event.
				Send(mb, "OnGUI");
				mb.guiDepth = GUI.depth;
				GUILayout.RunWindows();
			}
			shown = new List<string>(gui);

			held.Clear();
			down.Clear();
			button = -1;
			clickFree = false;
			turn = Vector2.zero;
			if (pending != null) Load(pending);
		}

		// Each frame, OnTriggerEnter, OnTriggerStay or OnTriggerExit goes to the scripts of both objects.
		static void Triggers()
		{
			List<Collider> cols = Colliders().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					// No Rigidbody is needed for a trigger to fire here, unlike Unity, where one
					// of the two colliders must have one.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius)
						now.Add((a, b));
				}
			foreach (var p in now) Touch(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2)) Touch(p, "OnTriggerExit");
			touching = now;
		}

		static void Touch((Collider a, Collider b) p, string message)
		{
			foreach (MonoBehaviour mb in p.a.gameObject.Behaviours()) if (p.b && mb) Send(mb, message, p.b);
			foreach (MonoBehaviour mb in p.b.gameObject.Behaviours()) if (p.a && mb) Send(mb, message, p.a);
		}
	}
}
