using UnityEngine;

/// <summary>
/// Root script of the player prefab; currentMyPlayer is the player this client controls.
/// </summary>
public class FPSPlayer : MonoBehaviour
{
	public static FPSPlayer currentMyPlayer;

	public InputControl InputComponent;
	public WeaponBehavior WeaponBehaviorComponent;
	public FPSWalker FPSWalkerComponent;
	public PlayerWeapons PlayerWeaponsComponent;
	public MouseOrbit MouseOrbit_Obj;
	public int killCount;
	public string killedByName;

	void Awake ()
	{
		if (InputComponent.myView.isMine) {
			currentMyPlayer = this;
		}
	}

	/// <summary>
	/// An item the player walks onto is listed in the first free pickup row, where it may be
	/// collected at once.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		BaseItemPubg item = other.GetComponent<BaseItemPubg> ();
		if (item == null || UIcontrol.Obj.Allcollectableobjects.Contains (item)) {
			return;
		}
		for (int i = 0; i < UIcontrol.Obj.AllUIitemsList.Count; i++) {
			if (!UIcontrol.Obj.AllUIitemsList [i].gameObject.activeSelf) {
				UIcontrol.Obj.Allcollectableobjects.Add (item);
				UIcontrol.Obj.AddUItem (item, i);
				return;
			}
		}
	}

	void OnTriggerExit (Collider other)
	{
		BaseItemPubg item = other.GetComponent<BaseItemPubg> ();
		if (item != null) {
			UIcontrol.Obj.RemoveUIitem (item);
		}
	}
}
