/*
 * Holds two inspector values, delayedTimeMain and Count; CheckOptions is an empty virtual method.
 */
using UnityEngine;

public class GlobalTime : MonoBehaviour
{
	

	[Header ("Brzina pucanja oruzja ")]
	public float delayedTimeMain = 0.15f;
	public int Count;
	
	public virtual void  CheckOptions ()
	{}
}
