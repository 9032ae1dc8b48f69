using UnityEngine;

/// <summary>
/// The match's map canvas.
/// </summary>
public class MapCanvasController : MonoBehaviour
{
	public static MapCanvasController mee;

	void Awake ()
	{
		mee = this;
	}
}
