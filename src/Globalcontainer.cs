using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Parent of every ground item. An item's index in Globalitems is its myIndexInGlobal, the number
/// the pickup and drop RPCs send. Guns are held in the three class slots; everything else the
/// player keeps goes into the thirteen Playerbag slots (null = free).
/// </summary>
public class Globalcontainer : MonoBehaviour
{
	public static Globalcontainer mee;
	public static List<BaseItemPubg> Globalitems = new List<BaseItemPubg> ();
	public static Pistolpickup currentPistol;
	public static Assaultgunpickup currentAssault;
	public static Snipergunpickup currentSniper;

	public List<BaseItemPubg> AllChildsInGlobalContainer = new List<BaseItemPubg> ();
	public List<BaseItemPubg> Playerbag = new List<BaseItemPubg> (new BaseItemPubg[13]);

	void Awake ()
	{
		mee = this;
		AllChildsInGlobalContainer = new List<BaseItemPubg> (GetComponentsInChildren<BaseItemPubg> (true));
		Globalitems = AllChildsInGlobalContainer;
		for (int i = 0; i < Globalitems.Count; i++) {
			Globalitems [i].myIndexInGlobal = i;
		}
	}

	public static int GetFreeItemFromBag ()
	{
		return mee.Playerbag.IndexOf (null);
	}

	public static void AddItemToBag (int slot, BaseItemPubg item)
	{
		mee.Playerbag [slot] = item;
	}

	public static void AddPistolToMe (Pistolpickup pistol)
	{
		if (currentPistol != null) {
			currentPistol.DropWeapon (FPSPlayer.currentMyPlayer.transform.position);
		}
		currentPistol = pistol;
		UIcontrol.Obj.SelectPistolnow ();
	}

	public static void AddAssaultToMe (Assaultgunpickup assault)
	{
		if (currentAssault != null) {
			currentAssault.DropWeapon (FPSPlayer.currentMyPlayer.transform.position);
		}
		currentAssault = assault;
		UIcontrol.Obj.SelectAssaultnow ();
	}

	public static void AddSniperToMe (Snipergunpickup sniper)
	{
		if (currentSniper != null) {
			currentSniper.DropWeapon (FPSPlayer.currentMyPlayer.transform.position);
		}
		currentSniper = sniper;
		UIcontrol.Obj.SelectSnipernow ();
	}
}
