/*
 * Keeps the latest instance in _instance; DisableLaser deactivates the laser object.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager _instance;
	public GameObject laser;

	void Awake ()
	{
		_instance = this;
	}

	public void DisableLaser ()
	{
		laser.SetActive (false);
	}
}
