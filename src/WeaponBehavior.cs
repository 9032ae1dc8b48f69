using UnityEngine;

/// <summary>
/// Ammo of one gun the player carries, kept on that gun's object in PlayerWeapons.weaponOrder.
/// </summary>
public class WeaponBehavior : MonoBehaviour
{
	public int ammo;
	public int maxAmmo;
	public int bulletsPerClip;
	public int bulletsLeft;
}
