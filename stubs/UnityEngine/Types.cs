// Stand-in for the Unity engine (not the engine): value types, assets, plain components, time,
// logging, PlayerPrefs in memory, Resources over prefabs the host registers, and attributes.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public static class Mathf
	{
		public static int Min (int a, int b) { return Math.Min (a, b); }
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew ();
		public static float time { get { return Engine.frame * deltaTime; } }
		/// <summary>
		/// Fixed at 0.1 s, where Unity's value follows each frame's real length.
		/// </summary>
		public static float deltaTime { get { return 0.1f; } }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so values last just as long as the process; Unity writes them to
		/// persistent storage.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static string GetString (string key, string defaultValue = "") { return prefs.TryGetValue (key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Application
	{
		public static void LoadLevel (string name) { SceneManagement.SceneManager.LoadScene (name); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object> ();

		/// <summary>Stand-in only: makes the object a prefab asset under that name (no Awake, kept on scene loads).</summary>
		public static void Register (string name, GameObject prefab)
		{
			Engine.Walk (prefab, g => g.asset = true);
			prefabs [name] = prefab;
		}

		public static T Load<T> (string name) where T : Object { return prefabs.TryGetValue (name, out Object o) ? o as T : null; }
	}

	public class HideInInspector : Attribute { }
	public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component { public Material material; }
	public class Collider : Component { public bool enabled = true; }
	public class ParticleSystem : Component { }
	public class Canvas : Behaviour { }

	public class Animator : Behaviour
	{
		/// <summary>Stand-in only: the last trigger set, the pose the renderer would play.</summary>
		public string lastTrigger { get; private set; }
		public void SetTrigger (string name) { lastTrigger = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true once set, because no clip ever ends here, unlike Unity, which
		/// clears it when playback stops.
		/// </summary>
		public void Play () { isPlaying = true; }
	}
}
