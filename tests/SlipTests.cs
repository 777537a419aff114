/*
 * Three sequences, a second finger, a double launcher tap and the unlock timer, are each checked
 * against the result one correct run gives.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Slips seen to give wrong results, each failing before its mend.
/// </summary>
public class SlipTests
{
	[Fact]
	public void Second_finger_reaches_magazine_and_sliding_item ()
	{
		Launch ("rifle");
		// Finger 0 stays on the flashlight, so the magazine and bipod touches arrive as finger 1.
		EngineHost.Frame (Commands.Step, At ("gun/flashlight", TouchPhase.Stationary, 0), At ("gun/magazine", TouchPhase.Began, 1));
		EngineHost.Frame (Commands.Step, At ("gun/flashlight", TouchPhase.Stationary, 0), At ("gun/bipod", TouchPhase.Began, 1));
		Then ("wait 0.6");
		Assert.True (Prebacaj.magOut);
		Assert.Equal (-4, EngineHost.Find ("gun/bipod").transform.localPosition.y);
	}

	[Fact]
	public void One_grenade_explodes_once ()
	{
		string output = Launch ("rifle", "tap gun/grenade button", "wait 1", "tap gun/launcher", "tap gun/launcher", "wait 2");
		Assert.Equal (1, Lines (output, "sound explosion"));
	}

	[Fact]
	public void Unlock_time_counts_calendar_hours ()
	{
		EngineHost.Prefs.Clear ();
		// Because the stamp is yyyyMMddHH, 48 hours back differs by 200 as a plain number within
		// one month, yet it must not count as 120 hours elapsed, while 121 hours must. hours is
		// set before the first Frame, in which Start runs.
		EngineHost.Prefs ["vrmeme"] = int.Parse (DateTime.Now.AddHours (-48).ToString ("yyyyMMddHH"));
		Scenes.Build ("rifle");
		Get<MainActivity> ("Main Camera").hours = 120;
		EngineHost.Frame (Commands.Step);
		Assert.False (PlayerPrefs.HasKey ("showed"));
		EngineHost.Prefs ["vrmeme"] = int.Parse (DateTime.Now.AddHours (-121).ToString ("yyyyMMddHH"));
		Scenes.Build ("rifle");
		Get<MainActivity> ("Main Camera").hours = 120;
		EngineHost.Frame (Commands.Step);
		Assert.Equal (0, PlayerPrefs.GetInt ("showed", 5));
	}
}
