/*
 * Animates a press and release on this object from touch. A touch that begins on it either rotates
 * it to -animationValue degrees about z or slides it left by animationValue in local space. When
 * that same finger ends or is cancelled, FinishHim moves it back. isRotateType picks the motion,
 * and the static isOptions flag, set by DisableTouch, turns off all touch handling.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class rotateOk : MonoBehaviour {
		private bool isTouching = false;
		private bool lockedTouch = false;
		private int touchId;
		private Transform from;
		private Transform to;
		public bool	isRotateType = true;
		public float animationValue;
		private Quaternion rotateTo;
		private Quaternion rotateFrom;
		private Vector3 startPos;
		private Vector3 EndPos;
		[System.NonSerialized]
		public static bool isOptions = false;
		
		public virtual void Start () {
				isTouching = false;
				rotateFrom = Quaternion.Euler(new Vector3(0, 0, 0));
				// startPos is the pressed spot and EndPos the resting one. For example, a resting
				// x of 3 with animationValue 0.5 gives startPos x 2.5.
				startPos = new Vector3(this.transform.localPosition.x - animationValue, this.transform.localPosition.y, this.transform.localPosition.z);
				EndPos = this.transform.localPosition;
		}
		
		public virtual void Update () {

			if(!isOptions)
			{
			int i = 0;
			while (i < Input.touches.Length) {
				Touch myTouch = Input.touches[i];
					Ray ballRay = Camera.main.ScreenPointToRay(myTouch.position);
					RaycastHit Hit = new RaycastHit();
					if(myTouch.phase == TouchPhase.Began)
					{
						if (Physics.Raycast(ballRay,out Hit,1000) && (Hit.collider.gameObject == this.gameObject)) {
							isTouching = true;
							// Storing the finger id means only this finger's Ended or Canceled
							// triggers the release.
							touchId = myTouch.fingerId;
							if(lockedTouch == false){
									if(isRotateType == true)
										{
							// lockedTouch is cleared when a motion finishes, so a rotate press is
							// ignored while a press or return is still running.
							lockedTouch = true;
							rotateTo = Quaternion.Euler(new Vector3(0, 0, -animationValue));
									StartCoroutine(RotateObject(this.transform,rotateFrom,rotateTo,0.07f));
										}
									else {
											
											StartCoroutine(okTranslate(this.transform,EndPos,startPos,0.05f));
									}
							}
						}
					}
					// Ended and Cancelled of the touch that began the press both release, so a touch
					// lost by the system does not leave the part held down.
					if(myTouch.phase == TouchPhase.Ended)
					{
						if(isTouching && myTouch.fingerId == touchId)
						{
						FinishHim();
						isTouching = false;
						}
					}
					if(myTouch.phase == TouchPhase.Canceled)
					{
						if(isTouching && myTouch.fingerId == touchId)
						{
						FinishHim();
						isTouching = false;
						}
					}
			 ++i;
			}
			}
		}
		public virtual void FinishHim () {
			if(isRotateType == true)
			{
			// The return starts from the current rotation, so releasing mid-press eases back from
			// wherever the press had reached.
			rotateFrom = this.transform.rotation;
			rotateTo = Quaternion.Euler(new Vector3(0, 0,0));
			StartCoroutine(RotateObject(this.transform,rotateFrom,rotateTo,0.1f));
			}
			else 
			{
			StartCoroutine(okTranslate(this.transform,startPos,EndPos,0.1f));
			}
		}
		
		public virtual IEnumerator RotateObject (Transform thisTransform, Quaternion startPos, Quaternion endPos, float time) {
			float i = 0.0f;
			// rate turns the duration into progress per second. With time 0.07 at 60 fps, i grows
			// about 0.24 per frame and reaches 1 in about five frames. Lerp clamps any overshoot
			// past 1.
			float rate = 1.0f/time;
			while (i < 1.0f) {
				i += Time.deltaTime * rate;
				thisTransform.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
				yield return null;
			}
		lockedTouch = false;
		rotateFrom = Quaternion.Euler(new Vector3(0, 0, 0));
		}
		
		public virtual IEnumerator okTranslate (Transform bullettransform, Vector3 startPos, Vector3 endPos, float time) {
			float i = 0.0f;
			float rate = 1.0f/time;
			while (i < 1.0f) {
				i += Time.deltaTime * rate;
				bullettransform.localPosition = Vector3.Lerp(startPos, endPos, i);
				yield return null;
			}
		lockedTouch = false;
		}
		
		public virtual void DisableTouch (bool setBool) {
		isOptions = setBool;
		}
	}
