/*
 * Exposes two level-end sounds through the static _instance that Awake sets.
 */
using UnityEngine;

public class Sound_Manager : MonoBehaviour
{
	public static Sound_Manager _instance;
	public AudioSource Sound_LeveFail;
	public AudioSource Sound_Levelcomplete;

	void Awake ()
	{
		_instance = this;
	}
}
