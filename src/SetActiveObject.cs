/*
 * Shows or hides GmTarget entries in Awake based on the integer stored under ImeObjekta. SaveGM
 * and OnOff write that integer, and the next Awake reads it.
 */
using UnityEngine;

public class SetActiveObject : MonoBehaviour
{
	public string ImeObjekta = "neki go";
	public GameObject[] GmTarget;
	bool isOn ;

	public virtual void Awake ()
	{
		// Values 1 to 3 show one of the first three targets and hide the other two. 11 and 112
		// show or hide GmTarget[4], and 357 and 77 show or hide GmTarget[0]. Any other value,
		// including the default 0, changes nothing.
		switch (PlayerPrefs.GetInt(ImeObjekta,0)) 
		{
			case 1:
				if(GmTarget[0] != null)
				GmTarget[0].SetActive (true);
				if(GmTarget[1] != null)
				GmTarget[1].SetActive (false);
				if(GmTarget[2] != null)
				GmTarget[2].SetActive (false);
				break;
		
			case 2:
				if(GmTarget[0] != null)
				GmTarget[0].SetActive (false);
				if(GmTarget[1] != null)
				GmTarget[1].SetActive (true);
				if(GmTarget[2] != null)
				GmTarget[2].SetActive (false);
				break;
		
			case 3:
				if(GmTarget[0] != null)
				GmTarget[0].SetActive (false);
				if(GmTarget[1] != null)
				GmTarget[1].SetActive (false);
				if(GmTarget[2] != null)
				GmTarget[2].SetActive (true);
				break;
		
			case 11:
				if(GmTarget[4] != null)
				GmTarget[4].SetActive (true);
				break;
			
			case 112:
				if(GmTarget[4] != null)
				GmTarget[4].SetActive (false);
				Debug.Log(PlayerPrefs.GetInt(ImeObjekta,0));
				break;
		
			case 357:
				if(GmTarget[0] != null)
				GmTarget[0].SetActive (true);
				break;
		
			case 77:
				if(GmTarget[0] != null)
				GmTarget[0].SetActive (false);
				Debug.Log(PlayerPrefs.GetInt(ImeObjekta,0));
				break;
		}		
	}
	
	public virtual void SaveGM (int broj )
	{
		PlayerPrefs.SetInt(ImeObjekta, broj);
	}
	
	/// <summary>
	/// isOn starts false on each new component, so the first call shows gm and stores 1. The stored
	/// 1 and 2 match cases 1 and 2 in Awake.
	/// </summary>
	public virtual void OnOff (GameObject gm )
	{
	if(isOn == false)
		{
	isOn = true;
	gm.SetActive(true);
	PlayerPrefs.SetInt(ImeObjekta, 1);
		}
		else
		{
		
		isOn = false;
	gm.SetActive(false);
	PlayerPrefs.SetInt(ImeObjekta, 2);
			}
	}
}
