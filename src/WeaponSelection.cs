using UnityEngine;

public class WeaponSelection : MonoBehaviour
{
	/// <summary>
	/// The class of the gun at that index of Globalcontainer.Globalitems.
	/// </summary>
	public static gunsType getTypeOfThisGun (int globalIndex)
	{
		switch (Globalcontainer.Globalitems [globalIndex].myType) {
		case CollectableItemType.Pistol:
			return gunsType.pistol;
		case CollectableItemType.Sniper:
			return gunsType.sniper;
		default:
			return gunsType.assault;
		}
	}
}
