/*
 * Runs the shoe shop page for the current character, in the same way as the bottoms page. On show,
 * it loads the outfit's shoe sprites and marks each button owned ("SELECT") or priced. Ownership
 * comes from a per-character PlayerPrefs string where '1' at position n means pair n is owned. A
 * click previews the pair on the outfit: an owned pair becomes the static SelectedShoevalue, and
 * an unowned one opens the purchase popup. Buying unlocks the pair, deducts cash and selects it,
 * and closing the popup restores the earlier preview. The navigation methods switch between the
 * sibling pages.
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectShoes : MonoBehaviour
{
		public CharacterOutfits _Characteroutfirref;

		public Image[] Alltopsbuttons;
		public Image[] Alltopsimages;
		public Text[] 	Alltopspricetexts;
		public int[] 	Alltopsprices;

		/// <summary>
		/// Taken from the current outfit on each show; it selects the PlayerPrefs key that
		/// ownership is read from.
		/// </summary>
		private int 	CharacterNumber;
		public Image[] 		Allcashsymbols;

		public GameObject 		Purchasepopup;
		public Text 			Prictext;
		public Image 			Topimage;
	
		public Sprite			Defaultimage;
		public Sprite 			Selectedimage;
		public static SelectShoes Obj;

		public Canvas Thiscanvas;
		public CanvasScaler Thiscanvascaler;
		public GraphicRaycaster Thisgraphicraycaster;
		public static int SelectedShoevalue=0;
		/// <summary>
		/// tempindexvalue is the pair clicked last; tempselectindex is the pair the outfit reverts
		/// to when the popup closes.
		/// </summary>
		private int tempselectindex;
		private int tempindexvalue;

		void Awake ()
		{
				Obj = this;
				Thiscanvas = GetComponent<Canvas> ();
				Thiscanvascaler = GetComponent<CanvasScaler> ();
				Thisgraphicraycaster = GetComponent<GraphicRaycaster> ();
				// Starts hidden until ShowShoesselectionnow is called.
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
		public void HideShoePage ()
		{
				Disablecanvasnow ();
				// Also closes the popup, so leaving the page drops a pending purchase and restores
				// the preview.
				ClosePurchasepopupnow ();
		}

		public void ShowShoesselectionnow ()
		{
				Enablecanvasnow ();

				// Must come before the ownership checks, because CharacterNumber forms the key.
				_Characteroutfirref = CharacterOutfits.Currentcharacteroutfirref;
				CharacterNumber = _Characteroutfirref.CurrentCharacterNumber;

				for (int i = 0; i < Alltopsimages.Length; i++) {
						Alltopsimages [i].sprite = _Characteroutfirref.Shoes [i];
				}
				CheckallcharacterShoesnow ();
				// SelectedShoevalue is static and shared by all characters, so the buttons are reset
				// and it is highlighted only when this character owns that pair.
				for (int i = 0; i < Alltopsbuttons.Length; i++) {
						Alltopsbuttons [i].sprite = Defaultimage;
				}
				if (CheckShoeStatus (SelectedShoevalue)) {
						Alltopsbuttons [SelectedShoevalue].sprite = Selectedimage;
				}
		}


		/// <summary>
		/// Handles shoe clicks, even though it is named like the bottoms handler and fires the
		/// "Bottomanim" trigger.
		/// </summary>
		public void ClickOnBottomnow (int indexvalue)
		{
				// Trace: with pair 1 selected, both indices are 1. Clicking unowned pair 4 leaves
				// tempselectindex at 1 and tempindexvalue at 4, so closing the popup puts pair 1
				// back on the outfit.
				tempselectindex=tempindexvalue;
				tempindexvalue=indexvalue;
				_Characteroutfirref.CheckShoesNow (indexvalue);
				_Characteroutfirref.GetComponent<Animator> ().SetTrigger ("Bottomanim");
		
				if (CheckShoeStatus (indexvalue)) {
						for (int i = 0; i < Alltopsbuttons.Length; i++) {
								Alltopsbuttons [i].sprite = Defaultimage;
						}
						SelectedShoevalue = indexvalue;
						Alltopsbuttons [SelectedShoevalue].sprite = Selectedimage;
						tempselectindex=indexvalue;
				} else {
						// For an unowned pair, the popup is scaled to one and shows that pair's
						// price and sprite; the preview stays until the popup closes.
						Purchasepopup.transform.localScale = Vector3.one;
						Prictext.text = Alltopsprices [tempindexvalue].ToString ();
						Topimage.sprite = Alltopsimages [tempindexvalue].sprite;
				}
		}


		public void PurchaseShoenow ()
		{
				if (Storemanager.CheckSufficientCashAvailableornot (Alltopsprices [tempindexvalue])) {
						UnlockShoesnow (tempindexvalue);
						CheckallcharacterShoesnow ();
						if (CheckShoeStatus (tempindexvalue)) {
								Alltopspricetexts [tempindexvalue].text = "SELECT";
								Allcashsymbols[tempindexvalue].enabled=false;
						}
						// SelectedShoevalue is set before the popup closes, because closing resets
						// both indices to it. Then Deductcashnow and the re-click still see the
						// bought pair, and the close applies it to the outfit.
						tempselectindex=tempindexvalue;
						SelectedShoevalue = tempindexvalue;
						ClosePurchasepopupnow ();
						Storemanager.Deductcashnow (Alltopsprices [tempindexvalue]);
						// Clicking the now-owned pair again moves the highlight to it.
						ClickOnBottomnow (tempindexvalue);
				} else {
						Debug.Log ("Showppopupnow");
				}
		}
		public void ClosePurchasepopupnow ()
		{
				Purchasepopup.transform.localScale = Vector3.zero;
				// The null check covers HideShoePage running before any show has assigned the
				// outfit.
				if (_Characteroutfirref) {
						_Characteroutfirref.CheckShoesNow (tempselectindex);
				}
				tempselectindex=SelectedShoevalue;
				tempindexvalue=SelectedShoevalue;
		}
	void CheckallcharacterShoesnow ()
		{
				for (int i = 0; i < Alltopsbuttons.Length; i++) {
						if (CheckShoeStatus (i)) {
								Alltopspricetexts [i].text = "SELECT";
								Allcashsymbols[i].enabled=false;
						} else {
								Alltopspricetexts [i].text = Alltopsprices [i].ToString ();
								Allcashsymbols[i].enabled=true;
						}
				}
		}
	bool CheckShoeStatus (int indexnumber)
		{
				// For character 0 the key is "CharacterShoeoutfit0"; only '1' at position
				// indexnumber counts as owned.
				string _character = "CharacterShoeoutfit" + CharacterNumber;
				char[] _charactershoesstatus = PlayerPrefs.GetString (_character).ToCharArray ();
				if (_charactershoesstatus [indexnumber] == '1') {
						return true;
				}
				return false;
		}
		void UnlockShoesnow (int indexvalue)
		{
				string 	_character 				   = "CharacterShoeoutfit" + CharacterNumber;
				char[] 	_charactershoesstatus	   = PlayerPrefs.GetString (_character).ToCharArray ();
				// Only one position changes; for example, "1100" with pair 3 unlocked becomes
				// "1101".
				_charactershoesstatus [indexvalue]  = '1';
				PlayerPrefs.SetString (_character, new string (_charactershoesstatus));
		}
	//ShowPages	

	public void ShowGunspage(){
		if(Selectgunpage.Obj){
			Selectgunpage.Obj.ShowGunselectionnow();
		}
		HideShoePage();
	}
	public void ShowTopspage(){
		if(SelectTop.Obj){
			SelectTop.Obj.ShowTopsselectionnow();
		}
		HideShoePage();
	}
	public void ShowBottomspage(){
		if(SelectBottoms.Obj){
			SelectBottoms.Obj.ShowBottomsselectionnow();
		}
		HideShoePage();
	}
			public void ShowCarspage ()
			{
					if (Selectcar.Obj) {
							Selectcar.Obj.ShowCarsnow ();
					}
					HideShoePage ();
			}
}
