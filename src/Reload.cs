/*
 * Toggles a magazine out and back in when this object or the dugme button is tapped, playing the
 * named animation and setting static flags on Prebacaj and Repertir. Closing copies GlobalTime's
 * Count into Prebacaj.countt and into the on-screen text. Each toggle runs Animate, which applies
 * the Type settings to MainObject. DisableClick holds off repeat taps for a short window, and
 * magazineClick runs a full open-then-close sequence. Start caches the scene references the other
 * methods use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[Serializable]
public class Reload : MonoBehaviour
{
	GameObject magBullet;
	Animation anim;

	/// <summary>
	/// Decides whether the next tap calls Otvori or Zatvori.
	/// </summary>
	bool isOpen;

	AudioSource MagSoundOut;
	AudioSource MagSoundIn;

	/// <summary>
	/// Static, so one flag gates touches and magazineClick for every instance.
	/// </summary>
	[NonSerialized]
	public static bool isOptions;

	GlobalTime myglobalTime;

	Text TextBulletInfo;

	public GameObject dugme;
	bool disableM;
	public string imePuske;

	Prebacaj prebacaj;
	Repertir repertir;

	[Header("Button Settings")] public Type setttings;

	Quaternion rotateTo;
	Quaternion rotateFrom;

	Vector3 startPos;
	Vector3 EndPos;

	public virtual void Main()
	{
	}

	public virtual void Start()
	{
		rotateFrom = Quaternion.Euler(new Vector3(0, 0, 0));

		startPos = new Vector3(transform.localPosition.x - setttings.animationValue, transform.localPosition.y,
			transform.localPosition.z);
		EndPos = transform.localPosition;

		// Statics outlive the scene, so they are reset to a known state here.
		Type.onOffValue = false;
		isOptions = false;
		disableM = false;

		MagSoundIn = GameObject.Find("sounds/mag in").GetComponent<AudioSource>();
		MagSoundOut = GameObject.Find("sounds/mag out").GetComponent<AudioSource>();

		magBullet = GameObject.FindGameObjectWithTag("magazin bullet");

		myglobalTime = GameObject.FindGameObjectWithTag("ok").GetComponent<GlobalTime>();

		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		repertir = GameObject.FindGameObjectWithTag("rep").GetComponent<Repertir>();

		TextBulletInfo = GameObject.FindGameObjectWithTag("text").GetComponent<Text>();

		anim = GetComponent<Animation>();
	}

	public virtual void Update()
	{
		if (!isOptions)
			for (int i = 0; i < Input.touches.Length; i++)
			{
				var t = Input.touches[i];

				Ray ray = Camera.main.ScreenPointToRay(t.position);
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(ray, out hit, 1000f))
				{
					int touch = t.fingerId;
					// Passing fingerId skips touches that land on a UI element.
					if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(touch))
					{
						if (hit.collider.gameObject == gameObject || hit.collider.gameObject == dugme.gameObject)
						{
							if (t.phase == TouchPhase.Began)
							{
								if (!disableM)
								{
									if (!isOpen)
									{
										// The lock starts before the toggle, so another Began
										// touch within 0.6 seconds is ignored.
										StartCoroutine(DisableClick(0.6f));
										Otvori();
									}
									else
									{
										StartCoroutine(DisableClick(0.6f));
										Zatvori();
									}
								}
							}
						}
					}
				}
			}
	}

	public virtual void Otvori()
	{
		isOpen = true;

		// Rewinding to time 0 at speed 1 makes the clip play forward from its start even after
		// Zatvori left it reversed at its end.
		anim[imePuske + "SanzerOut"].speed = 1;
		anim[imePuske + "SanzerOut"].time = 0;

		anim.Play(imePuske + "SanzerOut");
		Repertir.outMagazin = true;
		Prebacaj.magOut = true;


		StartCoroutine(Animate());
	}

	public virtual void Zatvori()
	{
		isOpen = false;
		Prebacaj.magOut = false;

		anim[imePuske + "SanzerOut"].speed = -1;
		anim[imePuske + "SanzerOut"].time = anim[imePuske + "SanzerOut"].length;

		anim.Play(imePuske + "SanzerIn");

		// For example, a Count of 30 sets countt to 30 and the text to "30".
		Prebacaj.countt = myglobalTime.Count;
		Repertir.outMagazin = false;

		TextBulletInfo.text = myglobalTime.Count.ToString();

		StartCoroutine(Animate());
	}

	public virtual IEnumerator Animate()
	{
		// With animationValue 15, MainObject turns from 0 to -15 degrees on z in 0.1 seconds, then
		// 0.4 seconds after the start turns back to zero from wherever it is.
		if (setttings.rotate == true)
		{
			rotateFrom = Quaternion.Euler(0, 0, 0);
			rotateTo = Quaternion.Euler(0, 0, -setttings.animationValue);

			StartCoroutine(Rotate(setttings.MainObject.transform, rotateFrom, rotateTo, 0.1f));

			yield return new WaitForSeconds(0.4f);

			rotateFrom = setttings.MainObject.transform.rotation;
			rotateTo = Quaternion.Euler(new Vector3(0, 0, 0));

			StartCoroutine(Rotate(setttings.MainObject.transform, rotateFrom, rotateTo, 0.1f));
		}

		if (setttings.translate == true)
		{
			Log("translate");
		}

		// The static phase starts false, so the first call sets scale 1 and the next sets 0.7,
		// alternating across all instances.
		if (setttings.scale == true)
		{
			if (Type.onOffValue)
				setttings.MainObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			else
				setttings.MainObject.transform.localScale = new Vector3(1, 1, 1);

			Type.onOffValue = !Type.onOffValue;
		}

		if (setttings.OnOff == true)
			StartCoroutine(OnOff());
	}

	public virtual IEnumerator OnOff()
	{
		setttings.MainObject.GetComponent<SpriteRenderer>().enabled = false;
		yield return new WaitForSeconds(0.2f);
		setttings.MainObject.GetComponent<SpriteRenderer>().enabled = true;
	}

	public virtual IEnumerator Translate(Transform object_, Vector3 startPos, Vector3 endPos, float time)
	{
		// i grows by deltaTime / time each frame; with time 0.1 at 60 fps that is about 0.17, so
		// the move ends in about six frames, and Lerp clamps the last step to endPos.
		float i = 0;
		var rate = 1 / time;

		while (i < 1)
		{
			i += Time.deltaTime * rate;

			object_.localPosition = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual IEnumerator Scale(Transform object_, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		var rate = 1 / time;

		while (i < 1)
		{
			i += Time.deltaTime * rate;

			object_.transform.localScale = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual IEnumerator Rotate(Transform object_, Quaternion startPos, Quaternion endPos, float time)
	{
		float i = 0;
		var rate = 1 / time;

		while (i < 1)
		{
			i += Time.deltaTime * rate;

			object_.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void Log(string @string)
	{
		Debug.Log(@string);
	}

	/// <summary>
	/// Overlapping calls share the flag, so the first to finish clears it.
	/// </summary>
	IEnumerator DisableClick(float time)
	{
		disableM = true;
		yield return new WaitForSeconds(time);
		disableM = false;
	}

	public virtual void PlaySoundIn()
	{
		MagSoundIn.Play();
	}

	public virtual void PlaySoundOut()
	{
		MagSoundOut.Play();
	}

	public virtual void DisableTouch(bool setBool)
	{
		isOptions = setBool;
	}

	public virtual void CheckForCount()
	{
		// A count of zero hides the magazine bullet; SetActive shows it again.
		if (Prebacaj.countt == 0)
		{
			magBullet.SetActive(false);
			Repertir.firstTimeRep = false;
		}
	}

	public virtual void SetActive()
	{
		magBullet.SetActive(true);
	}

	public virtual IEnumerator FullReload()
	{
		Otvori();
		yield return new WaitForSeconds(0.8f);
		Zatvori();
	}

	public virtual void magazineClick()
	{
		if (!isOptions)
			if (!disableM)
			{
				// The 1.5 second lock outlasts FullReload's 0.8 second wait, so the sequence
				// cannot be restarted midway.
				StartCoroutine(DisableClick(1.5f));
				StartCoroutine(FullReload());
			}
	}
}
