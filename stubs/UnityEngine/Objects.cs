// Stand-in for the Unity engine (namespace UnityEngine), not the engine itself: game objects, scripts and
// their lifecycle, driven frame by frame by Engine (Engine.cs). Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		internal Func<Object> source;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object b && this == b;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static Object Instantiate(Object original) => Engine.Instantiate(original);
		/// <summary>
		/// Unity destroys a component too, and waits until the end of the frame; here only a
		/// GameObject is destroyed, at once, and any other object is ignored.
		/// </summary>
		public static void Destroy(Object o) => Engine.Destroy(o as GameObject);
		/// <summary>
		/// Unity keeps only a root object and warns for a child; here a child marks its whole root
		/// to be kept.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).transform.root.gameObject.keep = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> parts = new List<Component>();
		internal bool active = true, keep;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.Created(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Flip(this, value);
		}

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			parts.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = Attach(new T());
			if (c is MonoBehaviour b) Engine.Wake(b);
			return c;
		}

		public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// An undefined tag just finds nothing here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		/// Calls the method, public or not, on every script of this object.
		public void SendMessage(string method, object argument = null)
		{
			bool received = false;
			foreach (var b in parts.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, method, argument);
			if (!received)
				Debug.Log("SendMessage " + method + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls neither OnEnable nor OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string method, float seconds) => Engine.invokes.Add(new Engine.Timer { owner = this, method = method, due = Engine.time + seconds });

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var t = new Engine.Timer { owner = this, routine = routine };
			Engine.invokes.Add(t);
			Engine.Step(t);
			return new Coroutine();
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition, localScale = Vector3.one, eulerAngles;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => up;
			set
			{
				var world = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// Parent rotation and scale are left out of world positions, unlike Unity; only the
			// parents' positions add up.
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}

		public Vector3 lossyScale => up == null ? localScale : Vector3.Scale(up.lossyScale, localScale);
		public Quaternion rotation => up == null ? Quaternion.Euler(eulerAngles) : up.rotation * Quaternion.Euler(eulerAngles);
		public Transform root => up == null ? this : up.root;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			var f = new Vector3(x, y, z);
			velocity = velocity + (mode == ForceMode.Impulse ? f * (1 / mass) : mode == ForceMode.VelocityChange ? f : f * (Time.deltaTime / (mode == ForceMode.Force ? mass : 1)));
		}
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => flags[name] = value;
		public bool GetBool(string name) => flags.TryGetValue(name, out var v) && v;
		public IEnumerable<string> On => flags.Where(f => f.Value).Select(f => f.Key);
		public static int StringToHash(string name) => name.Aggregate(17, (h, c) => h * 31 + c);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip, lastOneShot;
		public bool loop, isPlaying;
		public void Play() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
	}

	public class Texture2D : Object { }

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}
}
