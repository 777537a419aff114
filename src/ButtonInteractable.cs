/*
 * Enables a set of UI buttons when a saved PlayerPrefs integer equals PrefsBroj, and afterwards
 * lets callers toggle them all on or off.
 */
using UnityEngine;

public class ButtonInteractable : MonoBehaviour
{
	public bool @bool = true;
	public UnityEngine.UI.Button[] buttons;
	public string imepuske;
	public int PrefsBroj;


	void Start()
	{
		// A missing key reads as 0, so a PrefsBroj of 0 also enables the buttons.
		if (PlayerPrefs.GetInt (imepuske) == PrefsBroj) {		
			for (int i = 0; i < buttons.Length;i++)
				buttons [i].interactable = true;
			@bool = false;

		} else {
			@bool = true;
		}



	}



	public void SetButtonsInteractable ()
	{
		if (@bool) {
			for (int i = 0; i < buttons.Length; i++) {
				buttons [i].interactable = true;
			}
			@bool = false;
				
		} else {
			for (int i = 0; i < buttons.Length; i++) {
				buttons [i].interactable = false;
			}
			@bool = true;
		}
	}
}
