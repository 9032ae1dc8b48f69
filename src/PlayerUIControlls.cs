/*
 * Keeps the latest instance in Obj and switches the walking group (Playercontrols) and the
 * swimming group on or off separately. DisableCanvasItesm hides both groups, and nothing here
 * keeps the two groups exclusive.
 */
using UnityEngine;

/// <summary>
/// The walking and the swimming groups of on-screen buttons.
/// </summary>
public class PlayerUIControlls : MonoBehaviour
{
	public static PlayerUIControlls Obj;
	public GameObject Playercontrols;
	public GameObject Swimmingcontrols;

	void Awake ()
	{
		Obj = this;
	}

	public void EnablePlayerControlsStatus (bool status)
	{
		Playercontrols.SetActive (status);
	}

	public void EnableSwimmingControlstatus (bool status)
	{
		Swimmingcontrols.SetActive (status);
	}

	public void DisableCanvasItesm ()
	{
		Playercontrols.SetActive (false);
		Swimmingcontrols.SetActive (false);
	}
}
