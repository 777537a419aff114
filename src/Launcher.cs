/*
 * Drives a grenade launcher. Tapping the ammo collider, seen through the options camera, spawns
 * and animates a shell, and tapping the launcher or okidac then fires it. Firing plays the camera
 * and shell animations, destroys the shell, plays the explosion particles, re-enables the ammo
 * collider and slides the ammo display to EndPos. Update also slides that display to EndPos when
 * the launcher leaves LauncherStartPosX and back to StartPos when it returns.
 */
using UnityEngine;
using System.Collections;



public class Launcher : MonoBehaviour
{
	bool isFired;
	bool isLoaded;
	bool isEmpty;

	public GameObject okidac;

	bool isInView;




	public GameObject AmmunitionColider;

	Prebacaj prebacaj;

	bool delay = true;

	public Transform point;
	public Transform shellPrefab;
	GameObject launcher_ammo;
	GameObject launcher;
	Vector3 StartPos;
	public Vector3 EndPos;
	public float LauncherStartPosX;

	bool  show_once;
	bool hide_once;

	public float kolikoGore;

	public ParticleSystem[] particleSystemExplode;

	Camera cameraOptions;
	Transform clone;


	public AudioSource SoundAmmoIn;
	public AudioSource SoundExplosion;
	public AudioSource Sound;





	void Start ()
	{

		StartPos = GameObject.FindGameObjectWithTag ("launcher ammo").transform.localPosition;

		EndPos = new Vector3 (StartPos.x, StartPos.y + kolikoGore, StartPos.z);

		prebacaj = GameObject.FindGameObjectWithTag ("ok").GetComponent<Prebacaj> ();
		launcher_ammo = GameObject.FindGameObjectWithTag ("launcher ammo");
		launcher = GameObject.FindGameObjectWithTag ("launcher");
		cameraOptions = GameObject.FindGameObjectWithTag ("camera options").GetComponent<Camera> ();



	}


	void Update ()
	{
		

		if (!Prebacaj.isOptions) {
	
			for (int i = 0; i < Input.touches.Length; i++) {
			

				Touch touch = Input.touches [i];
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				// Both raycasts write one hit; the second only checks the loading collider seen by
				// the options camera.
				Ray ray2 = cameraOptions.ScreenPointToRay (touch.position);
				RaycastHit hit = new RaycastHit ();

				if (Physics.Raycast (ray, out hit, 1000)) {


					if (hit.collider.gameObject == this.gameObject || hit.collider.gameObject == okidac.gameObject) {

						if (touch.phase == TouchPhase.Began) { 
							
							StartCoroutine (Fire ());
					

			}
					}
				}



				if (Physics.Raycast (ray2, out hit, 1000)) {

					if (hit.collider.gameObject == AmmunitionColider.gameObject) {
						if (touch.phase == TouchPhase.Began) {

							StartCoroutine (TestAnimClone ());


						}



					}
				}


			}
		}



		// show_once and hide_once let each slide run once per move away from or back to
		// LauncherStartPosX, not every frame; the exact float comparison counts any offset as
		// moved.
		if (launcher.transform.localPosition.x != LauncherStartPosX) {
			if (!isInView) {
				if (!hide_once) {
					StartCoroutine (MoveObject (launcher_ammo.transform, StartPos, EndPos, 0.3f));
					show_once = false;
					hide_once = true;}
			}
		} else if (launcher.transform.localPosition.x == LauncherStartPosX) {
			if (!show_once) {
				show_once = true;
				hide_once = false;
				StartCoroutine (MoveObject (launcher_ammo.transform, EndPos, StartPos, 0.3f));
			}
		}
	}



	public virtual IEnumerator Fire ()
	{
		if (isLoaded) {

			// Cleared as the shot starts, so a second tap during the explosion delay does not fire
			// the same grenade again.
			isLoaded = false;

			Sound.Play ();
		
			Animation anim = Camera.main.GetComponent<Animation> ();
		
			// Speed is the inverse of the slider value and the waits below are multiplied by it,
			// so a slider value of 2 plays everything at half speed and doubles every delay.
			anim ["LauncherFire"].speed = 1 / prebacaj.sliderValue ();
		
			anim.Play ("LauncherFire");
		
		
		
				
		
		
			// clone is set by TestAnimClone before isLoaded becomes true.
			Animation projectileAnim = clone.GetComponent<Animation> ();
			projectileAnim ["ammo fire"].speed = 1 / prebacaj.sliderValue ();
			projectileAnim.Play ("ammo fire");

		
			yield return new WaitForSeconds (0.8f * prebacaj.sliderValue ());
		
				Destroy (clone.gameObject);
				SoundExplosion.Play ();

		

			for (int i = 0; i < particleSystemExplode.Length; i++) {
				particleSystemExplode [i].playbackSpeed = 1 / prebacaj.sliderValue ();
				particleSystemExplode [i].Play ();
			} 

			yield return new WaitForSeconds (anim ["LauncherFire"].time * prebacaj.sliderValue ());
		
		
			AmmunitionColider.SetActive (true);


			StartCoroutine (MoveObject (launcher_ammo.transform, StartPos, EndPos, 0.3f));


		}
	}

	public virtual IEnumerator TestAnimClone ()
	{
		// delay allows one load per 0.3 s through myWait, and a false isLoaded stops a load over
		// an unfired shell.
		if (delay) 
		if (isLoaded == false) {
				if (clone != null)
			Destroy (clone.gameObject);

			delay = false;

			AmmunitionColider.SetActive (false);

			clone = Instantiate (shellPrefab, point.position, point.rotation);

			Animation anim = clone.GetComponent<Animation> ();

			anim.Play ("launcherAmmoIn");



			// isLoaded is set before the 0.7 s wait, so a tap can fire before the loading sound
			// plays.
			isLoaded = true;

			StartCoroutine (myWait ());


			yield return new WaitForSeconds (0.7f);
			SoundAmmoIn.Play ();

		}





	}


	public virtual IEnumerator myWait ()
	{
		yield return new WaitForSeconds (0.3f);
		delay = true;

	}


	/// <summary>
	/// Flips isInView and slides the ammo display over time seconds; while isInView is true, the
	/// slide to EndPos in Update is skipped.
	/// </summary>
	public virtual void ShowHideGrenade (float time)
	{
		if (isInView)
			StartCoroutine (MoveObject (launcher_ammo.transform, EndPos, StartPos, time));
		else
			StartCoroutine (MoveObject (launcher_ammo.transform, StartPos, EndPos, time));

		isInView = !isInView;
	}



	public virtual IEnumerator  MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)

	{



		float i = 0.0f;
		// A time of 0.3 gives a rate of about 3.33, so the slide takes about 0.3 s, and
		// Vector3.Lerp clamps the last step at endPos.
		float rate = 1.0f / time;


		while (i < 1.0f) {

			i += Time.deltaTime * rate;
			thisTransform.localPosition = Vector3.Lerp (startPos, endPos, i);
			yield return null;
		}

	}





}
