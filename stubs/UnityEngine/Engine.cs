// Stand-in for the Unity engine, which no registry serves: the scene, its objects and the player
// loop, with only the members this project's scripts call. EngineHost is not Unity's: it is what a
// host uses to run frames, feed touches and reach the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static List<GameObject> roots = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static List<(double time, Object target)> destroys = new List<(double, Object)> ();
		internal static double now;
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double time;
		}

		public static Dictionary<string, object> Prefs { get { return PlayerPrefs.store; } }

		/// <summary>
		/// Every object of the scene, parents before their children, inactive ones included.
		/// </summary>
		public static IEnumerable<GameObject> All ()
		{
			return roots.ToList ().SelectMany (Below);
		}

		static IEnumerable<GameObject> Below (GameObject g)
		{
			return new[] { g }.Concat (g.transform.children.ToList ().SelectMany (c => Below (c.gameObject)));
		}

		public static string PathOf (GameObject g)
		{
			return g.transform.parent == null ? g.name : PathOf (g.transform.parent.gameObject) + "/" + g.name;
		}

		/// <summary>
		/// A path with '/' is read from a root; a plain name matches at any depth.
		/// </summary>
		public static GameObject Find (string path, bool activeOnly = false)
		{
			return All ().FirstOrDefault (g => (path.Contains ('/') ? PathOf (g) : g.name) == path && (!activeOnly || g.activeInHierarchy));
		}

		/// <summary>
		/// Destroys every object and coroutine; PlayerPrefs stay, as between two launches.
		/// </summary>
		public static void Clear ()
		{
			foreach (GameObject g in All ())
				g.gone = true;
			roots.Clear ();
			routines.Clear ();
			destroys.Clear ();
		}

		/// <summary>
		/// One frame of dt seconds with the given touches: Start where it is due, FixedUpdate,
		/// Update, coroutines, animations, then delayed destroys.
		/// </summary>
		public static void Frame (float dt, params Touch[] touches)
		{
			// Inside FixedUpdate, this stub gives the frame's dt as Time.deltaTime, unlike Unity,
			// which gives the fixed time step there.
			Time.deltaTime = dt;
			now += dt;
			frame++;
			Input.touches = touches;
			foreach (MonoBehaviour b in Running ())
				if (!b.started && b.enabled && !b.Gone) {
					b.started = true;
					Call (b, "Start");
				}
			// FixedUpdate runs exactly once each frame here, after every due Start, unlike Unity,
			// which runs it zero or more times by its fixed time step.
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in Running ())
					if (b.enabled && !b.Gone && b.gameObject.activeInHierarchy)
						Call (b, message);
			foreach (Routine r in routines.ToList ()) {
				if (r.owner.Gone || !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (frame >= r.frame && now + 1e-6 >= r.time) {
					routines.Remove (r);
					Step (r);
				}
			}
			foreach (Animation a in All ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Animation> ()).ToList ())
				a.Advance (dt);
			foreach (var d in destroys.Where (d => d.time <= now + 1e-6).ToList ()) {
				destroys.Remove (d);
				Object.Destroy (d.target);
			}
		}

		static List<MonoBehaviour> Running ()
		{
			return All ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		internal static void DestroyLater (Object target, float t)
		{
			destroys.Add ((now + t, target));
		}

		internal static void Start (MonoBehaviour owner, IEnumerator body)
		{
			Step (new Routine { owner = owner, body = body });
		}

		static void Step (Routine r)
		{
			try {
				if (!r.body.MoveNext ())
					return;
			} catch (Exception e) {
				Console.WriteLine (e);
				return;
			}
			r.frame = frame + 1;
			r.time = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
			routines.Add (r);
		}

		/// <summary>
		/// Calls a method without parameters by name, whatever its access, as Unity calls its
		/// messages; an exception is printed and the frame goes on, as in Unity.
		/// </summary>
		internal static void Call (MonoBehaviour b, string name)
		{
			for (System.Type t = b.GetType (); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				if (m == null)
					continue;
				try {
					m.Invoke (b, null);
				} catch (TargetInvocationException e) {
					Console.WriteLine (e.InnerException);
				}
				return;
			}
		}
	}

	public class Object
	{
		public string name;
		internal bool gone;

		internal virtual bool Gone { get { return gone; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.Gone, bNull = b is null || b.Gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public override bool Equals (object o)
		{
			return o is Object other && this == other;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Component
		{
			// The copy keeps the original's name, unlike Unity, which appends "(Clone)" to it.
			GameObject copy = original.gameObject.Copy ();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
				copy.Wake ();
			return (T)copy.GetComponent (original.GetType ());
		}

		public static void Destroy (Object obj, float t = 0)
		{
			if (t > 0)
				EngineHost.DestroyLater (obj, t);
			else if (obj is GameObject g && !g.gone) {
				foreach (GameObject below in EngineHost.All ().Where (x => x.transform.Above (g.transform)))
					below.gone = true;
				g.transform.parent = null;
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			EngineHost.roots.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Activation calls Awake but never OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
			if (activeInHierarchy)
				Wake ();
		}

		/// <summary>
		/// Awake, once, for every script of this object and of its active children.
		/// </summary>
		internal void Wake ()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				if (!b.awake) {
					b.awake = true;
					EngineHost.Call (b, "Awake");
				}
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.activeSelf)
					child.gameObject.Wake ();
		}

		public T AddComponent<T> () where T : Component
		{
			T c = Activator.CreateInstance<T> ();
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy)
				Wake ();
			return c;
		}

		public T GetComponent<T> ()
		{
			return (T)(object)GetComponent (typeof (T));
		}

		public Component GetComponent (System.Type type)
		{
			return components.FirstOrDefault (c => type.IsInstanceOfType (c));
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		internal GameObject Copy ()
		{
			GameObject copy = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			foreach (Component c in components.Where (c => !(c is Transform))) {
				Component k = c.Clone ();
				k.gameObject = copy;
				copy.components.Add (k);
			}
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Transform child in transform.children)
				child.gameObject.Copy ().transform.parent = copy.transform;
			return copy;
		}

		public static GameObject Find (string name)
		{
			return EngineHost.Find (name, true);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return EngineHost.All ().FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool Gone { get { return gone || gameObject.gone; } }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Clone ()
		{
			// The copy is shallow: fields that refer to objects of the original still refer to
			// them, unlike Unity's Instantiate, which repoints references within the copied
			// hierarchy.
			return (Component)MemberwiseClone ();
		}
	}

	/// <summary>
	/// Positions add up along the hierarchy; rotation and scale are the object's own and are not
	/// carried to its children.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = new Quaternion (0, 0, 0, 1);
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Setting it keeps the local position, as SetParent (parent, false) does in Unity.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				else
					EngineHost.roots.Remove (gameObject);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				else if (!gameObject.gone)
					EngineHost.roots.Add (gameObject);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}

		internal bool Above (Transform t)
		{
			return this == t || parent != null && parent.Above (t);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			EngineHost.Start (this, routine);
		}

		internal override Component Clone ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone ();
			copy.awake = copy.started = false;
			return copy;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		public static Touch[] touches { get; internal set; } = new Touch[0];
	}
}
