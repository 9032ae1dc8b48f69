// Stand-in for Photon PUN 1 (not the networking service): one local client that is always the
// master client. RPCs reach this client's own [PunRPC] methods at once; no other client exists.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class PunRPC : Attribute { }

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

public class Room
{
	public string Name;
	public bool IsOpen = true, IsVisible = true;
}

public class PhotonView : MonoBehaviour
{
	public bool isMine { get { return true; } }

	/// <summary>Runs the [PunRPC] methods of that name on this object when the target includes this client.</summary>
	public void RPC (string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;
		foreach (var script in gameObject.components.ToArray ()) {
			MethodInfo m = Engine.Find (script.GetType (), methodName, parameters.Length);
			if (m != null && m.GetCustomAttributes (typeof (PunRPC), true).Any ()) Engine.Call (script, methodName, parameters);
		}
	}
}

public static class PhotonNetwork
{
	static int rooms;
	public static Room room { get; private set; }
	public static bool isMasterClient { get { return true; } }

	/// <summary>The only room here is this client's own: a random join finds it only while it is open.</summary>
	public static void JoinRandomRoom ()
	{
		if (room != null && room.IsOpen && room.IsVisible) JoinRoom (room.Name);
		else Engine.Broadcast ("OnPhotonRandomJoinFailed");
	}

	public static void CreateRoom (string roomName) { JoinRoom (string.IsNullOrEmpty (roomName) ? "Room" + ++rooms : roomName); }

	public static void JoinRoom (string roomName)
	{
		room = new Room { Name = roomName };
		Engine.Broadcast ("OnJoinedRoom");
	}

	public static void LeaveRoom () { room = null; }

	public static GameObject Instantiate (string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		GameObject player = UnityEngine.Object.Instantiate (Resources.Load<GameObject> (prefabName));
		player.transform.position = position;
		return player;
	}
}
