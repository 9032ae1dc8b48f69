/*
 * Keeps the latest instance in _instance; EnableShootingHelp activates the shootingHelp object.
 */
using UnityEngine;

public class HelpHandler : MonoBehaviour
{
	public static HelpHandler _instance;
	public GameObject shootingHelp;

	void Awake ()
	{
		_instance = this;
	}

	public void EnableShootingHelp ()
	{
		shootingHelp.SetActive (true);
	}
}
