using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Short message on screen, hidden again after 2 s (4 s when long).
/// </summary>
public class Toast : MonoBehaviour
{
	static Toast mee;
	public Text toastText;

	void Awake ()
	{
		mee = this;
		toastText.gameObject.SetActive (false);
	}

	public static void show (string message, bool longTime)
	{
		mee.toastText.text = message;
		mee.toastText.gameObject.SetActive (true);
		mee.CancelInvoke ();
		mee.Invoke ("hideToast", longTime ? 4f : 2f);
	}

	void hideToast ()
	{
		toastText.gameObject.SetActive (false);
	}
}
