/*
 * Moves forward four units a second, scaled by frame time, while InputComponent.Continuousrun is
 * set.
 */
using UnityEngine;

public class FPSWalker : MonoBehaviour
{
	public InputControl InputComponent;
	float speed = 4f;

	void Update ()
	{
		if (InputComponent.Continuousrun) {
			transform.position = transform.position + transform.forward * (speed * Time.deltaTime);
		}
	}
}
