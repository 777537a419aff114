/*
 * On start, pushes the ScrollRect upward at 1000 units per second and sets the scrollbar to the
 * value stored under "ScrollBar", or 0 if none is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scrollbar : MonoBehaviour
{
	public UnityEngine.UI.Scrollbar ScrllBar;
	public ScrollRect ScrllRect;

	public Scrollbar ()
	{
	}

	// Use this for initialization
	public virtual void Start () 
	{
		ScrllRect.velocity = new Vector2(0, 1000f);
		ScrllBar.value = PlayerPrefs.GetFloat("ScrollBar",0);
	}
}
