/*
 * Drives the in-match HUD and the end-of-match pages, and other scripts reach it through the
 * static Obj set in Awake. Start pools five pickup rows and thirteen bag rows, which AddUItem,
 * ShowBagnow and HideBagnow later fill and clear. Weapon choice flows from UseGunnow or the three
 * Select methods into Globalcontainer's current slots and the player's weapon component. A failed
 * or completed match leaves the room, clears those slots and destroys players. It then animates
 * the result page and posts rewards to Storemanager and AdManager. Scene changes go through
 * NetworkManagerCustom.showLoading or the loading scene.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class UIcontrol : MonoBehaviour
{
    /// <summary>
    /// Set by each instance in Awake, so Obj refers to the most recently awakened one.
    /// </summary>
    public static UIcontrol Obj = null;
    
    void Awake()
    {
        Obj = this;
    }
    public Image Scopeimage;
	/// <summary>
	/// Not assigned in this class, yet EnableContinuousrunnow, Increasenow and Decreasenow
	/// dereference it.
	/// </summary>
	[HideInInspector]
	public InputControl _Inputcontrolref;
	public GameObject Contentobjparent;
	public GameObject Weaponprefab;
	public Button Sniperbtn, Assaultbtn,Pistolbutton;
	public Image Selectedsniperimg, Selectedassaultimage,Selectedpistolimage;
	public Outline Sniperoutline, Assaultoutline,Pistoloutline;
	public GameObject Checkitemscrollview;


    public LevelCompletePage_Zenritro lcPage;
    public LevelFailPage_Zenritro lfPage;

    public GameObject AllGuns_ui, Bag_btn;
    public Image[] Allguns;
    public Image Swapgunimage;
    public GameObject Gunscontainer;
    public Text[] Alltexts;

    [HeaderAttribute(" LC UI ")]
    public Text Text_MissionReward;
    public Text Text_KilledReward;
    public Text Text_DinoKillReward;
    public Text Text_TotalReward;    
    public GameObject[] mg_ScaleObj;
    public GameObject[] mg_MoveObj;
    public GameObject mg_Star;
    /// <summary>
    /// Shared by Show_LCProperties and Show_LFProperties. Each leaves it at 0.2 plus 0.2 per move
    /// object, and the next scale loop starts from that value.
    /// </summary>
    float delayVal = 0.0f;
    /// <summary>
    /// Reward parts are set by Show_LCProperties. _iTotalReward is also read by Btn_DbleReward and
    /// grown by Call_DbleRewardSuccess.
    /// </summary>
    int _iMissionReward, _iKillReward, _iDinoReward, _iTotalReward;

    [HeaderAttribute(" LF UI ")]
    public GameObject[] mg_LFScaleObj;
    public GameObject[] mg_LFMoveObj;
    public Text Text_LFMissionReward;
    public Text Text_LFKilledReward;
    public Text Text_LFDinoKillReward;
    public Text Text_LFTotalReward;     
    public GameObject mg_Pointerimg;


    public GameObject mg_BtnDbleReward;
    public GameObject mg_Pause;
    public GameObject mg_BtnInapp;

    void Start()
    {

        lfPage.hideMe();
        lcPage.hideMe();
        AllGuns_ui.SetActive(false);
        Bag_btn.SetActive(false);

        // Five pickup rows. AddUItem indexes this list directly, so its Indexvalue must be 0 to 4.
        for (int i = 0; i < 5; i++)
		{
			GameObject currentitem = Instantiate(Weaponprefab);
			currentitem.transform.SetParent(Contentobjparent.transform);
			currentitem.transform.localPosition = Vector3.zero;
			currentitem.transform.localScale = Vector3.one;
			currentitem.SetActive(false);
			AllUIitemsList.Add(currentitem.GetComponent<Assignweaponimage>());
		}

		// Thirteen bag rows. GetFreeIndexFromBag searches only these, so it returns -1 once all of
		// them hold an item.
		for(int j=0;j<13;j++)
		{
			GameObject currentitemInbag = Instantiate(Bagitemprefab);
			currentitemInbag.transform.SetParent(BagContentobj.transform);
			currentitemInbag.transform.localPosition = Vector3.zero;
			currentitemInbag.transform.localScale = Vector3.one;
			currentitemInbag.SetActive(false);
			AllBagItessList.Add(currentitemInbag.GetComponent<CheckItemInBag>());
		}

		// Clears MyItem on every pooled row, which is what lets GetFreeIndexFromBag treat them as
		// free.
		HideBagnow();

        Check_InappBtn();
    }
	
	public List<Assignweaponimage> AllUIitemsList = new List<Assignweaponimage>();
	public List<CheckItemInBag> AllBagItessList = new List<CheckItemInBag>();
	public bool autoCollectItems = true;
	
	/// <summary>
	/// Closes the pickup list and returns the HUD to walking mode: weapon buttons and player
	/// controls on, swim controls off.
	/// </summary>
	public void Enableallbuttons()
	{
		Checkitemscrollview.SetActive(false);
		EnablePlayerControlsStatus(true);
		EnableSwimmingControlstatus(false);
	}
	private void GetPlayerNow()
	{
	}
	/// <summary>
	/// Toggles the three weapon buttons here and forwards the same flag to PlayerUIControlls.Obj.
	/// </summary>
	public void EnablePlayerControlsStatus(bool statusvalue)
	{
		Sniperbtn.gameObject.SetActive(statusvalue);
		Assaultbtn.gameObject.SetActive(statusvalue);
		Pistolbutton.gameObject.SetActive(statusvalue);

		PlayerUIControlls.Obj.EnablePlayerControlsStatus(statusvalue);
	}
	public void EnableSwimmingControlstatus(bool statusvalue)
	{
		
		PlayerUIControlls.Obj.EnableSwimmingControlstatus(statusvalue);
	}
	/// <summary>
	/// Moves up 0.5 only if that stays below WaterZone.Maxlimitvalue. For example, y 3.8 with a
	/// limit of 4.0 gives 4.3, which is not below 4.0, so 3.8 is written unchanged.
	/// </summary>
	public void Swimupbuttonfunc()
	{
		Vector3 tempvalue = FPSPlayer.currentMyPlayer.FPSWalkerComponent.transform.position;
		if (tempvalue.y + 0.5f < WaterZone.Maxlimitvalue)
		{
			tempvalue.y += 0.5f;
		}
		WaterZone.AddYoffsetvalue = tempvalue.y;
	}
	/// <summary>
	/// No lower bound here: the height written is always the current y minus 0.5.
	/// </summary>
	public void Swimdownbuttonfunc()
	{
		Vector3 tempvalue = FPSPlayer.currentMyPlayer.FPSWalkerComponent.transform.position;
		tempvalue.y -= 0.5f;
		WaterZone.AddYoffsetvalue = tempvalue.y;
	}

	public void EnableScopenowStatus(bool status)
	{
		Scopeimage.gameObject.SetActive(status);

	}

    /// <summary>
    /// Shows the loading overlay before the async load so it covers the scene switch.
    /// </summary>
    public void Gotolevelselection()
	{
        NetworkManagerCustom.showLoading();
        if (NetworkManagerCustom.mee.forGTA_GAME) {
            SceneManager.LoadSceneAsync("DummyLevelSelection");
        }
        else {
            SceneManager.LoadSceneAsync("DummyLevelSelection");
        }
	}
    /// <summary>
    /// Clears isLCShowing and hides the swap image and all in-match UI before starting the async
    /// load of Menu.
    /// </summary>
    public void GotoHome(){
        Debug.Log ("Go Home..");

        isLCShowing = false;

        NetworkManagerCustom.showLoading ();

        if (Swapgunimage.gameObject.activeSelf) {
            Swapgunimage.gameObject.SetActive (false);
        }

        HideInGamePlayerUI ();

        if (NetworkManagerCustom.mee.forGTA_GAME) {
            SceneManager.LoadSceneAsync("Menu");
        }
        else {
            SceneManager.LoadSceneAsync("Menu");
        }
    }

    public void HideInGamePlayerUI(){
        lfPage.transform.parent.gameObject.SetActive (false);
        lcPage.transform.parent.gameObject.SetActive (false);
        hideOthers ();
    }

    /// <summary>
    /// mg_Pointerimg and MapCanvasController.mee are null-checked. PlayerUIControlls.Obj and
    /// NetworkManagerCustom.mee are used directly and must exist.
    /// </summary>
    public void hideOthers(){
        if (mg_Pointerimg)
            mg_Pointerimg.SetActive (false);

        PlayerUIControlls.Obj.DisableCanvasItesm ();

        NetworkManagerCustom.mee.roomInfoUIContainer.SetActive (false);
        
        if (MapCanvasController.mee)
            MapCanvasController.mee.gameObject.SetActive(false);
    }

	public void EnableContinuousrunnow()
	{
		_Inputcontrolref.Continuousrun = true;
	}

    /// <summary>
    /// The page reads killCount from the current player before destroyAllPlayers runs. The three
    /// Globalcontainer weapon slots are cleared so the next match starts with none.
    /// </summary>
    public void Showlevelfailnow(string caused)
    {  
        Debug.Log("level fail page..!");
        lfPage.showLevelFail(caused, FPSPlayer.currentMyPlayer.killCount);
        NetworkManagerCustom.leaveRoomForceFully();
        Globalcontainer.currentAssault = null;
        Globalcontainer.currentPistol = null;
        Globalcontainer.currentSniper = null;
        dontdistroyPlayersOnly.destroyAllPlayers();

        Show_LFProperties();

        if (Sound_Manager._instance) 
            Sound_Manager._instance.Sound_LeveFail.Play ();
    }

    /// <summary>
    /// Same teardown as the string overload, with the cause text built from the player's
    /// killedByName.
    /// </summary>
    public void Showlevelfailnow()
    {  
        Debug.Log("level fail page1..!");
        lfPage.showLevelFail("You Killed By: " + FPSPlayer.currentMyPlayer.killedByName, FPSPlayer.currentMyPlayer.killCount);
        NetworkManagerCustom.leaveRoomForceFully();
        Globalcontainer.currentAssault = null;
        Globalcontainer.currentPistol = null;
        Globalcontainer.currentSniper = null;
        dontdistroyPlayersOnly.destroyAllPlayers();

        Show_LFProperties();

        if (Sound_Manager._instance) 
            Sound_Manager._instance.Sound_LeveFail.Play ();
    }

    /// <summary>
    /// isLCShowing is set at once, but the page appears after delay seconds through Invoke. Invoke
    /// finds delaylc by its name string, so renaming that method stops the page from showing.
    /// </summary>
    public void ShowLC(float delay = 0.0f)
    {
        isLCShowing = true;
        Debug.Log("level complete page..!");
        Invoke("delaylc", delay);

    }

    /// <summary>
    /// Runs the same teardown as the fail path plus dummSelection.setStarsForMode, then animates
    /// the page and pays the reward.
    /// </summary>
    void delaylc()
    {
        lcPage.showLevelCompelte(FPSPlayer.currentMyPlayer.killCount);
        NetworkManagerCustom.leaveRoomForceFully();
        dummSelection.setStarsForMode();
        Globalcontainer.currentAssault = null;
        Globalcontainer.currentPistol = null;
        Globalcontainer.currentSniper = null;
        dontdistroyPlayersOnly.destroyAllPlayers();

        Show_LCProperties();

        if (Sound_Manager._instance) {
            Sound_Manager._instance.Sound_Levelcomplete.Play();
        }
    }


    public void Disablescrollviewnow()
    {
        Checkitemscrollview.SetActive(false);
    }

    /// <summary>
    /// Fills pooled row Indexvalue with the item's icon, and sets its Gunname only for ammo
    /// pickups; other types keep the row's previous name text. With autoCollectItems on, the row's
    /// checkAutoClick runs immediately, and the list view is shown on every call.
    /// </summary>
    public void AddUItem(BaseItemPubg baseitemref, int Indexvalue)
    {
        AllUIitemsList[Indexvalue].gameObject.SetActive(true);
        AllUIitemsList[Indexvalue].Myitem = baseitemref;
        AllUIitemsList[Indexvalue].Imageref.sprite = baseitemref.PickupImageIcon;
        if (baseitemref.myType == CollectableItemType.Ammopickup)
        {
            AllUIitemsList[Indexvalue].Itemname.text = baseitemref.Gunname;
        }
		if (autoCollectItems)
		{
			AllUIitemsList[Indexvalue].checkAutoClick();
		}


        Checkitemscrollview.SetActive(true);
    }
    /// <summary>
    /// Hides every row showing this item and removes it from Allcollectableobjects. The list view
    /// closes once that list is empty.
    /// </summary>
    public void RemoveUIitem(BaseItemPubg itemToRemove)
    {
        for (int i = 0; i < AllUIitemsList.Count; i++)
        {
            if (itemToRemove == AllUIitemsList[i].Myitem)
            {
                AllUIitemsList[i].gameObject.SetActive(false);
            }
        }
        Allcollectableobjects.Remove(itemToRemove);

        if(Allcollectableobjects.Count<=0)
            Checkitemscrollview.SetActive(false);
    }

    /// <summary>
    /// Stores the index in the static Previndexvalue before the pickup runs. The index refers to
    /// Allcollectableobjects, not to the UI rows.
    /// </summary>
    private void PickupWeapon(int indexvalue)
    {
       
        Previndexvalue = indexvalue;
        Allcollectableobjects[indexvalue].ItemPickUp();
    }

    public static bool CollectFromClick;
    public static int Previndexvalue;
    /// <summary>
    /// Updates the text only while a weapon is held; otherwise it keeps its old value.
    /// </summary>
    public void CheckAmmonow()
    {
        if (FPSPlayer.currentMyPlayer.PlayerWeaponsComponent.currentWeaponHolding != null)
        {
            Availableammotext.text =
                FPSPlayer.currentMyPlayer.PlayerWeaponsComponent.CurrentWeaponBehaviorComponent.bulletsLeft.ToString();
        }
    }
    public List<BaseItemPubg> Allcollectableobjects;
    /// <summary>
    /// Each Select call with a filled slot sets currentWeaponHolding and starts a SelectWeapon
    /// coroutine. With all three slots filled, the assault weapon is the one left in
    /// currentWeaponHolding.
    /// </summary>
    public void CheckAllGunsOnce()
    {
        SelectSnipernow(); 
        SelectPistolnow(); 
        SelectAssaultnow();
    }

    /// <summary>
    /// Unlike the pistol and assault versions, this leaves the scope image as it was.
    /// </summary>
    public void SelectSnipernow()
    {
        if (Globalcontainer.currentSniper != null)
        {
            FPSPlayer.currentMyPlayer.PlayerWeaponsComponent.currentWeaponHolding = Globalcontainer.currentSniper;
            StartCoroutine(FPSPlayer.currentMyPlayer.PlayerWeaponsComponent.SelectWeapon(Globalcontainer.currentSniper));
        }
    }
    public void SelectAssaultnow()
    {
        if (Globalcontainer.currentAssault != null)
        {
            FPSPlayer.currentMyPlayer.PlayerWeaponsComponent.currentWeaponHolding = Globalcontainer.currentAssault;
            StartCoroutine(FPSPlayer.currentMyPlayer.PlayerWeaponsComponent.SelectWeapon(Globalcontainer.currentAssault));
        }
        Scopeimage.gameObject.SetActive(false);

    }
    public void SelectPistolnow()
    {
        if (Globalcontainer.currentPistol != null)
        {
            FPSPlayer.currentMyPlayer.PlayerWeaponsComponent.currentWeaponHolding = Globalcontainer.currentPistol;
            StartCoroutine(FPSPlayer.currentMyPlayer.PlayerWeaponsComponent.SelectWeapon(Globalcontainer.currentPistol));
        }
        Scopeimage.gameObject.SetActive(false);
    }
    Color col;
    /// <summary>
    /// Dims all three slot images to half alpha using the sniper image's color. Each filled
    /// Globalcontainer slot then gets its button enabled, its icon set and full alpha, and col goes
    /// back to 0.5 for the next slot. Empty slots keep a disabled button and their previous sprite.
    /// </summary>
    public void CheckAllGunsStatus()
    {
        Sniperbtn.enabled = false;
        Pistolbutton.enabled = false;
        Assaultbtn.enabled = false;
        col = Selectedsniperimg.color;
        col.a = 0.5f;
        Selectedsniperimg.color = col;
        Selectedpistolimage.color = col;
        Selectedassaultimage.color = col;
        if (Globalcontainer.currentSniper != null)
        {
            Sniperbtn.enabled = true;
            Selectedsniperimg.sprite = Globalcontainer.currentSniper.PickupImageIcon;
            col.a = 1.0f;
            Selectedsniperimg.color = col;
            col.a = 0.5f;
        }
        if (Globalcontainer.currentPistol != null)
        {
            Pistolbutton.enabled = true;
            Selectedpistolimage.sprite = Globalcontainer.currentPistol.PickupImageIcon;
            col.a = 1.0f;
            Selectedpistolimage.color = col;
            col.a = 0.5f;
        }
        if (Globalcontainer.currentAssault != null)
        {
            Assaultbtn.enabled = true;
            Selectedassaultimage.sprite = Globalcontainer.currentAssault.PickupImageIcon;
            col.a = 1.0f;
            Selectedassaultimage.color = col;
            col.a = 0.5f;
        }
    }

    public void DisableHiglightoutline()
    {
        Sniperoutline.enabled = false;
        Assaultoutline.enabled = false;
        Pistoloutline.enabled = false;
    }
    public GameObject Bagscrollviewobj;
	public GameObject Bagitemprefab;
	public GameObject BagContentobj;

    /// <summary>
    /// Places each non-null Playerbag entry in the first row with a null MyItem. Unless HideBagnow
    /// runs between calls, rows from the previous showing stay filled and the new entries are added
    /// beside them.
    /// </summary>
    public void ShowBagnow()
	{
		Bagscrollviewobj.SetActive(true);
		if(Globalcontainer.mee.Playerbag.Count>0)
		{	for(int i=0;i<Globalcontainer.mee.Playerbag.Count;i++)
			{
				if(Globalcontainer.mee.Playerbag[i]!=null)
				{
					int indexvalue = GetFreeIndexFromBag();
					AllBagItessList[indexvalue].gameObject.SetActive(true);
					AllBagItessList[indexvalue].ResetButtons();
					AllBagItessList[indexvalue].MyItem = Globalcontainer.mee.Playerbag[i];
					AllBagItessList[indexvalue].MyItemIcon.sprite = Globalcontainer.mee.Playerbag[i].PickupImageIcon;
					AllBagItessList[indexvalue].MyItemName.text = Globalcontainer.mee.Playerbag[i].Gunname;
				}
			}
		}
	}

	public void HideBagnow()
	{
		Bagscrollviewobj.SetActive(false);
		for(int i=0;i<AllBagItessList.Count;i++)
		{
			AllBagItessList[i].MyItem = null;
			AllBagItessList[i].IsClickedOnMyitem = false;
			AllBagItessList[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns the first row with no item, or -1 when all rows are in use.
	/// </summary>
	public int GetFreeIndexFromBag()
	{
		for(int i=0;i<AllBagItessList.Count;i++)
		{
			if(AllBagItessList[i].MyItem==null)
			{
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Checks the UI rows, not Globalcontainer.mee.Playerbag.
	/// </summary>
	public bool CheckBagIsEmpty()
	{
		for(int i=0;i<AllBagItessList.Count;i++)
		{
			if(AllBagItessList[i].MyItem!=null)
			{
				
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Uses at most one magazine: the first ammo item whose AmmoLevel equals indexvalue is picked
	/// up and its bag slot set to null. Nothing happens if no item matches.
	/// </summary>
	public void CheckForTheMagazineAvailable(int indexvalue)
	{
		for(int i=0;i<Globalcontainer.mee.Playerbag.Count;i++)
		{
			if(Globalcontainer.mee.Playerbag[i]!=null && Globalcontainer.mee.Playerbag[i].myType == CollectableItemType.Ammopickup && Globalcontainer.mee.Playerbag[i].AmmoLevel == indexvalue)
			{
				Debug.Log("Magazine found...");
					Globalcontainer.mee.Playerbag[i].ItemPickUp();
					Globalcontainer.mee.Playerbag[i] = null;
				return;
			}
		}

	}

	public Text Cameravalue;

	/// <summary>
	/// The text shows offsetvalue as read after the call.
	/// </summary>
	public void Increasenow()
	{
		_Inputcontrolref.FPSPlayerComponent.MouseOrbit_Obj.Increasevalunow();
		Cameravalue.text =  _Inputcontrolref.FPSPlayerComponent.MouseOrbit_Obj.offsetvalue.ToString();
	}

	public void Decreasenow()
	{
		 _Inputcontrolref.FPSPlayerComponent.MouseOrbit_Obj.Decreasevalue();
		Cameravalue.text = _Inputcontrolref.FPSPlayerComponent.MouseOrbit_Obj.offsetvalue.ToString();
	}

	public void CloseGunscontainer()
	{
		Gunscontainer.SetActive(false);
	}

	/// <summary>
	/// Alltexts must be at least as long as Allguns, since both are indexed by the same i.
	/// </summary>
	public void CheckAllgunsinbag()
	{
		Gunscontainer.SetActive(true);

		if (Globalcontainer.mee) {
			Color _iColor;

			// Loop for Make Transparent
			for (int i = 0; i < Allguns.Length; i++) {
				_iColor = Allguns [i].color;
				_iColor.a = 0.5f;
				Allguns [i].color = _iColor;
				Alltexts [i].text = string.Empty;
			}


			//LOOP for Lock/Unlock

			for (int i = 0; i < Allguns.Length; i++) {

				// The gun index is the name segment after the first underscore, so "Gun_7" gives
				// 7. A name with no underscore keeps -1, and a non-numeric segment makes int.Parse
				// throw.
				string[] _sData = Allguns [i].name.Split ('_');
				int _iIndex = -1;
				if (_sData.Length > 1)
					_iIndex = int.Parse (_sData [1]); 
				
				// Only guns that are both active and owned become opaque and show the bullet count
				// of weaponOrder at that index.
				if (Allguns[i].IsActive() && NetworkManagerCustom.PlayerOwnedGuns.Contains(_iIndex))
				{
					_iColor =  Allguns [i].color;
					_iColor.a = 1.0f;
					Allguns [i].color = _iColor;
					Alltexts[i].text = FPSPlayer.currentMyPlayer.PlayerWeaponsComponent.weaponOrder[_iIndex].GetComponent<WeaponBehavior>().bulletsLeft.ToString();
				}
			}
		}
	}

	/// <summary>
	/// Until shooting is activated this only shows a toast and returns, leaving the container open.
	/// An owned index fills the slot for its gun type with the AllChildsInGlobalContainer entry at
	/// the same index; an unowned index asks AdManager to buy.
	/// </summary>
	public void UseGunnow(int Globalindexvalue)
	{
        if (!NetworkTimers_zenritro.shootingActivated) {
            Toast.show("Wait for shooting activation...!", false);
            return;
        }
		if (NetworkManagerCustom.PlayerOwnedGuns.Contains (Globalindexvalue)) {
			if (WeaponSelection.getTypeOfThisGun (Globalindexvalue) == gunsType.pistol) {
				Globalcontainer.currentPistol = (Pistolpickup)Globalcontainer.mee.AllChildsInGlobalContainer [Globalindexvalue];
				SelectPistolnow ();
			}
			if (WeaponSelection.getTypeOfThisGun (Globalindexvalue) == gunsType.sniper) {
				Globalcontainer.currentSniper = (Snipergunpickup)Globalcontainer.mee.AllChildsInGlobalContainer [Globalindexvalue];
				SelectSnipernow ();
			}
			if (WeaponSelection.getTypeOfThisGun (Globalindexvalue) == gunsType.assault) {
				Globalcontainer.currentAssault = (Assaultgunpickup)Globalcontainer.mee.AllChildsInGlobalContainer [Globalindexvalue];
				SelectAssaultnow ();
			}
		} else {
			Debug.Log ("----- Call Inapp Guns");
            if (AdManager.instance)
                AdManager.instance.BuyItem(1, true, gameObject);
		}

		CloseGunscontainer ();
	}

    //--------- PageType functionalities ------    

    public bool isLCShowing = false;

    public Text Availableammotext;
    
    /// <summary>
    /// Pays a fixed 10000 for the mission and 500 for the dino, plus 1000 per kill; 3 kills give
    /// 10000 + 3000 + 500 = 13500, added to Storemanager cash. Scale animations start at delayVal +
    /// 1.0 and step 0.2 per object.
    /// </summary>
    void Show_LCProperties()
    {
        Debug.Log("---- Calling LC");
        foreach (GameObject _iScaleObj in mg_ScaleObj)
        {
            iTween.ScaleFrom(_iScaleObj, iTween.Hash("Scale", Vector3.zero, "time", 1.0f, "delay", (delayVal + 1.0f), "easetype", "easeOutCubic"));
            delayVal += 0.2f;
        }

        // Reset so the slide-ins start at 0.2 seconds and step by 0.2.
        delayVal = 0.2f;
        foreach (GameObject _iMoveObj in mg_MoveObj)
        {
            if (_iMoveObj != null)
                iTween.MoveFrom(_iMoveObj, iTween.Hash("x", (-1000), "time", 0.5f, "delay", delayVal, "easetype", "easeOutCubic"));
            delayVal += 0.2f;
        }
        iTween.ScaleFrom(mg_Star, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.75f, "delay", 2.0f, "easetype", "easeOutElastic"));

        _iMissionReward = 10000;
        _iKillReward = FPSPlayer.currentMyPlayer.killCount * 1000;
        _iDinoReward = 500;
        Text_MissionReward.text = string.Empty + _iMissionReward;
        Text_KilledReward.text = string.Empty + _iKillReward;
        Text_DinoKillReward.text = string.Empty + _iDinoReward;
        _iTotalReward = _iMissionReward + _iKillReward + _iDinoReward;
        Text_TotalReward.text = string.Empty + _iTotalReward;

        Storemanager.Addcashnow(_iTotalReward);

        if(AdManager.instance)
            AdManager.instance.RunActions(AdManager.PageType.LC, 1);
    }

    /// <summary>
    /// Shows kills times 1000 as both the kill reward and the total, but no cash is added in this
    /// method.
    /// </summary>
    void Show_LFProperties()
    {
        foreach (GameObject _iScaleObj in mg_LFScaleObj)
        {
            iTween.ScaleFrom(_iScaleObj, iTween.Hash("Scale", Vector3.zero, "time", 1.0f, "delay", (delayVal + 1.0f), "easetype", "easeOutCubic"));
            delayVal += 0.2f;
        }

        delayVal = 0.2f;
        foreach (GameObject _iMoveObj in mg_LFMoveObj)
        {
            if (_iMoveObj != null)
                iTween.MoveFrom(_iMoveObj, iTween.Hash("x", (-1000), "time", 0.5f, "delay", delayVal, "easetype", "easeOutCubic"));
            delayVal += 0.2f;
        }

        Text_LFKilledReward.text = string.Empty + (FPSPlayer.currentMyPlayer.killCount*1000);
        Text_LFTotalReward.text = string.Empty + (FPSPlayer.currentMyPlayer.killCount*1000);

        if(AdManager.instance)
            AdManager.instance.RunActions(AdManager.PageType.LF, 1);
    }

    //--------- End PageType functionalities ------

    public void Btn_Next()
    {
        // The target scene name is stored in Storemanager._sSceneToLoad, and LoadingScene is then
        // loaded synchronously after the same UI is hidden as in hideOthers.
        MenuPageHandler.ComingForCharcters = true;
        lfPage.transform.parent.gameObject.SetActive(false);
        lcPage.transform.parent.gameObject.SetActive(false);
        mg_Pointerimg.SetActive(false);
        PlayerUIControlls.Obj.DisableCanvasItesm();

        isLCShowing = false;
        NetworkManagerCustom.mee.roomInfoUIContainer.SetActive(false);
        
        if (MapCanvasController.mee)
            MapCanvasController.mee.gameObject.SetActive(false);

        Storemanager._sSceneToLoad = "Upgrade";
        SceneManager.LoadScene("LoadingScene");
    }

    public void Btn_MG()
    {
        if(AdManager.instance)
            AdManager.instance.ShowMoreGames();
    }

    public void Btn_Watch() {
		if (AdManager.instance)
			AdManager.instance.ShowRewardVideo(1000, AdManager.RewardType.Coins);
    
    }

    public void Btn_FBShare()
    {
		if (AdManager.instance)
			AdManager.instance.FacebookShare();
    }

    /// <summary>
    /// Offers the current _iTotalReward as the video reward, using AdManager.instance without the
    /// null check the other ad buttons have.
    /// </summary>
    public void Btn_DbleReward()
    {
        AdManager.instance.ShowRewardVideo(_iTotalReward, AdManager.RewardType.DoubleCoins);
    }

    public void Call_DbleRewardSuccess(int rewardCoins)
    {
        Debug.Log("---- Success Dble Reward");
        mg_BtnDbleReward.SetActive(false);
        // _iTotalReward is the value set by Show_LCProperties. It is 0 if the level-complete page
        // has not been shown. That total was paid with the page, so only the video's coins are added.
        _iTotalReward += rewardCoins;
        Storemanager.Addcashnow(rewardCoins);
    }
    
    public void EnablePuase()
    {
        mg_Pause.SetActive(true);
    }
    public void DisablePause()
    {
        mg_Pause.SetActive(false);
    }
    /// <summary>
    /// Retrying from pause ends the match as a fail, with the killer-name message.
    /// </summary>
    public void PauseRetry()
    {
        DisablePause();
        Showlevelfailnow();
    }

    /// <summary>
    /// Hides the in-app button only when the stored "gunsunlocked" string is exactly "true"; a
    /// missing key reads as "false".
    /// </summary>
    public void Check_InappBtn()
    {
        if(PlayerPrefs.GetString("gunsunlocked", "false") == "true")
        {
            mg_BtnInapp.SetActive(false);
        }
    }
}
