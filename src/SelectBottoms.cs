/*
 * Runs the bottoms shop page for whichever character is current. On show, it takes that
 * character's number and pant sprites from CharacterOutfits.Currentcharacteroutfirref. It then
 * labels each button "SELECT" or with its price, based on a PlayerPrefs string with one character
 * per item for that character. A click previews the item on the outfit: an owned item becomes the
 * static SelectedBottomvalue, and an unowned one opens the purchase popup. Buying unlocks the
 * item, deducts cash and selects it, while closing the popup puts the previous preview back. The
 * navigation methods open the target page and then hide this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectBottoms : MonoBehaviour
{
		public CharacterOutfits _Characteroutfirref;

		public Image[] Alltopsbuttons;
		public Image[] Alltopsimages;
		public Text[] 	Alltopspricetexts;
		public int[] 	Alltopsprices;

		/// <summary>
		/// Copied from the current outfit on each show; it chooses which PlayerPrefs key the
		/// ownership checks read.
		/// </summary>
		private int 	CharacterNumber;
		public Image[] 		Allcashsymbols;

		public GameObject 		Purchasepopup;
		public Text 			Prictext;
		public Image 			Topimage;
	
		public Sprite			Defaultimage;
		public Sprite 			Selectedimage;
		public static SelectBottoms Obj;

		public Canvas Thiscanvas;
		public CanvasScaler Thiscanvascaler;
		public GraphicRaycaster Thisgraphicraycaster;
		public static int SelectedBottomvalue=0;
		/// <summary>
		/// tempindexvalue is the item clicked last; tempselectindex is the item the outfit goes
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
				// The page starts hidden and becomes visible only through ShowBottomsselectionnow.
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
		public void HideBottomPage ()
		{
				Disablecanvasnow ();
				// Hiding also closes the popup, so an unfinished purchase is dropped and the
				// preview reverts.
				ClosePurchasepopupnow ();
		}

		public void ShowBottomsselectionnow ()
		{
				Enablecanvasnow ();

				// This must run before any ownership check, because CharacterNumber picks the
				// PlayerPrefs key.
				_Characteroutfirref = CharacterOutfits.Currentcharacteroutfirref;
				CharacterNumber = _Characteroutfirref.CurrentCharacterNumber;

				for (int i = 0; i < Alltopsimages.Length; i++) {
						Alltopsimages [i].sprite = _Characteroutfirref.Pants [i];
				}
				CheckallcharacterBottomsnow ();
				// SelectedBottomvalue is static and shared by all characters, so the buttons are reset
				// and it is highlighted only when this character owns that item.
				for (int i = 0; i < Alltopsbuttons.Length; i++) {
						Alltopsbuttons [i].sprite = Defaultimage;
				}
				if (CheckBottomStatus (SelectedBottomvalue)) {
						Alltopsbuttons [SelectedBottomvalue].sprite = Selectedimage;
				}
		}


		public void ClickOnBottomnow (int indexvalue)
		{
				// Trace: with item 2 selected, both indices are 2. Clicking unowned item 5 stores
				// 2 in tempselectindex and 5 in tempindexvalue, so closing the popup can restore
				// item 2.
				tempselectindex = tempindexvalue;
				tempindexvalue = indexvalue;
				_Characteroutfirref.CheckBottomsNow (indexvalue);
				_Characteroutfirref.GetComponent<Animator> ().SetTrigger ("Bottomanim");
		
				if (CheckBottomStatus (indexvalue)) {
						for (int i = 0; i < Alltopsbuttons.Length; i++) {
								Alltopsbuttons [i].sprite = Defaultimage;
						}
						SelectedBottomvalue = indexvalue;
						Alltopsbuttons [SelectedBottomvalue].sprite = Selectedimage;
						tempselectindex = tempindexvalue;
				} else {
						// The popup is shown by scaling it to one and filled with the clicked
						// item's price and sprite; the outfit keeps the preview until the popup
						// closes.
						Purchasepopup.transform.localScale = Vector3.one;
						Prictext.text = Alltopsprices [tempindexvalue].ToString ();
						Topimage.sprite = Alltopsimages [tempindexvalue].sprite;
				}
		}

		public void PurchaseBottomnow ()
		{
				if (Storemanager.CheckSufficientCashAvailableornot (Alltopsprices [tempindexvalue])) {
						UnlockBottomnow (tempindexvalue);
						CheckallcharacterBottomsnow ();
						if (CheckBottomStatus (tempindexvalue)) {
								Alltopspricetexts [tempindexvalue].text = "SELECT";
								Allcashsymbols[tempindexvalue].enabled=false;
						}
						// The selection must be set before the popup closes, because closing
						// resets both indices to SelectedBottomvalue. In this order,
						// tempindexvalue still holds the bought item for Deductcashnow and the
						// re-click, and the close reapplies it to the outfit.
						tempselectindex = tempindexvalue;
						SelectedBottomvalue = tempindexvalue;
						ClosePurchasepopupnow ();
						Storemanager.Deductcashnow (Alltopsprices [tempindexvalue]);
						// Clicking the now-owned item again moves the highlight to it and replays
						// the animation.
						ClickOnBottomnow (tempindexvalue);
				} else {
						Debug.Log ("Showppopupnow");
				}
		}
		public void ClosePurchasepopupnow ()
		{
				Purchasepopup.transform.localScale = Vector3.zero;
				// The null check is needed because HideBottomPage can run before any show has set
				// the outfit reference.
				if (_Characteroutfirref) {
						_Characteroutfirref.CheckBottomsNow (tempselectindex);
				}
				tempselectindex = SelectedBottomvalue;
				tempindexvalue = SelectedBottomvalue;
		}
		void CheckallcharacterBottomsnow ()
		{
				for (int i = 0; i < Alltopsbuttons.Length; i++) {
						if (CheckBottomStatus (i)) {
								Alltopspricetexts [i].text = "SELECT";
								Allcashsymbols[i].enabled=false;
						} else {
								Alltopspricetexts [i].text = Alltopsprices [i].ToString ();
								Allcashsymbols[i].enabled=true;
						}
				}
		}
		bool CheckBottomStatus (int indexnumber)
		{
				// For character 3 the key is "CharacterBottomoutfit3"; character n of the string
				// belongs to item n, and only '1' counts as owned.
				string _character = "CharacterBottomoutfit" + CharacterNumber;
				char[] _characterbottomsstatus = PlayerPrefs.GetString (_character).ToCharArray ();
				if (_characterbottomsstatus [indexnumber] == '1') {
						return true;
				}
				return false;
		}
		void UnlockBottomnow (int indexvalue)
		{
				string 	_character 				   = "CharacterBottomoutfit" + CharacterNumber;
				char[] 	_characterbottomsstatus	   = PlayerPrefs.GetString (_character).ToCharArray ();
				// Only the one character changes; for example, a stored "1000" with index 2
				// unlocked becomes "1010".
				_characterbottomsstatus [indexvalue]  = '1';
				PlayerPrefs.SetString (_character, new string (_characterbottomsstatus));
		}
	//ShowPages	
		public void ShowShoespage(){
		if(SelectShoes.Obj){
				SelectShoes.Obj.ShowShoesselectionnow();
			}
		HideBottomPage();
		}
	public void ShowTopspage(){
		if(SelectTop.Obj){
			SelectTop.Obj.ShowTopsselectionnow();
		}
		HideBottomPage();
	}
	public void ShowGunspage(){
		if(Selectgunpage.Obj){
			Selectgunpage.Obj.ShowGunselectionnow();
		}
		HideBottomPage();
	}
		public void ShowCarsPage ()
		{
				if (Selectcar.Obj) {
						Selectcar.Obj.ShowCarsnow ();
				}
				HideBottomPage ();
		}
}
