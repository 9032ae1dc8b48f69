using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps each player across scene loads until destroyAllPlayers.
/// </summary>
public class dontdistroyPlayersOnly : MonoBehaviour
{
	static List<GameObject> allPlayers = new List<GameObject> ();

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		allPlayers.Add (gameObject);
	}

	public static void destroyAllPlayers ()
	{
		for (int i = 0; i < allPlayers.Count; i++) {
			Destroy (allPlayers [i]);
		}
		allPlayers.Clear ();
	}
}
