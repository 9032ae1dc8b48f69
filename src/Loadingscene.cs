using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// In the "LoadingScene" scene: loads the scene named in Storemanager._sSceneToLoad.
/// </summary>
public class Loadingscene : MonoBehaviour
{
	void Start ()
	{
		SceneManager.LoadScene (Storemanager._sSceneToLoad);
	}
}
