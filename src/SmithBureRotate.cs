/*
 * Passes integers to the Animator on this object: RotateWhell sets "PosCount" and RotateWhellRulet
 * sets "rulet". The animator's own transitions decide what plays.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmithBureRotate : MonoBehaviour
{
	public GameObject bullet1;
	public GameObject bullet2;
	public GameObject bullet3;
	public GameObject bullet4;
	public GameObject bullet5;
	public GameObject bullet6;
	public Text text1;
	private Animator animator;
	private Prebacaj prebacaj;
	
	// Use this for initialization
	public virtual void Start () {
		
		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();	
		animator = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	/// <summary>
	/// SmithPlayAnim drives a parameter of the same name through the values 1 to 5.
	/// </summary>
	public virtual void RotateWhell (int broj )
	{
		animator.SetInteger("PosCount",broj);
	}
	
	public virtual void RotateWhellRulet (int broj1 )
	{
		animator.SetInteger("rulet",broj1);
	}

}
