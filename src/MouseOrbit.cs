using UnityEngine;

/// <summary>
/// Third-person camera kept offsetvalue behind the player it is parented to.
/// </summary>
public class MouseOrbit : MonoBehaviour
{
	public float offsetvalue = 5;

	public void Increasevalunow ()
	{
		offsetvalue += 1;
		Placecamera ();
	}

	public void Decreasevalue ()
	{
		offsetvalue -= 1;
		Placecamera ();
	}

	void Placecamera ()
	{
		transform.position = transform.parent.position - transform.parent.forward * offsetvalue;
	}
}
