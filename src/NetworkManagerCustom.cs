using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent match starter, on one object with its PhotonView, NetworkTimers_zenritro and Toast:
/// joins or creates a room, loads the match and spawns the chosen player.
/// </summary>
public class NetworkManagerCustom : MonoBehaviour
{
	[System.Serializable]
	public class DinoGameData
	{
		public int gameStartInSec = 5;
		public int shootingStartsInSec = 5;
	}

	public static NetworkManagerCustom mee;
	public static PhotonView myPhotonView;
	public static string playerPrefab_Selected = string.Empty;
	public static string currentRoomName = string.Empty;
	public static float startedLoadingObjectsTimeInSecs;
	public static List<int> PlayerOwnedGuns = new List<int> ();

	public GameObject roomInfoUIContainer;
	public GameObject loadingObj;
	public bool forGTA_GAME;
	public DinoGameData currentDinoGameData = new DinoGameData ();

	void Awake ()
	{
		mee = this;
		myPhotonView = GetComponent<PhotonView> ();
		DontDestroyOnLoad (gameObject);
	}

	public static void showLoading ()
	{
		mee.loadingObj.SetActive (true);
	}

	public static void hideLoading ()
	{
		mee.loadingObj.SetActive (false);
	}

	public static void StartMatch_Zenritro ()
	{
		if (string.IsNullOrEmpty (currentRoomName)) {
			PhotonNetwork.JoinRandomRoom ();
		} else {
			PhotonNetwork.JoinRoom (currentRoomName);
		}
	}

	void OnPhotonRandomJoinFailed ()
	{
		PhotonNetwork.CreateRoom (null);
	}

	void OnJoinedRoom ()
	{
		SceneManager.LoadScene ("GamePlay");
		PhotonNetwork.Instantiate (playerPrefab_Selected, Vector3.zero, Quaternion.identity, 0);
		NetworkTimers_zenritro.resetTimers ();
		if (PhotonNetwork.isMasterClient) {
			NetworkTimers_zenritro.startGameTimer ();
		}
		roomOpenCloseCheck ();
		hideLoading ();
		Debug.Log ("Match loaded in " + (Time.realtimeSinceStartup - startedLoadingObjectsTimeInSecs) + " s");
	}

	public void OnMasterClientSwitched ()
	{
		NetworkTimers_zenritro.masterChangedTimingChange ();
	}

	/// <summary>
	/// The room info shows only while others may still join.
	/// </summary>
	public void roomOpenCloseCheck ()
	{
		roomInfoUIContainer.SetActive (PhotonNetwork.room != null && PhotonNetwork.room.IsOpen);
	}

	public static void roomClosedEvent ()
	{
		PhotonNetwork.room.IsOpen = false;
		PhotonNetwork.room.IsVisible = false;
	}

	public static void leaveRoomForceFully ()
	{
		PhotonNetwork.LeaveRoom ();
	}

	/// <summary>
	/// Gives the match every gun unlocked in the gun shop, whose numbering is the match's.
	/// </summary>
	public void setupGunsAndUI ()
	{
		PlayerOwnedGuns.Clear ();
		string gunsStatus = PlayerPrefs.GetString (Storemanager.Allgunsstauts);
		for (int i = 0; i < gunsStatus.Length; i++) {
			if (gunsStatus [i] != '0') {
				PlayerOwnedGuns.Add (i);
			}
		}
		UIcontrol.Obj.AllGuns_ui.SetActive (true);
		UIcontrol.Obj.Bag_btn.SetActive (true);
		UIcontrol.Obj.CheckAllGunsStatus ();
	}
}
