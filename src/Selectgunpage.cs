/*
 * Drives the gun selection page: the canvas is hidden on wake, and ShowGunselectionnow shows it
 * and refreshes the cash and per-gun labels. Gun ownership is read from a stored string of '0' and
 * '1' characters under Storemanager.Allgunsstauts, one character per gun index. Clicking a gun
 * equips it on the current character through Characterselection and sets an idle animation
 * trigger. A locked gun opens a popup, and its purchase path checks cash, unlocks the gun, deducts
 * the price, refreshes the labels and clicks the gun again. Moving to another page is blocked
 * while any of the three gun slot images has no sprite.
 */
using UnityEngine;
using UnityEngine.UI;
public class Selectgunpage : MonoBehaviour {
	public Image[] Allguns;
	public Image[] Allgunsimages;
	public Image[] Allcoinsymbol;
	public int[] Allgunsprices;
	public Text[] Allgunspricetext;
	public GameObject Gunpopup;
	public GameObject Characterpos;
	/// <summary>
	/// Guntempindex holds the gun last clicked, and the popup and Purchasgunnow read it, so
	/// ClickonGun must run before them.
	/// </summary>
	private int Gunprice,Guntempindex;
	public Image Gunimageinpopup;
	public Text Gunpriceinpopup;
	public Text Availablecash;

	public Sprite Selectedgunimage;
	public Sprite Defaultgunimage;
	/// <summary>
	/// Static instance set in Awake so other pages can call into this one.
	/// </summary>
	public static Selectgunpage Obj;

	public Canvas Thiscanvas;
	public CanvasScaler Thiscanvascaler;
	public GraphicRaycaster Thisgraphicraycaster;
	/// <summary>
	/// Per-gun animation kind: 1 picks the pistol idle trigger, and any other value picks the rifle
	/// idle trigger.
	/// </summary>
	public int[] Animtype;

	public Image Gun1Image;
	public Image Gun2Image;
	public Image Gun3Image;

	/// <summary>
	/// Static counter raised by one on each SetSelectedGunimages call, so each ShowGunselectionnow
	/// adds two.
	/// </summary>
	public static int count;



	void Awake()
	{
		Obj = this;
		Thiscanvas = GetComponent<Canvas>();
		Thiscanvascaler = GetComponent<CanvasScaler>();
		Thisgraphicraycaster = GetComponent<GraphicRaycaster>();
		// Canvas, scaler and raycaster are switched off together, so the page neither draws nor
		// takes clicks until Enablecanvasnow runs.
		Disablecanvasnow();
	}
	void Disablecanvasnow()
	{
		Thiscanvas.enabled = false;
		Thiscanvascaler.enabled = false;
		Thisgraphicraycaster.enabled = false;
	}
	void Enablecanvasnow()
	{
		Thiscanvas.enabled = true;
		Thiscanvascaler.enabled = true;
		Thisgraphicraycaster.enabled = true;
	}

	void Start () {
		

	}

	public void HideGunsPage()
	{
		Disablecanvasnow();
		Characterselection.Obj.Disableallguns();
		// Leaving the page puts the current character back into the unarmed idle animation.
		CharacterOutfits.Currentcharacteroutfirref.GetComponent<Animator>().SetTrigger("Unarmedidle");
	}

	public void ShowGunselectionnow()
	{
		Enablecanvasnow();
		CheckCashnow();
		SetSelectedGunimages();
		CheckAllgunstatus();
		SetSelectedGunimages();
	}

	public void ClickonGun(int Gunindexvalue)
	{
		Guntempindex = Gunindexvalue;
		Characterselection.Obj.Enableguns(Gunindexvalue);

		// Owned guns get the selected sprite, and unowned guns open the purchase popup instead.
		if(GetGunstatus(Gunindexvalue))
		{
			
			Allguns[Gunindexvalue].sprite = Selectedgunimage;
		
			SetSelectedGunimages();
		}
		else
		{
			//Show the popup
			ShowGunpopupnow();
		}

		Characterselection.Obj.Setgunsnow(CharacterOutfits.Currentcharacteroutfirref);
		Characterselection.Obj.Enableguns(Gunindexvalue);
		// Example: if Animtype[2] is 1, clicking gun 2 fires "Pistolidle", while 0 or 2 fires
		// "Rifleidle".
		if(Animtype[Gunindexvalue] == 1)
		{
			CharacterOutfits.Currentcharacteroutfirref.GetComponent<Animator>().SetTrigger("Pistolidle");
		}
		else
		{
			CharacterOutfits.Currentcharacteroutfirref.GetComponent<Animator>().SetTrigger("Rifleidle");
		}
	}

	public void ShowGunpopupnow()
	{
		// The popup is shown by scaling it to one and hidden in Closegunpopupnow by scaling it to
		// zero.
		Gunpopup.transform.localScale = Vector3.one;

		Gunimageinpopup.sprite = Allgunsimages[Guntempindex].sprite;
		Gunpriceinpopup.text = Allgunsprices[Guntempindex].ToString();
		Characterselection.Obj.Setgunsnow(CharacterOutfits.Currentcharacteroutfirref);
	}

	public void Purchasgunnow()
	{
		//Purchase the gun
		if(Storemanager.CheckSufficientCashAvailableornot(Allgunsprices[Guntempindex]))
		{
			Unlockgunnow(Guntempindex);
			Storemanager.Deductcashnow(Allgunsprices[Guntempindex]);
			Closegunpopupnow();
			CheckAllgunstatus();
			CheckCashnow();
			// The gun now reads as unlocked, so clicking it again marks it selected rather than
			// reopening the popup.
			ClickonGun(Guntempindex);
		}
		else
		{
			Debug.Log("Load inapp");
		}

	}
	public void Closegunpopupnow()
	{
		Gunpopup.transform.localScale = Vector3.zero;
	}
	bool GetGunstatus(int indexvalue)
	{
		char[] Gunstatusarr = PlayerPrefs.GetString(Storemanager.Allgunsstauts).ToCharArray();
		// Any character other than '0' counts as unlocked, and indexvalue must be below the string
		// length.
		if(Gunstatusarr[indexvalue] == '0')//0 means gun is still locked
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	void Unlockgunnow(int indexvalue)
	{
		char[] Gunstatusarr = PlayerPrefs.GetString(Storemanager.Allgunsstauts).ToCharArray();
		// The whole string is read, one character is changed and the string is written back, which
		// keeps the other guns' flags.
		Gunstatusarr[indexvalue] = '1';
		PlayerPrefs.SetString(Storemanager.Allgunsstauts,new string(Gunstatusarr));
	}
	void CheckAllgunstatus()
	{
		for(int i =0;i<Allguns.Length;i++)
		{
			if(GetGunstatus(i))
			{
				//Show as unlocked
				Allgunspricetext[i].text = "Select";
				Allcoinsymbol[i].enabled = false;
			}
			else
			{
				//Show as locked and show price
				Allgunspricetext[i].text = " "+Allgunsprices[i];
			}
		}
	}

	void CheckCashnow()
	{
		Availablecash.text = Storemanager.Gettotalcash().ToString();
	}

	public void SetSelectedGunimages()
	{
		count++;
	}

	public void ShowTopspage()
	{
		if(Checkforemptygunslots())
		{
			return;
		}
		// The target page is shown only if its instance exists, but the gun page is hidden either
		// way.
		if(SelectTop.Obj)
		{
			SelectTop.Obj.ShowTopsselectionnow();
		}
		HideGunsPage();
	}
	public void ShowBottomsPage()
	{
		if(Checkforemptygunslots())
		{
			return;
		}
		if(SelectBottoms.Obj)
		{
			SelectBottoms.Obj.ShowBottomsselectionnow();
		}
		HideGunsPage();
	}
	public void ShowShoesPage()
	{
		if(Checkforemptygunslots())
		{
			return;
		}
		if(SelectShoes.Obj)
		{
			SelectShoes.Obj.ShowShoesselectionnow();
		}
		HideGunsPage();
	}

	public void ShowCarsPage()
	{
		if(Checkforemptygunslots())
		{
			return;
		}

		if(Selectcar.Obj)
		{
			Selectcar.Obj.ShowCarsnow();
		}
		HideGunsPage();
	}

	bool Checkforemptygunslots()
	{
		// Returns true when any slot has no sprite, and the Show...Page methods then return
		// without changing page.
		if(Gun1Image.sprite == null || Gun2Image.sprite == null || Gun3Image.sprite == null)
		{
			
			return true;
		}
		else
		{
			
			return false;
		}
	}


}
