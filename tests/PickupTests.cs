/*
 * These xUnit tests cover ground items in the match scene, driven by "walk X" and "leave X"
 * commands, taps on list and bag entries, and the item RPCs. Items are looked up by name in
 * Globalcontainer's global list; an item lying in the world is active, and a taken one is
 * inactive. Most tests call StartShooting first, so the countdowns are over before any pickup.
 * Held is the local player's current weapon, and its ammo is set directly to test the clamping.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Ground pickups, the pickup list, the bag and the item RPCs in "GamePlay".</summary>
public class PickupTests : GameTest
{
	/// <summary>
	/// First throws when no global item has that name.
	/// </summary>
	static BaseItemPubg Item (string name)
	{
		return Globalcontainer.Globalitems.First (i => i.name == name);
	}

	/// <summary>
	/// True while the item lies in the world; a taken item is turned off and turned on again when
	/// dropped or swapped out.
	/// </summary>
	static bool Shown (string name) { return Item (name).gameObject.activeSelf; }

	/// <summary>
	/// Swapped and dropped items are placed at this position.
	/// </summary>
	static Vector3 Feet { get { return FPSPlayer.currentMyPlayer.transform.position; } }

	/// <summary>
	/// Walking onto the first gun fills its empty slot and highlights it at alpha 1, while other
	/// slots stay at 0.5.
	/// </summary>
	[Fact]
	public void GunsAreTakenUpgradedSwappedOnTapAndRefilled ()
	{
		StartShooting ();
		UIcontrol ui = UIcontrol.Obj;
		Run ("walk Pistol1");
		Assert.Same (Item ("Pistol1"), Globalcontainer.currentPistol);
		Assert.False (Shown ("Pistol1"));
		Assert.Equal (1f, ui.Selectedpistolimage.color.a);
		Assert.Equal (0.5f, ui.Selectedassaultimage.color.a);

		// Empty slot, then a better rifle: the old one lies at the player's feet.
		Run ("walk Rifle1", "walk Rifle2");
		Assert.Same (Item ("Rifle2"), Globalcontainer.currentAssault);
		Assert.Equal (1f, ui.Selectedassaultimage.color.a);
		Assert.True (Shown ("Rifle1"));
		Assert.Equal (Feet, Item ("Rifle1").transform.position);

		// A weaker sniper waits on the ground for a tap.
		Run ("walk Sniper2", "walk Sniper1");
		Assert.Same (Item ("Sniper2"), Globalcontainer.currentSniper);
		Assert.True (Shown ("Sniper1"));
		Run ("Assignweaponimage.Clickonitem");
		Assert.Same (Item ("Sniper1"), Globalcontainer.currentSniper);
		Assert.False (Shown ("Sniper1"));
		Assert.True (Shown ("Sniper2"));

		// The same level refills the held gun, clamped at its max (20 + 12, max 24).
		Item ("Pistol2").myIndexInPlayerWeapons = 0;
		// Selecting the pistol makes it the Held weapon whose ammo is then set.
		Run ("UIcontrol.SelectPistolnow");
		Held.ammo = 20;
		Run ("walk Pistol2");
		Assert.Equal (24, Held.ammo);
		Assert.False (Shown ("Pistol2"));
		Assert.Same (Item ("Pistol1"), Globalcontainer.currentPistol);
	}

	/// <summary>
	/// Rifle ammo on a held rifle brings it to 30, and a box that is used is hidden at once.
	/// </summary>
	[Fact]
	public void AmmoRefillsTheHeldGunOrGoesIntoTheBagOnTap ()
	{
		StartShooting ();
		var bag = Globalcontainer.mee.Playerbag;
		Run ("walk Rifle1", "walk Rifle1Ammo");
		Assert.Equal (30, Held.ammo);
		Assert.False (Shown ("Rifle1Ammo"));

		// A pistol below its max takes a clip, clamped (20 + 12, max 24).
		Run ("walk Pistol1");
		Held.ammo = 20;
		Run ("walk Pistol1Ammo");
		Assert.Equal (24, Held.ammo);
		Assert.False (Shown ("Pistol1Ammo"));

		// A full pistol: the box stays until tapped, then goes into the bag.
		Run ("walk Pistol2", "walk Pistol2Ammo");
		Assert.True (Shown ("Pistol2Ammo"));
		Assert.DoesNotContain (Item ("Pistol2Ammo"), bag);
		Run ("Assignweaponimage.Clickonitem");
		Assert.Contains (Item ("Pistol2Ammo"), bag);
		Assert.False (Shown ("Pistol2Ammo"));
		Assert.Equal (24, Held.ammo);

		// No sniper held: only a tap takes the box.
		Run ("walk Sniper1Ammo");
		Assert.True (Shown ("Sniper1Ammo"));
		Run ("Assignweaponimage.Clickonitem");
		Assert.Contains (Item ("Sniper1Ammo"), bag);

		// Bag full: the box stays on the ground.
		for (int i = 0; i < bag.Count; i++) if (bag [i] == null) bag [i] = Item ("Healthkit1");
		Run ("walk Sniper2Ammo", "Assignweaponimage.Clickonitem");
		Assert.True (Shown ("Sniper2Ammo"));
		Assert.DoesNotContain (Item ("Sniper2Ammo"), bag);
	}

	/// <summary>
	/// Walking only lists the kit; the tap puts it in bag slot 0.
	/// </summary>
	[Fact]
	public void HealthKitIsTakenOnlyOnTap ()
	{
		StartShooting ();
		Run ("walk Healthkit1");
		Assert.True (Shown ("Healthkit1"));
		Assert.DoesNotContain (Item ("Healthkit1"), Globalcontainer.mee.Playerbag);
		Run ("Assignweaponimage.Clickonitem");
		Assert.Same (Item ("Healthkit1"), Globalcontainer.mee.Playerbag [0]);
		Assert.False (Shown ("Healthkit1"));
	}

	/// <summary>
	/// Entries fill the list in walking order. Leaving one hides its entry, but the scroll view
	/// stays until the last entry goes.
	/// </summary>
	[Fact]
	public void WalkingListsAnItemAndLeavingHidesIt ()
	{
		StartShooting ();
		UIcontrol ui = UIcontrol.Obj;
		Run ("walk Pistol1Ammo", "walk Healthkit2");
		Assert.Same (Item ("Pistol1Ammo"), ui.AllUIitemsList [0].Myitem);
		Assert.Same (Item ("Healthkit2"), ui.AllUIitemsList [1].Myitem);
		Assert.True (ui.AllUIitemsList [1].gameObject.activeSelf);
		Assert.Contains ("Itemname: Pistol1Ammo", Program.Show ());
		Run ("leave Pistol1Ammo");
		Assert.False (ui.AllUIitemsList [0].gameObject.activeSelf);
		Assert.DoesNotContain ("Pistol1Ammo", Program.Show ());
		Assert.True (ui.Checkitemscrollview.activeSelf);
		Run ("leave Healthkit2");
		Assert.False (ui.AllUIitemsList [1].gameObject.activeSelf);
		Assert.False (ui.Checkitemscrollview.activeSelf);
	}

	/// <summary>
	/// Two taps fill bag slots with the kit and a pistol clip; the pistol itself is equipped on
	/// walk.
	/// </summary>
	[Fact]
	public void BagShowsUsesAMagazineHidesAndDrops ()
	{
		StartShooting ();
		UIcontrol ui = UIcontrol.Obj;
		var bag = Globalcontainer.mee.Playerbag;
		Run ("walk Healthkit1", "Assignweaponimage.Clickonitem", "walk Pistol1Ammo", "Assignweaponimage.Clickonitem", "walk Pistol1", "UIcontrol.ShowBagnow");
		string screen = Program.Show ();
		Assert.Contains ("MyItemName: Healthkit1", screen);
		Assert.Contains ("MyItemName: Pistol1Ammo", screen);
		Assert.Equal ("False\n", Run ("UIcontrol.CheckBagIsEmpty"));

		// From 10 the clip adds 12, making 22, which is below the max of 24, and the clip leaves
		// the bag.
		Held.ammo = 10;
		Run ("UIcontrol.CheckForTheMagazineAvailable 0");
		Assert.Equal (22, Held.ammo);
		Assert.DoesNotContain (Item ("Pistol1Ammo"), bag);

		Run ("UIcontrol.HideBagnow");
		Assert.False (ui.Bagscrollviewobj.activeSelf);
		Assert.DoesNotContain ("MyItemName", Program.Show ());

		// Tapping a bag entry reveals its drop button; dropping places the kit at the player's
		// feet and empties the bag.
		Run ("UIcontrol.ShowBagnow", "CheckItemInBag.Clickonitem");
		Assert.True (ui.AllBagItessList [0].Dropbutton.activeSelf);
		Run ("CheckItemInBag.Dropitemnow");
		Assert.True (Shown ("Healthkit1"));
		Assert.Equal (Feet, Item ("Healthkit1").transform.position);
		Assert.All (bag, slot => Assert.Null (slot));
		Assert.False (ui.AllBagItessList [0].gameObject.activeSelf);
		Assert.Equal ("True\n", Run ("UIcontrol.CheckBagIsEmpty"));
	}

	/// <summary>
	/// Global index 3 is Rifle2 here, so the pickup RPC hides it and the drop RPC puts it at the
	/// given position.
	/// </summary>
	[Fact]
	public void OtherClientsPickupAndDropMoveTheItemByGlobalIndex ()
	{
		StartShooting ();
		Run ("InputControl.ItemPickup_rpc 3");
		Assert.False (Shown ("Rifle2"));
		Run ("InputControl.ItemDrop_rpc 3 5,0,7");
		Assert.True (Shown ("Rifle2"));
		Assert.Equal (new Vector3 (5, 0, 7), Item ("Rifle2").transform.position);
	}

	/// <summary>
	/// Rifle2's index is set to 1, which does not match its place in the list. Nothing is logged at
	/// 2.5 seconds, and by 3.5 seconds exactly one error line names the index 1.
	/// </summary>
	[Fact]
	public void AWrongGlobalIndexIsLoggedAfterThreeSeconds ()
	{
		Run ("Characterselection.GotToGame");
		Item ("Rifle2").myIndexInGlobal = 1;
		Assert.DoesNotContain ("Not this", Run ("wait 2.5"));
		string log = Run ("wait 1");
		Assert.Single (log.Split ('\n'), l => l.StartsWith ("Error: Not this==?"));
		Assert.Contains ("=1", log);
	}
}
