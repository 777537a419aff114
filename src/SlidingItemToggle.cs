/*
 * Slides item1 between startPos1 and endPos1 when it is tapped or ObjectOne is called, hiding
 * dugme during the slide and showing it again afterwards. Taps are ignored while
 * Prebacaj.isOptions is set, and for 0.6 s after each tap-driven toggle.
 */
using UnityEngine;
using System.Collections;




public class SlidingItemToggle : MonoBehaviour {

	public GameObject dugme;

	public GameObject item1;
	public Vector3 startPos1;
	public Vector3 endPos1;


	public bool IsOn = false;

	bool disableM = false;
	



		void Start () {

		// When IsOn is already true at start, the item slides to endPos1 at once, with no click
		// lock.
		if (IsOn) {
			IsOn = true;
			if (dugme != null)
				dugme.SetActive (false);
			StartCoroutine (MoveObject (item1.transform, startPos1, endPos1, 0.5f));

		}
		}



	





	void Update () {

		for (int i = 0; i < Input.touches.Length; i++) {

			Touch touch = Input.touches [i];
			Ray ray = Camera.main.ScreenPointToRay (touch.position);
			RaycastHit hit = new RaycastHit ();

			if (Physics.Raycast (ray, out hit, 1000)) {
			
			
			

				if (hit.collider.gameObject == item1.gameObject) {



					if (touch.phase == TouchPhase.Began) 
				if (Prebacaj.isOptions == false) 
				if (disableM == false) 
					ObjectOne ();
				

			
			
				}
			}
		}
	}
























	public virtual void ObjectOne () 
	{
		if (!IsOn) {
		IsOn = true;
			if (dugme != null)
				dugme.SetActive (false);
		StartCoroutine (MoveObject (item1.transform, startPos1, endPos1, 0.5f));
			// The 0.6 s lock outlasts the 0.5 s slide, so a tap cannot start the reverse slide
			// mid-move.
			StartCoroutine (DisableClick ());

	} else {
		IsOn = false;
			if (dugme != null)
				dugme.SetActive (false);
			StartCoroutine (MoveObject (item1.transform, endPos1, startPos1, 0.5f));
			StartCoroutine (DisableClick ());

	}


		
	}
	
	public virtual IEnumerator  MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)

	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.localPosition = Vector3.Lerp (startPos, endPos, i);
			yield return null;
		}
		// dugme comes back only when the slide has ended, in either direction.
		if (dugme != null)
			dugme.SetActive (true);



	}



	IEnumerator  DisableClick ()
	{
		disableM = true;
		yield return new WaitForSeconds (0.6f);
		disableM = false;
	}
}
