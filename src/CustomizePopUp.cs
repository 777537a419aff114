/*
 * Opens or closes an animated options pop-up. While it is open, the options button is disabled,
 * touch is turned off on the weapon components, and every object in gms is deactivated; closing
 * restores all of these. Start looks up Repertir only for non-revolvers and Reload only for
 * weapons that are neither revolver nor shotgun, and ShowHide repeats the same checks before using
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomizePopUp : MonoBehaviour
{
	bool isShowing;
	Animator animator;

	Button bOptions;

	Repertir repertir;
	Prebacaj prebacaj;
	Reload reload;
	rotateOk rotateok;

	public GameObject[] gms;


	void Start ()
	{
		bOptions = GameObject.FindGameObjectWithTag ("button options").GetComponent<Button> ();
		animator = GetComponent<Animator> ();
		prebacaj = GameObject.FindGameObjectWithTag ("ok").GetComponent<Prebacaj> ();
		if (prebacaj.revolver.isRevolver == false) {
			if (prebacaj.isShotgun == false) {
				reload = GameObject.FindGameObjectWithTag ("magazin").GetComponent<Reload> ();
			}
			repertir = GameObject.FindGameObjectWithTag ("rep").GetComponent<Repertir> ();
		}
		rotateok = GameObject.FindGameObjectWithTag ("ok").GetComponent<rotateOk> ();
	}


	public void  ShowHide ()
	{

		if (!isShowing) {
			isShowing = true;
			// Opening sets data to 1 and resets show to 0; closing sets data back to 0 and leaves
			// show as it was.
			animator.SetInteger ("data", 1);
			animator.SetInteger ("show", 0);

			bOptions.interactable = false;

			prebacaj.DisableTouch (true);
			if (prebacaj.revolver.isRevolver == false) {
				if (prebacaj.isShotgun == false) {
					reload.DisableTouch (true);
				}
				repertir.DisableTouch (true);
			}
			rotateok.DisableTouch (true);

			for (int i = 0; i < gms.Length; i++) {
				gms [i].SetActive (false);
			}



		} else {
			animator.SetInteger ("data", 0);

			isShowing = false;


			bOptions.interactable = true;

			prebacaj.DisableTouch (false);
			if (prebacaj.revolver.isRevolver == false) {
				if (prebacaj.isShotgun == false) {			
					reload.DisableTouch (false);
				}
				repertir.DisableTouch (false);
			}
			rotateok.DisableTouch (false);

			for (int i = 0; i < gms.Length; i++) {
				gms [i].SetActive (true);
			}
		}
	}



	/// <summary>
	/// Sets show to broj, or back to 0 when it already holds broj, so two calls with 2 give show 2
	/// and then 0.
	/// </summary>
	public void  AnimSetInt (int broj)
	{
		if (animator.GetInteger ("show") != broj)
			animator.SetInteger ("show", broj);
		else
			animator.SetInteger ("show", 0);

	}



}
