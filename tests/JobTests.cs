/*
 * Each test starts with Launch, which clears the saved prefs, starts the named scene through
 * Scenes.Start and runs command lines. It then goes on in the same scene with Then, which runs
 * more lines and returns only what those lines printed. Checks read three things: static fields of
 * the gun scripts, components that Get finds by their scene paths, and printed lines, which Lines
 * counts only on an exact match. The scene and those static fields are shared by the whole
 * process, so every test here calls Launch first, and the assembly attribute keeps tests from
 * running side by side. A few tests call EngineHost.Frame directly, with Touch values from At, to
 * choose the phase of each frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// One test a job, through the example's scenes.
/// </summary>
public class JobTests
{
	/// <summary>
	/// With nothing chambered, the fire button only sounds empty. After a rack, the fire button and
	/// the trigger each fire once, so the count goes from 30 to 28 and a round is still chambered.
	/// </summary>
	[Fact]
	public void Fire_button_and_trigger_fire_a_racked_round ()
	{
		string output = Launch ("rifle", "click Canvas/status/fire button");
		Assert.Equal (1, Lines (output, "sound empty"));
		output = Then ("click Canvas/status/bullet_in 1", "wait 0.3", "click Canvas/status/fire button", "tap gun/trigger");
		Assert.Equal (2, Lines (output, "sound fire"));
		Assert.Equal (28, Prebacaj.countt);
		Assert.Equal ("28", Get<Text> ("Canvas/status/Text").text);
		Assert.True (Prebacaj.readyToFire);
	}

	[Fact]
	public void Full_auto_fires_while_the_trigger_is_held ()
	{
		Launch ("rifle", "drag gun/slide -3", "click Canvas/status/rate button", "click Canvas/status/rate button", "click Canvas/status/rate button");
		Assert.Equal (3, Prebacaj.modeOfFire);
		// After three rate clicks the mode is full auto, 3. Holding the trigger for one second and
		// then waiting fires seven rounds, taking the count from 30 to 23.
		Then ("hold gun/trigger 1", "wait 1");
		Assert.Equal (23, Prebacaj.countt);
	}

	[Fact]
	public void Slide_racks_when_dragged_to_its_limit ()
	{
		// A drag of -1.5 stops short of the slide's limit and chambers nothing. A drag of -3
		// reaches it, and after 0.3 seconds the slide's x is back at 0.
		Launch ("rifle", "drag gun/slide -1.5", "wait 0.3");
		Assert.False (Prebacaj.readyToFire);
		Then ("drag gun/slide -3", "wait 0.3");
		Assert.True (Prebacaj.readyToFire);
		Assert.True (Repertir.firstTimeRep);
		Assert.Equal (0, EngineHost.Find ("gun/slide").transform.position.x);
	}

	[Fact]
	public void Magazine_ejects_inserts_and_reloads ()
	{
		string output = Launch ("rifle", "tap gun/magazine");
		Assert.True (Prebacaj.magOut && Repertir.outMagazin);
		Assert.Contains ("sound mag out", output);
		// The count is set to 3 before each refill, so the checks show it restored to 30 twice:
		// once by inserting the magazine by hand, once by the reload button, which plays one out
		// and one in sound.
		Prebacaj.countt = 3;
		output = Then ("wait 0.7", "tap gun/magazine button", "wait 0.3");
		Assert.False (Prebacaj.magOut || Repertir.outMagazin);
		Assert.Equal (30, Prebacaj.countt);
		Assert.Contains ("sound mag in", output);
		Prebacaj.countt = 3;
		output = Then ("wait 0.7", "click Canvas/status/reload button", "wait 1");
		Assert.Equal ("30", Get<Text> ("Canvas/status/Text").text);
		Assert.Equal (2, Lines (output, "sound mag out") + Lines (output, "sound mag in"));
	}

	[Fact]
	public void Last_round_hides_the_magazine_bullet ()
	{
		Launch ("rifle", "click Canvas/status/bullet_in 1", "wait 0.3");
		// With one round left, the shot empties the magazine: its bullet is hidden and nothing is
		// chambered until a reload shows the bullet again.
		Prebacaj.countt = 1;
		Then ("tap gun/trigger");
		Assert.False (EngineHost.Find ("gun/magazine/bullet").activeInHierarchy);
		Assert.False (Prebacaj.readyToFire || Repertir.firstTimeRep);
		Then ("click Canvas/status/reload button", "wait 1.5");
		Assert.True (EngineHost.Find ("gun/magazine/bullet").activeInHierarchy);
	}

	[Fact]
	public void Fire_selector_cycles_semi_locked_full_auto ()
	{
		// Each selector tap moves to the next mode, 2 then 1 then 3. Mode 1 shows the locked
		// sprite on the rate button, and Repertir.horizontalLimit follows the mode: 1 when locked,
		// 2 in full auto.
		Launch ("rifle", "tap gun/selector", "wait 0.6");
		Assert.Equal (2, Prebacaj.modeOfFire);
		Assert.Contains ("z 30", Then ("show gun/selector"));
		Then ("tap gun/selector");
		Assert.Equal (1, Prebacaj.modeOfFire);
		Assert.Equal (1, Repertir.horizontalLimit);
		Assert.Equal ("locked", Get<Image> ("Canvas/status/rate button/rate status").sprite.name);
		Then ("tap gun/selector");
		Assert.Equal (3, Prebacaj.modeOfFire);
		Assert.Equal (2, Repertir.horizontalLimit);
	}

	[Fact]
	public void Trigger_tilts_while_pressed ()
	{
		Launch ("rifle");
		// One Began frame and four Stationary frames, each of Commands.Step, leave the trigger
		// tilted to z 340. After Ended and 0.2 seconds it is back at z 0.
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Stationary, TouchPhase.Stationary, TouchPhase.Stationary })
			EngineHost.Frame (Commands.Step, At ("gun/trigger", phase, 0));
		Assert.Contains ("z 340", Then ("show gun/trigger"));
		EngineHost.Frame (Commands.Step, At ("gun/trigger", TouchPhase.Ended, 0));
		Assert.Contains ("z 0", Then ("wait 0.2", "show gun/trigger"));
	}

	[Fact]
	public void Menu_blurs_and_locks_touch_while_open ()
	{
		// Opening the options enables the camera blur, sets isOptions on the four scripts checked,
		// disables the build button and hides the status panel. A second click undoes each of
		// these.
		Launch ("rifle", "click Canvas/options", "wait 0.4");
		Assert.True (Get<UnityStandardAssets.ImageEffects.BlurOptimized> ("Main Camera").enabled);
		Assert.True (Prebacaj.isOptions && Reload.isOptions && Repertir.isOptions && rotateOk.isOptions);
		Assert.False (Get<Button> ("Canvas/build").interactable);
		Assert.False (EngineHost.Find ("Canvas/status").activeInHierarchy);
		Then ("click Canvas/options", "wait 0.4");
		Assert.False (Get<UnityStandardAssets.ImageEffects.BlurOptimized> ("Main Camera").enabled);
		Assert.False (Prebacaj.isOptions || Reload.isOptions || Repertir.isOptions || rotateOk.isOptions);
		Assert.True (EngineHost.Find ("Canvas/status").activeInHierarchy);
	}

	[Fact]
	public void Options_change_what_a_shot_does ()
	{
		// With Unlimited on, the count stays at 30 after a shot. The slider value 2 shows up as
		// speed 0.5 on both the casing particles and the fire animation.
		string output = Launch ("rifle", "toggle Canvas/menu/Unlimited on", "slide Canvas/menu/slider 2", "toggle Canvas/menu/Smoke on",
			"toggle Canvas/menu/Vibration on", "toggle Canvas/menu/Shake on", "toggle Canvas/menu/Screen Rotation on",
			"click Canvas/status/bullet_in 1", "wait 0.3", "tap gun/trigger", "show Main Camera");
		Assert.Equal (30, Prebacaj.countt);
		Assert.Contains ("particles casings at speed 0.5", output);
		Assert.Equal (0.5f, Get<Animation> ("gun") ["rifle fire"].speed);
		Assert.Contains ("particles smoke", output);
		Assert.Contains ("vibrate", output);
		Assert.Contains ("playing shake", output);
		Assert.Equal (1, PlayerPrefs.GetInt ("screen"));
		Assert.True (Screen.autorotateToLandscapeRight);
		Then ("toggle Canvas/menu/Screen Rotation off");
		// The default 5 tells a stored 0 apart from a missing key, so this checks that turning
		// rotation off saves 0 rather than removing the pref.
		Assert.Equal (0, PlayerPrefs.GetInt ("screen", 5));
	}

	[Fact]
	public void Customize_panel_opens_its_sub_sections ()
	{
		// Build sets the customize animator's data to 1 and locks the options button and touch.
		// AnimSetInt 2 toggles show between 2 and 0, and a second build click sets data back to 0
		// and unlocks.
		Launch ("rifle", "click Canvas/build", "send Canvas/customize AnimSetInt 2");
		Animator animator = Get<Animator> ("Canvas/customize");
		Assert.Equal (1, animator.GetInteger ("data"));
		Assert.Equal (2, animator.GetInteger ("show"));
		Assert.False (Get<Button> ("Canvas/options").interactable);
		Assert.True (Prebacaj.isOptions && Reload.isOptions && Repertir.isOptions && rotateOk.isOptions);
		Then ("send Canvas/customize AnimSetInt 2");
		Assert.Equal (0, animator.GetInteger ("show"));
		Then ("click Canvas/build");
		Assert.Equal (0, animator.GetInteger ("data"));
		Assert.False (Prebacaj.isOptions || Reload.isOptions || Repertir.isOptions || rotateOk.isOptions);
	}

	[Fact]
	public void Attachments_are_restored_on_restart ()
	{
		// The checks after each restart show what the send before it saved: first the silencer at
		// x 6 with suppressed fire, then the iron sight turned to z 90 with the silencer no longer
		// counted, then the scope raised to y 2.5.
		Launch ("rifle", "send gun ItemSilencer", "restart", "wait 0.5");
		Assert.Equal (6, EngineHost.Find ("gun/silencer").transform.localPosition.x);
		Assert.True (Prebacaj.isSuppressor);
		Assert.Contains ("sound fire suppressor", Then ("click Canvas/status/bullet_in 1", "wait 0.3", "tap gun/trigger"));
		Then ("send gun IronRotate", "restart", "wait 0.5");
		Assert.Contains ("z 90", Then ("show gun/iron front"));
		Assert.False (Prebacaj.isSuppressor);
		Then ("send gun ObjectOne", "restart", "wait 0.5");
		Assert.Equal (2.5f, EngineHost.Find ("gun/scope").transform.localPosition.y);
	}

	[Fact]
	public void Camouflage_is_restored_on_restart ()
	{
		Assert.Contains ("sprite camo 2", Launch ("rifle", "send gun/body SaveCamo 2", "restart", "show gun/body"));
	}

	[Fact]
	public void Saved_object_is_shown_on_restart ()
	{
		// After the restart only the saved skin is active. OnOff with another skin's path shows
		// that skin and saves its number, 1, as skin.
		Launch ("rifle", "send gun/skins SaveGM 2", "restart");
		Assert.False (EngineHost.Find ("gun/skins/1").activeInHierarchy);
		Assert.True (EngineHost.Find ("gun/skins/2").activeInHierarchy);
		Then ("send gun/skins OnOff gun/skins/1");
		Assert.True (EngineHost.Find ("gun/skins/1").activeInHierarchy);
		Assert.Equal (1, PlayerPrefs.GetInt ("skin"));
	}

	[Fact]
	public void Unlocked_buttons_toggle ()
	{
		Launch ("rifle");
		// On fresh prefs, camo 1 starts interactable, while camo 2 is not interactable after
		// SetButtonsInteractable.
		Assert.True (Get<Button> ("Canvas/customize/camo 1").interactable);
		Then ("send Canvas/customize SetButtonsInteractable");
		Assert.False (Get<Button> ("Canvas/customize/camo 2").interactable);
	}

	[Fact]
	public void Flashlight_switches_on_and_off ()
	{
		Assert.Contains ("sound light", Launch ("rifle", "tap gun/flashlight"));
		Assert.True (EngineHost.Find ("gun/flashlight/beam").activeInHierarchy && EngineHost.Find ("gun/flashlight/on").activeInHierarchy);
		Then ("tap gun/flashlight");
		Assert.False (EngineHost.Find ("gun/flashlight/beam").activeInHierarchy);
	}

	[Fact]
	public void Sliding_item_slides_out_and_back ()
	{
		// Each tap moves the bipod between y -4 and -3, and each move gets 0.6 seconds to finish.
		Launch ("rifle", "tap gun/bipod", "wait 0.6");
		Assert.Equal (-4, EngineHost.Find ("gun/bipod").transform.localPosition.y);
		Then ("tap gun/bipod", "wait 0.6");
		Assert.Equal (-3, EngineHost.Find ("gun/bipod").transform.localPosition.y);
	}

	[Fact]
	public void Single_animation_plays_forwards_then_backwards ()
	{
		// The first tap plays the cover's animation forwards; the second tap, after the first play
		// ends, sets its speed to -1.
		Assert.Contains ("playing cover open", Launch ("rifle", "tap gun/cover", "show gun/cover"));
		Then ("wait 0.6", "tap gun/cover");
		Assert.Equal (-1, Get<Animation> ("gun/cover") ["cover open"].speed);
	}

	[Fact]
	public void Zoom_changes_the_view_and_what_a_touch_hits ()
	{
		// Zooming in changes the orthographic size to 3 and the button text to "-". The bipod is
		// then outside the view, so tapping it reports not on screen. Zooming back gives 5 and
		// "+".
		Launch ("rifle", "tap Main Camera", "wait 0.6");
		Assert.Equal (3, Camera.main.orthographicSize);
		Assert.Equal ("-", Get<Text> ("Canvas/status/zoom back/zoom").text);
		Assert.Contains ("not on screen", Then ("tap gun/bipod"));
		Then ("click Canvas/status/zoom back/zoom", "wait 0.6");
		Assert.Equal (5, Camera.main.orthographicSize);
		Assert.Equal ("+", Get<Text> ("Canvas/status/zoom back/zoom").text);
	}

	[Fact]
	public void Shotgun_loads_a_shell_through_the_port ()
	{
		// For the shotgun, the status text shows an x and the count: one shot after the pump
		// leaves x 5, and one shell through the port makes 6.
		Launch ("shotgun", "drag gun/pump -3", "wait 0.3", "tap gun/trigger");
		Assert.Equal ("x 5", Get<Text> ("Canvas/status/Text").text);
		string output = Then ("tap gun/shell port", "wait 1");
		Assert.Equal (6, Prebacaj.countt);
		Assert.Equal ("x 6", Get<Text> ("Canvas/status/Text").text);
		Assert.Contains ("sound ammo in", output);
	}

	[Fact]
	public void Revolver_cylinder_turns_through_five_positions ()
	{
		// Each cylinder tap advances the position by one and wraps after five: one tap gives 2,
		// and four more give 3, 4, 5 and then 1. The two sends set PosCount and rulet on the
		// status animator directly.
		Launch ("revolver", "tap gun/cylinder");
		Assert.Equal (2, Prebacaj.posCount);
		Assert.Equal (2, Get<Animator> ("Canvas/status/cylinder").GetInteger ("PosCount"));
		Assert.Equal ("lrcbure1", Get<Animator> ("gun/cylinder").playing);
		Then ("tap gun/cylinder", "tap gun/cylinder", "tap gun/cylinder", "tap gun/cylinder");
		Assert.Equal (1, Prebacaj.posCount);
		Then ("send Canvas/status/cylinder RotateWhell 3", "send Canvas/status/cylinder RotateWhellRulet 4");
		Assert.Equal (3, Get<Animator> ("Canvas/status/cylinder").GetInteger ("PosCount"));
		Assert.Equal (4, Get<Animator> ("Canvas/status/cylinder").GetInteger ("rulet"));
	}

	[Fact]
	public void Grenade_launcher_loads_fires_and_raises_its_grenade ()
	{
		// Loading and firing the launcher leaves exactly one launcher round in the scene.
		// ObjectFour, sent after it explodes, brings the grenade back to y 0.
		string output = Launch ("rifle", "tap gun/grenade button", "wait 1", "tap gun/launcher", "wait 1");
		Assert.Contains ("sound grenade in", output);
		Assert.Contains ("sound explosion", output);
		Assert.Contains ("particles explosion at speed 1", output);
		Assert.Single (EngineHost.All (), g => g.name == "launcher round");
		Then ("wait 2", "send gun ObjectFour", "wait 0.6");
		Assert.Equal (0, EngineHost.Find ("gun/grenade").transform.localPosition.y);
	}

	[Fact]
	public void Casings_alternate_two_sounds ()
	{
		string output = Launch ("rifle", "send gun/casings OnParticleCollision", "send gun/casings OnParticleCollision");
		// Carriage returns are removed so the two sounds match as adjacent lines whatever newline
		// the console writes.
		Assert.Contains ("sound shell 1\nsound shell 2", output.Replace ("\r", ""));
	}

	[Fact]
	public void Links_open_the_store_and_privacy_pages ()
	{
		string output = Launch ("rifle", "send Canvas/menu MoreApps", "send Canvas/menu RateApp", "send Canvas/menu OpenLinkPrivacy");
		Assert.Contains ("open market://search?q=pub:Example Studio", output);
		Assert.Contains ("open market://details?id=com.example.guns", output);
		Assert.Contains ("open https://examplestudio.example/", output);
	}

	[Fact]
	public void Scroll_list_opens_at_the_saved_position ()
	{
		Launch ("rifle");
		// The scroll position goes straight into the prefs before the restart, as a saved value
		// would, and the list opens at that value with a y velocity of 1000.
		EngineHost.Prefs ["ScrollBar"] = 0.4f;
		Then ("restart");
		Assert.Equal (0.4f, Get<UnityEngine.UI.Scrollbar> ("Canvas/menu/list").value);
		Assert.Equal (1000, Get<ScrollRect> ("Canvas/menu/list").velocity.y);
	}

	[Fact]
	public void First_run_is_stamped_and_screen_rotation_restored ()
	{
		Launch ("rifle", "toggle Canvas/menu/Screen Rotation on");
		// vrmeme holds the current hour as a yyyyMMddHH number. Screen.autorotateToLandscapeRight
		// is cleared by hand so that only the restart can set it again from the saved pref.
		Assert.Equal (int.Parse (DateTime.Now.ToString ("yyyyMMddHH")), PlayerPrefs.GetInt ("vrmeme"));
		Screen.autorotateToLandscapeRight = false;
		Then ("restart");
		Assert.True (Screen.autorotateToLandscapeRight);
	}
}
