/*
 * Runs the car shop page. Unlike the outfit pages, ownership is one PlayerPrefs string under
 * Storemanager.AllCarsstauts, shared by all characters. There is also no static selection: the
 * highlight exists only in the button sprites, and tempcarindex holds the car clicked last.
 * Clicking an owned car highlights it, while an unowned car opens the purchase popup.
 * PurchaseCarnow unlocks the car, charges for it and highlights it. The navigation methods open
 * another equipment page and hide this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Selectcar : MonoBehaviour
{
	 public static Selectcar 	Obj;

	public Canvas Thiscanvas;
	public CanvasScaler Thiscanvascaler;
	public GraphicRaycaster Thisgraphicraycaster;

	public Image[] 		Allcarbuttons;
	public Image[] 		Allcarimages;
	public Image[] 		Allcashsymbols;
	public Text[] 		Allcarpricetexts;
	public int[] 		Allcarsprices;

	public Sprite		Defaultimage;
	public Sprite 		SelectedImage;
		
	public GameObject 	Purchasepopup;
	public Text 		Pricetextforpopup;
	public Image 		Carimageforpopup;

	/// <summary>
	/// Set on every click and read by PurchaseCarnow, so a purchase always applies to the car
	/// clicked last.
	/// </summary>
	private int 		tempcarindex;


	void Awake ()
	{
		Obj = this;
		Thiscanvas = GetComponent<Canvas> ();
		Thiscanvascaler = GetComponent<CanvasScaler> ();
		Thisgraphicraycaster = GetComponent<GraphicRaycaster> ();
		// The page starts hidden; ShowCarsnow enables it.
		Disablecanvasnow ();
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

	void Update ()
	{
		
	}

	public void ShowCarsnow ()
	{
		Enablecanvasnow ();
		// Only the labels and cash symbols are refreshed here; button highlights keep whatever
		// sprites they already had.
		for (int i = 0; i < Allcarbuttons.Length; i++) {
			if (CheckCarstatus (i)) {
				Allcarpricetexts [i].text = "SELECT";
				Allcashsymbols[i].enabled=false;
			} else {
				Allcarpricetexts [i].text = Allcarsprices [i].ToString ();
				Allcashsymbols[i].enabled=true;
			}
		}
	}

	public void ClickOnCar (int Indexvalue)
	{
		tempcarindex = Indexvalue;
		// An owned car clears every highlight and marks this one. An unowned car shows the popup
		// at full scale with that car's price and sprite.
		if (CheckCarstatus (Indexvalue)) {
			for (int i = 0; i < Allcarbuttons.Length; i++) {
				Allcarbuttons [i].sprite = Defaultimage;
			}
			Allcarbuttons [Indexvalue].sprite = SelectedImage;
		} else {
			Purchasepopup.transform.localScale = Vector3.one;
			Pricetextforpopup.text = Allcarsprices [tempcarindex].ToString ();
			Carimageforpopup.sprite = Allcarimages [tempcarindex].sprite;
		}
	}

	public void PurchaseCarnow ()
	{
		if (Storemanager.CheckSufficientCashAvailableornot (Allcarsprices [tempcarindex])) {
			// The car is unlocked before cash is deducted; afterwards its label and symbol are
			// switched to the owned state directly.
			Unlockcarnow (tempcarindex);
			CheckCarstatus (tempcarindex);
			Storemanager.Deductcashnow (Allcarsprices [tempcarindex]);
			Closepurchaspopup ();
			Allcarpricetexts [tempcarindex].text = "SELECT";
			Allcashsymbols[tempcarindex].enabled=false;
			// Every button is reset to the default sprite so only the bought car is highlighted.
			for (int i = 0; i < Allcarbuttons.Length; i++) {
				Allcarbuttons [i].sprite = Defaultimage;
			}
			Allcarbuttons [tempcarindex].sprite = SelectedImage;
		} else {
			// When cash is short, only a log line is written and the popup stays open.
			Debug.Log ("Load in app now...");
		}
	}
	public void Closepurchaspopup ()
	{
		// The popup is hidden by scaling it to zero rather than deactivating it.
		Purchasepopup.transform.localScale = Vector3.zero;
	}

	bool CheckCarstatus (int indexvalue)
	{
		
		// Position n of the shared string belongs to car n, and only '1' counts as owned.
		char[] _Carstauts = PlayerPrefs.GetString (Storemanager.AllCarsstauts).ToCharArray ();
		if (_Carstauts [indexvalue] == '1') {
			return true;
		}
		return false;
	}
		void Unlockcarnow (int indexvalue)
		{
			
			char[] _Carstauts = PlayerPrefs.GetString (Storemanager.AllCarsstauts).ToCharArray ();
			// Only one position changes; for example, "100" with car 2 unlocked becomes "101".
			_Carstauts [indexvalue] = '1';
			PlayerPrefs.SetString(Storemanager.AllCarsstauts,new string (_Carstauts));
		
		}
	public void HideCarPage()
	{
		// Hiding also closes the popup, so a pending purchase is dropped.
		Disablecanvasnow();
		Closepurchaspopup();
	}
		//Show Page  Function
	public void ShowGunspage(){
		if(Selectgunpage.Obj){
			Selectgunpage.Obj.ShowGunselectionnow();
		}
		HideCarPage();
	}
	public void ShowTopspage(){
		if(SelectTop.Obj){
			SelectTop.Obj.ShowTopsselectionnow();
		}
		HideCarPage();
	}
	public void ShowBottomspage(){
		if(SelectBottoms.Obj){
			SelectBottoms.Obj.ShowBottomsselectionnow();
		}
		HideCarPage();
	}
	public void ShowShoespage(){
		if(SelectShoes.Obj){
			SelectShoes.Obj.ShowShoesselectionnow();
		}
		HideCarPage();
	}
	public void GotoProfilepage(){
		// Loads another scene by name, which replaces this scene.
		Application.LoadLevel("ProfileLoginZenritro");
	}
}
