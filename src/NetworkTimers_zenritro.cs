/*
 * Runs the two pre-match countdowns, first to game start and then to shooting, and shows them on
 * screen. The master client's coroutine lowers a shared static counter once a second and
 * broadcasts it by Photon RPC to every client. Each client's handler copies the value, updates its
 * text and acts when it reaches zero. At game start zero the room is closed and the master begins
 * the shoot countdown; at shoot zero the guns, shoot buttons and help are enabled. Static methods
 * reach the scene objects through mee, so Awake must have run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class NetworkTimers_zenritro : MonoBehaviour
{
	public static NetworkTimers_zenritro mee;
	public Text gameStartsInTxt, shootStartsInTxt;
	public GameObject gameStartsUI, shootStartUI, ShootButtons;
	/// <summary>
	/// Held so immediateStartAllTimes_testing can stop countdowns that are already running.
	/// </summary>
	static IEnumerator gameStartCoroutinefun, shootStartCoroutinefun;
	/// <summary>
	/// Seconds left in each phase; the RPC handlers overwrite them with received values, so every
	/// client, including a later master, holds the last broadcast count.
	/// </summary>
	static int gameStartTick = 5, shootStartTick = 5;
	/// <summary>
	/// One shared one-second wait reused by both coroutines.
	/// </summary>
	static WaitForSeconds tempWait = new WaitForSeconds (1);
	public static bool shootingActivated = false;

	void Awake ()
	{
		mee = this;
		ShootButtons.SetActive (false);
	}

	#region gameStartLogic
	static IEnumerator GameStartCountDown ()
	{
		// Starting from 5, it sends 4, 3, 2, 1 and 0 a second apart; the 0 triggers the end of the
		// phase in the handler.
		while (gameStartTick > 0) {
			yield return tempWait;
			gameStartTick--;

			NetworkManagerCustom.myPhotonView.RPC ("gameStartTick_rpc", PhotonTargets.All, gameStartTick);
		}
		Debug.Log ("Game starts done..!");
	}

	[PunRPC]
	public void gameStartTick_rpc (int _remainingSec)
	{
		gameStartTick = _remainingSec;
		gameStartsUI.gameObject.SetActive (true);
		gameStartsInTxt.text = gameStartTick.ToStringZenritroFast () + " s";
		if (gameStartTick <= 0) {
			if (GameManager._instance) {
				GameManager._instance.DisableLaser ();
			}
			gameStartsUI.gameObject.SetActive (false);
			PhotonNetwork.room.IsOpen = false;
			// Only the master starts the next coroutine, so a single client drives the broadcast.
			if (PhotonNetwork.isMasterClient) {
				startShootTimer ();
			}
		}
	}
	#endregion


	#region shootStartLogic
	static IEnumerator ShootStartCountDown ()
	{
		while (shootStartTick > 0) {
			yield return tempWait;
			shootStartTick--;
			NetworkManagerCustom.myPhotonView.RPC ("shootStartTick_rpc", PhotonTargets.All, shootStartTick);
		}
		Debug.Log ("shootStartTick done..!");
	}




	[PunRPC]
	public void allToTarget_rpc (Vector3 dinoPos)
	{
		FPSPlayer.currentMyPlayer.transform.position = dinoPos;
	}

	[PunRPC]
	public void shootStartTick_rpc (int _remainingSec)
	{
	
		if (GameManager._instance) {
			GameManager._instance.DisableLaser ();
		}
		NetworkManagerCustom.mee.roomOpenCloseCheck ();

		// Zeroing this marks the game phase as done, so masterChangedTimingChange resumes the
		// shoot countdown instead.
		gameStartTick = 0;
		shootStartUI.gameObject.SetActive (true);

		shootStartTick = _remainingSec;
		shootStartsInTxt.text = shootStartTick.ToStringZenritroFast () + " s";
		if (shootStartTick <= 0) {
			gameStartsUI.gameObject.SetActive (false);
			shootStartUI.gameObject.SetActive (false);
			NetworkManagerCustom.mee.setupGunsAndUI ();

			shootingActivated = true;
			ShootButtons.SetActive (true);
			if (UIcontrol.Obj.mg_Pointerimg) {
				UIcontrol.Obj.mg_Pointerimg.SetActive (true);
			}
			if (HelpHandler._instance) {
				HelpHandler._instance.EnableShootingHelp ();
			}
		}
	}

	#endregion
	[PunRPC]
	public void someOneKilledSomeOne_rpc (string killer, string deadPerson)
	{
		Toast.show(killer + " killed " + deadPerson, false);
	}


	public static void startGameTimer ()
	{
		gameStartCoroutinefun = GameStartCountDown ();
		Debug.Log ("startGameTimer again..!" + gameStartCoroutinefun);


		mee.StartCoroutine (gameStartCoroutinefun);
		mee.gameStartsUI.gameObject.SetActive (true);
	}

	static void startShootTimer ()
	{
		shootStartCoroutinefun = ShootStartCountDown ();
		mee.StartCoroutine (shootStartCoroutinefun);
	}



	#region MasterFun
	public static void resetTimers ()
	{
		shootingActivated = false;
		// Countdown lengths come from the current game data; both panels stay hidden until ticks
		// arrive.
		gameStartTick = NetworkManagerCustom.mee.currentDinoGameData.gameStartInSec;
		shootStartTick = NetworkManagerCustom.mee.currentDinoGameData.shootingStartsInSec;
		mee.gameStartsInTxt.text = gameStartTick.ToStringZenritroFast () + " s";
		mee.shootStartsInTxt.text = shootStartTick.ToStringZenritroFast () + " s";

		mee.gameStartsUI.gameObject.SetActive (false);
		mee.shootStartUI.gameObject.SetActive (false);

	}

	public static void masterChangedTimingChange ()
	{
		if (PhotonNetwork.isMasterClient) {
			if (gameStartTick > 0) {
				startGameTimer ();
			} else {
				startShootTimer ();
			}
		}
	}

	public static void immediateStartAllTimes_testing ()
	{
		if (gameStartCoroutinefun != null) {
			mee.StopCoroutine (gameStartCoroutinefun);
		}
		if (shootStartCoroutinefun != null) {
			mee.StopCoroutine (shootStartCoroutinefun);
		}
		if (PhotonNetwork.isMasterClient) {
			shootStartTick = 0;
			// Buffered, so clients joining later also get the zero tick and enable shooting.
			NetworkManagerCustom.myPhotonView.RPC ("shootStartTick_rpc", PhotonTargets.AllBuffered, shootStartTick);
			NetworkManagerCustom.roomClosedEvent ();
		}
		mee.gameStartsUI.gameObject.SetActive (false);
		mee.shootStartUI.gameObject.SetActive (false);
		PhotonNetwork.room.IsOpen = false;

		NetworkManagerCustom.mee.roomOpenCloseCheck ();
	}
	#endregion

}
