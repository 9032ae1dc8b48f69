using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the bag; tapping it shows or hides its drop button.
/// </summary>
public class CheckItemInBag : MonoBehaviour
{
	public BaseItemPubg MyItem;
	public Image MyItemIcon;
	public Text MyItemName;
	public bool IsClickedOnMyitem;
	public GameObject Dropbutton;

	public void ResetButtons ()
	{
		IsClickedOnMyitem = false;
		Dropbutton.SetActive (false);
	}

	public void Clickonitem ()
	{
		IsClickedOnMyitem = !IsClickedOnMyitem;
		Dropbutton.SetActive (IsClickedOnMyitem);
	}

	/// <summary>
	/// Frees the item's bag slot and drops it at the player's feet.
	/// </summary>
	public void Dropitemnow ()
	{
		Globalcontainer.mee.Playerbag [Globalcontainer.mee.Playerbag.IndexOf (MyItem)] = null;
		MyItem.DropWeapon (FPSPlayer.currentMyPlayer.transform.position);
		MyItem = null;
		ResetButtons ();
		gameObject.SetActive (false);
	}
}
