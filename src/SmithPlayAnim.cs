/*
 * Advances a cylinder one position per tap. A touch that begins on this object while
 * Prebacaj.isOptions is false plays "lrcbure1". It also steps the shared Prebacaj.posCount through
 * 1 to 5 and back to 1, copying the value into bureAnimator's "PosCount". When the revolver has a
 * hammer, the tap also disables the Repertir on the "rep" object.
 */
using UnityEngine;

public class SmithPlayAnim : MonoBehaviour
{
	private Animator animBure;
	private Prebacaj preb;
	private SmithBureRotate rotate;
	private GameObject bureImage;
	[System.NonSerialized]
	public static bool locked = false;
	private GameObject hammer;
	public AudioSource SpinSound;
	public Animator bureAnimator;
	
	// Use this for initialization
	public virtual void Start () {
		animBure = gameObject.GetComponent<Animator>();
		hammer = GameObject.FindGameObjectWithTag("rep");
		bureImage = GameObject.FindGameObjectWithTag("burence image");
		preb = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		rotate = GameObject.FindGameObjectWithTag("burence image").GetComponent<SmithBureRotate>();
	}
	
	// Update is called once per frame
	
    public virtual void  Update ()
    {
		int i = 0;
			while (i < Input.touches.Length) {
				Touch myTouch = Input.touches[i];
					Ray ballRay = Camera.main.ScreenPointToRay(myTouch.position);
					RaycastHit Hit = new RaycastHit();
					if (Physics.Raycast(ballRay,out Hit,1000) && (Hit.collider.gameObject == this.gameObject)) {
						// Only the Began phase counts, so a finger held on the object triggers one
						// step.
						if(myTouch.phase == TouchPhase.Began)
						{
							if(Prebacaj.isOptions == false)
							{
			if(preb.revolver.withHammer)
			hammer.GetComponent<Repertir>().enabled = false;
			PlayAnim();
							}
						}
					}
			++i;
			}
	}
	
	public virtual void PlayAnim ()
	{
	// Restarts the state on layer 0 from normalized time 0, so a tap mid-spin replays it from the
	// beginning.
	animBure.Play("lrcbure1",0,0.00f);
	// The steps form a cycle, for example 5 goes to 1. A value outside 1 to 5, such as 0, matches
	// no branch and stays unchanged.
	if(Prebacaj.posCount == 1)
		{
		Prebacaj.posCount = 2;
		bureAnimator.SetInteger("PosCount",2);
		}else
		if(Prebacaj.posCount == 2)
		{
		Prebacaj.posCount = 3;
		bureAnimator.SetInteger("PosCount",3);
		}else
		if(Prebacaj.posCount == 3)
		{
		Prebacaj.posCount = 4;
		bureAnimator.SetInteger("PosCount",4);
		}else
		if(Prebacaj.posCount == 4)
		{
		Prebacaj.posCount = 5;
		bureAnimator.SetInteger("PosCount",5);
		}else
		if(Prebacaj.posCount == 5)
		{
		Prebacaj.posCount = 1;
		bureAnimator.SetInteger("PosCount",1);
		}
	}

	public virtual void PlaySound ()
	{
	 	SpinSound.Play();
	}
}
