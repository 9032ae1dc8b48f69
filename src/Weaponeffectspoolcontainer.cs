/*
 * Holds shared weapon effect prefabs and particle systems, which other scripts reach through the
 * static Obj that each instance sets in Awake.
 */
using UnityEngine;

public class Weaponeffectspoolcontainer : MonoBehaviour {
	public static Weaponeffectspoolcontainer Obj;
	public GameObject Barrelsmoke,Muzzlesmoke,Explosion,Impact_Water,Impact_Dirt,Impact_Wood,Impact_Metal,Impact_Stone,Impact_Flest,Impact_Glass,WaterSplash,Impact_SnowWood;
	public ParticleSystem WaterRipple,WaterTrail,Waterbubbles,Npctracer,Playertracer,Underwatertracer;
	void Awake ()
	{
		Obj = this;
	}
	
}
