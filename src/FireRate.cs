/*
 * Changes the weapon's fire mode when this selector is tapped or SetMode is called, rotating the
 * selector, playing a click and swapping the status sprite. numberOfPos chooses a two- or
 * three-position cycle. Each step writes Prebacaj.modeOfFire and Repertir.horizontalLimit, and the
 * limit is halved in mode 1. Taps are ignored while the static isOptions flag, set through
 * DisableTouch, is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class FireRate : MonoBehaviour
{
	public float numberOfPos = 0f;

	public float rotateValue;
	float halfFromRotate;

	/// <summary>
	/// Static, so every FireRate instance shares the limit read from Repertir.
	/// </summary>
	[System.NonSerialized]
	static float mhorizontalLimit;
	Repertir repertir;
	Prebacaj prebacaj;

	int mode;

	AudioSource sound;

	Quaternion rotateTo;
	Quaternion rotateFrom;

	[System.NonSerialized]
	public static bool isOptions;

	public float pos1;
	public float pos2;
	public float pos3;

	public Sprite[] sprite;
	GameObject statusno;

	public int setMode;


	void Start ()
	{
		// isOptions is static, so the Start of any instance clears it for all of them.
		isOptions = false;
		halfFromRotate = rotateValue / 2;
		// mode starts at the position count, so the first tap takes a two-position selector to
		// mode 1 and a three-position selector to mode 2.
		mode = (int)numberOfPos;


		statusno = GameObject.Find ("Canvas/status/rate button/rate status");

		sound = GameObject.Find ("sounds/rate of fire").GetComponent<AudioSource> ();

		repertir = GameObject.FindGameObjectWithTag ("rep").GetComponent<Repertir> ();
		prebacaj = GameObject.FindGameObjectWithTag ("ok").GetComponent<Prebacaj> ();

		// This value is the full limit; mode 1 uses half of it.
		mhorizontalLimit = repertir.horizontalLimitSet;
	}


	void Update ()
	{
		
		if (!isOptions) {
	
			for (int i = 0; i < Input.touches.Length; i++) {

				Touch touch = Input.touches [i];
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit = new RaycastHit ();
				if (Physics.Raycast (ray, out hit, 1000)) {


					if (hit.collider.gameObject == this.gameObject) {

						if (touch.phase == TouchPhase.Began) 
						{			
							SetMode ();

						}
					}
				}
			}
		}
	}



	public virtual void SetMode ()
	{
		sound.Play ();
	
		// Any numberOfPos other than 2 or 3 only plays the sound.
		switch ((int)numberOfPos) {
		case(2): 
			{			
		
			// Two positions alternate between mode 1 (pos2, half limit, sprite 0) and the setMode
			// value (pos1, full limit, sprite 1).
			if (mode == numberOfPos) {			
				mode = 1;
				Prebacaj.modeOfFire = 1;
				Repertir.horizontalLimit = mhorizontalLimit / 2;
				rotateFrom = transform.rotation;
				rotateTo = Quaternion.Euler (new Vector3 (0, 0, pos2));

				StartCoroutine (RotateObject (transform, rotateFrom, rotateTo, 0.5f));
			
				statusno.GetComponent<Image> ().sprite = sprite [0];
			
		
			} else {
				rotateFrom = transform.rotation;
				rotateTo = Quaternion.Euler (new Vector3 (0, 0, pos1));		
				StartCoroutine (RotateObject (transform, rotateFrom, rotateTo, 0.5f));

				mode = (int)numberOfPos;
			
				Repertir.horizontalLimit = mhorizontalLimit;

			
				Prebacaj.modeOfFire = setMode;
			
				statusno.GetComponent<Image> ().sprite = sprite [1];


			}}
			break;




		case(3): 
			{
		

			// Three positions cycle 3, 2, 1, 3: full auto at pos1, semi at pos2 and locked at
			// pos3, with the limit halved only when locked.
			switch (mode) {
			case(1):
				
				{				
				rotateFrom = transform.rotation;
				rotateTo = Quaternion.Euler (new Vector3 (0, 0, pos1));		
				StartCoroutine (RotateObject (transform, rotateFrom, rotateTo, 0.5f));

				mode = 3;
			
				Repertir.horizontalLimit = mhorizontalLimit;
			
				Prebacaj.modeOfFire = 3;
				Debug.Log ("full auto");
			
				statusno.GetComponent<Image> ().sprite = sprite [2];
			
		
				}
				break;
		
			case(2):
				{
		
				rotateFrom = transform.rotation;

				rotateTo = Quaternion.Euler (new Vector3 (0, 0, pos3));

				StartCoroutine (RotateObject (transform, rotateFrom, rotateTo, 0.5f));
			
				mode = 1;
		
				Debug.Log ("locked");
			
				Repertir.horizontalLimit = mhorizontalLimit / 2;
			
				Prebacaj.modeOfFire = 1;
			
				statusno.GetComponent<Image> ().sprite = sprite [0];
			
		
				}
				break;

			case(3):
			
				{
			
				Repertir.horizontalLimit = mhorizontalLimit;

				// The two names are swapped here, and the call below swaps them back, so the
				// rotation still runs from the current rotation to pos2.
				rotateFrom = Quaternion.Euler (new Vector3 (0, 0, pos2));
				rotateTo = transform.rotation;
		
				StartCoroutine (RotateObject (transform, rotateTo, rotateFrom, 0.5f));
			
				Debug.Log ("semi");
				mode = 2;
			
				Prebacaj.modeOfFire = 2;
			
				statusno.GetComponent<Image> ().sprite = sprite [1];
			
		
				}
				break;
		
		
		
			}
			}
			break;
		
		}
		;
	
	}



	public virtual IEnumerator RotateObject (Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)

	{

		float i = 0.0f;
		// With time 0.5 the rate is 2, so a turn takes about half a second; Quaternion.Lerp clamps
		// i once it passes 1.
		float rate = 1.0f / time;




		while (i < 1.0f) {
			i += Time.deltaTime * rate;


			thisTransform.transform.rotation = Quaternion.Lerp (startPos, endPos, i);

			yield return null;
		}

	}


	public virtual void DisableTouch (bool setBool)
	{
		isOptions = setBool;
	}


}
