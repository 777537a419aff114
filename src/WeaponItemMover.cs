/*
 * Slides weapon attachments between a rest position and a target position, turns iron1 and iron2
 * through 90 degrees, and saves the last toggle to PlayerPrefs so Start can replay it. Each toggle
 * method flips its isOn flag, writes an integer code under the ImePuske key (or under the special
 * key for item5), and starts MoveObject or RotateObject to ease the transform over half a second.
 * The DiableItem methods only act on an item that is on. Start records the rest positions before
 * anything moves, then reads the saved codes and calls the matching toggles.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class WeaponItemMover : MonoBehaviour
{
    private Prebacaj prebacaj;
    public String ImePuske;
    public String special;

    public GameObject item1;
    /// <summary>
    /// Rest position, captured from the item's local position in Start; endPos1 is set in the
    /// Inspector in the same parent space.
    /// </summary>
    private Vector3 startPos1;
    public Vector3 endPos1;
    public bool isOn1;
    public bool smeta1;

    public GameObject item2;
    private Vector3 startPos2;
    public Vector3 endPos2;
    public bool isOn2;
    public bool smeta2;

    public GameObject item3;
    private Vector3 startPos3;
    public Vector3 endPos3;
    public bool isOn3;
    public bool smeta3;

    public GameObject item4;
    private Vector3 startPos4;
    public Vector3 endPos4;
    public bool isOn4;
    public bool smeta4;

    public GameObject item5;
    private Vector3 startPos5;
    public Vector3 endPos5;
    public bool isOn5;
    public bool smeta5;

    public GameObject itemS;
    private Vector3 startPosS;
    public Vector3 endPosS;
    public bool isOnS;
    public bool smetaS;

    /// <summary>
    /// iron1 and iron2 always turn together, between no rotation and 90 degrees about Z.
    /// </summary>
    public GameObject iron1;
    public GameObject iron2;
    public bool isOnR;
    /// <summary>
    /// With invertIron set, on is the unrotated pose and off is 90 degrees about Z.
    /// </summary>
    public bool invertIron;

    private Quaternion rotateTo;
    private Quaternion rotateFrom;

    // Use this for initialization  
    public virtual void Start()
    {
        // Rest positions are read before the saved state is replayed, so the items must sit at
        // rest in the scene; a null item leaves its start position at zero.
        if (item1 != null)
            startPos1 = item1.transform.localPosition;
        if (item2 != null)
            startPos2 = item2.transform.localPosition;
        if (item3 != null)
            startPos3 = item3.transform.localPosition;
        if (item4 != null)
            startPos4 = item4.transform.localPosition;
        if (item5 != null)
            startPos5 = item5.transform.localPosition;
        if (itemS != null)
            startPosS = itemS.transform.localPosition;
        prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
        rotateFrom = Quaternion.Euler(new Vector3(0, 0, 0));
        rotateTo = Quaternion.Euler(new Vector3(0, 0, 90));
        // A missing key reads as 0, which matches no case, so nothing is restored on first run.
        // Odd codes mean an item was left on and get replayed; even codes and 112 or 132 mean off
        // and are ignored. Only the last toggle is stored, because every item writes the same
        // ImePuske key.
        switch (PlayerPrefs.GetInt(ImePuske))
        {
            // Replaying works by calling the toggle, so an item turns on only if its isOn flag is
            // still false here; a flag already set true in the Inspector would switch the item off
            // instead.
            case 1:
                ObjectOne();
                // After item one or two is restored, DiableItemIron returns the irons, but only if
                // isOnR is set.
                if (iron1 && iron2 != null)
                    DiableItemIron();
                break;
            case 3:
                ObjectTwo();
                if (iron1 && iron2 != null)
                    DiableItemIron();
                break;
            case 5:
                ObjectThree();
                break;
            case 7:
                ObjectFour();
                break;
            case 11:
                ItemSilencer();
                break;
            case 13:
                IronRotate();
                break;
        }
        // item5 has its own key, special, so its state is restored separately from the single
        // ImePuske code; 357 means on.
        if (PlayerPrefs.GetInt(special) == 357)
            SpecalCase();

    }

    public virtual void ObjectOne()
    {
        if (!isOn1)
        {
            isOn1 = true;
            smeta1 = true;
            // Item one stores 1 when turned on and 2 when turned off; items two to four follow
            // with 3/4, 5/6 and 7/8.
            PlayerPrefs.SetInt(ImePuske, 1);
            StartCoroutine(MoveObject(item1.transform, startPos1, endPos1, .5f));
        }
        else
        {
            isOn1 = false;
            PlayerPrefs.SetInt(ImePuske, 2);
            // Turning off runs the same half-second move backwards, from endPos1 to startPos1.
            StartCoroutine(MoveObject(item1.transform, endPos1, startPos1, .5f));
            smeta1 = false;
        }
    }

    public virtual void ObjectTwo()
    {
        if (!isOn2)
        {
            isOn2 = true;
            PlayerPrefs.SetInt(ImePuske, 3);
            StartCoroutine(MoveObject(item2.transform, startPos2, endPos2, .5f));
        }
        else
        {
            isOn2 = false;
            PlayerPrefs.SetInt(ImePuske, 4);
            StartCoroutine(MoveObject(item2.transform, endPos2, startPos2, .5f));
        }
    }

    public virtual void ObjectThree()
    {
        if (!isOn3)
        {
            isOn3 = true;
            PlayerPrefs.SetInt(ImePuske, 5);
            StartCoroutine(MoveObject(item3.transform, startPos3, endPos3, .5f));
        }
        else
        {
            isOn3 = false;
            PlayerPrefs.SetInt(ImePuske, 6);
            StartCoroutine(MoveObject(item3.transform, endPos3, startPos3, .5f));
        }
    }

    public virtual void ObjectFour()
    {
        if (!isOn4)
        {
            isOn4 = true;
            PlayerPrefs.SetInt(ImePuske, 7);
            StartCoroutine(MoveObject(item4.transform, startPos4, endPos4, .5f));
        }
        else
        {
            isOn4 = false;
            PlayerPrefs.SetInt(ImePuske, 8);
            StartCoroutine(MoveObject(item4.transform, endPos4, startPos4, .5f));
        }
    }

    /// <summary>
    /// Unlike ObjectOne, this only ever turns item one off and does nothing when it is already off,
    /// so callers can clear the item without knowing its state.
    /// </summary>
    public virtual void DiableItem1()
    {
        if (isOn1)
        {
            isOn1 = false;
            StartCoroutine(MoveObject(item1.transform, endPos1, startPos1, .5f));
            smeta1 = false;
            PlayerPrefs.SetInt(ImePuske, 2);
        }
    }

    public virtual void DiableItem2()
    {
        if (isOn2)
        {
            isOn2 = false;
            StartCoroutine(MoveObject(item2.transform, endPos2, startPos2, .5f));
            smeta2 = false;
            PlayerPrefs.SetInt(ImePuske, 4);
        }
    }

    /// <summary>
    /// Returns item three without writing a code, so the key keeps whatever was stored last.
    /// </summary>
    public virtual void DiableItem3()
    {
        if (isOn3)
        {
            isOn3 = false;
            StartCoroutine(MoveObject(item3.transform, endPos3, startPos3, .5f));
            smeta3 = false;
        }
    }

    public virtual void DiableItem4()
    {
        if (isOn4)
        {
            isOn4 = false;
            StartCoroutine(MoveObject(item4.transform, endPos4, startPos4, .5f));
            smeta4 = false;
        }
    }

    /// <summary>
    /// Clears item5 and writes 77 under the special key, so Start no longer finds 357 there.
    /// </summary>
    public virtual void DiableItem5Spec()
    {
        if (isOn5)
        {
            isOn5 = false;
            StartCoroutine(MoveObject(item5.transform, endPos5, startPos5, .5f));
            PlayerPrefs.SetInt(special, 77);
        }
    }

    /// <summary>
    /// Rotates the irons back to their off pose, handling invertIron the same way as the off branch
    /// of IronRotate.
    /// </summary>
    public virtual void DiableItemIron()
    {
        if (isOnR)
        {
            isOnR = false;
            if (invertIron)
            {
                StartCoroutine(RotateObject(iron1.transform, rotateFrom, rotateTo, .5f));
                StartCoroutine(RotateObject(iron2.transform, rotateFrom, rotateTo, .5f));
            }
            else
            {
                StartCoroutine(RotateObject(iron1.transform, rotateTo, rotateFrom, .5f));
                StartCoroutine(RotateObject(iron2.transform, rotateTo, rotateFrom, .5f));
            }
        }
    }

    public virtual void SpecalCase()
    {
        if (!isOn5)
        {
            isOn5 = true;
            StartCoroutine(MoveObject(item5.transform, startPos5, endPos5, .5f));
            PlayerPrefs.SetInt(special, 357);
        }
        else
        {
            isOn5 = false;
            StartCoroutine(MoveObject(item5.transform, endPos5, startPos5, .5f));
            PlayerPrefs.SetInt(special, 77);
        }
    }

    /// <summary>
    /// Besides moving itemS, this sets Prebacaj.isSuppressor through the type, not through the
    /// prebacaj instance.
    /// </summary>
    public virtual void ItemSilencer()
    {
        if (!isOnS)
        {
            isOnS = true;
            CallSilencer(true);
            StartCoroutine(MoveObject(itemS.transform, startPosS, endPosS, .5f));
            PlayerPrefs.SetInt(ImePuske, 11);
        }
        else
        {
            isOnS = false;
            CallSilencer(false);
            Prebacaj.isSuppressor = false;
            StartCoroutine(MoveObject(itemS.transform, endPosS, startPosS, .5f));
            PlayerPrefs.SetInt(ImePuske, 112);
        }
    }

    public virtual void IronRotate()
    {
        if (!isOnR)
        {
            isOnR = true;
            if (invertIron)
            {
                StartCoroutine(RotateObject(iron1.transform, rotateTo, rotateFrom, .5f));
                StartCoroutine(RotateObject(iron2.transform, rotateTo, rotateFrom, .5f));
            }
            else
            {
                StartCoroutine(RotateObject(iron1.transform, rotateFrom, rotateTo, .5f));
                StartCoroutine(RotateObject(iron2.transform, rotateFrom, rotateTo, .5f));
            }
            PlayerPrefs.SetInt(ImePuske, 13);
        }
        else
        {
            isOnR = false;
            if (invertIron)
            {
                StartCoroutine(RotateObject(iron1.transform, rotateFrom, rotateTo, .5f));
                StartCoroutine(RotateObject(iron2.transform, rotateFrom, rotateTo, .5f));
            }
            else
            {
                StartCoroutine(RotateObject(iron1.transform, rotateTo, rotateFrom, .5f));
                StartCoroutine(RotateObject(iron2.transform, rotateTo, rotateFrom, .5f));
            }
            PlayerPrefs.SetInt(ImePuske, 132);
        }
    }

    public virtual void CallSilencer(bool bValue)
    {
        Prebacaj.isSuppressor = bValue;
    }

    public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        // Progress i grows by deltaTime / time each frame; with time 0.5 at 60 frames per second
        // that is about 0.033 per frame, so a move takes about 30 frames.
        float i = 0;
        // A time of zero makes rate infinite, so the first frame jumps straight to the end.
        float rate = 1 / time;
        while (i < 1)
        {
            i += Time.deltaTime * rate;
            // Vector3.Lerp clamps i to 1, so the last frame lands exactly on endPos even when i
            // overshoots.
            thisTransform.localPosition = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    public virtual IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
    {
        float i = 0;
        float rate = 1 / time;
        while (i < 1)
        {
            i += Time.deltaTime * rate;
            // Uses the same timing as MoveObject; Quaternion.Lerp also clamps, so the rotation
            // ends exactly on endPos.
            thisTransform.transform.localRotation = Quaternion.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

}
