using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is one per process.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Launches the example's scenes and plays them through its commands.
/// </summary>
static class Play
{
	/// <summary>
	/// A first launch, with nothing saved; returns what the commands printed.
	/// </summary>
	public static string Launch (string kind, params string[] lines)
	{
		EngineHost.Prefs.Clear ();
		Scenes.Start (kind);
		return Then (lines);
	}

	public static string Then (params string[] lines)
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		foreach (string line in lines)
			Commands.Run (line);
		return output.ToString ();
	}

	public static T Get<T> (string path)
	{
		return EngineHost.Find (path).GetComponent<T> ();
	}

	public static int Lines (string output, string line)
	{
		return output.Split ('\n').Count (l => l.Trim () == line);
	}

	public static Touch At (string path, TouchPhase phase, int finger)
	{
		Vector3 p = Camera.main.WorldToScreenPoint (EngineHost.Find (path).transform.position);
		return new Touch { position = new Vector2 (p.x, p.y), phase = phase, fingerId = finger };
	}
}
