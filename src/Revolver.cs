/*
 * Serializable revolver settings; MenuScript reads isRevolver through Prebacaj to skip its Reload
 * and Repertir lookups.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class Revolver
{
    public bool isRevolver;
    public bool withHammer;
    public int posCountInt;
    public Animator animBure;
    public GameObject[] revolverBullets;
    public Text buttonText;
    [HideInInspector]
    public bool disableReload;
    public bool RotationImage;
}
