// Stand-in for the ad network and in-app purchase services (not those services): purchases always
// answer unpaid, a reward video counts as watched and pays, the rest only logs.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public enum PageType { LC, LF }
	public enum RewardType { Coins, DoubleCoins }

	public static AdManager instance;

	void Awake ()
	{
		instance = this;
	}

	public void BuyItem (int itemIndex, bool consumable, GameObject caller)
	{
		Debug.Log ("Purchase of item " + itemIndex + " not paid: nothing bought");
	}

	public void RunActions (PageType page, int level) { Debug.Log ("Ad actions for " + page); }
	public void ShowMoreGames () { Debug.Log ("More games"); }
	public void FacebookShare () { Debug.Log ("Share"); }

	public void ShowRewardVideo (int coins, RewardType type)
	{
		Debug.Log ("Reward video watched: " + coins + " " + type);
		if (type == RewardType.Coins)
			Storemanager.Addcashnow (coins);
		else
			UIcontrol.Obj.Call_DbleRewardSuccess (coins);
	}
}
