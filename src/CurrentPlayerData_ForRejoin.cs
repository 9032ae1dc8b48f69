/*
 * Holds a player's held weapon index, hit points, kill count and position.
 */
using UnityEngine;

public class CurrentPlayerData_ForRejoin
{
	public int currentWeaponHolding_myIndexInGlobal, hitPoints, killCount;
	public Vector3 myPosition = Vector3.zero;
}
