// The engine's part of the example: no scene file can be loaded, so this builds one gun's scene in
// code, with the objects, components and inspector values that a Unity scene would hold. The
// main camera sees the gun around (0, 0); "camera options" sees the shell port, the grenade button
// and the zoom collider around (0, 100). Art is a blank placeholder sprite.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The gun kind last built, which "restart" reuses.
/// </summary>
public static class Scenes
{
	public static string Kind;

	/// <summary>
	/// Builds the scene and runs its first frame, as a launch does.
	/// </summary>
	public static void Start (string kind)
	{
		// One Step frame follows the build, so the scene has run once before the first command.
		Build (kind);
		EngineHost.Frame (Commands.Step);
	}

	/// <summary>
	/// A new launch of "rifle", "shotgun" or "revolver": the old scene is gone, the scripts'
	/// statics are back to their defaults, as in a new process, and PlayerPrefs stay.
	/// </summary>
	public static void Build (string kind)
	{
		EngineHost.Clear ();
		// Sets every static field declared in the scripts' assembly that is neither const nor
		// readonly back to its type's default, false, zero or null; Kind is assigned afterwards so
		// it holds the new kind even if it is among those fields.
		foreach (FieldInfo f in typeof (Prebacaj).Assembly.GetTypes ().SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where (f => !f.IsLiteral && !f.IsInitOnly))
			f.SetValue (null, f.FieldType.IsValueType ? System.Activator.CreateInstance (f.FieldType) : null);
		Kind = kind;
		bool rifle = kind == "rifle", shotgun = kind == "shotgun", revolver = kind == "revolver";
		// Templates are built under this root, which the last loop leaves inactive, so raycasts,
		// which skip inactive objects, never hit them.
		Obj ("prefabs");

		// The MainCamera tag is what Camera.main looks for; at z -10 the camera sits in front of
		// the boxes at z 0, which a ray cast along +z needs.
		GameObject cam = Obj ("Main Camera", 0, 0, "MainCamera");
		cam.transform.localPosition = new Vector3 (0, 0, -10);
		cam.AddComponent<Camera> ();
		CameraIn zoom = cam.AddComponent<CameraIn> ();
		zoom.zoomedSize = 3;
		zoom.duration = 1.5f;
		zoom.endPos = new Vector3 (2, 0, -10);
		// The zoom collider lives on the main camera's object but is offset to world (0, 100, 0),
		// where only "camera options" sees it; the z of 10 cancels the camera's -10.
		Box (cam, 2).center = new Vector3 (0, 100, 10);
		Animation camAnim = cam.AddComponent<Animation> ();
		Clip (camAnim, "shake", 0.3f);
		Clip (camAnim, "LauncherFire", 1);
		cam.AddComponent<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = false;
		cam.AddComponent<MainActivity> ().hours = 24;
		GameObject options = Obj ("camera options", 0, 0, "camera options");
		options.transform.localPosition = new Vector3 (0, 100, -10);
		options.AddComponent<Camera> ();

		Obj ("sounds");
		// One object per sound, so each Play prints "sound" followed by that name.
		foreach (string s in new[] { "fire", "fire suppressor", "empty", "rep", "mag in", "mag out", "rate of fire", "ammo in", "shell 1", "shell 2", "light", "spin", "grenade in", "explosion", "launcher" })
			Obj ("sounds/" + s).AddComponent<AudioSource> ();

		GameObject canvas = Obj ("Canvas");
		canvas.AddComponent<SetUpButton> ();
		canvas.AddComponent<EventSystem> ();
		GameObject menu = Obj ("Canvas/menu");
		MenuScript menuScript = menu.AddComponent<MenuScript> ();
		Animation menuAnim = menu.AddComponent<Animation> ();
		// The event at time 0 still fires on the clip's first frame, since a freshly played state
		// calls events at its starting time; BlurOff at 0.3 fires as the close clip reaches its
		// end.
		Clip (menuAnim, "menu open", 0.3f, (0, "BlurOn"));
		Clip (menuAnim, "menu close", 0.3f, (0.3f, "BlurOff"));
		menu.AddComponent<morerate> ().packageName = "com.example.guns";
		foreach (string t in new[] { "Unlimited", "Smoke", "Vibration", "Shake", "Screen Rotation" })
			Obj ("Canvas/menu/" + t).AddComponent<Toggle> ();
		// Starts at 1, normal speed, the same as Prebacaj's slowMotion before any SetTime.
		Obj ("Canvas/menu/slider").AddComponent<Slider> ().value = 1;
		GameObject list = Obj ("Canvas/menu/list");
		// global:: picks the project's Scrollbar script over UnityEngine.UI.Scrollbar, which the
		// using brings in under the same name.
		global::Scrollbar scroll = list.AddComponent<global::Scrollbar> ();
		scroll.ScrllBar = list.AddComponent<UnityEngine.UI.Scrollbar> ();
		scroll.ScrllRect = list.AddComponent<ScrollRect> ();

		GameObject customize = Obj ("Canvas/customize");
		CustomizePopUp popUp = customize.AddComponent<CustomizePopUp> ();
		customize.AddComponent<Animator> ();
		ButtonInteractable locks = customize.AddComponent<ButtonInteractable> ();
		locks.imepuske = "unlocked";
		locks.buttons = new[] { Button ("Canvas/customize/camo 1"), Button ("Canvas/customize/camo 2") };
		Button ("Canvas/options").gameObject.tag = "button options";
		Button ("Canvas/build").gameObject.tag = "button build";
		Obj ("Canvas/status");
		// Prebacaj.Start finds the round count text by the "text" tag.
		Obj ("Canvas/status/Text", 0, 0, "text").AddComponent<Text> ();
		foreach (string b in new[] { "fire button", "reload button", "bullet_in 1", "rate button" })
			Button ("Canvas/status/" + b);
		Obj ("Canvas/status/rate button/rate status").AddComponent<Image> ();
		Obj ("Canvas/status/zoom back");
		Button ("Canvas/status/zoom back/zoom").gameObject.AddComponent<Text> ().text = "+";
		// One array, holding the status panel, is shared by the menu and the customize pop-up; the
		// panel is built above so Find can reach it.
		menuScript.MenuObjects = popUp.gms = new[] { EngineHost.Find ("Canvas/status") };

		GameObject gun = Obj ("gun");
		Animation gunAnim = gun.AddComponent<Animation> ();
		// The clip is named kind + " fire" because Prebacaj plays ImePuske + " fire", and ImePuske
		// is set to kind below.
		Clip (gunAnim, kind + " fire", 0.1f);
		GameObject body = Obj ("gun/body");
		SavedCamouflage camo = body.AddComponent<SavedCamouflage> ();
		camo.sprites = new[] { Sprite ("camo 0"), Sprite ("camo 1"), Sprite ("camo 2") };
		body.AddComponent<SpriteRenderer> ().sprite = camo.sprites [0];
		SetActiveObject skins = Obj ("gun/skins").AddComponent<SetActiveObject> ();
		skins.ImeObjekta = "skin";
		skins.GmTarget = Enumerable.Range (1, 5).Select (i => Obj ("gun/skins/" + i)).ToArray ();

		GameObject trigger = Box (Obj ("gun/trigger", 0, -1, "ok")).gameObject;
		Prebacaj prebacaj = trigger.AddComponent<Prebacaj> ();
		prebacaj.ImePuske = kind;
		// Copied into Prebacaj.countt at Start: 30 rounds for the rifle, 6 otherwise.
		prebacaj.Count = rifle ? 30 : 6;
		prebacaj.isShotgun = shotgun;
		prebacaj.revolver.isRevolver = revolver;
		prebacaj.revolver.posCountInt = 1;
		prebacaj.anim = gunAnim;
		prebacaj.particleShells = Obj ("gun/casings").AddComponent<ParticleSystem> ();
		prebacaj.particleShells.gameObject.AddComponent<ShellSoundPlayer> ();
		prebacaj.particleSmoke = Obj ("gun/smoke").AddComponent<ParticleSystem> ();
		trigger.AddComponent<rotateOk> ().animationValue = 20;
		// No slide on a revolver. The box is 2 wide around x 0 and horizontalLimitSet is 2, so a
		// drag must carry it the full 2 units back, as "drag gun/slide -2" asks, to rack on
		// release; a drag of -1 springs back without racking.
		if (!revolver)
			Box (Obj (shotgun ? "gun/pump" : "gun/slide", 0, 1.5f, "rep"), 2).gameObject.AddComponent<Repertir> ().horizontalLimitSet = 2;

		WeaponItemMover items = gun.AddComponent<WeaponItemMover> ();
		items.ImePuske = kind;
		items.special = kind + " special";
		items.item1 = Obj ("gun/scope", -1, 3);
		items.endPos1 = new Vector3 (-1, 2.5f, 0);
		items.item2 = Obj ("gun/grip", 1, -3);
		items.endPos2 = new Vector3 (1, -2.5f, 0);
		items.item3 = Obj ("gun/laser", 3, 1);
		items.endPos3 = new Vector3 (3, 0.5f, 0);
		items.item4 = rifle ? Box (Obj ("gun/launcher", -5, 0, "launcher")).gameObject : Obj ("gun/stock", -5, 0);
		items.endPos4 = new Vector3 (-6, 0, 0);
		items.itemS = Obj ("gun/silencer", 8, 0);
		items.endPosS = new Vector3 (6, 0, 0);
		items.item5 = Obj ("gun/special", 0, 4);
		items.endPos5 = new Vector3 (0, 3.5f, 0);
		items.iron1 = Obj ("gun/iron front", 2, 1);
		items.iron2 = Obj ("gun/iron rear", -2, 1);

		lightsOnOff light = Box (Obj ("gun/flashlight", 4, 2)).gameObject.AddComponent<lightsOnOff> ();
		light.button = Obj ("gun/flashlight/on");
		light.LightSlika = Obj ("gun/flashlight/beam");
		light.button.SetActive (false);
		light.LightSlika.SetActive (false);
		light.sound = Sound ("light");
		SlidingItemToggle bipod = Box (Obj ("gun/bipod", -6, -3)).gameObject.AddComponent<SlidingItemToggle> ();
		// The bipod moves itself; its start position repeats the (-6, -3) it was built at, and the
		// end is one unit lower.
		bipod.item1 = bipod.gameObject;
		bipod.startPos1 = new Vector3 (-6, -3, 0);
		bipod.endPos1 = new Vector3 (-6, -4, 0);
		GameObject cover = Box (Obj ("gun/cover", 6, -3)).gameObject;
		Clip (cover.AddComponent<Animation> (), "cover open", 0.5f);
		cover.AddComponent<PlaySingleAnim> ().ImeAnimacije = "cover open";

		if (rifle) {
			// The "magazin" tag is how Prebacaj finds Reload; only the rifle builds it, so
			// elsewhere Prebacaj's reload stays null and Fire skips CheckForCount.
			GameObject mag = Box (Obj ("gun/magazine", -2, -2, "magazin")).gameObject;
			Obj ("gun/magazine/bullet", 0, 0.6f, "magazin bullet");
			Reload reload = mag.AddComponent<Reload> ();
			reload.imePuske = kind;
			reload.dugme = Box (Obj ("gun/magazine button", -3.5f, -2)).gameObject;
			reload.setttings = new Type { MainObject = body, rotate = true, animationValue = 5 };
			Animation magAnim = mag.AddComponent<Animation> ();
			// Events go to the magazine's scripts: PlaySoundOut at 0 fires on the first frame of
			// playback, SetActive at 0.3 as SanzerIn reaches its end.
			Clip (magAnim, kind + "SanzerOut", 0.3f, (0, "PlaySoundOut"));
			Clip (magAnim, kind + "SanzerIn", 0.3f, (0, "PlaySoundIn"), (0.3f, "SetActive"));

			FireRate rate = Box (Obj ("gun/selector", 2, -1, "rate of fire")).gameObject.AddComponent<FireRate> ();
			rate.numberOfPos = 3;
			rate.pos1 = 60;
			rate.pos2 = 30;
			rate.sprite = new[] { Sprite ("locked"), Sprite ("semi"), Sprite ("auto") };

			Launcher launcher = items.item4.AddComponent<Launcher> ();
			launcher.okidac = Box (Obj ("gun/launcher/trigger", 0, -1.2f)).gameObject;
			// At (3, 100) under the gun, the grenade button is off the main camera's screen and
			// touched through "camera options".
			launcher.AmmunitionColider = Box (Obj ("gun/grenade button", 3, 100)).gameObject;
			launcher.point = Obj ("gun/launcher/point", 1, 0).transform;
			GameObject grenade = Obj ("prefabs/launcher round");
			Animation grenadeAnim = grenade.AddComponent<Animation> ();
			Clip (grenadeAnim, "launcherAmmoIn", 0.7f);
			Clip (grenadeAnim, "ammo fire", 0.8f);
			launcher.shellPrefab = grenade.transform;
			Obj ("gun/grenade", -4, -1, "launcher ammo");
			launcher.LauncherStartPosX = -5;
			launcher.kolikoGore = 1;
			launcher.particleSystemExplode = new[] { Obj ("gun/explosion").AddComponent<ParticleSystem> () };
			launcher.SoundAmmoIn = Sound ("grenade in");
			launcher.SoundExplosion = Sound ("explosion");
			launcher.Sound = Sound ("launcher");
		}
		if (shotgun) {
			// World (0, 98) is two units below the options camera, 144 pixels up its screen.
			ShotgunAmmo ammo = Box (Obj ("gun/shell port", 0, 98)).gameObject.AddComponent<ShotgunAmmo> ();
			ammo.point = Obj ("gun/shell point", 1, -1).transform;
			GameObject shell = Obj ("prefabs/shell");
			Clip (shell.AddComponent<Animation> (), kind + " ammo", 0.65f);
			ammo.shellPrefab = shell.transform;
		}
		if (revolver) {
			GameObject cylinder = Box (Obj ("gun/cylinder", 0, 1.5f)).gameObject;
			cylinder.AddComponent<Animator> ();
			SmithPlayAnim spin = cylinder.AddComponent<SmithPlayAnim> ();
			spin.SpinSound = Sound ("spin");
			GameObject image = Obj ("Canvas/status/cylinder", 0, 0, "burence image");
			spin.bureAnimator = image.AddComponent<Animator> ();
			image.AddComponent<SmithBureRotate> ();
		}

		// Every root was built inactive, so Awake sees the inspector values, as it does in Unity.
		foreach (GameObject root in EngineHost.All ().Where (g => g.transform.parent == null && g.name != "prefabs").ToList ())
			root.SetActive (true);
	}

	/// <summary>
	/// Splits the path at its last slash into parent path and name, so parents must be built first;
	/// only roots are deactivated, and a child is inactive in the hierarchy while its root is. x
	/// and y are local to the parent.
	/// </summary>
	static GameObject Obj (string path, float x = 0, float y = 0, string tag = "Untagged")
	{
		int slash = path.LastIndexOf ('/');
		GameObject g = new GameObject (path.Substring (slash + 1)) { tag = tag };
		if (slash < 0)
			g.SetActive (false);
		else
			g.transform.parent = EngineHost.Find (path.Substring (0, slash)).transform;
		g.transform.localPosition = new Vector3 (x, y, 0);
		return g;
	}

	/// <summary>
	/// width is the x size; a ray hits when within half of it, so width 2 takes touches up to 1
	/// unit either side of centre.
	/// </summary>
	static BoxCollider Box (GameObject g, float width = 1)
	{
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.size = new Vector3 (width, 1, 1);
		return box;
	}

	static Button Button (string path)
	{
		return Obj (path).AddComponent<Button> ();
	}

	static AudioSource Sound (string name)
	{
		return EngineHost.Find ("sounds/" + name).GetComponent<AudioSource> ();
	}

	static Sprite Sprite (string name)
	{
		return new Sprite { name = name };
	}

	/// <summary>
	/// Each clip is added under its own name; event times are seconds into the clip, from 0 to its
	/// length.
	/// </summary>
	static void Clip (Animation animation, string name, float length, params (float time, string function)[] events)
	{
		AnimationClip clip = new AnimationClip { name = name, length = length };
		foreach (var e in events)
			clip.AddEvent (new AnimationEvent { time = e.time, functionName = e.function });
		animation.AddClip (clip, name);
	}
}
