/*
 * Loads shells into the shared Prebacaj.countt counter, up to six, when this object is touched or
 * ClickAmooo is called. Each load updates the status text, spawns an animated shell clone and
 * plays a sound. The delay flag spaces out successive loads. The static isOptions flag, set
 * through DisableTouch, turns off touch handling.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ShotgunAmmo : MonoBehaviour
{
	private Animation animationAmmo;
	private Text text;
	private Camera cameraOptions;
	public Transform point;
	public Transform shellPrefab;
	public bool delay;
	[System.NonSerialized]
	public static bool isOptions = false;
	Prebacaj prebacaj;
	GameObject rep;
	Repertir repertir;
	public AudioSource sound;
	
	public ShotgunAmmo ()
	{
	delay = true;
	}
	
	public virtual void Start ()
	{
		repertir = GameObject.FindGameObjectWithTag("rep").GetComponent<Repertir>();
		delay = true;
		isOptions = false;
		sound = GameObject.Find("sounds/ammo in").GetComponent<AudioSource>();
		animationAmmo = GetComponent<Animation> ();
		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		text = GameObject.Find ("Canvas/status/Text").GetComponent<Text>();
		rep = GameObject.FindGameObjectWithTag ("rep");
		cameraOptions = GameObject.FindGameObjectWithTag ("camera options").GetComponent<Camera>();
	}
	
	public virtual void FixedUpdate ()
	{
		int i = 0;
		// Touches are raycast from the camera tagged "camera options". A load starts only when the
		// "rep" object sits at exactly x 0.
		if (!isOptions)
			while (i < Input.touches.Length) {
				Touch myTouch = Input.touches[i];
					Ray ballRay = cameraOptions.ScreenPointToRay(myTouch.position);
					RaycastHit Hit = new RaycastHit();
					if (Physics.Raycast(ballRay,out Hit,1000) && (Hit.collider.gameObject == this.gameObject)) {
						if(rep.transform.position.x == 0.0f){
						StartCoroutine(TestAnimClone());
						}
					}
			++i;
			}
	}

	public virtual IEnumerator TestAnimClone ()
	{
		// delay stays false from the start of a load until 0.65 s plus 0.5 s later, about 1.15 s
		// in total. Calls made in that window do nothing.
		if(Prebacaj.countt < 6 && delay == true)
		{
		if(Prebacaj.countt == 0)
		{
		Repertir.firstTimeRep = false;
		Prebacaj.readyToFire = false;
		Prebacaj.isFired = true;
		}
		delay = false;
		Prebacaj.countt++;
		text.text = "x " + Prebacaj.countt;
		Transform clone = Instantiate(shellPrefab, point.position, point.rotation);
		Animation anim = clone.GetComponent<Animation> ();
		// The clip name is prebacaj.ImePuske followed by " ammo", so the shell prefab's Animation
		// needs a clip with that name.
		anim.Play(prebacaj.ImePuske + " ammo");
		yield return new WaitForSeconds(0.65f);
		sound.Play();
		// The clone is destroyed 4.03 s after the sound, so its animation has time to finish.
		Destroy(clone.gameObject,4.03f);
		StartCoroutine(myWait());
		}
	}
	
	public virtual IEnumerator myWait ()
	{
		yield return new WaitForSeconds(0.5f);
		delay = true;
	}

	public virtual void ClickAmooo ()
	{
		StartCoroutine(TestAnimClone());
	}
	
	public virtual void DisableTouch (bool setBool )
	{
		isOptions = setBool;
	}
	

}
