using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The trigger's gun logic: fires a chambered round on a touch of the trigger or the fire button,
/// holds the state the other scripts share in statics, and the menu's options.
/// </summary>
public class Prebacaj : GlobalTime
{
	[System.NonSerialized]
	public static bool isOptions;
	[System.NonSerialized]
	public static int countt;
	[System.NonSerialized]
	public static bool readyToFire;
	[System.NonSerialized]
	public static bool isFired;
	[System.NonSerialized]
	public static bool magOut;
	/// <summary>
	/// 1 locked, 2 semi, 3 full auto, as FireRate sets it.
	/// </summary>
	[System.NonSerialized]
	public static int modeOfFire;
	[System.NonSerialized]
	public static int posCount;
	[System.NonSerialized]
	public static bool isSuppressor;

	public Revolver revolver = new Revolver ();
	public bool isShotgun;
	public string ImePuske;

	public Animation anim;
	public ParticleSystem particleShells;
	public ParticleSystem particleSmoke;

	bool unlimitedAmmo;
	bool smoke;
	bool vibrate;
	bool shake;
	float slowMotion = 1;

	Text text;
	Reload reload;
	AudioSource soundFire;
	AudioSource soundSuppressor;
	AudioSource soundEmpty;

	// The finger holding the trigger, -1 when none; press counts the presses, so a burst ends
	// with the press that started it.
	int finger = -1;
	int press;

	public virtual void Start ()
	{
		isOptions = false;
		magOut = false;
		isFired = false;
		countt = Count;
		// Nothing is chambered until the slide is racked, except on a revolver without a hammer.
		readyToFire = revolver.isRevolver && !revolver.withHammer;
		modeOfFire = 2;
		posCount = revolver.posCountInt;

		text = GameObject.FindGameObjectWithTag ("text").GetComponent<Text> ();
		ShowCount ();
		if (GameObject.FindGameObjectWithTag ("magazin") != null)
			reload = GameObject.FindGameObjectWithTag ("magazin").GetComponent<Reload> ();

		soundFire = GameObject.Find ("sounds/fire").GetComponent<AudioSource> ();
		soundSuppressor = GameObject.Find ("sounds/fire suppressor").GetComponent<AudioSource> ();
		soundEmpty = GameObject.Find ("sounds/empty").GetComponent<AudioSource> ();
	}

	void Update ()
	{
		if (!isOptions) {
			for (int i = 0; i < Input.touches.Length; i++) {
				Touch touch = Input.touches [i];
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit = new RaycastHit ();

				if (touch.phase == TouchPhase.Began) {
					if (Physics.Raycast (ray, out hit, 1000) && hit.collider.gameObject == this.gameObject) {
						finger = touch.fingerId;
						FireClick ();
						if (modeOfFire == 3)
							StartCoroutine (AutoFire (++press));
					}
				} else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == finger) {
					finger = -1;
				}
			}
		}
	}

	/// <summary>
	/// Full auto: fires every delayedTimeMain seconds, scaled by slow motion, while the press that
	/// started it is held.
	/// </summary>
	IEnumerator AutoFire (int thisPress)
	{
		yield return new WaitForSeconds (delayedTimeMain * sliderValue ());
		while (thisPress == press && finger != -1 && !isOptions && modeOfFire == 3) {
			FireClick ();
			yield return new WaitForSeconds (delayedTimeMain * sliderValue ());
		}
	}

	/// <summary>
	/// Fires only with touch enabled, the selector off safe, the magazine in, a round chambered and
	/// rounds left; otherwise the dry click plays.
	/// </summary>
	public virtual void FireClick ()
	{
		if (!isOptions && modeOfFire != 1 && !magOut && readyToFire && countt > 0)
			Fire ();
		else
			soundEmpty.Play ();
	}

	void Fire ()
	{
		if (!unlimitedAmmo)
			countt--;
		ShowCount ();

		if (isSuppressor)
			soundSuppressor.Play ();
		else
			soundFire.Play ();

		anim [ImePuske + " fire"].speed = 1 / sliderValue ();
		anim.Play (ImePuske + " fire");
		particleShells.playbackSpeed = 1 / sliderValue ();
		particleShells.Play ();

		if (smoke)
			particleSmoke.Play ();
		if (vibrate)
			Handheld.Vibrate ();
		if (shake)
			Camera.main.GetComponent<Animation> ().Play ("shake");

		if (reload != null)
			reload.CheckForCount ();
		if (countt == 0)
			readyToFire = false;
		// A pump or a hammer has to be worked again after every shot.
		if (isShotgun || revolver.withHammer) {
			readyToFire = false;
			isFired = true;
		}
	}

	void ShowCount ()
	{
		// The same form the loaders write: ShotgunAmmo "x N", Reload "N".
		text.text = isShotgun ? "x " + countt : countt.ToString ();
	}

	public virtual void DisableTouch (bool setBool)
	{
		isOptions = setBool;
	}

	public virtual void SetOptionAmmo (bool setBool)
	{
		unlimitedAmmo = setBool;
	}

	public virtual void SetOptionSmoke (bool setBool)
	{
		smoke = setBool;
	}

	public virtual void SetOptionVibrate (bool setBool)
	{
		vibrate = setBool;
	}

	public virtual void SetOptionShake (bool setBool)
	{
		shake = setBool;
	}

	/// <summary>
	/// The slow motion slider's value: animations play at 1 / value and waits last value times
	/// as long.
	/// </summary>
	public virtual void SetTime (float value)
	{
		slowMotion = value;
	}

	public virtual float sliderValue ()
	{
		return slowMotion;
	}

	/// <summary>
	/// Saves "screen" for MainActivity to read at the next start, and applies it as it does.
	/// </summary>
	public virtual void setScreenOrientation (bool setBool)
	{
		PlayerPrefs.SetInt ("screen", setBool ? 1 : 0);
		Screen.autorotateToLandscapeRight = setBool;
		Screen.orientation = ScreenOrientation.AutoRotation;
	}
}
