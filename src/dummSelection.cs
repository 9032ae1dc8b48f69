using UnityEngine;

public class dummSelection : MonoBehaviour
{
	public static int selectedMode;

	/// <summary>
	/// Saves that the selected mode was completed.
	/// </summary>
	public static void setStarsForMode ()
	{
		PlayerPrefs.SetInt ("ModeStars" + selectedMode, 1);
	}
}
