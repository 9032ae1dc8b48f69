// Stand-in for the Unity engine (not the engine): scene loading by name through builders that the
// host registers, since the engine's scene files do not exist here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static string active = string.Empty;

		/// <summary>Stand-in only: what loading the scene of that name builds.</summary>
		public static void Register (string name, Action build) { builders [name] = build; }

		public static Scene GetActiveScene () { return new Scene { name = active }; }

		/// <summary>Destroys every root object not kept by DontDestroyOnLoad, then builds the scene.</summary>
		public static void LoadScene (string sceneName)
		{
			foreach (var g in Engine.all.Where (g => g.transform.parent == null && !g.keptOnLoad && !g.asset).ToArray ())
				Object.Destroy (g);
			active = sceneName;
			if (builders.TryGetValue (sceneName, out Action build)) Engine.Build (build);
		}

		public static void LoadSceneAsync (string sceneName) { LoadScene (sceneName); }
	}
}
