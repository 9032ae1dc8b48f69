// Stand-in for iTween (not the animation library): the tweens leave each object in its final
// state at once; animating towards it is the renderer's part.
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash (params object[] args)
	{
		var table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) table [args [i]] = args [i + 1];
		return table;
	}

	public static void ScaleFrom (GameObject target, Hashtable args) { }
	public static void MoveFrom (GameObject target, Hashtable args) { }
}
