/*
 * Level-fail page: showLevelFail activates it and writes the cause and the kill count into their
 * texts, and hideMe deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailPage_Zenritro : MonoBehaviour
{
	public Text causedText;
	public Text killsText;

	public void hideMe ()
	{
		gameObject.SetActive (false);
	}

	public void showLevelFail (string caused, int kills)
	{
		gameObject.SetActive (true);
		causedText.text = caused;
		killsText.text = kills.ToString ();
	}
}
