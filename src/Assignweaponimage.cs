using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the pickup list: the item the player stands at, collected on walking over it when it
/// allows that, or on a tap.
/// </summary>
public class Assignweaponimage : MonoBehaviour
{
	public BaseItemPubg Myitem;
	public Image Imageref;
	public Text Itemname;

	public void checkAutoClick ()
	{
		UIcontrol.CollectFromClick = false;
		Collectnow ();
	}

	public void Clickonitem ()
	{
		UIcontrol.CollectFromClick = true;
		Collectnow ();
		UIcontrol.CollectFromClick = false;
	}

	void Collectnow ()
	{
		BaseItemPubg item = Myitem;
		if (item.ItemPickUp ()) {
			UIcontrol.Obj.RemoveUIitem (item);
		}
	}
}
