using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MatchTests : GameTest
{
	static UIcontrol Hud { get { return UIcontrol.Obj; } }
	static NetworkTimers_zenritro Timers { get { return NetworkTimers_zenritro.mee; } }
	static string Scene { get { return SceneManager.GetActiveScene ().name; } }
	static Vector3 PlayerAt { get { return FPSPlayer.currentMyPlayer.transform.position; } }
	/// <summary>
	/// Index into the player's weaponOrder. The gun tests use 0 for the pistol, 2 for the assault
	/// rifle and 4 for the sniper.
	/// </summary>
	static GameObject Gun (int i) { return FPSPlayer.currentMyPlayer.PlayerWeaponsComponent.weaponOrder [i]; }

	static void BuyGuns (params int[] guns)
	{
		// Opens the gun page, clicks and buys each listed gun in turn, and then returns home. Each
		// purchase therefore needs enough cash already on hand.
		Run ("Characterselection.ShowGunselectionpage");
		foreach (int g in guns) Run ("Selectgunpage.ClickonGun " + g, "Selectgunpage.Purchasgunnow");
		Run ("Characterselection.ShowHomePage");
	}

	/// <summary>Here the only client is always master: stop its countdowns as the leaving master's stop.</summary>
	static void OldMasterLeaves ()
	{
		foreach (string f in new[] { "gameStartCoroutinefun", "shootStartCoroutinefun" }) {
			// StopCoroutine matches on the iterator reference, so the routine has to be the exact
			// one held in these private static fields. A null field means that countdown is not
			// running, so it is skipped.
			var routine = (IEnumerator)typeof (NetworkTimers_zenritro).GetField (f, BindingFlags.NonPublic | BindingFlags.Static).GetValue (null);
			if (routine != null) Timers.StopCoroutine (routine);
		}
	}

	[Fact]
	public void CountdownsEndWithShootingOn ()
	{
		Run ("Storemanager.Addcashnow 100");
		BuyGuns (0, 2);
		Run ("Characterselection.GotToGame");
		Assert.Contains ("GameStartsIn: 5 s", Program.Show ());
		Assert.True (NetworkManagerCustom.mee.roomInfoUIContainer.activeSelf);
		Run ("wait 1");
		Assert.Contains ("GameStartsIn: 4 s", Program.Show ());
		// The room stays open while the game countdown runs. It is closed at the point where the
		// shooting countdown takes over.
		Assert.True (PhotonNetwork.room.IsOpen);
		Run ("wait 5");
		string screen = Program.Show ();
		Assert.DoesNotContain ("GameStartsIn", screen);
		Assert.Contains ("ShootingStartsIn: 4 s", screen);
		Assert.False (PhotonNetwork.room.IsOpen);
		Assert.False (NetworkManagerCustom.mee.roomInfoUIContainer.activeSelf);
		Assert.False (NetworkTimers_zenritro.shootingActivated);
		Run ("wait 4");
		Assert.DoesNotContain ("ShootingStartsIn", Program.Show ());
		Assert.True (NetworkTimers_zenritro.shootingActivated);
		Assert.True (Timers.ShootButtons.activeSelf);
		Assert.True (Hud.AllGuns_ui.activeSelf && Hud.Bag_btn.activeSelf);
		Assert.Equal (new List<int> { 0, 2 }, NetworkManagerCustom.PlayerOwnedGuns);
	}

	[Fact]
	public void SkippingTheCountdownsStartsShootingAtOnce ()
	{
		// The skip runs partway through the game countdown. It must still close the room and hide
		// both countdown pages one frame later.
		Run ("Characterselection.GotToGame", "wait 1", "NetworkTimers_zenritro.immediateStartAllTimes_testing");
		Assert.True (NetworkTimers_zenritro.shootingActivated);
		Assert.False (PhotonNetwork.room.IsOpen || PhotonNetwork.room.IsVisible);
		Assert.False (NetworkManagerCustom.mee.roomInfoUIContainer.activeSelf);
		Run ("wait 1");
		Assert.False (Timers.gameStartsUI.activeSelf || Timers.shootStartUI.activeSelf);
	}

	[Fact]
	public void NewMasterResumesBothCountdowns ()
	{
		// Two seconds in, 3 s remain. After the stop, 2 more seconds pass with the display frozen
		// at 3 s. The switch resumes the countdown, and 1 s later it reads 2 s. Three more seconds
		// end it and put the shooting countdown 1 s in, at 4 s.
		Run ("Characterselection.GotToGame", "wait 2");
		OldMasterLeaves ();
		Run ("wait 2");
		Assert.Contains ("GameStartsIn: 3 s", Program.Show ());
		Run ("NetworkManagerCustom.OnMasterClientSwitched", "wait 1");
		Assert.Contains ("GameStartsIn: 2 s", Program.Show ());
		Run ("wait 3");
		Assert.Contains ("ShootingStartsIn: 4 s", Program.Show ());
		OldMasterLeaves ();
		// The shooting countdown stays frozen at 4 s for 2 s. It then resumes, and 3 s later it
		// reads 1 s, so 1 more second activates shooting.
		Run ("wait 2", "NetworkManagerCustom.OnMasterClientSwitched", "wait 3");
		Assert.Contains ("ShootingStartsIn: 1 s", Program.Show ());
		Run ("wait 1");
		Assert.True (NetworkTimers_zenritro.shootingActivated);
	}

	[Fact]
	public void KillFeedToastShowsForTwoSeconds ()
	{
		// A kill message stays up for 2 s, which is 20 frames. It is still shown at 1.9 s and gone
		// one 0.1 s frame later.
		Run ("Characterselection.GotToGame", "NetworkTimers_zenritro.someOneKilledSomeOne_rpc Bob Alice", "wait 1.9");
		Assert.Contains ("toastText: Bob killed Alice", Program.Show ());
		Run ("wait 0.1");
		Assert.DoesNotContain ("Bob killed Alice", Program.Show ());
	}

	[Fact]
	public void AllToTargetMovesThePlayer ()
	{
		// The argument text "1,2,3" becomes the target position the player is moved to.
		Run ("Characterselection.GotToGame", "NetworkTimers_zenritro.allToTarget_rpc 1,2,3");
		Assert.Equal (new Vector3 (1, 2, 3), PlayerAt);
	}

	[Fact]
	public void GunButtonsSelectShowStatusAndAmmo ()
	{
		StartShooting ();
		// With only a pistol picked up, its image is fully opaque, the other two are at half
		// alpha, and only its button is enabled.
		Run ("walk Pistol1", "UIcontrol.CheckAllGunsStatus");
		Assert.Equal (1f, Hud.Selectedpistolimage.color.a);
		Assert.Equal (0.5f, Hud.Selectedsniperimg.color.a);
		Assert.Equal (0.5f, Hud.Selectedassaultimage.color.a);
		Assert.True (Hud.Pistolbutton.enabled);
		Assert.False (Hud.Sniperbtn.enabled || Hud.Assaultbtn.enabled);
		Run ("walk Rifle1", "walk Sniper1");
		Assert.Same (Gun (4).GetComponent<WeaponBehavior> (), Held);
		// Each entry is a gun kind, its weaponOrder index and the ammo text expected once it is
		// selected. The scope is switched on before every pick, but it must stay on only for the
		// sniper.
		var picks = new[] { ("Pistol", 0, "12"), ("Assault", 2, "30"), ("Sniper", 4, "5") };
		foreach (var (kind, gun, ammo) in picks) {
			Run ("UIcontrol.EnableScopenowStatus true", "UIcontrol.Select" + kind + "now", "UIcontrol.CheckAmmonow");
			Assert.Same (Gun (gun).GetComponent<WeaponBehavior> (), Held);
			Assert.True (Gun (gun).activeSelf);
			Assert.Equal (ammo, Hud.Availableammotext.text);
			Assert.Equal (kind == "Sniper", Hud.Scopeimage.gameObject.activeSelf);
		}
		Run ("UIcontrol.DisableHiglightoutline");
		Assert.False (Hud.Sniperoutline.enabled || Hud.Assaultoutline.enabled || Hud.Pistoloutline.enabled);
	}

	[Fact]
	public void GunContainerEquipsOwnedGunsOnly ()
	{
		BuyGuns (0);
		// Before shooting activation, choosing a gun only shows a toast and leaves the container
		// open with nothing held. The 10 s wait covers both 5 s countdowns.
		Run ("Characterselection.GotToGame", "UIcontrol.CheckAllgunsinbag", "UIcontrol.UseGunnow 0");
		Assert.Contains ("toastText: Wait for shooting activation...!", Program.Show ());
		Assert.True (Hud.Gunscontainer.activeSelf);
		Assert.Null (Held);
		Run ("wait 10", "UIcontrol.CheckAllgunsinbag");
		Assert.Equal (1f, Hud.Allguns [0].color.a);
		Assert.Equal ("12", Hud.Alltexts [0].text);
		Assert.Equal (0.5f, Hud.Allguns [4].color.a);
		Assert.Equal ("", Hud.Alltexts [4].text);
		// Gun 4 is not owned, so the AdManager stub is reached, and it logs "not paid" for any
		// purchase. The container closes, but no sniper is equipped and the cash is unchanged.
		string log = Run ("UIcontrol.UseGunnow 4");
		Assert.Contains ("not paid", log);
		Assert.False (Hud.Gunscontainer.activeSelf);
		Assert.False (Globalcontainer.currentSniper);
		Assert.Equal (50, Cash);
		Assert.Equal ("10000000000000000000", PlayerPrefs.GetString (Storemanager.Allgunsstauts));
		Run ("UIcontrol.CheckAllgunsinbag", "UIcontrol.UseGunnow 0");
		Assert.Same (Globalcontainer.mee.AllChildsInGlobalContainer [0], Globalcontainer.currentPistol);
		Assert.Same (Gun (0).GetComponent<WeaponBehavior> (), Held);
		Assert.False (Hud.Gunscontainer.activeSelf);
	}

	[Fact]
	public void SwimmingHoldsThePlayerUnderTheSurface ()
	{
		// The wait 0.1 lets WaterZone.Update run once, because it sets the player's height every
		// frame rather than on entry.
		Run ("Characterselection.GotToGame", "walk Water", "wait 0.1");
		var controls = PlayerUIControlls.Obj;
		Assert.True (controls.Swimmingcontrols.activeSelf);
		Assert.False (controls.Playercontrols.activeSelf || Hud.Sniperbtn.gameObject.activeSelf);
		Assert.Equal (2.9f, PlayerAt.y, 3);
		// The first up press leaves the player at the starting depth of 2.9. Down then lowers it
		// by 0.5 to 2.4, and up brings it back to 2.9.
		Run ("UIcontrol.Swimupbuttonfunc", "wait 0.1");
		Assert.Equal (2.9f, PlayerAt.y, 3);
		Run ("UIcontrol.Swimdownbuttonfunc", "wait 0.1");
		Assert.Equal (2.4f, PlayerAt.y, 3);
		Run ("UIcontrol.Swimupbuttonfunc", "wait 0.1");
		Assert.Equal (2.9f, PlayerAt.y, 3);
		// Leaving the water restores the walking controls and the gun buttons that entering had
		// hidden.
		Run ("leave Water");
		Assert.True (controls.Playercontrols.activeSelf && Hud.Sniperbtn.gameObject.activeSelf);
		Assert.False (controls.Swimmingcontrols.activeSelf);
	}

	[Fact]
	public void ScopeShowsAndHides ()
	{
		Run ("Characterselection.GotToGame", "UIcontrol.EnableScopenowStatus true");
		Assert.True (Hud.Scopeimage.gameObject.activeSelf);
		Run ("UIcontrol.EnableScopenowStatus false");
		Assert.False (Hud.Scopeimage.gameObject.activeSelf);
	}

	[Fact]
	public void AutoRunMovesThePlayerForward ()
	{
		Run ("Characterselection.GotToGame", "wait 1");
		Assert.Equal (Vector3.zero, PlayerAt);
		Run ("UIcontrol.EnableContinuousrunnow", "wait 1");
		// The player sits at the origin facing yaw 0, so forward is (0, 0, 1). Ten frames of
		// running therefore move it 4 units along z, 0.4 per frame.
		Assert.Equal (4f, PlayerAt.z, 3);
	}

	[Fact]
	public void CameraDistanceChangesByOne ()
	{
		Run ("Characterselection.GotToGame", "UIcontrol.Increasenow");
		Assert.Contains ("Cameravalue: 6", Program.Show ());
		// A camera value of 6 puts the orbit camera 6 units behind the origin.
		Assert.Equal (-6f, FPSPlayer.currentMyPlayer.MouseOrbit_Obj.transform.position.z, 3);
		Run ("UIcontrol.Decreasenow", "UIcontrol.Decreasenow");
		Assert.Contains ("Cameravalue: 4", Program.Show ());
	}

	[Fact]
	public void PauseShowsAndHidesItsPage ()
	{
		Run ("Characterselection.GotToGame", "UIcontrol.EnablePuase");
		Assert.Contains ("PauseTitle: Paused", Program.Show ());
		Run ("UIcontrol.DisablePause");
		Assert.False (Hud.mg_Pause.activeSelf);
	}

	[Fact]
	public void LevelCompletePaysTheRewards ()
	{
		Run ("Characterselection.GotToGame");
		FPSPlayer.currentMyPlayer.killCount = 4;
		// The reward is 10000 for the mission, plus 1000 per kill (4 × 1000 = 4000), plus 500
		// bonus, giving 14500. That total is added to the starting 100 of cash. The wait 0.1 lets
		// the page fill its texts.
		Run ("UIcontrol.ShowLC");
		Assert.True (Hud.isLCShowing);
		Run ("wait 0.1");
		string screen = Program.Show ();
		foreach (string s in new[] { "LCTitle: Level complete", "killsText: 4", "MissionReward: 10000", "KillReward: 4000", "BonusReward: 500", "TotalReward: 14500" })
			Assert.Contains (s, screen);
		Assert.Equal (100 + 14500, Cash);
		Assert.Null (PhotonNetwork.room);
		// The bool conversion treats a destroyed player as false, so this shows the player was
		// destroyed.
		Assert.False (FPSPlayer.currentMyPlayer);
	}

	[Fact]
	public void DoubleRewardVideoPaysTwiceTheTotalAndHidesItsButton ()
	{
		// No kills here, so the total is 10000 + 500 = 10500. The stub's double-reward video pays
		// twice that, 21000.
		Run ("Characterselection.GotToGame", "UIcontrol.ShowLC", "wait 0.1", "UIcontrol.Btn_DbleReward");
		Assert.False (Hud.mg_BtnDbleReward.activeSelf);
		Assert.Equal (100 + 2 * 10500, Cash);
	}

	[Fact]
	public void LevelFailShowsTheKillerOrTheCause ()
	{
		Run ("Characterselection.GotToGame");
		FPSPlayer.currentMyPlayer.killCount = 2;
		FPSPlayer.currentMyPlayer.killedByName = "Bob";
		// Retry from the pause page reports the failure with the recorded killer. The page shows a
		// 2 × 1000 kill reward, but the cash stays at 100.
		Run ("UIcontrol.EnablePuase", "UIcontrol.PauseRetry");
		string screen = Program.Show ();
		foreach (string s in new[] { "LFTitle: Level failed", "causedText: You Killed By: Bob", "killsText: 2", "LFKillReward: 2000", "LFTotalReward: 2000" })
			Assert.Contains (s, screen);
		Assert.False (Hud.mg_Pause.activeSelf);
		Assert.Null (PhotonNetwork.room);
		Assert.Equal (100, Cash);
		Run ("UIcontrol.Showlevelfailnow Drowned");
		Assert.Contains ("causedText: Drowned", Program.Show ());
	}

	[Fact]
	public void HomeGoesBackToTheMenu ()
	{
		Run ("Characterselection.GotToGame", "UIcontrol.GotoHome");
		Assert.Equal ("Menu", Scene);
		// After the scene load the HUD's UIcontrol is destroyed, so the bool conversion makes it
		// false.
		Assert.False (Hud);
		Assert.Contains ("Title: Choose your character", Program.Show ());
	}

	[Fact]
	public void LevelSelectionLoadsItsScene ()
	{
		Run ("Characterselection.GotToGame", "UIcontrol.Gotolevelselection");
		Assert.Equal ("DummyLevelSelection", Scene);
		Assert.True (NetworkManagerCustom.mee.loadingObj.activeSelf);
	}

	[Fact]
	public void NextGoesThroughTheLoadingSceneToTheUpgradeMenu ()
	{
		// The flag is cleared first so the later assertion proves that Btn_Next sets it.
		MenuPageHandler.ComingForCharcters = false;
		Run ("Characterselection.GotToGame", "UIcontrol.ShowLC", "wait 0.1", "UIcontrol.Btn_Next");
		Assert.Equal ("Upgrade", Storemanager._sSceneToLoad);
		Assert.Equal ("Upgrade", Scene);
		Assert.True (MenuPageHandler.ComingForCharcters);
	}

	[Fact]
	public void MoreGamesWatchVideoAndShare ()
	{
		Run ("Characterselection.GotToGame");
		Assert.Contains ("More games", Run ("UIcontrol.Btn_MG"));
		Run ("UIcontrol.Btn_Watch");
		// The stub's coin video adds its coins right away: 100 + 1000 = 1100.
		Assert.Equal (1100, Cash);
		Assert.Contains ("Share", Run ("UIcontrol.Btn_FBShare"));
	}

	[Fact]
	public void InAppButtonHiddenOnceGunsUnlocked ()
	{
		// The pref is set before the scene is entered, so the in-app button is already hidden when
		// the match UI comes up.
		PlayerPrefs.SetString ("gunsunlocked", "true");
		Run ("Characterselection.GotToGame");
		Assert.False (Hud.mg_BtnInapp.activeSelf);
	}

	[Fact]
	public void PlayerInstantiateTestClonesItsPrefabs ()
	{
		GameObject prefab = Resources.Load<GameObject> (Scenes.PlayerPrefab);
		// Build sets allCharRef before any Awake, as a scene load would. The list exists because
		// AddComponent fills empty public list fields. The only FPSPlayer afterwards is the clone,
		// and it becomes the current player.
		Engine.Build (() => new GameObject ("Spawner").AddComponent<PlayerInstantiateTest> ().allCharRef.Add (prefab));
		FPSPlayer clone = Assert.Single (Object.FindObjectsOfType<FPSPlayer> ());
		Assert.Same (clone, FPSPlayer.currentMyPlayer);
	}
}
