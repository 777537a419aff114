/*
 * Serializable settings holding a special flag plus two shell objects and two bullet objects.
 */
using System;
using UnityEngine;

[Serializable]
public class specialGun
{
    public bool isSpecial;
    public GameObject shell1;
    public GameObject shell2;
    public GameObject Bullet1;
    public GameObject Bullet2;
}
