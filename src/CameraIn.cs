/*
 * Zooms the main orthographic camera in or out when this object is tapped or mZoom is called. Each
 * zoom lerps size and position together, flips isZoomed at its start, and sets the label to "-" or
 * "+" when finished, while DisableClick blocks new zooms for half a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class CameraIn : MonoBehaviour
{
	Camera CamButtons;
	bool isZoomed;

	Camera mCamera;
	float normalSize;
	public float zoomedSize = 0;

	public float duration = 0;

	Vector3 startPos;
	public Vector3 endPos;

	Text text;

	bool disableM;


	void Start ()
	{
		startPos = transform.position;
		CamButtons = GameObject.Find ("camera options").GetComponent<Camera> ();
		mCamera = Camera.main;

		normalSize = mCamera.orthographicSize;
		text = GameObject.Find ("Canvas/status/zoom back/zoom").GetComponent<Text> ();

		disableM = false;
	}


	void Update ()
	{
	
		for (int i = 0; i < Input.touches.Length; i++) {

			Touch touch = Input.touches [i];


			// The tap is tested through the options camera, not the main one.
			Ray ray = CamButtons.ScreenPointToRay (touch.position);
			RaycastHit hit = new RaycastHit ();


			if (Physics.Raycast (ray, out hit, 1000)) {


				if (hit.collider.gameObject == this.gameObject) {

					switch (touch.phase) {
						

					case(TouchPhase.Began):

						{
							if (disableM == false) {
								StartCoroutine (zoom ());
							}


					}
						break;
					}

				}
			}
		}
	}




	public void  mZoom ()
	{

		StartCoroutine (zoom ());
	}






	IEnumerator  DisableClick ()
	{
		disableM = true;
		yield return new WaitForSeconds (0.5f);
		disableM = false;



	}

	public virtual IEnumerator zoom ()
	{
		// mZoom skips the tap check, so this guard also stops it while DisableClick is active.
		if (disableM == false) {
			if (!isZoomed) {
				isZoomed = true;

				float i = 0;
				// Progress grows by 3/duration per second, so duration 1.5 gives a rate of 2 and a
				// zoom of about 0.5 s; duration 0 makes the rate infinite and the zoom jumps to
				// its end on the first frame.
				float rate = 3 / duration;
				StartCoroutine (DisableClick ());

				while (i < 1.0f) {
					i += Time.deltaTime * rate;
					mCamera.orthographicSize = Mathf.Lerp (normalSize, zoomedSize, i);

					mCamera.transform.position = Vector3.Lerp (startPos, endPos, i);
					yield return null;
				}
				text.text = "-";
			
			} else {
				isZoomed = false;

				float i = 0;
				float rate = 3 / duration;
				StartCoroutine (DisableClick ());

				while (i < 1.0f) {
					i += Time.deltaTime * rate;
					mCamera.orthographicSize = Mathf.Lerp (zoomedSize, normalSize, i);

					mCamera.transform.position = Vector3.Lerp (endPos, startPos, i);
					yield return null;
				}
				text.text = "+";
			}
		}

	}

}
