// The engine's part: the scenes and prefabs that Unity's editor files would hold, built in code with
// the inspector values the scripts expect. No game logic lives here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The player object gets this name and is registered in Resources under it at the end of
	/// Player.
	/// </summary>
	public const string PlayerPrefab = "FPS Main Malecharacter1";

	/// <summary>Registers the scenes, creates the persistent network object and the player prefab.</summary>
	public static void Register ()
	{
		SceneManager.Register ("Menu", Menu);
		// Upgrade uses the same builder as Menu, so both scenes get identical objects.
		SceneManager.Register ("Upgrade", Menu);
		SceneManager.Register ("GamePlay", GamePlay);
		SceneManager.Register ("LoadingScene", () => new GameObject ("Loading").AddComponent<Loadingscene> ());
		// The network object and the player prefab are built once here rather than per scene.
		// NetworkManagerCustom's Awake marks the network object DontDestroyOnLoad.
		Engine.Build (() => {
			var net = new GameObject ("Network");
			net.AddComponent<PhotonView> ();
			// Wire first creates roomInfoUIContainer and loadingObj as children named after those
			// fields, so the labels below can be parented to them.
			var manager = Wire (net.AddComponent<NetworkManagerCustom> ());
			Label ("RoomInfo", manager.roomInfoUIContainer, "Room open: waiting for players");
			Label ("LoadingText", manager.loadingObj, "Loading...");
			// The timers are not passed to Wire, so each of their objects and texts is set by
			// hand.
			var timers = net.AddComponent<NetworkTimers_zenritro> ();
			timers.gameStartsUI = Child ("GameStartsUI", net);
			timers.gameStartsInTxt = Label ("GameStartsIn", timers.gameStartsUI, "");
			timers.shootStartUI = Child ("ShootStartUI", net);
			timers.shootStartsInTxt = Label ("ShootingStartsIn", timers.shootStartUI, "");
			timers.ShootButtons = Child ("ShootButtons", net);
			Wire (net.AddComponent<Toast> ());
			Player ();
		});
	}

	static void Player ()
	{
		var player = new GameObject (PlayerPrefab);
		var view = player.AddComponent<PhotonView> ();
		var fps = player.AddComponent<FPSPlayer> ();
		var input = player.AddComponent<InputControl> ();
		var walker = player.AddComponent<FPSWalker> ();
		var weapons = player.AddComponent<PlayerWeapons> ();
		player.AddComponent<dontdistroyPlayersOnly> ();
		// The player's collider is what Program.Contact hands to an item's OnTriggerEnter or
		// OnTriggerExit.
		player.AddComponent<Collider> ();
		fps.InputComponent = input;
		fps.FPSWalkerComponent = walker;
		fps.PlayerWeaponsComponent = weapons;
		fps.MouseOrbit_Obj = Add<MouseOrbit> ("Camera", player);
		// Placed 5 units behind and 2 units up, matching MouseOrbit's default offsetvalue of 5.
		fps.MouseOrbit_Obj.transform.localPosition = new Vector3 (0, 2, -5);
		input.myView = view;
		input.FPSPlayerComponent = fps;
		walker.InputComponent = input;
		weapons.FPSPlayerComponent = fps;
		// Held guns in the order of the ground guns: two pistols, two rifles, two snipers.
		int[][] ammo = { new[] { 24, 24, 12 }, new[] { 28, 30, 30 }, new[] { 4, 10, 5 } };
		weapons.weaponOrder = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			var gun = Add<WeaponBehavior> ("Weapon" + i, player);
			// Guns share one ammo row per pair: i=4 and i=5 both take {4, 10, 5}, meaning 4 ammo,
			// 10 max and 5 per clip, starting with the clip full.
			int[] a = ammo [i / 2];
			gun.ammo = a [0];
			gun.maxAmmo = a [1];
			gun.bulletsPerClip = gun.bulletsLeft = a [2];
			// Every held gun starts inactive. PlayerWeapons.SelectWeapon activates only the one at
			// the picked item's myIndexInPlayerWeapons.
			gun.gameObject.SetActive (false);
			weapons.weaponOrder [i] = gun.gameObject;
		}
		Resources.Register (PlayerPrefab, player);
	}

	static void Menu ()
	{
		var home = Page<Characterselection> ("Home");
		// Wire fills Characterselection's null GameObject fields (Upgradepos, Normalpos and the
		// gun group objects) with new children before the lines below use them.
		Wire (home);
		Label ("Title", home.gameObject, "Choose your character");
		home.Upgradepos.transform.position = new Vector3 (-2, 0, 0);
		home.Upgradepos.transform.eulerAngles = new Vector3 (0, 150, 0);
		home.Normalpos.transform.eulerAngles = new Vector3 (0, 180, 0);
		home.Allguns = new GameObject[6];
		for (int i = 0; i < 6; i++)
			home.Allguns [i] = Child ("GunModel" + i, i < 2 ? home.Pistolgrp : i < 4 ? home.Assaultgrpobj : home.Snipergroupobj);
		home.Allcharacters = new GameObject[3];
		for (int c = 0; c < 3; c++) {
			var outfit = Add<CharacterOutfits> ("Character" + (c + 1), null);
			outfit.gameObject.AddComponent<Animator> ();
			outfit.CurrentCharacterNumber = c + 1;
			// Sprites and materials are numbered from 1 (Sh1–Sh4), while the mesh children are
			// numbered from 0 (Top0–Top3).
			outfit.Shirts = Sprites ("Sh", 4);
			outfit.Pants = Sprites ("Pa", 4);
			outfit.Shoes = Sprites ("So", 4);
			outfit.Alltops = Meshes ("Top", outfit.gameObject);
			outfit.Allbottoms = Meshes ("Bottom", outfit.gameObject);
			outfit.Allshoes = Meshes ("Shoe", outfit.gameObject);
			outfit.Alltopsmaterials = Materials ("Male_Top_Sh");
			outfit.Allbottommaterials = Materials ("Male_Bottom_Pa");
			outfit.Allshoesmaterials = Materials ("Male_shoe_So");
			// All three index fields hold one shared array, mapping each index to itself.
			outfit.TopsMeshindex = outfit.BottomMeshindex = outfit.ShoeMeshindex = new[] { 0, 1, 2, 3 };
			outfit.TopMaterialindex = outfit.BottomMaterialindex = outfit.ShoeMaterialindex = new[] { 0, 1, 2, 3 };
			// The Animator is added before Wire, so an Animator field is filled with that same
			// component rather than a new child.
			Wire (outfit);
			outfit.gameObject.SetActive (false);
			home.Allcharacters [c] = outfit.gameObject;
		}

		var guns = Page<Selectgunpage> ("GunPage");
		(guns.Gunpopup, guns.Gunimageinpopup, guns.Gunpriceinpopup) = Popup (guns, "Gunpopup", "Gun");
		Wire (guns);
		(guns.Allguns, guns.Allgunsimages, guns.Allcoinsymbol, guns.Allgunspricetext) = Rows (guns, "Gun", 6);
		guns.Allgunsprices = new[] { 50, 80, 150, 300, 500, 800 };
		guns.Animtype = new[] { 1, 1, 0, 0, 0, 0 };
		guns.Selectedgunimage = Sprite ("Selected");
		guns.Defaultgunimage = Sprite ("Default");
		// These slot Images exist only because Wire created them as children named after the
		// fields.
		foreach (var slot in new[] { guns.Gun1Image, guns.Gun2Image, guns.Gun3Image }) slot.sprite = Sprite ("GunSlot");

		// Each outfit page has four items; the first costs 0.
		OutfitPage<SelectTop> ("TopPage", new[] { 0, 40, 60, 200 });
		OutfitPage<SelectBottoms> ("BottomPage", new[] { 0, 30, 70, 150 });
		OutfitPage<SelectShoes> ("ShoePage", new[] { 0, 20, 50, 120 });

		var cars = Page<Selectcar> ("CarPage");
		(cars.Purchasepopup, cars.Carimageforpopup, cars.Pricetextforpopup) = Popup (cars, "Purchasepopup", "Car");
		Wire (cars);
		(cars.Allcarbuttons, cars.Allcarimages, cars.Allcashsymbols, cars.Allcarpricetexts) = Rows (cars, "Car", 4);
		cars.Allcarsprices = new[] { 50, 100, 200, 500 };
		cars.Defaultimage = Sprite ("Default");
		cars.SelectedImage = Sprite ("Selected");
	}

	/// <summary>The top, bottom and shoe pages share their field names.</summary>
	static void OutfitPage<T> (string name, int[] prices) where T : MonoBehaviour
	{
		var page = Page<T> (name);
		// An empty prefix gives the children plain names: PopupImage, PopupPrice, Image0, Button0,
		// Coin0 and Price0.
		var (popup, image, price) = Popup (page, "Purchasepopup", "");
		Set (page, "Purchasepopup", popup);
		Set (page, "Prictext", price);
		Set (page, "Topimage", image);
		var (buttons, images, coins, texts) = Rows (page, "", 4);
		Set (page, "Alltopsbuttons", buttons);
		Set (page, "Alltopsimages", images);
		Set (page, "Alltopspricetexts", texts);
		Set (page, "Alltopsprices", prices);
		Set (page, "Allcashsymbols", coins);
		Set (page, "Defaultimage", Sprite ("Default"));
		Set (page, "Selectedimage", Sprite ("Selected"));
		// Wire runs last here, so it only fills fields that Set left null.
		Wire (page);
	}

	static void GamePlay ()
	{
		var hud = Add<UIcontrol> ("HUD", null);
		hud.gameObject.AddComponent<Canvas> ();
		var ui = hud.gameObject;
		hud.Checkitemscrollview = Child ("PickupList", ui);
		hud.Contentobjparent = Child ("PickupContent", hud.Checkitemscrollview);
		var row = Add<Assignweaponimage> ("PickupRow", null);
		Wire (row);
		// The same row object is both the Resources entry "PickupRow" and UIcontrol.Weaponprefab.
		Resources.Register ("PickupRow", row.gameObject);
		hud.Weaponprefab = row.gameObject;
		hud.Bagscrollviewobj = Child ("Bag", ui);
		hud.BagContentobj = Child ("BagContent", hud.Bagscrollviewobj);
		var bagRow = Add<CheckItemInBag> ("BagRow", null);
		Wire (bagRow);
		// Dropbutton was created by Wire as a GameObject field just above.
		Label ("DropLabel", bagRow.Dropbutton, "Drop");
		Resources.Register ("BagRow", bagRow.gameObject);
		hud.Bagitemprefab = bagRow.gameObject;
		hud.lcPage = Wire (Add<LevelCompletePage_Zenritro> ("LevelComplete", Child ("LCCanvas", ui)));
		Label ("LCTitle", hud.lcPage.gameObject, "Level complete");
		hud.Text_MissionReward = Label ("MissionReward", hud.lcPage.gameObject, "");
		hud.Text_KilledReward = Label ("KillReward", hud.lcPage.gameObject, "");
		hud.Text_DinoKillReward = Label ("BonusReward", hud.lcPage.gameObject, "");
		hud.Text_TotalReward = Label ("TotalReward", hud.lcPage.gameObject, "");
		hud.mg_BtnDbleReward = Child ("DoubleRewardButton", hud.lcPage.gameObject);
		hud.lfPage = Wire (Add<LevelFailPage_Zenritro> ("LevelFail", Child ("LFCanvas", ui)));
		Label ("LFTitle", hud.lfPage.gameObject, "Level failed");
		hud.Text_LFKilledReward = Label ("LFKillReward", hud.lfPage.gameObject, "");
		hud.Text_LFTotalReward = Label ("LFTotalReward", hud.lfPage.gameObject, "");
		hud.Gunscontainer = Child ("GunsContainer", ui);
		hud.Allguns = Images ("Gun_", 6, hud.Gunscontainer);
		hud.Alltexts = Texts ("GunAmmo", 6, hud.Gunscontainer);
		hud.Gunscontainer.SetActive (false);
		// Wire runs after the hand-set fields, so it creates mg_Pause and Scopeimage, which the
		// next lines then hide.
		Wire (hud);
		Label ("PauseTitle", hud.mg_Pause, "Paused");
		hud.mg_Pause.SetActive (false);
		hud.Scopeimage.gameObject.SetActive (false);

		var controls = Wire (Add<PlayerUIControlls> ("Controls", ui));
		// Wire has created Playercontrols and Swimmingcontrols as children; only the swimming
		// group starts hidden.
		Label ("SwimButtons", controls.Swimmingcontrols, "Swim up / down");
		controls.Swimmingcontrols.SetActive (false);

		var items = Add<Globalcontainer> ("Items", null).gameObject;
		string[] guns = { "Pistol1", "Pistol2", "Rifle1", "Rifle2", "Sniper1", "Sniper2" };
		Type[] gunTypes = { typeof (Pistolpickup), typeof (Assaultgunpickup), typeof (Snipergunpickup) };
		Type[] ammoTypes = { typeof (PistolAmmopickup), typeof (AssaultAmmopickup), typeof (SniperAmmopickup) };
		// Guns are created first so they lead the container's children. For example, i=5 builds
		// "Sniper2": a Snipergunpickup of kind Sniper, gun index 5, placed at x=50.
		for (int i = 0; i < 6; i++) Item (items, i, guns [i], gunTypes [i / 2], (CollectableItemType)(i / 2), i, i);
		// Ammo items take indexes 6–11 and have no gun index: i=2 builds "Rifle1Ammo", an
		// AssaultAmmopickup at x=80 with AmmoLevel 2.
		for (int i = 0; i < 6; i++) Item (items, 6 + i, guns [i] + "Ammo", ammoTypes [i / 2], CollectableItemType.Ammopickup, -1, i);
		// The two health kits take indexes 12 and 13.
		for (int i = 0; i < 2; i++) Item (items, 12 + i, "Healthkit" + (i + 1), typeof (Healthkitpickup), CollectableItemType.Healthkit, -1, 0);

		Wire (Add<GameManager> ("GameManager", null));
		var help = Wire (Add<HelpHandler> ("Help", null));
		Label ("ShootingHelpText", help.shootingHelp, "Tap fire to shoot");
		help.shootingHelp.SetActive (false);
		Add<MapCanvasController> ("Map", null);
		Wire (Add<Sound_Manager> ("Sounds", null));
		Add<AdManager> ("Ads", null);
		var water = Add<WaterZone> ("Water", null);
		water.gameObject.AddComponent<Collider> ();
		water.transform.position = new Vector3 (0, 3.4f, 200);
	}

	static void Item (GameObject parent, int index, string name, Type type, CollectableItemType kind, int gunIndex, int ammoLevel)
	{
		// The given type must derive from BaseItemPubg, or this cast throws.
		var item = (BaseItemPubg)Child (name, parent).AddComponent (type);
		// Items stand 10 units apart along x, in index order.
		item.transform.position = new Vector3 (10 * index, 0, 10);
		item.myType = kind;
		item.myIndexInPlayerWeapons = gunIndex;
		item.AmmoLevel = ammoLevel;
		item.Gunname = name;
		item.PickupImageIcon = Sprite (name + "Icon");
		// MyCol is set by name through Set rather than by direct assignment.
		Set (item, "MyCol", item.gameObject.AddComponent<Collider> ());
	}

	// ---- inspector helpers ----

	static T Page<T> (string name) where T : Component
	{
		var go = new GameObject (name);
		// The page's Canvas is one of the things Program.Visible checks when deciding what shows.
		go.AddComponent<Canvas> ();
		go.AddComponent<CanvasScaler> ();
		go.AddComponent<GraphicRaycaster> ();
		return go.AddComponent<T> ();
	}

	/// <summary>A shop's item rows: buttons, item images, coin icons and price texts.</summary>
	static (Image[], Image[], Image[], Text[]) Rows (Component page, string prefix, int n)
	{
		Image[] images = Images (prefix + "Image", n, page.gameObject);
		// Item sprites are named prefix plus index: "Car0" to "Car3" on the car page.
		for (int i = 0; i < n; i++) images [i].sprite = Sprite (prefix + i);
		return (Images (prefix + "Button", n, page.gameObject), images, Images (prefix + "Coin", n, page.gameObject), Texts (prefix + "Price", n, page.gameObject));
	}

	/// <summary>A shop's purchase popup, hidden by scale zero as the pages do.</summary>
	static (GameObject, Image, Text) Popup (Component page, string name, string prefix)
	{
		var popup = Child (name, page.gameObject);
		// Scale zero is what Program.Visible treats as hidden.
		popup.transform.localScale = Vector3.zero;
		return (popup, Add<Image> (prefix + "PopupImage", popup), Label (prefix + "PopupPrice", popup, ""));
	}

	static GameObject Child (string name, GameObject parent)
	{
		var go = new GameObject (name);
		// A null parent leaves the new object at the root.
		if (parent != null) go.transform.SetParent (parent.transform);
		return go;
	}

	static T Add<T> (string name, GameObject parent) where T : Component { return Child (name, parent).AddComponent<T> (); }

	static Text Label (string name, GameObject parent, string text)
	{
		var label = Add<Text> (name, parent);
		label.text = text;
		return label;
	}

	static Sprite Sprite (string name) { return new Sprite { name = name }; }
	static Sprite[] Sprites (string prefix, int n) { return Enumerable.Range (1, n).Select (i => Sprite (prefix + i)).ToArray (); }
	static List<Material> Materials (string prefix) { return Enumerable.Range (1, 4).Select (i => new Material { name = prefix + i }).ToList (); }
	static Image[] Images (string prefix, int n, GameObject parent) { return Enumerable.Range (0, n).Select (i => Add<Image> (prefix + i, parent)).ToArray (); }
	static Text[] Texts (string prefix, int n, GameObject parent) { return Enumerable.Range (0, n).Select (i => Add<Text> (prefix + i, parent)).ToArray (); }

	static GameObject[] Meshes (string prefix, GameObject parent)
	{
		// Each of the four mesh children carries a Renderer.
		return Enumerable.Range (0, 4).Select (i => { var m = Child (prefix + i, parent); m.AddComponent<Renderer> (); return m; }).ToArray ();
	}

	/// <summary>Sets a field by name, as the inspector does; an Image[] fills a List&lt;Image&gt; field too.</summary>
	static void Set (Component target, string field, object value)
	{
		// GetField finds public fields only; an unknown name leaves f null, and SetValue then
		// throws.
		FieldInfo f = target.GetType ().GetField (field);
		// An Image[] is turned into a List<Image> when the field is declared that way.
		if (value is Image[] images && f.FieldType == typeof (List<Image>)) value = images.ToList ();
		f.SetValue (target, value);
	}

	/// <summary>
	/// Fills each null public GameObject or engine component field (not hidden in the inspector)
	/// with the object's own component of that type, or a new child of that name; the game's own
	/// scripts are wired by hand.
	/// </summary>
	static T Wire<T> (T target) where T : Component
	{
		foreach (FieldInfo f in target.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			// Fields already set, or marked HideInInspector, are left alone.
			if (f.GetValue (target) != null || f.IsDefined (typeof (HideInInspector))) continue;
			// The search looks only at components on the target's own object, inactive ones
			// included.
			Component own = target.GetComponentsInChildren<Component> (true).FirstOrDefault (c => c.gameObject == target.gameObject && f.FieldType.IsInstanceOfType (c));
			if (own != null) f.SetValue (target, own);
			else if (f.FieldType == typeof (GameObject)) f.SetValue (target, Child (f.Name, target.gameObject));
			else if (typeof (Component).IsAssignableFrom (f.FieldType) && f.FieldType.Namespace != null)
				f.SetValue (target, Child (f.Name, target.gameObject).AddComponent (f.FieldType));
		}
		return target;
	}
}
