/*
 * Toggles a light object and the button's look, and plays the sound, when this object is tapped
 * while Prebacaj.isOptions is false or when UkljuciSvetlo is called.
 */
using UnityEngine;

public class lightsOnOff : MonoBehaviour
{
	public bool isOn = false;


	public GameObject button;
	public GameObject LightSlika;
	public AudioSource sound;

	public bool SwitchSpriteMode = false;
	public bool inverseButton = false;

	public Sprite[] sprites;


	/// <summary>
	/// isOn starts false whatever the inspector holds, but LightSlika's active state is not changed
	/// here.
	/// </summary>
	void Start ()
	{isOn = false;
	}



	void Update ()
	{
	
		for (int i = 0; i < Input.touches.Length; i++) {
	
			Touch touch = Input.touches [i];
			Ray ray = Camera.main.ScreenPointToRay (touch.position);
			RaycastHit hit = new RaycastHit ();
	
			if (Physics.Raycast (ray, out hit, 1000)) {
	
	
		
				if (hit.collider.gameObject == this.gameObject) 
					if (touch.phase == TouchPhase.Began) {
						if (Prebacaj.isOptions == false) 
							UkljuciSvetlo ();
		
				
					}
			}
		}
	}
	
	public virtual void  UkljuciSvetlo ()
	{
		if (!isOn) {
			isOn = true;
		
			// In sprite mode the button shows sprites[0] when on and sprites[1] when off;
			// otherwise it is shown when on, and inverseButton reverses that.
			if (!SwitchSpriteMode)			
				if (!inverseButton)
					button.SetActive (true);
				else
					button.SetActive (false);
			else
				button.GetComponent<SpriteRenderer> ().sprite = sprites [0];
		
			LightSlika.SetActive (true);
			sound.Play ();
		
			
		} else {
			isOn = false;
		
			if (!SwitchSpriteMode) 
			if (!inverseButton) button.SetActive (false);
			else 
					button.SetActive (true);
			else
				button.GetComponent<SpriteRenderer> ().sprite = sprites [1]; 
		
			LightSlika.SetActive (false);
			sound.Play ();
		
			
		}
		
		
	}
}
