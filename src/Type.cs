/*
 * Inspector settings that tell Reload which effects to apply to MainObject on each toggle;
 * onOffValue is one static scale phase shared by all instances.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class Type
{
	[Header("Main Game Object")]
	public GameObject MainObject;

	[Header("Rotate Object")]
	public bool rotate;
	public float animationValue;

	[Header("Translate Object")]
	public bool translate;

	[Header("Scale Object")]
	public bool scale;
	public float scaleValue;

	[Header("Disable Enable GM")]
	public bool OnOff;
	public float vrednost;
	[NonSerialized]
	public static bool onOffValue;
}
