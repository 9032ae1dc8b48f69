/*
 * Holds an Inspector-assigned array of collectable objects, with no behavior of its own.
 */
using UnityEngine;

public class Weaponscontainer : MonoBehaviour {

    public GameObject[] Collectableobjects;


    
}
