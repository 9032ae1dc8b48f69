/*
 * Runs the tops shop page for the current character. On show, it loads the outfit's shirt sprites
 * and labels each button "SELECT" or with its price. Ownership comes from a PlayerPrefs string per
 * character, where '1' at position n means shirt n is owned. A click previews the shirt on the
 * outfit and plays "Topanim": an owned shirt becomes the static Selectedtopvalue, and an unowned
 * one opens the purchase popup. Buying unlocks the shirt, deducts cash and selects it, and closing
 * the popup reverts the preview. The navigation methods open another equipment page and hide this
 * one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SelectTop : MonoBehaviour
{
		public CharacterOutfits _Characteroutfirref;

		public Image[] Alltopsbuttons;
		public Image[] Alltopsimages;
		public Text[] 	Alltopspricetexts;
		public int[] 	Alltopsprices;

		/// <summary>
		/// Read from the current outfit on each show; it decides which PlayerPrefs key the checks
		/// use.
		/// </summary>
		private int 	CharacterNumber;
		/// <summary>
		/// A List rather than an array, unlike the other pages; it is indexed the same way, by item
		/// number.
		/// </summary>
		public List<Image> 		Allcashsymbols;

		public GameObject 		Purchasepopup;
		public Text 			Prictext;
		public Image 			Topimage;
	
		public Sprite			Defaultimage;
		public Sprite 			Selectedimage;

		public static 	SelectTop 		Obj;
		public static 	int 			Selectedtopvalue = 0;

		public Canvas Thiscanvas;
		public CanvasScaler Thiscanvascaler;
		public GraphicRaycaster Thisgraphicraycaster;
	
		/// <summary>
		/// tempindexvalue is the shirt clicked last; tempselectindex is the shirt the outfit goes
		/// back to when the popup closes.
		/// </summary>
		private int tempselectindex;
		private int tempindexvalue;

		void Awake ()
		{
				Obj = this;
				Thiscanvas = GetComponent<Canvas> ();
				Thiscanvascaler = GetComponent<CanvasScaler> ();
				Thisgraphicraycaster = GetComponent<GraphicRaycaster> ();
				// The page stays hidden until ShowTopsselectionnow enables it.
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
		public void HideTopPage ()
		{
				Disablecanvasnow ();
				// Hiding also closes the popup, so an unfinished purchase is dropped and the
				// preview reverts.
				ClosePurchasepopupnow ();
		}

		public void ShowTopsselectionnow ()
		{
				Enablecanvasnow ();

				// Must run before the ownership checks, because CharacterNumber forms the key.
				_Characteroutfirref = CharacterOutfits.Currentcharacteroutfirref;
				CharacterNumber = _Characteroutfirref.CurrentCharacterNumber;
		
				for (int i = 0; i < Alltopsimages.Length; i++) {
						Alltopsimages [i].sprite = _Characteroutfirref.Shirts [i];
				}
				Checkallcharactertopsnow ();
				// Selectedtopvalue is static and shared by all characters, so the buttons are reset
				// and it is highlighted only when this character owns that shirt.
				for (int i = 0; i < Alltopsbuttons.Length; i++) {
						Alltopsbuttons [i].sprite = Defaultimage;
				}
				if (CheckTopStatus (Selectedtopvalue)) {
						Alltopsbuttons [Selectedtopvalue].sprite = Selectedimage;
				}
		}


		public void ClickOnTopnow (int indexvalue)
		{
				// Trace: with shirt 0 selected, both indices are 0. Clicking unowned shirt 3
				// stores 0 in tempselectindex and 3 in tempindexvalue, so closing the popup
				// restores shirt 0.
				tempselectindex = tempindexvalue;
				tempindexvalue = indexvalue;
				_Characteroutfirref.CheckTopNow (indexvalue);
				_Characteroutfirref.GetComponent<Animator> ().SetTrigger ("Topanim");
		
				if (CheckTopStatus (indexvalue)) {
						for (int i = 0; i < Alltopsbuttons.Length; i++) {
								Alltopsbuttons [i].sprite = Defaultimage;
						}
						Selectedtopvalue = indexvalue;
						Alltopsbuttons [Selectedtopvalue].sprite = Selectedimage;
						tempselectindex = tempindexvalue;
				} else {
						// For an unowned shirt, the popup is scaled to one with that shirt's price
						// and sprite, and the outfit keeps the preview until the popup closes.
						Purchasepopup.transform.localScale = Vector3.one;
						Prictext.text = Alltopsprices [tempindexvalue].ToString ();
						Topimage.sprite = Alltopsimages [tempindexvalue].sprite;
				}
		}

		public void PurchaseShirtnow ()
		{
				if (Storemanager.CheckSufficientCashAvailableornot (Alltopsprices [tempindexvalue])) {
						UnlockTopnow (tempindexvalue);
						Checkallcharactertopsnow ();
						if (CheckTopStatus (tempindexvalue)) {
								Alltopspricetexts [tempindexvalue].text = "SELECT";
								Allcashsymbols[tempindexvalue].enabled=false;
						}
						// Selectedtopvalue is set before the popup closes, because closing resets
						// both indices to it. In this order, Deductcashnow and the re-click still
						// use the bought shirt, and the close applies it to the outfit.
						tempselectindex = tempindexvalue;
						Selectedtopvalue = tempindexvalue;
						ClosePurchasepopupnow ();
						Storemanager.Deductcashnow (Alltopsprices [tempindexvalue]);
						// Clicking the now-owned shirt again moves the highlight to it and replays
						// the animation.
						ClickOnTopnow (tempindexvalue);
				} else {
						Debug.Log ("Showppopupnow");
				}
		}
		public void ClosePurchasepopupnow ()
		{
				Purchasepopup.transform.localScale = Vector3.zero;
				// The null check is needed because HideTopPage can run before any show has set the
				// outfit.
				if (_Characteroutfirref) {
						_Characteroutfirref.CheckTopNow (tempselectindex);
				}
				tempselectindex = Selectedtopvalue;
				tempindexvalue = Selectedtopvalue;
		}

		void Checkallcharactertopsnow ()
		{
				for (int i = 0; i < Alltopsbuttons.Length; i++) {
						if (CheckTopStatus (i)) {
								Alltopspricetexts [i].text = "SELECT";
								Allcashsymbols[i].enabled=false;
						} else {
								Alltopspricetexts [i].text = Alltopsprices [i].ToString ();
								Allcashsymbols[i].enabled=true;
						}
				}
		}

		bool CheckTopStatus (int indexnumber)
		{
				// For character 1 the key is "CharacterTopoutfit1"; position indexnumber is read,
				// and only '1' means owned.
				string _character = "CharacterTopoutfit" + CharacterNumber;
				char[] _charactertopsstatus = PlayerPrefs.GetString (_character).ToCharArray ();
				if (_charactertopsstatus [indexnumber] == '1') {
						return true;
				}
				return false;
		}

		void UnlockTopnow (int indexvalue)
		{
		
				string 	_character 				   = "CharacterTopoutfit" + CharacterNumber;
				char[] 	_charactertopsstatus	   = PlayerPrefs.GetString (_character).ToCharArray ();
				// Only one position changes; for example, "1000" with shirt 1 unlocked becomes
				// "1100".
				_charactertopsstatus [indexvalue]  = '1';
				PlayerPrefs.SetString (_character, new string (_charactertopsstatus));

		}
	/// <summary>
	/// Each navigation method opens the target page first and then hides this one.
	/// </summary>
	public void ShowBottompage(){
		if(SelectBottoms.Obj){
			SelectBottoms.Obj.ShowBottomsselectionnow();
		}
		HideTopPage();
	}
	public void ShowShoesPage(){
		if(SelectShoes.Obj){
			SelectShoes.Obj.ShowShoesselectionnow();
		}
		HideTopPage();
	}
	public void ShowGunspage(){
		if(Selectgunpage.Obj){
			Selectgunpage.Obj.ShowGunselectionnow();
		}
		HideTopPage();
	}
			public void ShowCarsPage ()
			{
					if (Selectcar.Obj) {
							Selectcar.Obj.ShowCarsnow ();
					}
					HideTopPage ();
			}

}
