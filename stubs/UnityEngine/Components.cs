// Stand-in for the Unity engine, which no registry serves: cameras, colliders, legacy animation,
// sound, particles, saved settings and the device, with only the members this project's scripts
// call. Sounds, particles, vibration and opened links print one line each, so a run can be read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Orthographic, looking along +z: Screen.height pixels span twice orthographicSize.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				return EngineHost.All ().Where (g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
			}
		}

		float PixelsPerUnit { get { return Screen.height / 2f / orthographicSize; } }

		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Ray { origin = new Vector3 (c.x + (position.x - Screen.width / 2f) / PixelsPerUnit, c.y + (position.y - Screen.height / 2f) / PixelsPerUnit, c.z) };
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3 ((position.x - c.x) * PixelsPerUnit + Screen.width / 2f, (position.y - c.y) * PixelsPerUnit + Screen.height / 2f, position.z - c.z);
		}
	}

	/// <summary>
	/// Every ray here is cast along +z from its origin.
	/// </summary>
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active box under the ray, within maxDistance.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (BoxCollider box in EngineHost.All ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<BoxCollider> ())) {
				Vector3 c = box.transform.position + box.center;
				float distance = c.z - ray.origin.z;
				if (Math.Abs (ray.origin.x - c.x) <= box.size.x / 2 && Math.Abs (ray.origin.y - c.y) <= box.size.y / 2 && distance >= 0 && distance <= nearest) {
					hitInfo.collider = box;
					nearest = distance;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	/// <summary>
	/// Unity works out a clip's length from its curves; this stand-in's clips have no curves, so
	/// the length is set.
	/// </summary>
	public class AnimationClip : Object
	{
		public float length;
		internal List<AnimationEvent> events = new List<AnimationEvent> ();

		public void AddEvent (AnimationEvent evt)
		{
			events.Add (evt);
		}
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1;
		public bool enabled;
		internal bool fresh;

		public float length { get { return clip.length; } }
	}

	/// <summary>
	/// Legacy animation: Play stops the other clips; playback moves time by speed each frame,
	/// calls the clip's events it crosses, and stops at either end with time back at 0.
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState> ();

		public AnimationState this [string name] {
			get { return states.Find (s => s.name == name); }
		}

		public void AddClip (AnimationClip clip, string newName)
		{
			states.Add (new AnimationState { name = newName, clip = clip });
		}

		public bool Play (string animation)
		{
			AnimationState state = this [animation];
			if (state == null)
				return false;
			foreach (AnimationState s in states)
				s.enabled = false;
			state.enabled = state.fresh = true;
			return true;
		}

		public IEnumerator GetEnumerator ()
		{
			return states.GetEnumerator ();
		}

		internal void Advance (float dt)
		{
			foreach (AnimationState s in states.Where (s => s.enabled).ToList ()) {
				float from = s.time, to = Math.Clamp (from + dt * s.speed, 0, s.length);
				bool forwards = s.speed >= 0;
				foreach (AnimationEvent e in s.clip.events.Where (e => (forwards ? e.time > from && e.time <= to : e.time < from && e.time >= to) || s.fresh && e.time == from))
					foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour> ().ToList ())
						EngineHost.Call (b, e.functionName);
				s.time = to;
				s.fresh = false;
				if (forwards ? to >= s.length : to <= 0)
					s.enabled = false;
				if (!s.enabled)
					s.time = 0;
			}
		}

		internal override Component Clone ()
		{
			Animation copy = (Animation)base.Clone ();
			copy.states = states.Select (s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed }).ToList ();
			return copy;
		}
	}

	/// <summary>
	/// Keeps its integer parameters and the state it was last told to play; there is no state
	/// machine.
	/// </summary>
	public class Animator : Behaviour
	{
		public Dictionary<string, int> integers { get; } = new Dictionary<string, int> ();

		public string playing { get; private set; }

		public void SetInteger (string name, int value)
		{
			integers [name] = value;
		}

		public int GetInteger (string name)
		{
			return integers.TryGetValue (name, out int value) ? value : 0;
		}

		public void Play (string stateName, int layer, float normalizedTime)
		{
			playing = stateName;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
			Console.WriteLine ("sound " + gameObject.name);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Console.WriteLine ("sound " + gameObject.name);
		}
	}

	public class ParticleSystem : Component
	{
		public float playbackSpeed = 1;

		public void Play ()
		{
			Console.WriteLine ("particles " + gameObject.name + " at speed " + playbackSpeed.ToString (System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool enabled = true;
	}

	/// <summary>
	/// Held in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> store = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return store.TryGetValue (key, out object value) && value is int i ? i : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0)
		{
			return store.TryGetValue (key, out object value) && value is float f ? f : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			store [key] = value;
		}

		public static bool HasKey (string key)
		{
			return store.ContainsKey (key);
		}
	}

	public enum ScreenOrientation
	{
		AutoRotation
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation;
		public static bool autorotateToLandscapeRight;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			Console.WriteLine ("vibrate");
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// The scripts alias it and call none of its members.
	/// </summary>
	public static class Random
	{
	}
}
