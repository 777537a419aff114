/*
 * Serializable hammer settings; the last two fields stay hidden from the Inspector.
 */
using System;

[Serializable]
public class Pistol
{
    public bool withHammer;
    [UnityEngine.HideInInspector]
    public UnityEngine.GameObject hammer;
    [UnityEngine.HideInInspector]
    public bool IsAtRearPosition;
}
