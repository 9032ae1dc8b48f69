/// <summary>
/// Gun classes; WeaponSelection maps every other item type to assault.
/// </summary>
public enum gunsType
{
	pistol,
	assault,
	sniper
}
