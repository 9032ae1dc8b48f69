/*
 * Instantiates each prefab listed in allCharRef when the object wakes, keeps the instances in a
 * list, and logs the real time the loop took.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerInstantiateTest : MonoBehaviour
{

	public List<GameObject> allCharRef;
	List<GameObject> allPrefabs = new List<GameObject> ();
	public static float startTimeOfInstantiate = 0;

	void Awake ()
	{
		startTimeOfInstantiate = Time.realtimeSinceStartup;
		for (int i = 0; i < allCharRef.Count; i++) {
			allPrefabs.Add (Instantiate (allCharRef [i]));
		}
		float timeTook = Time.realtimeSinceStartup - startTimeOfInstantiate;
		Debug.Log ("timeTook=" + timeTook);
	}
}
