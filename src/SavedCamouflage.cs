/*
 * Shows and saves one sprite choice per slot. The PlayerPrefs key is the object's name plus the
 * brojPuske index. Start restores a stored index if there is one, and SaveCamo applies a new index
 * and stores it.
 */
using UnityEngine;

public class SavedCamouflage : MonoBehaviour
{
	private string[] ImePuske;
	public int brojPuske;
	public Sprite[] sprites;
	private int broj;
	
	public SavedCamouflage()
	{
		ImePuske = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" };
	}

	public virtual void Start ()
	{
		for (int i = 0; i < ImePuske.Length; i++)
		ImePuske[i] = gameObject.name + i.ToString ();
		
	if(PlayerPrefs.HasKey(ImePuske[brojPuske]))
	{
	broj = PlayerPrefs.GetInt(ImePuske[brojPuske]);
	GetComponent<SpriteRenderer>().sprite = sprites[broj];
	}
	}
		
	public virtual void SaveCamo (int broj )
	{
		GetComponent<SpriteRenderer>().sprite = sprites[broj];
		PlayerPrefs.SetInt(ImePuske[brojPuske],broj);
	}
}
