/*
 * On start, stores the current hour as a yyyyMMddHH integer under vrmeme if that key is absent,
 * and once hours have passed since the stored stamp, creates showed with the value 0. It also sets
 * landscape-right autorotation from the screen preference.
 */
using UnityEngine;
using System;

public class MainActivity : MonoBehaviour {


	int date;
	int expDate;
	public int hours;




	void Start () { 
		date = int.Parse (System.DateTime.Now.ToString("yyyyMMddHH"));
		// The hours are added as calendar time; the result keeps the yyyyMMddHH form.
		expDate = int.Parse (DateTime.ParseExact (PlayerPrefs.GetInt ("vrmeme", date).ToString (), "yyyyMMddHH", null).AddHours (hours).ToString ("yyyyMMddHH"));

		if (!PlayerPrefs.HasKey ("vrmeme"))

			PlayerPrefs.SetInt ("vrmeme", date);

		else if (expDate <= date) {

			if (!PlayerPrefs.HasKey ("showed"))
				PlayerPrefs.SetInt ("showed", 0);

		}

		// Any screen value other than 1, a missing key included, turns landscape-right rotation
		// off.
		if (PlayerPrefs.GetInt ("screen", 0)==1) 
		{Screen.autorotateToLandscapeRight = true;
			Screen.orientation = ScreenOrientation.AutoRotation;
		}
			else {
			Screen.autorotateToLandscapeRight = false;
			Screen.orientation = ScreenOrientation.AutoRotation;
		}


	}
		

	void Update () {



	}


	public virtual void TimeToUnlock () {
		
		Debug.Log ("ceka se = " + (expDate-date).ToString());

	}



}
