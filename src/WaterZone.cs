using UnityEngine;

/// <summary>
/// Water trigger; its own height is the surface. While the player is inside, it is held at
/// AddYoffsetvalue, which the swim buttons move below Maxlimitvalue.
/// </summary>
public class WaterZone : MonoBehaviour
{
	public static float Maxlimitvalue;
	public static float AddYoffsetvalue;
	FPSPlayer swimmer;

	void OnTriggerEnter (Collider other)
	{
		swimmer = other.GetComponent<FPSPlayer> ();
		if (swimmer == null) {
			return;
		}
		Maxlimitvalue = transform.position.y;
		AddYoffsetvalue = Maxlimitvalue - 0.5f;
		UIcontrol.Obj.EnablePlayerControlsStatus (false);
		UIcontrol.Obj.EnableSwimmingControlstatus (true);
	}

	void Update ()
	{
		if (swimmer) {
			Vector3 position = swimmer.FPSWalkerComponent.transform.position;
			position.y = AddYoffsetvalue;
			swimmer.FPSWalkerComponent.transform.position = position;
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (swimmer && other.GetComponent<FPSPlayer> () == swimmer) {
			swimmer = null;
			UIcontrol.Obj.Enableallbuttons ();
		}
	}
}
