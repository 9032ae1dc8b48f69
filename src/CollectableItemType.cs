/// <summary>
/// Ground item kinds; Pistol, Assault and Sniper are 0, 1 and 2, matching gun index divided by two.
/// </summary>
public enum CollectableItemType
{
	Pistol,
	Assault,
	Sniper,
	Ammopickup,
	Healthkit
}
