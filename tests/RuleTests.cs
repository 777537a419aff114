/*
 * Each test provokes a refusal and checks that the shot or rack did nothing: an empty sound, an
 * unchanged count or no chambered round.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules the jobs rest on: when a shot or a rack is refused.
/// </summary>
public class RuleTests
{
	[Fact]
	public void No_shot_when_locked_magazine_out_or_nothing_chambered ()
	{
		Assert.Contains ("sound empty", Launch ("rifle", "tap gun/trigger"));
		// Two rate clicks after the rack reach the locked mode and a third leaves it, so only the
		// ejected magazine stops the next shot. The count stays at 30 through all three refusals.
		Then ("click Canvas/status/bullet_in 1", "wait 0.3", "click Canvas/status/rate button", "click Canvas/status/rate button");
		Assert.Contains ("sound empty", Then ("tap gun/trigger"));
		Then ("click Canvas/status/rate button", "tap gun/magazine");
		Assert.Contains ("sound empty", Then ("tap gun/trigger"));
		Assert.Equal (30, Prebacaj.countt);
	}

	[Fact]
	public void Revolver_without_hammer_fires_unracked ()
	{
		Assert.Contains ("sound fire", Launch ("revolver", "tap gun/trigger"));
		Assert.Equal ("5", Get<UnityEngine.UI.Text> ("Canvas/status/Text").text);
	}

	[Fact]
	public void Shotgun_needs_the_pump_after_every_shot ()
	{
		Launch ("shotgun", "drag gun/pump -3", "wait 0.3", "tap gun/trigger");
		Assert.True (Prebacaj.isFired);
		Assert.Contains ("sound empty", Then ("tap gun/trigger"));
		// isFired blocks the trigger until the pump is worked again, so two shots take the six
		// shells to 4.
		Assert.Contains ("sound fire", Then ("drag gun/pump -3", "wait 0.3", "tap gun/trigger"));
		Assert.Equal (4, Prebacaj.countt);
	}

	[Fact]
	public void Full_auto_stops_when_touch_is_disabled ()
	{
		Launch ("rifle", "click Canvas/status/bullet_in 1", "wait 0.3", "click Canvas/status/rate button", "click Canvas/status/rate button", "click Canvas/status/rate button");
		// One Began frame fires a single round; opening the options within the next second stops
		// full auto at 29.
		EngineHost.Frame (Commands.Step, At ("gun/trigger", TouchPhase.Began, 0));
		Then ("click Canvas/options", "wait 1");
		Assert.Equal (29, Prebacaj.countt);
	}

	[Fact]
	public void Locked_selector_stops_a_rack ()
	{
		Launch ("rifle", "tap gun/selector", "wait 0.6", "tap gun/selector", "wait 0.6", "drag gun/slide -3", "wait 0.3", "click Canvas/status/bullet_in 1", "wait 0.3");
		Assert.False (Prebacaj.readyToFire);
	}

	[Fact]
	public void Rack_chambers_nothing_with_magazine_out_or_no_rounds ()
	{
		Launch ("rifle", "tap gun/magazine", "click Canvas/status/bullet_in 1", "wait 0.3");
		Assert.False (Prebacaj.readyToFire);
		Then ("wait 0.7", "tap gun/magazine");
		// With the count at 0, the rack still plays its sound but chambers nothing.
		Prebacaj.countt = 0;
		Assert.Contains ("sound rep", Then ("click Canvas/status/bullet_in 1", "wait 0.3"));
		Assert.False (Prebacaj.readyToFire);
	}
}
