// Stand-in for the Unity engine's UI, events and the standard assets' blur, which no registry
// serves, with only the members this project's scripts call. UI elements have no screen layout
// here: a host clicks a Button or sets a Toggle or Slider as the user would.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			calls.Add (call);
		}

		public void Invoke ()
		{
			foreach (UnityAction call in calls.ToArray ())
				call ();
		}
	}

	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> calls = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call)
		{
			calls.Add (call);
		}

		public void Invoke (T0 arg0)
		{
			foreach (UnityAction<T0> call in calls.ToArray ())
				call (arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current;

		public EventSystem ()
		{
			current = this;
		}

		/// <summary>
		/// No UI element has a place on screen here, so no pointer is ever over one.
		/// </summary>
		public bool IsPointerOverGameObject (int pointerId)
		{
			return false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
	}

	/// <summary>
	/// Setting isOn to a new value calls onValueChanged, as a tap on the toggle does.
	/// </summary>
	public class Toggle : Behaviour
	{
		bool on;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool> ();

		public bool isOn {
			get { return on; }
			set {
				if (on != value)
					onValueChanged.Invoke (on = value);
			}
		}
	}

	public class Slider : Behaviour
	{
		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float> ();

		public float value {
			get { return current; }
			set {
				if (current != value)
					onValueChanged.Invoke (current = value);
			}
		}
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}

	public class ScrollRect : Behaviour
	{
		public Vector2 velocity;
	}
}

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : UnityEngine.MonoBehaviour
	{
	}
}
