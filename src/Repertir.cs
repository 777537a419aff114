using UnityEngine;
using System.Collections;

/// <summary>
/// The slide, bolt or pump (on a revolver with a hammer, the hammer): a touch drags it back along
/// x up to horizontalLimit, the "bullet_in 1" button pulls it, and it springs back to rest. A pull
/// of the full horizontalLimitSet racks it.
/// </summary>
public class Repertir : MonoBehaviour
{
	[System.NonSerialized]
	public static bool firstTimeRep;
	[System.NonSerialized]
	public static bool outMagazin;
	/// <summary>
	/// FireRate halves it in the locked position, so the slide can't be pulled far enough to rack.
	/// </summary>
	[System.NonSerialized]
	public static float horizontalLimit;
	[System.NonSerialized]
	public static bool isOptions;

	public float horizontalLimitSet;

	Vector3 startPos;
	AudioSource sound;

	bool isTouching;
	bool isMoving;
	int finger;
	float touchStartX;
	float pulled;

	public virtual void Start ()
	{
		startPos = transform.localPosition;
		horizontalLimit = horizontalLimitSet;
		firstTimeRep = false;
		outMagazin = false;
		isOptions = false;
		sound = GameObject.Find ("sounds/rep").GetComponent<AudioSource> ();
	}

	public virtual void Update ()
	{
		if (!isOptions) {
			for (int i = 0; i < Input.touches.Length; i++) {
				Touch touch = Input.touches [i];
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit = new RaycastHit ();

				if (touch.phase == TouchPhase.Began) {
					if (!isMoving && Physics.Raycast (ray, out hit, 1000) && hit.collider.gameObject == this.gameObject) {
						isTouching = true;
						finger = touch.fingerId;
						touchStartX = ray.origin.x;
					}
				} else if (isTouching && touch.fingerId == finger) {
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						isTouching = false;
						StartCoroutine (PullAndRelease (false));
					} else {
						// Follows the finger towards -x, the rear.
						SetPull (Mathf.Clamp (touchStartX - ray.origin.x, 0, horizontalLimit));
					}
				}
			}
		}
	}

	public virtual void ClickDetectTarget ()
	{
		if (!isOptions && !isMoving && !isTouching)
			StartCoroutine (PullAndRelease (true));
	}

	/// <summary>
	/// Pulls back to horizontalLimit first when asked, racks if the pull reached horizontalLimitSet,
	/// then springs back to rest; each move takes 0.1 s.
	/// </summary>
	IEnumerator PullAndRelease (bool pullFirst)
	{
		isMoving = true;
		float i = pullFirst ? 0 : 1;
		while (i < 1.0f) {
			i += Time.deltaTime * 10;
			SetPull (Mathf.Lerp (0, horizontalLimit, i));
			yield return null;
		}

		if (pulled >= horizontalLimitSet)
			Rack ();

		float from = pulled;
		i = 0;
		while (i < 1.0f) {
			i += Time.deltaTime * 10;
			SetPull (Mathf.Lerp (from, 0, i));
			yield return null;
		}
		isMoving = false;
	}

	void SetPull (float value)
	{
		pulled = value;
		transform.localPosition = new Vector3 (startPos.x - pulled, startPos.y, startPos.z);
	}

	/// <summary>
	/// Chambers a round only with rounds left and the magazine in.
	/// </summary>
	void Rack ()
	{
		sound.Play ();
		if (Prebacaj.countt > 0 && !outMagazin) {
			Prebacaj.readyToFire = true;
			Prebacaj.isFired = false;
			firstTimeRep = true;
		}
	}

	public virtual void DisableTouch (bool setBool)
	{
		isOptions = setBool;
	}
}
