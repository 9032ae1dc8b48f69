/*
 * Runs the main character-selection screen and acts as the hub for the equipment pages. Awake
 * reads the static Characternumber and shows only that entry of Allcharacters, and Previous/Next
 * move that index one step at a time. ShowGunselectionpage hides this canvas and moves the current
 * outfit to Upgradepos. ShowHomePage hides the five equipment pages and brings the outfit back to
 * Normalpos. GotToGame passes the chosen prefab name to NetworkManagerCustom and starts a match.
 */
using UnityEngine;
using UnityEngine.UI;


public class Characterselection : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake so other pages can reach this screen without a scene reference.
	/// </summary>
	public static Characterselection Obj=null;

	/// <summary>
	/// Hidden in the Inspector because Awake fills these from the components on this object.
	/// </summary>
	[HideInInspector]
	public Canvas Thiscanvas;
	[HideInInspector]
	public CanvasScaler Thiscanvascaler;
	[HideInInspector]
	public GraphicRaycaster Thisgraphicraycaster;

	public GameObject Upgradepos;
	public GameObject Normalpos;

	public GameObject[] Allcharacters;

	public GameObject Snipergroupobj;
	public GameObject Assaultgrpobj;
	public GameObject Pistolgrp;

	public GameObject[] Allguns;

	/// <summary>
	/// Static, so the chosen index outlives this component and Awake shows the same character again
	/// the next time the screen loads.
	/// </summary>
	public static int Characternumber;

	public Button continueBtn;

	void Awake ()
	{
		Obj=this;
		Thiscanvas = GetComponent<Canvas> ();
		Thiscanvascaler = GetComponent<CanvasScaler> ();
		Thisgraphicraycaster = GetComponent<GraphicRaycaster> ();

		Storemanager.Initializedata ();
		Hideallcharacters ();
		// Every character is hidden first and then one is shown, so only one is active; for
		// example, Characternumber 2 leaves only element 2 visible.
		Allcharacters [Characternumber].SetActive (true);

		NetworkManagerCustom.mee.roomInfoUIContainer.SetActive(false);
		NetworkManagerCustom.hideLoading();

	}
	void Disablecanvasnow ()
	{
		Thiscanvas.enabled = false;
		Thiscanvascaler.enabled = false;
		Thisgraphicraycaster.enabled = false;
	}
	void Enablecanvasnow ()
	{
		Thiscanvas.enabled = true;
		Thiscanvascaler.enabled = true;
		Thisgraphicraycaster.enabled = true;
	}

	public void ShowGunselectionpage()
	{
		Disablecanvasnow ();
				// The gun page is opened only if its singleton exists, but the outfit is moved to
				// the upgrade spot either way.
				if (Selectgunpage.Obj) {
						Selectgunpage.Obj.ShowGunselectionnow ();
				}
		CharacterOutfits.Currentcharacteroutfirref.transform.position = Upgradepos.transform.position;
		CharacterOutfits.Currentcharacteroutfirref.transform.eulerAngles = Upgradepos.transform.eulerAngles;
	}
	void Hideallcharacters ()
	{
		for (int i = 0; i < Allcharacters.Length; i++) {
			Allcharacters [i].SetActive (false);
		}
	}
	public void Previousbuttonfunc ()
	{
		// There is no wraparound: at index 0 the button does nothing.
		if (Characternumber > 0) {
			Characternumber--;
			Hideallcharacters ();
			Allcharacters [Characternumber].SetActive (true);
		}
	}
	public void Nextbuttonfunc ()
	{
		// The upper bound is Length - 1; with four characters, Next does nothing at index 3.
		if (Characternumber < Allcharacters.Length - 1) {
			Characternumber++;
			Hideallcharacters ();
			Allcharacters [Characternumber].SetActive (true);
		}
	}

	public void GotToGame(){
        NetworkManagerCustom.playerPrefab_Selected="FPS Main Malecharacter1";
        Debug.Log("playerPrefab_Selected="+NetworkManagerCustom.playerPrefab_Selected);
        NetworkManagerCustom.currentRoomName=string.Empty;

        // The button is turned off before the match starts, so it cannot be pressed again while
        // loading.
        continueBtn.interactable=false;
        // Records the realtime clock so NetworkManagerCustom knows when loading began.
        NetworkManagerCustom.startedLoadingObjectsTimeInSecs=Time.realtimeSinceStartup;
        NetworkManagerCustom.showLoading();
        NetworkManagerCustom.StartMatch_Zenritro();
	}

	//Gun Page Functions: 
	public void ShowHomePage ()
	{
		// Hiding each page also closes its purchase popup and restores that page's preview, before
		// this canvas returns.
		Selectgunpage.Obj.HideGunsPage ();
		SelectTop.Obj.HideTopPage ();
		SelectBottoms.Obj.HideBottomPage ();
		SelectShoes.Obj.HideShoePage ();
		Selectcar.Obj.HideCarPage ();
		Enablecanvasnow ();

		CharacterOutfits.Currentcharacteroutfirref.transform.position = Normalpos.transform.position;
		CharacterOutfits.Currentcharacteroutfirref.transform.eulerAngles = Normalpos.transform.eulerAngles;
	}
	//Guns Equipment functions
	public void Setgunsnow (CharacterOutfits charobj)
	{
		// Each gun group is reparented under the matching anchor object on the given outfit.
		Setparentnow (Snipergroupobj, charobj.Snipergrp);
		Setparentnow (Assaultgrpobj, charobj.Assaultgrp);
		Setparentnow (Pistolgrp, charobj.Pistogrp);
	}

	public void Enableguns (int indexvalue)
	{
		// All guns are cleared first, so only Allguns[indexvalue] stays active.
		Disableallguns ();
		Allguns [indexvalue].SetActive (true);
	}
	public void Disableallguns ()
	{
		for (int i = 0; i < Allguns.Length; i++) {
			Allguns [i].SetActive (false);
		}
	}
	void Setparentnow (GameObject obj, GameObject parentobj)
	{
		// After reparenting, the local scale, position and rotation are reset so the object sits
		// exactly on the anchor at unit scale.
		obj.transform.parent = parentobj.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localEulerAngles = Vector3.zero;
	}
}
