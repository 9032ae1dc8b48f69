using System.Collections;
using UnityEngine;

/// <summary>
/// The guns the player carries. weaponOrder is indexed by myIndexInPlayerWeapons, which is also the
/// gun's index in Globalcontainer.Globalitems.
/// </summary>
public class PlayerWeapons : MonoBehaviour
{
	public GameObject[] weaponOrder;
	public BaseItemPubg currentWeaponHolding;
	public WeaponBehavior CurrentWeaponBehaviorComponent;
	public FPSPlayer FPSPlayerComponent;

	public IEnumerator SelectWeapon (BaseItemPubg weapon)
	{
		for (int i = 0; i < weaponOrder.Length; i++) {
			weaponOrder [i].SetActive (i == weapon.myIndexInPlayerWeapons);
		}
		CurrentWeaponBehaviorComponent = weaponOrder [weapon.myIndexInPlayerWeapons].GetComponent<WeaponBehavior> ();
		FPSPlayerComponent.WeaponBehaviorComponent = CurrentWeaponBehaviorComponent;
		yield break;
	}
}
