// Drives the example's scene from commands typed one a line, as a player's touches and the
// scene's UI and clip events would; the scripts and the engine's stand-in print what happens.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Takes the gun kind from the first argument, "rifle" by default, and rejects any other word
	/// with exit code 1; after building the scene it hands each line of standard input to
	/// Commands.Run until input ends.
	/// </summary>
	public static int Main (string[] args)
	{
		string kind = args.Length > 0 ? args [0] : "rifle";
		if (!new[] { "rifle", "shotgun", "revolver" }.Contains (kind)) {
			Console.WriteLine ("usage: dotnet run --project example -- rifle|shotgun|revolver");
			return 1;
		}
		Scenes.Start (kind);
		for (string line; (line = Console.ReadLine ()) != null;)
			Commands.Run (line);
		return 0;
	}
}

public static class Commands
{
	/// <summary>
	/// Seconds per simulated frame; holds and waits are counted in these, so one second is 50
	/// frames.
	/// </summary>
	public const float Step = 0.02f;

	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// The longest run of words after the command that names an object is its path.
		GameObject target = null;
		string[] args = new string[0];
		// Tries the longest path first: for "hold gun/trigger 0.5" it looks up "gun/trigger 0.5",
		// fails, then finds "gun/trigger" and leaves ["0.5"] as args, which lets paths contain
		// spaces such as "Canvas/status/fire button".
		for (int n = words.Length - 1; n > 0 && target == null; n--) {
			target = EngineHost.Find (string.Join (" ", words, 1, n));
			args = words.Skip (n + 1).ToArray ();
		}
		string arg = string.Join (" ", args);
		try {
			switch (words [0]) {
			case "tap" when target != null && args.Length == 0:
				Press (target, 0, 0);
				break;
			case "hold" when target != null && args.Length == 1:
				Press (target, Number (arg), 0);
				break;
			case "drag" when target != null && args.Length == 1:
				Press (target, 0, Number (arg));
				break;
			// The button's onClick runs only if it is interactable and active; otherwise the text
			// after "click " is echoed. A frame runs either way.
			case "click" when target != null && target.GetComponent<Button> () != null:
				if (target.GetComponent<Button> ().interactable && target.activeInHierarchy)
					target.GetComponent<Button> ().onClick.Invoke ();
				else
					Console.WriteLine (line.Substring (6) + " is not interactable");
				EngineHost.Frame (Step);
				break;
			case "toggle" when target != null && target.GetComponent<Toggle> () != null && (arg == "on" || arg == "off"):
				target.GetComponent<Toggle> ().isOn = arg == "on";
				EngineHost.Frame (Step);
				break;
			case "slide" when target != null && target.GetComponent<Slider> () != null && args.Length == 1:
				target.GetComponent<Slider> ().value = Number (arg);
				EngineHost.Frame (Step);
				break;
			case "send" when target != null && args.Length > 0:
				Send (target, args [0], string.Join (" ", args.Skip (1)), line);
				break;
			case "wait" when words.Length == 2:
				float seconds = Number (words [1]);
				// The 1e-4 slack absorbs float drift: "wait 0.1" runs five frames, not a sixth
				// when five steps of 0.02 sum to just under 0.1.
				for (float t = 0; t < seconds - 1e-4f; t += Step)
					EngineHost.Frame (Step);
				break;
			case "show" when target != null && args.Length == 0:
				Show (target);
				break;
			case "prefs" when words.Length == 1:
				foreach (var p in EngineHost.Prefs.OrderBy (p => p.Key))
					Console.WriteLine (p.Key + " = " + Convert.ToString (p.Value, CultureInfo.InvariantCulture));
				break;
			case "restart" when words.Length == 1:
				Scenes.Start (Scenes.Kind);
				break;
			default:
				Console.WriteLine ("can't read: " + line);
				break;
			}
		} catch (FormatException) {
			Console.WriteLine ("can't read: " + line);
		}
	}

	static float Number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A touch that begins on the object's collider, through the camera that sees it, is held for
	/// seconds, moves dx world units along x over five frames, and ends.
	/// </summary>
	static void Press (GameObject g, float seconds, float dx)
	{
		BoxCollider box = g.GetComponent<BoxCollider> ();
		Vector3 at = g.transform.position + (box != null ? box.center : new Vector3 ());
		// The first enabled camera on an active object that shows the point: the trigger at (0,
		// -1) lands at (400, 192) through the main camera, 48 pixels per unit, while the shell
		// port at (0, 98) is only on the "camera options" screen.
		Camera cam = EngineHost.All ().Where (c => c.activeInHierarchy).Select (c => c.GetComponent<Camera> ())
			.FirstOrDefault (c => c != null && c.enabled && OnScreen (c.WorldToScreenPoint (at)));
		if (cam == null) {
			Console.WriteLine (EngineHost.PathOf (g) + " is not on screen");
			return;
		}
		Feed (cam, at, TouchPhase.Began);
		// "hold ... 0.5" gives 25 stationary frames, with the same slack as "wait".
		for (float t = 0; t < seconds - 1e-4f; t += Step)
			Feed (cam, at, TouchPhase.Stationary);
		// A drag of -2 moves -0.4 units a frame for five frames, and Ended lands on the full
		// offset; with dx 0 no Moved frames are sent.
		for (int i = 1; i <= 5 && dx != 0; i++)
			Feed (cam, at + new Vector3 (dx * i / 5, 0, 0), TouchPhase.Moved);
		Feed (cam, at + new Vector3 (dx, 0, 0), TouchPhase.Ended);
	}

	static bool OnScreen (Vector3 p)
	{
		return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}

	static void Feed (Camera cam, Vector3 at, TouchPhase phase)
	{
		Vector3 p = cam.WorldToScreenPoint (at);
		EngineHost.Frame (Step, new Touch { position = new Vector2 (p.x, p.y), phase = phase });
	}

	/// <summary>
	/// Calls a public method of a script on the object, with a number or an object's path for its
	/// one parameter, then runs a frame.
	/// </summary>
	static void Send (GameObject g, string method, string arg, string line)
	{
		// Takes the first script with a public instance method of that name taking no parameters
		// when there is no argument, one otherwise; a GameObject parameter is found by path and
		// anything else is converted from text, so "0.5" reaches a float parameter as 0.5f.
		foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour> ()) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance);
			if (m != null && m.GetParameters ().Length == (arg == "" ? 0 : 1)) {
				m.Invoke (b, m.GetParameters ().Select (p => p.ParameterType == typeof (GameObject) ? EngineHost.Find (arg) : Convert.ChangeType (arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
				EngineHost.Frame (Step);
				return;
			}
		}
		Console.WriteLine ("can't read: " + line);
	}

	static void Show (GameObject g)
	{
		Quaternion q = g.transform.localRotation;
		string s = EngineHost.PathOf (g) + ": active " + g.activeInHierarchy + ", at " + g.transform.localPosition
			+ ", z " + Math.Round ((Math.Atan2 (q.z, q.w) * 360 / Math.PI + 360) % 360);
		Text text = g.GetComponent<Text> ();
		Sprite sprite = g.GetComponent<Image> () != null ? g.GetComponent<Image> ().sprite : g.GetComponent<SpriteRenderer> () != null ? g.GetComponent<SpriteRenderer> ().sprite : null;
		Button button = g.GetComponent<Button> ();
		AnimationState playing = g.GetComponent<Animation> () != null ? g.GetComponent<Animation> ().Cast<AnimationState> ().FirstOrDefault (a => a.enabled) : null;
		Animator animator = g.GetComponent<Animator> ();
		if (text != null)
			s += ", text \"" + text.text + "\"";
		if (sprite != null)
			s += ", sprite " + sprite.name;
		if (button != null)
			s += ", interactable " + button.interactable;
		if (playing != null)
			s += ", playing " + playing.name;
		if (animator != null && animator.playing != null)
			s += ", playing " + animator.playing;
		if (animator != null)
			foreach (var i in animator.integers)
				s += ", " + i.Key + " " + i.Value;
		Console.WriteLine (s);
	}
}
