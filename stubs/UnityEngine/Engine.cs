// Stand-in for the Unity engine (not the engine): the player loop. Awake/OnEnable/OnDisable/Start/
// Update/OnDestroy, Invoke and coroutines, in frames of 0.1 s that the host steps with Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public int due; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public int due; }

		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static int frame;
		static int building;
		/// <summary>
		/// Each frame here is exactly 0.1 s of game time, unlike Unity, whose frame length follows
		/// real time; Time.deltaTime and Time.time use the same step.
		/// </summary>
		const float FrameTime = 0.1f;

		internal static IEnumerable<GameObject> sceneObjects () { return all.Where (g => !g.asset).ToArray (); }

		/// <summary>Builds objects the way a scene or prefab is loaded: every field is set before any Awake.</summary>
		public static void Build (Action build)
		{
			building++;
			try {
				build ();
			} finally {
				building--;
			}
			if (building == 0)
				foreach (var g in sceneObjects ()) SyncTree (g);
		}

		/// <summary>Steps the clock by that many seconds in frames of 0.1 s; Step(0) runs only pending Starts.</summary>
		public static void Step (float seconds)
		{
			RunStarts ();
			int frames = (int)Math.Round (seconds / FrameTime);
			for (int n = 0; n < frames; n++) {
				frame++;
				RunStarts ();
				foreach (var c in Scripts ().Where (c => c.started && c.enableCalled)) if (!c.destroyed) Call (c, "Update");
				foreach (var i in invokes.Where (i => i.due <= frame).ToArray ()) {
					invokes.Remove (i);
					if (i.owner) Call (i.owner, i.method);
				}
				foreach (var r in routines.Where (r => r.due <= frame).ToArray ())
					if (routines.Contains (r)) Advance (r);
			}
		}

		/// <summary>Destroys every object and forgets all timers: a fresh start for the host.</summary>
		public static void Reset ()
		{
			foreach (var g in all.ToArray ()) if (g.transform.parent == null) DestroyObject (g);
			invokes.Clear ();
			routines.Clear ();
			Resources.prefabs.Clear ();
		}

		static MonoBehaviour[] Scripts ()
		{
			return sceneObjects ().SelectMany (g => g.components).OfType<MonoBehaviour> ().ToArray ();
		}

		static void RunStarts ()
		{
			foreach (var c in Scripts ()) {
				if (c.started || !c.enableCalled || c.destroyed) continue;
				c.started = true;
				Call (c, "Start");
			}
		}

		internal static void Attach (Component c, GameObject go)
		{
			c.gameObject = go;
			go.components.Add (c);
		}

		internal static void Walk (GameObject g, Action<GameObject> visit)
		{
			visit (g);
			foreach (var t in g.transform.children.ToArray ()) Walk (t.gameObject, visit);
		}

		internal static void SyncTree (GameObject g)
		{
			Walk (g, o => { foreach (var c in o.components.ToArray ()) Sync (c); });
		}

		/// <summary>Brings one component's Awake/OnEnable/OnDisable up to date with its object's state.</summary>
		internal static void Sync (Component c)
		{
			if (building > 0 || c.destroyed || c.gameObject.asset) return;
			bool live = c.gameObject.activeInHierarchy;
			if (live && !c.awoken) {
				c.awoken = true;
				Call (c, "Awake");
			}
			bool on = live && c.awoken && !c.destroyed && (!(c is Behaviour b) || b.enabled);
			if (on != c.enableCalled) {
				c.enableCalled = on;
				Call (c, on ? "OnEnable" : "OnDisable");
			}
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();

		internal static MethodInfo Find (Type type, string name, int args)
		{
			if (!methods.TryGetValue ((type, name, args), out MethodInfo m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == args);
				methods [(type, name, args)] = m;
			}
			return m;
		}

		/// <summary>Unity's message call: the method of that name if the script has one, public or not.</summary>
		internal static object Call (object target, string name, params object[] args)
		{
			MethodInfo m = Find (target.GetType (), name, args.Length);
			if (m == null) return null;
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				// A script's exception is rethrown to the caller here and stops the step, whereas
				// Unity logs an exception thrown from a message and carries on.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		/// <summary>Sends the message to every script on the active scene objects.</summary>
		internal static void Broadcast (string name)
		{
			foreach (var c in Object.FindObjectsOfType<MonoBehaviour> ()) Call (c, name);
		}

		internal static void AddInvoke (MonoBehaviour owner, string method, float delay)
		{
			invokes.Add (new Invocation { owner = owner, method = method, due = frame + Frames (delay) });
		}

		/// <summary>
		/// Rounds up to whole frames, less a small tolerance for float error: 2 s gives 20 frames
		/// and 0.05 s gives 1, whereas Unity times Invoke in seconds.
		/// </summary>
		static int Frames (float seconds) { return (int)Math.Ceiling (seconds / FrameTime - 0.001); }

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator it)
		{
			var r = new Routine { owner = owner, it = it };
			routines.Add (r);
			Advance (r);
		}

		static void Advance (Routine r)
		{
			if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.it.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			// Only WaitForSeconds sets a delay here; any other yielded value, such as a nested
			// coroutine, resumes after one frame, whereas Unity waits for it to finish.
			r.due = frame + (r.it.Current is WaitForSeconds w ? Math.Max (1, Frames (w.seconds)) : 1);
		}

		internal static void DestroyObject (GameObject g)
		{
			if (g.destroyed) return;
			foreach (var t in g.transform.children.ToArray ()) DestroyObject (t.gameObject);
			foreach (var c in g.components.ToArray ()) DestroyComponent (c, false);
			g.destroyed = true;
			g.transform.destroyed = true;
			if (g.transform.parent != null) g.transform.parent.children.Remove (g.transform);
			all.Remove (g);
		}

		internal static void DestroyComponent (Component c, bool detach)
		{
			if (c.destroyed || c is Transform) return;
			if (c.enableCalled) Call (c, "OnDisable");
			if (c.awoken) Call (c, "OnDestroy");
			c.destroyed = true;
			if (detach) c.gameObject.components.Remove (c);
		}

		/// <summary>
		/// Copies a hierarchy. Every field of the copies that refers into the original hierarchy is
		/// pointed at the copy; arrays and lists are copied, never shared.
		/// </summary>
		internal static Dictionary<Object, Object> Clone (GameObject source)
		{
			var map = new Dictionary<Object, Object> ();
			var pairs = new List<(Component, Component)> ();
			building++;
			GameObject copy = CloneTree (source, null, map, pairs);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			copy.transform.localEulerAngles = source.transform.eulerAngles;
			foreach (var (from, to) in pairs)
				for (Type t = from.GetType (); t != typeof (Component); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly) f.SetValue (to, Remap (f.GetValue (from), map));
			building--;
			if (building == 0) SyncTree (copy);
			return map;
		}

		static GameObject CloneTree (GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject (src.name);
			go.activeSelfField = src.activeSelf;
			map [src] = go;
			map [src.transform] = go.transform;
			go.transform.parentField = parent;
			if (parent != null) parent.children.Add (go.transform);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localEulerAngles = src.transform.localEulerAngles;
			go.transform.localScale = src.transform.localScale;
			foreach (var c in src.components.Where (c => !(c is Transform))) {
				var n = (Component)Activator.CreateInstance (c.GetType (), true);
				Attach (n, go);
				map [c] = n;
				pairs.Add ((c, n));
			}
			foreach (var t in src.transform.children) CloneTree (t.gameObject, go.transform, map, pairs);
			return go;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue (o, out Object m) ? m : o;
			if (value is Array a) {
				var copy = (Array)a.Clone ();
				for (int i = 0; i < copy.Length; i++) copy.SetValue (Remap (a.GetValue (i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType ().IsGenericType) {
				var copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (var item in list) copy.Add (Remap (item, map));
				return copy;
			}
			return value;
		}
	}
}
