/*
 * Connects UI controls, found by fixed paths under "Canvas", to gameplay handlers found by tag or
 * on the main camera, all once in Start. The status buttons go to the fire, reload, target, rate
 * and zoom handlers. The menu toggles and slider go to option setters on the same Prebacaj object
 * that handles fire clicks. The options and build buttons go to the menu and customize pop-ups. A
 * listener is added only when its handler component was found, so a missing tagged object leaves
 * that control without a listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetUpButton : MonoBehaviour
{
	private Button buttonFire;
	private Button buttonReload;
	private Button buttonRep;
	private Button buttonRateFire;
	private Button buttonZoom;
	private Prebacaj prebacaj;
	private Reload reload;
	private Repertir repertir;
	private FireRate rateOfFire;
	private CameraIn cameraZoom;
	private MenuScript menuScript;
	private CustomizePopUp customizePopUp;
	private Toggle buttonAmmo;
	private Slider buttonSlowMotion;
	private Toggle buttonSmokeEffect;
	private Toggle buttonVibration;
	private Toggle buttonShake;
	private Toggle buttonScreenRotation;
	private Button bOptions;
	private Button bBuild;
	
	public SetUpButton ()
	{
	}

	public virtual void Start ()
	{
		// These path lookups have no null checks, so each named object must exist under Canvas
		// when Start runs.
		menuScript =  GameObject.Find ("Canvas/menu").GetComponent <MenuScript>();
		customizePopUp = GameObject.Find ("Canvas/customize").GetComponent <CustomizePopUp> ();
		
		bOptions = GameObject.Find ("Canvas/options").GetComponent <Button>();
		bBuild = GameObject.Find ("Canvas/build").GetComponent <Button> ();
		
		buttonAmmo = GameObject.Find ("Canvas/menu/Unlimited").GetComponent <Toggle> ();
		buttonSlowMotion = GameObject.Find ("Canvas/menu/slider").GetComponent <Slider>();
		buttonSmokeEffect = GameObject.Find ("Canvas/menu/Smoke").GetComponent <Toggle> ();
		buttonVibration = GameObject.Find ("Canvas/menu/Vibration").GetComponent <Toggle> ();
		buttonShake = GameObject.Find ("Canvas/menu/Shake").GetComponent <Toggle> ();
		buttonScreenRotation = GameObject.Find ("Canvas/menu/Screen Rotation").GetComponent <Toggle> ();
		buttonFire = GameObject.Find ("Canvas/status/fire button").GetComponent <Button> ();
		buttonReload = GameObject.Find ("Canvas/status/reload button").GetComponent <Button> ();
		buttonRep = GameObject.Find ("Canvas/status/bullet_in 1").GetComponent <Button> ();
		buttonRateFire = GameObject.Find("Canvas/status/rate button").GetComponent <Button>();
		buttonZoom = GameObject.Find("Canvas/status/zoom back/zoom").GetComponent <Button> ();
		
		// Each tag is searched once to test and once to fetch. A missing tag leaves the field
		// null, and the listener checks below depend on that.
		if (GameObject.FindGameObjectWithTag ("ok") != null)
			prebacaj = GameObject.FindGameObjectWithTag ("ok").GetComponent <Prebacaj> ();
		if (GameObject.FindGameObjectWithTag ("magazin") != null)
			reload = GameObject.FindGameObjectWithTag("magazin").GetComponent <Reload> ();
		if (GameObject.FindGameObjectWithTag ("rep") != null)
			repertir = GameObject.FindGameObjectWithTag ("rep").GetComponent <Repertir> ();
			
		// Camera.main must exist here. The CameraIn component itself may be absent, and the zoom
		// check below handles that case.
		cameraZoom = Camera.main.GetComponent <CameraIn> ();
		
		if (GameObject.FindGameObjectWithTag ("rate of fire") != null)
			rateOfFire = GameObject.FindGameObjectWithTag ("rate of fire").GetComponent <FireRate> ();
		
		if (prebacaj != null)
			buttonFire.onClick.AddListener (prebacaj.FireClick);
		if (reload != null)
			buttonReload.onClick.AddListener (reload.magazineClick);
		if (repertir != null)
			buttonRep.onClick.AddListener (repertir.ClickDetectTarget);
		if (rateOfFire != null)
			buttonRateFire.onClick.AddListener (rateOfFire.SetMode);
		if (cameraZoom != null)
			buttonZoom.onClick.AddListener (cameraZoom.mZoom);
		// All six option controls depend on the one prebacaj reference. The slider passes its
		// float value and the toggles pass their bool state.
		if(prebacaj != null)
		{
			buttonAmmo.onValueChanged.AddListener (prebacaj.SetOptionAmmo);
			buttonSlowMotion.onValueChanged.AddListener (prebacaj.SetTime);
			buttonSmokeEffect.onValueChanged.AddListener (prebacaj.SetOptionSmoke);
			buttonVibration.onValueChanged.AddListener (prebacaj.SetOptionVibrate);
			buttonShake.onValueChanged.AddListener (prebacaj.SetOptionShake);
			buttonScreenRotation.onValueChanged.AddListener (prebacaj.setScreenOrientation);
		}
		if(menuScript != null)
			bOptions.onClick.AddListener(menuScript.ShowHideMenu);
		if(customizePopUp != null)
			bBuild.onClick.AddListener(customizePopUp.ShowHide);
	}
}
