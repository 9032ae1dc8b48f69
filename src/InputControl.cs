using UnityEngine;

public class InputControl : MonoBehaviour
{
	public PhotonView myView;
	public FPSPlayer FPSPlayerComponent;
	public bool Continuousrun;

	void Start ()
	{
		if (myView.isMine) {
			UIcontrol.Obj._Inputcontrolref = this;
		}
	}

	/// <summary>
	/// Another client picked up the item at this index of Globalcontainer.Globalitems.
	/// </summary>
	[PunRPC]
	public void ItemPickup_rpc (int index)
	{
		Globalcontainer.Globalitems [index].gameObject.SetActive (false);
	}

	[PunRPC]
	public void ItemDrop_rpc (int index, Vector3 position)
	{
		Globalcontainer.Globalitems [index].transform.position = position;
		Globalcontainer.Globalitems [index].gameObject.SetActive (true);
	}
}
