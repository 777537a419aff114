/*
 * Dims the scene and locks touch input while a menu is open, and toggles the menu itself. Start
 * looks up the camera, the build button and the input components by tag. The weapon flags on
 * Prebacaj decide which of those components exist, and BlurOn and BlurOff repeat the same checks
 * so they only touch components that were found. ShowHideMenu flips between open and closed,
 * playing the matching animation and hiding or showing MenuObjects.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class MenuScript : MonoBehaviour
{
    private Camera mainCamera;
    private Animation anim;
    private Prebacaj prebacaj;
    private Reload reload;
    private Repertir repertir;
    private Button buttonBuild;
    private FireRate firerate;
    private rotateOk rotateok;

    public GameObject[] MenuObjects;

    private bool isOn;

    // Use this for initialization
    public virtual void Start()
    {
        anim = GetComponent<Animation>();
        buttonBuild = GameObject.FindGameObjectWithTag("button build").GetComponent<Button>();
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
        // A revolver has neither Reload nor Repertir looked up, and a shotgun skips only Reload;
        // the skipped fields stay null.
        if (!prebacaj.revolver.isRevolver)
        {
            if (!prebacaj.isShotgun)
                reload = GameObject.FindGameObjectWithTag("magazin").GetComponent<Reload>();
            repertir = GameObject.FindGameObjectWithTag("rep").GetComponent<Repertir>();
        }
        rotateok = GameObject.FindGameObjectWithTag("ok").GetComponent<rotateOk>();
    }

    public virtual void BlurOn()
    {
        // Start must have run first, since every field used here is assigned there.
        mainCamera.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
        prebacaj.DisableTouch(true);
        if (!prebacaj.revolver.isRevolver)
        {
            if (!prebacaj.isShotgun)
                reload.DisableTouch(true);
            repertir.DisableTouch(true);
        }
        rotateok.DisableTouch(true);
    }

    public virtual void BlurOff()
    {
        mainCamera.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
        prebacaj.DisableTouch(false);
        if (!prebacaj.revolver.isRevolver)
        {
            if (!prebacaj.isShotgun)
                reload.DisableTouch(false);
            repertir.DisableTouch(false);
        }
        rotateok.DisableTouch(false);
    }

    public virtual void ShowHideMenu()
    {
        // isOn starts false, so the first call takes the else branch and opens the menu.
        if (isOn)
        {
            buttonBuild.interactable = true;
            isOn = false;
            anim.Play("menu close");
            for (var x = 0; x < MenuObjects.Length; x++)
                MenuObjects[x].SetActive(true);
        }
        else
        {
            buttonBuild.interactable = false;
            isOn = true;
            anim.Play("menu open");
            for (var x = 0; x < MenuObjects.Length; x++)
                MenuObjects[x].SetActive(false);
        }
    }

}
