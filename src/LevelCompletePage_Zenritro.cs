/*
 * Level-complete page: showLevelCompelte activates it and writes the kill count, and hideMe
 * deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompletePage_Zenritro : MonoBehaviour
{
	public Text killsText;

	public void hideMe ()
	{
		gameObject.SetActive (false);
	}

	public void showLevelCompelte (int kills)
	{
		gameObject.SetActive (true);
		killsText.text = kills.ToString ();
	}
}
