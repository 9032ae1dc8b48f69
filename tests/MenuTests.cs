/*
 * These xUnit tests drive the menu scene through text commands of the form "Class.Method args" and
 * check the pages, prices, outfit meshes, popups and stored unlock strings that result. The base
 * constructor boots the program first, and then this constructor resets the three outfit shops'
 * static picks. Each shop test starts with the Guns command, and Open adds the shop's page button
 * from the Shop table. Popups count as shown at scale one and hidden at scale zero. Ownership is
 * kept in PlayerPrefs strings where a '1' at position n means item n is unlocked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using UObject = UnityEngine.Object;

public class MenuTests : GameTest
{
	/// <summary>
	/// Command that opens the gun page, which every shop and page test starts from.
	/// </summary>
	const string Guns = "Characterselection.ShowGunselectionpage";

	public MenuTests ()
	{
		// A first start: the shops' static picks begin at 0, as Characternumber does.
		SelectTop.Selectedtopvalue = SelectBottoms.SelectedBottomvalue = SelectShoes.SelectedShoevalue = 0;
	}

	/// <summary>The menu pages whose canvas is on.</summary>
	static string Page { get { return string.Join (",", UObject.FindObjectsOfType<Canvas> ().Where (c => c.transform.parent == null).Select (c => c.name)); } }

	/// <summary>
	/// The live character's outfit component; it changes when Nextbuttonfunc or Previousbuttonfunc
	/// swaps characters.
	/// </summary>
	static CharacterOutfits Outfit { get { return CharacterOutfits.Currentcharacteroutfirref; } }

	/// <summary>
	/// Reads the last trigger that the outfit's Animator records, which tells the tests which gun
	/// idle pose the character is in.
	/// </summary>
	static string Pose { get { return Outfit.GetComponent<Animator> ().lastTrigger; } }

	/// <summary>
	/// Several pages reuse child names such as Button1 or PopupPrice, so the match is narrowed to
	/// the page's root object; First throws when nothing matches.
	/// </summary>
	static T Part<T> (string page, string name) where T : Component
	{
		return UObject.FindObjectsOfType<T> ().First (c => c.name == name && c.transform.root.name == page);
	}

	/// <summary>
	/// The page's purchase popup; tests read its localScale, where Vector3.one means open and
	/// Vector3.zero means closed.
	/// </summary>
	static Transform Popup (string page) { return Part<Transform> (page, "Purchasepopup"); }

	/// <summary>
	/// Each outfit theory runs once per shop listed here.
	/// </summary>
	public static readonly TheoryData<string> Shops = new TheoryData<string> { "SelectTop", "SelectBottoms", "SelectShoes" };

	// Per outfit shop: tap, buy, page, gun page button, unlock key, sprite prefix, price of item 2.
	static readonly Dictionary<string, string[]> Shop = new Dictionary<string, string[]> {
		["SelectTop"] = new[] { "ClickOnTopnow", "PurchaseShirtnow", "TopPage", "ShowTopspage", "CharacterTopoutfit1", "Sh", "60" },
		["SelectBottoms"] = new[] { "ClickOnBottomnow", "PurchaseBottomnow", "BottomPage", "ShowBottomsPage", "CharacterBottomoutfit1", "Pa", "70" },
		["SelectShoes"] = new[] { "ClickOnBottomnow", "PurchaseShoenow", "ShoePage", "ShowShoesPage", "CharacterShoeoutfit1", "So", "50" },
	};

	/// <summary>
	/// Maps a shop to the outfit's mesh array, so index n is the mesh that item n turns on; any
	/// name other than the first two gets the shoes.
	/// </summary>
	static GameObject[] Meshes (string shop)
	{
		return shop == "SelectTop" ? Outfit.Alltops : shop == "SelectBottoms" ? Outfit.Allbottoms : Outfit.Allshoes;
	}

	/// <summary>
	/// Opens the gun page, then that shop's page from gun-page button column 3, for example
	/// "Selectgunpage.ShowTopspage" for SelectTop, and returns the shop's row.
	/// </summary>
	static string[] Open (string shop)
	{
		Run (Guns, "Selectgunpage." + Shop [shop] [3]);
		return Shop [shop];
	}

	/// <summary>
	/// On a fresh boot the player has 100 cash and no guns, all 20 gun flags are '0', and the first
	/// character is shown with the loading object hidden.
	/// </summary>
	[Fact]
	public void OpeningTheMenuSetsUpStoreDataAndShowsTheFirstCharacter ()
	{
		Assert.Equal (100, Cash);
		Assert.Equal ("00000000000000000000", PlayerPrefs.GetString (Storemanager.Allgunsstauts));
		Assert.Equal ("Character1", CharacterOutfits.Currentcharacteroutfirref.name);
		Assert.False (NetworkManagerCustom.mee.loadingObj.activeSelf);
	}

	/// <summary>
	/// Previous on the first character keeps Character1, and three Nexts stop at Character3. The
	/// Single check shows that switching replaces the outfit object instead of adding one.
	/// </summary>
	[Fact]
	public void NextAndPreviousCharacterStopAtBothEnds ()
	{
		Run ("Characterselection.Previousbuttonfunc");
		Assert.Equal ("Character1", Outfit.name);
		Run ("Characterselection.Nextbuttonfunc", "Characterselection.Nextbuttonfunc", "Characterselection.Nextbuttonfunc");
		Assert.Equal ("Character3", Outfit.name);
		Assert.Single (UObject.FindObjectsOfType<CharacterOutfits> ());
		Run ("Characterselection.Previousbuttonfunc");
		Assert.Equal ("Character2", Outfit.name);
	}

	/// <summary>
	/// The price lines carry two spaces after the colon, and opening this page moves the character
	/// to (-2, 0, 0).
	/// </summary>
	[Fact]
	public void GunPageShowsCashAndPrices ()
	{
		Run (Guns);
		string screen = Program.Show ();
		Assert.Equal ("GunPage", Page);
		Assert.Contains ("Availablecash: 100\n", screen);
		Assert.Contains ("GunPrice0:  50\n", screen);
		Assert.Contains ("GunPrice5:  800\n", screen);
		Assert.Equal (new Vector3 (-2, 0, 0), Outfit.transform.position);
	}

	/// <summary>
	/// A locked gun opens the popup at full scale with its price, 300 for gun 3, and its sprite.
	/// </summary>
	[Fact]
	public void TappingALockedGunOffersItAtItsPrice ()
	{
		Run (Guns, "Selectgunpage.ClickonGun 3");
		Assert.Equal (Vector3.one, Find<Transform> ("Gunpopup").localScale);
		Assert.Equal ("300", Find<Text> ("GunPopupPrice").text);
		Assert.Equal ("Gun3", Find<Image> ("GunPopupImage").sprite.name);
	}

	/// <summary>
	/// "101…" marks guns 0 and 2 as owned, so tapping either poses the character and shows no
	/// popup. Only one GunModel transform exists after the switch.
	/// </summary>
	[Fact]
	public void TappingAnOwnedGunPosesTheCharacterWithIt ()
	{
		PlayerPrefs.SetString (Storemanager.Allgunsstauts, "10100000000000000000");
		Run (Guns, "Selectgunpage.ClickonGun 0");
		Assert.Equal ("Pistolidle", Pose);
		Assert.Equal ("Selected", Find<Image> ("GunButton0").sprite.name);
		Run ("Selectgunpage.ClickonGun 2");
		Assert.Equal ("Rifleidle", Pose);
		Assert.Equal (Vector3.zero, Find<Transform> ("Gunpopup").localScale);
		Assert.Equal ("GunModel2", Assert.Single (UObject.FindObjectsOfType<Transform> (), t => t.name.StartsWith ("GunModel")).name);
	}

	/// <summary>
	/// Gun 1 costs 80, so 100 − 80 leaves 20. Flag 1 turns to '1' and the price label changes to
	/// "Select".
	/// </summary>
	[Fact]
	public void BuyingAGunWithEnoughCashUnlocksItAndTakesThePrice ()
	{
		Run (Guns, "Selectgunpage.ClickonGun 1", "Selectgunpage.Purchasgunnow");
		Assert.Equal (20, Cash);
		Assert.Equal ("01000000000000000000", PlayerPrefs.GetString (Storemanager.Allgunsstauts));
		Assert.Contains ("Availablecash: 20\n", Program.Show ());
		Assert.Equal ("Select", Find<Text> ("GunPrice1").text);
		Assert.Equal (Vector3.zero, Find<Transform> ("Gunpopup").localScale);
	}

	/// <summary>
	/// Gun 5 costs 800, which is more than 100, so cash, flags and the " 800" label with its
	/// leading space all stay the same.
	/// </summary>
	[Fact]
	public void BuyingAGunWithTooLittleCashChangesNothing ()
	{
		Run (Guns, "Selectgunpage.ClickonGun 5", "Selectgunpage.Purchasgunnow");
		Assert.Equal (100, Cash);
		Assert.Equal ("00000000000000000000", PlayerPrefs.GetString (Storemanager.Allgunsstauts));
		Assert.Equal (" 800", Find<Text> ("GunPrice5").text);
	}

	[Fact]
	public void ClosingTheGunPopupHidesIt ()
	{
		Run (Guns, "Selectgunpage.ClickonGun 4", "Selectgunpage.Closegunpopupnow");
		Assert.Equal (Vector3.zero, Find<Transform> ("Gunpopup").localScale);
	}

	/// <summary>
	/// Each of the three slot sprites is cleared in turn, and every exit button must then leave the
	/// gun page on. The sprite is put back before the next slot, so only one slot is ever empty.
	/// With all three filled, the cars button works.
	/// </summary>
	[Fact]
	public void LeavingTheGunPageIsBlockedWhileAGunSlotIsEmpty ()
	{
		Run (Guns);
		Selectgunpage page = Selectgunpage.Obj;
		foreach (Image slot in new[] { page.Gun1Image, page.Gun2Image, page.Gun3Image }) {
			Sprite sprite = slot.sprite;
			slot.sprite = null;
			foreach (string button in new[] { "ShowTopspage", "ShowBottomsPage", "ShowShoesPage", "ShowCarsPage" }) {
				Run ("Selectgunpage." + button);
				Assert.Equal ("GunPage", Page);
			}
			slot.sprite = sprite;
		}
		Run ("Selectgunpage.ShowCarsPage");
		Assert.Equal ("CarPage", Page);
	}

	/// <summary>
	/// Row d holds the tap method at 0, the page at 2, the unlock key at 4, the sprite prefix at 5
	/// and the price of item 2 at 6. Seeding "11…" makes item 1 owned, so tapping it selects
	/// without a popup, while locked item 2 is previewed and offered. Item 2's popup sprite ends in
	/// 3, for example "Sh3".
	/// </summary>
	[Theory, MemberData (nameof (Shops))]
	public void TappingAnOutfitPreviewsItAndOffersOrSelectsIt (string shop)
	{
		string[] d = Open (shop);
		string tap = shop + "." + d [0], page = d [2];
		PlayerPrefs.SetString (d [4], "11000000000000000000");
		Run (tap + " 1");
		Assert.True (Meshes (shop) [1].activeSelf);
		Assert.False (Meshes (shop) [0].activeSelf);
		Assert.Equal ("Selected", Part<Image> (page, "Button1").sprite.name);
		Assert.Equal (Vector3.zero, Popup (page).localScale);
		Run (tap + " 2");
		Assert.True (Meshes (shop) [2].activeSelf);
		Assert.Equal (Vector3.one, Popup (page).localScale);
		Assert.Equal (d [6], Part<Text> (page, "PopupPrice").text);
		Assert.Equal (d [5] + "3", Part<Image> (page, "PopupImage").sprite.name);
	}

	/// <summary>
	/// Item 2 is bought straight after the tap, for example a top at 60 leaves 40. Item 0 is owned
	/// from the start, hence "101…", and outfit labels read "SELECT" in upper case.
	/// </summary>
	[Theory, MemberData (nameof (Shops))]
	public void BuyingAnOutfitUnlocksAndWearsIt (string shop)
	{
		string[] d = Open (shop);
		Run (shop + "." + d [0] + " 2", shop + "." + d [1]);
		Assert.Equal (100 - int.Parse (d [6]), Cash);
		Assert.Equal ("10100000000000000000", PlayerPrefs.GetString (d [4]));
		Assert.Equal ("SELECT", Part<Text> (d [2], "Price2").text);
		Assert.Equal ("Selected", Part<Image> (d [2], "Button2").sprite.name);
		Assert.Equal (Vector3.zero, Popup (d [2]).localScale);
		Assert.True (Meshes (shop) [2].activeSelf);
	}

	/// <summary>
	/// Item 1 is bought and worn, then item 2 is previewed. Closing the popup turns mesh 2 off and
	/// puts owned mesh 1 back on.
	/// </summary>
	[Theory, MemberData (nameof (Shops))]
	public void ClosingTheOutfitPopupPutsTheOwnedPickBackOn (string shop)
	{
		string[] d = Open (shop);
		string tap = shop + "." + d [0];
		Run (tap + " 1", shop + "." + d [1], tap + " 2", shop + ".ClosePurchasepopupnow");
		Assert.Equal (Vector3.zero, Popup (d [2]).localScale);
		Assert.True (Meshes (shop) [1].activeSelf);
		Assert.False (Meshes (shop) [2].activeSelf);
	}

	/// <summary>
	/// Car 1 is offered at 100 and the popup is closed. Car 0 is then bought for 50, leaving 50 and
	/// setting its flag in the 10-character car string, and the profile button loads another scene.
	/// </summary>
	[Fact]
	public void CarShopOffersBuysClosesAndOpensTheProfile ()
	{
		Run (Guns, "Selectgunpage.ShowCarsPage", "Selectcar.ClickOnCar 1");
		Assert.Equal (Vector3.one, Popup ("CarPage").localScale);
		Assert.Equal ("100", Find<Text> ("CarPopupPrice").text);
		Assert.Equal ("Car1", Find<Image> ("CarPopupImage").sprite.name);
		Run ("Selectcar.Closepurchaspopup");
		Assert.Equal (Vector3.zero, Popup ("CarPage").localScale);
		Run ("Selectcar.ClickOnCar 0", "Selectcar.PurchaseCarnow");
		Assert.Equal (50, Cash);
		Assert.Equal ("1000000000", PlayerPrefs.GetString (Storemanager.AllCarsstauts));
		Assert.Equal ("SELECT", Find<Text> ("CarPrice0").text);
		Assert.Equal (Vector3.zero, Popup ("CarPage").localScale);
		Run ("Selectcar.GotoProfilepage");
		Assert.Equal ("ProfileLoginZenritro", SceneManager.GetActiveScene ().name);
	}

	/// <summary>
	/// Each step is "command expectedPage", split on the space. The 20 steps cover every ordered
	/// pair of the five pages exactly once, and each step starts from the page the previous one
	/// opened.
	/// </summary>
	[Fact]
	public void PageButtonsOpenTheirPage ()
	{
		Run (Guns);
		string[] steps = {
			"Selectgunpage.ShowTopspage TopPage", "SelectTop.ShowBottompage BottomPage", "SelectBottoms.ShowShoespage ShoePage",
			"SelectShoes.ShowCarspage CarPage", "Selectcar.ShowGunspage GunPage", "Selectgunpage.ShowBottomsPage BottomPage",
			"SelectBottoms.ShowTopspage TopPage", "SelectTop.ShowShoesPage ShoePage", "SelectShoes.ShowGunspage GunPage",
			"Selectgunpage.ShowShoesPage ShoePage", "SelectShoes.ShowTopspage TopPage", "SelectTop.ShowCarsPage CarPage",
			"Selectcar.ShowBottomspage BottomPage", "SelectBottoms.ShowCarsPage CarPage", "Selectcar.ShowTopspage TopPage",
			"SelectTop.ShowGunspage GunPage", "Selectgunpage.ShowCarsPage CarPage", "Selectcar.ShowShoespage ShoePage",
			"SelectShoes.ShowBottomspage BottomPage", "SelectBottoms.ShowGunspage GunPage",
		};
		foreach (string[] step in steps.Select (s => s.Split (' '))) {
			Run (step [0]);
			Assert.Equal (step [1], Page);
		}
	}

	/// <summary>
	/// Tapping locked gun 2 and previewing top 3 open popups. Home must close the top popup, disarm
	/// the character, place it at the origin turned 180°, and put back top 0, the pick the
	/// constructor reset.
	/// </summary>
	[Fact]
	public void HomeButtonShowsTheCharacterUnarmedAtItsHomeSpot ()
	{
		Run (Guns, "Selectgunpage.ClickonGun 2", "Selectgunpage.ShowTopspage", "SelectTop.ClickOnTopnow 3", "Characterselection.ShowHomePage");
		Assert.Equal ("Home", Page);
		Assert.Equal (Vector3.zero, Outfit.transform.position);
		Assert.Equal (new Vector3 (0, 180, 0), Outfit.transform.eulerAngles);
		Assert.Equal ("Unarmedidle", Pose);
		Assert.Equal (Vector3.zero, Popup ("TopPage").localScale);
		Assert.True (Outfit.Alltops [0].activeSelf);
	}

	[Fact]
	public void StartingAMatchLoadsItWithThePlayer ()
	{
		// The button is taken before the scene load because the check on it comes after GotToGame.
		Button start = Find<Characterselection> ().continueBtn;
		Run ("Characterselection.GotToGame");
		Assert.Equal ("GamePlay", SceneManager.GetActiveScene ().name);
		Assert.NotNull (FPSPlayer.currentMyPlayer);
		Assert.False (start.interactable);
	}

	/// <summary>
	/// Car 0 at 50 and top 1 at 40 bring cash to 10. Neither the shoe nor car 1 can be paid for
	/// then, so cash and both unlock strings stay as they were.
	/// </summary>
	[Fact]
	public void PurchasesNeedTheCashLeftAfterEarlierOnes ()
	{
		Run (Guns, "Selectgunpage.ShowCarsPage", "Selectcar.ClickOnCar 0", "Selectcar.PurchaseCarnow");
		Run ("Selectcar.ShowTopspage", "SelectTop.ClickOnTopnow 1", "SelectTop.PurchaseShirtnow");
		Assert.Equal (10, Cash);
		Run ("SelectTop.ShowShoesPage", "SelectShoes.ClickOnBottomnow 1", "SelectShoes.PurchaseShoenow");
		Run ("SelectShoes.ShowCarspage", "Selectcar.ClickOnCar 1", "Selectcar.PurchaseCarnow");
		Assert.Equal (10, Cash);
		Assert.Equal ("10000000000000000000", PlayerPrefs.GetString ("CharacterShoeoutfit1"));
		Assert.Equal ("1000000000", PlayerPrefs.GetString (Storemanager.AllCarsstauts));
	}

	/// <summary>
	/// Unlock keys end in the character's number, so top 1 bought for Character1 is still locked
	/// and priced 40 once Character2 is shown.
	/// </summary>
	[Fact]
	public void OutfitsBoughtForOneCharacterStayLockedForAnother ()
	{
		Open ("SelectTop");
		Run ("SelectTop.ClickOnTopnow 1", "SelectTop.PurchaseShirtnow", "Characterselection.ShowHomePage", "Characterselection.Nextbuttonfunc");
		Open ("SelectTop");
		Run ("SelectTop.ClickOnTopnow 1");
		Assert.Equal ("11000000000000000000", PlayerPrefs.GetString ("CharacterTopoutfit1"));
		Assert.Equal ("10000000000000000000", PlayerPrefs.GetString ("CharacterTopoutfit2"));
		Assert.Equal (Vector3.one, Popup ("TopPage").localScale);
		Assert.Equal ("40", Part<Text> ("TopPage", "Price1").text);
	}

	/// <summary>
	/// The 50 spent on gun 0 is still gone after a match and a return to the menu scene.
	/// </summary>
	[Fact]
	public void CashSpentInAShopStaysSpentAfterAMatch ()
	{
		Run (Guns, "Selectgunpage.ClickonGun 0", "Selectgunpage.Purchasgunnow", "Characterselection.GotToGame", "UIcontrol.GotoHome");
		Assert.Equal ("Menu", SceneManager.GetActiveScene ().name);
		Assert.NotNull (Find<Characterselection> ());
		Assert.Equal (50, Cash);
	}
}
