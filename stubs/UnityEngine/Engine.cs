// Stand-in for the Unity engine's player loop and services (namespace UnityEngine), not the engine itself.
// Engine runs one frame at a time for the start and the tests: Start, FixedUpdate, Update, then Invoke and
// coroutines on scaled time, then a scene load. Scenes and Resources prefabs come from a registry that code fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame = frames;
		}

		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static double time;
		internal static string pendingScene;
		static int frames, hold, asset;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<Object>> prefabs = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// Set by Application.Quit: the run is over.
		public static bool quit;
		/// Exceptions thrown by scripts; the engine logs them and goes on.
		public static readonly List<Exception> Errors = new List<Exception>();
		public static IEnumerable<GameObject> Live => live.ToList();

		public static void Scene(string name, Action build) => scenes[name] = build;

		public static void Prefab(string path, Func<Object> build)
		{
			prefabs[path] = build;
			loaded.Remove(path);
		}

		public static GameObject Find(string name) =>
			live.OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault(g => g.name == name || g.name == name + "(Clone)");

		public static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
		public static void Press(KeyCode key) => Input.pressed.Add(key);

		public static void Reset()
		{
			foreach (var g in live.Where(g => g.transform.parent == null).ToList())
				Destroy(g);
			live.Clear();
			invokes.Clear();
			Errors.Clear();
			time = frames = hold = asset = 0;
			Time.timeScale = 1;
			pendingScene = null;
			quit = false;
			Input.pressed.Clear();
			Input.mousePosition = Vector3.zero;
			PlayerPrefs.prefs = null;
		}

		public static void Frame(float seconds)
		{
			frames++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Input.down.Clear();
			Input.down.UnionWith(Input.pressed);
			Input.pressed.Clear();
			Starts();
			if (Time.timeScale > 0)
			{
				// Unity runs FixedUpdate on its own fixed timestep, which can be zero or several
				// times a frame; here it runs exactly once per frame, on that frame's scaled time.
				Each(b => b.started, b => Call(b, "FixedUpdate"));
				// Bodies only drift by their velocity, with no gravity, drag or collisions as
				// Unity's physics would apply.
				foreach (var body in live.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null).ToList())
					body.transform.position += body.velocity * Time.deltaTime;
			}
			Each(b => b.started, b => Call(b, "Update"));
			foreach (var t in invokes.Where(t => t.frame < frames && t.due <= time + 1e-5).ToList())
			{
				if (!invokes.Contains(t)) continue;
				if (t.routine != null) Step(t);
				else
				{
					invokes.Remove(t);
					Call(t.owner, t.method);
				}
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				foreach (var g in live.Where(g => g.transform.parent == null && !g.keep).ToList())
					Destroy(g);
				Application.loadedLevelName = name;
				Debug.Log("== scene " + name);
				Spawn<Object>(() => { scenes[name](); return null; });
			}
			// What this frame made starts now, before any input reaches it.
			Starts();
		}

		static void Starts() => Each(b => !b.started, b => { b.started = true; Call(b, "Start"); });

		static void Each(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
		{
			foreach (var b in live.SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToList())
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy && when(b))
					act(b);
		}

		/// Two objects touch as the engine's physics would bring them together.
		public static void Contact(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			// No Rigidbody is asked for here, while Unity sends these messages only when one of
			// the two objects has one.
			if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return;
			bool trigger = ca.isTrigger || cb.isTrigger;
			foreach (var s in a.parts.OfType<MonoBehaviour>().ToList())
				Call(s, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? cb : (object)new Collision { gameObject = b });
			foreach (var s in b.parts.OfType<MonoBehaviour>().ToList())
				Call(s, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? ca : (object)new Collision { gameObject = a });
		}

		internal static void Created(GameObject g)
		{
			if (asset == 0) live.Add(g);
		}

		internal static Object Load(string path)
		{
			if (!prefabs.TryGetValue(path, out var make)) return null;
			if (!loaded.TryGetValue(path, out var o))
			{
				asset++;
				try { o = make(); } finally { asset--; }
				o.source = make;
				loaded[path] = o;
			}
			return o;
		}

		internal static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// Unity clones any object, scene objects and components included; here only what
			// Resources.Load built can be cloned.
			if (original.source == null) throw new NotSupportedException("Only prefabs from Resources are instantiated here.");
			return Spawn(() =>
			{
				var g = (GameObject)original.source();
				g.name += "(Clone)";
				return g;
			});
		}

		/// Builds objects with their scripts asleep, then runs Awake and OnEnable on each.
		static T Spawn<T>(Func<T> build)
		{
			int first = live.Count;
			hold++;
			T made;
			try { made = build(); } finally { hold--; }
			var fresh = live.Skip(first).ToList();
			foreach (var g in fresh.Where(g => g.transform.parent == null))
				Debug.Log("+ " + g.name);
			foreach (var b in fresh.SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToList())
				Wake(b);
			return made;
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (hold + asset > 0 || b.destroyed || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.destroyed) Call(b, "OnEnable");
		}

		internal static void Flip(GameObject g, bool on)
		{
			foreach (var b in g.parts.OfType<MonoBehaviour>().ToList())
			{
				if (on) Wake(b);
				else if (b.awoken && b.enabled)
				{
					Call(b, "OnDisable");
					invokes.RemoveAll(t => t.owner == b && t.routine != null);
				}
			}
			foreach (Transform c in g.transform)
				if (c.gameObject.active) Flip(c.gameObject, on);
		}

		/// <summary>
		/// Unity destroys at the end of the frame; here the object goes at once, with OnDisable and
		/// OnDestroy run inside this call.
		/// </summary>
		internal static void Destroy(GameObject g)
		{
			if (g == null) return;
			if (g.activeInHierarchy) Flip(g, false);
			Remove(g);
			if (g.transform.parent == null) Debug.Log("- " + g.name);
			else g.transform.parent.children.Remove(g.transform);
		}

		static void Remove(GameObject g)
		{
			foreach (Transform c in g.transform)
				Remove(c.gameObject);
			foreach (var b in g.parts.OfType<MonoBehaviour>().ToList())
				if (b.awoken) Call(b, "OnDestroy");
			g.destroyed = true;
			g.parts.ForEach(c => c.destroyed = true);
			live.Remove(g);
			invokes.RemoveAll(t => ReferenceEquals(t.owner.gameObject, g));
		}

		internal static void Step(Timer t)
		{
			bool more = false;
			try { more = t.routine.MoveNext(); }
			catch (Exception e) { Fault(e); }
			if (!more) invokes.Remove(t);
			t.frame = frames;
			// Any yielded value other than WaitForSeconds waits one frame here, a nested routine
			// included, while Unity would wait for that routine to finish.
			t.due = time + ((t.routine.Current as WaitForSeconds)?.seconds ?? 0);
		}

		/// Calls a script's method by name, public or not; false when the script has none.
		internal static bool Call(MonoBehaviour b, string method, object argument = null)
		{
			var key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try { m.Invoke(m.IsStatic ? null : b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { argument }, null); }
			catch (Exception e) { Fault(e); }
			return true;
		}

		static void Fault(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// The frame's time times timeScale.
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; } = "";
		/// Loads at the end of the frame, as the engine does.
		public static void LoadLevel(string name) => Engine.pendingScene = name;
		/// <summary>
		/// Unity loads over several frames and returns an AsyncOperation; here it is the same as
		/// LoadLevel.
		/// </summary>
		public static void LoadLevelAsync(string name) => LoadLevel(name);
		/// <summary>
		/// Only logged; Unity would open the address in a browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quit = true;
			Debug.Log("Application.Quit");
		}
	}

	public static class Resources
	{
		/// Null for a path nobody registered.
		public static Object Load(string path) => Engine.Load(path);
	}

	/// Kept in a plain file in the working directory, read back at the next start.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		internal static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(FileName))
					foreach (var p in File.ReadAllLines(FileName).Select(l => l.Split('\t')))
						prefs[p[0]] = p[1] == "int" ? int.Parse(p[2]) : (object)p[2];
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static void DeleteAll() => Prefs.Clear();
		public static void Save() => File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		/// True for the one frame after the key is pressed.
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		/// The nearest enabled box that the ray enters within maxDistance; a box that holds the origin is skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			foreach (var g in Engine.live.Where(g => g.activeInHierarchy))
			{
				var c = g.GetComponent<Collider>();
				if (c == null || !c.enabled) continue;
				// Boxes stay lined up with the world axes, so rotation is ignored, unlike Unity;
				// any collider that is not a BoxCollider counts as a unit box.
				var half = Vector3.Scale(g.transform.lossyScale, (c as BoxCollider)?.size ?? Vector3.one) * 0.5f;
				Vector3 low = g.transform.position - half, high = g.transform.position + half;
				float near = 0, far = maxDistance;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= origin[i] >= low[i] && origin[i] <= high[i];
					float t1 = (low[i] - origin[i]) / direction[i], t2 = (high[i] - origin[i]) / direction[i];
					if (direction[i] == 0) t1 = t2 = origin[i] >= low[i] && origin[i] <= high[i] ? float.NaN : float.NegativeInfinity;
					if (!float.IsNaN(t1))
					{
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
				}
				if (inside || near > far || hit.collider != null && near >= hit.distance) continue;
				hit = new RaycastHit { distance = near, collider = c };
			}
			return hit.collider != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing, unlike Unity, which shows the ray in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
	}
}
