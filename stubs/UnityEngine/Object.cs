// Stand-in for the Unity engine (not the engine): Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour with just what the scripts call, and Unity's lifecycle semantics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string _name = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// Unity's null check: a destroyed object compares equal to null.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override string ToString () { return name; }

		public static T Instantiate<T> (T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = Engine.Clone (source);
			return (T)map [original];
		}

		public static void Destroy (Object obj)
		{
			// Destruction happens at once here, with OnDisable and OnDestroy run inside the call;
			// Unity defers it to the end of the frame.
			if (obj is GameObject go) Engine.DestroyObject (go);
			else if (obj is Component c) Engine.DestroyComponent (c, true);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keptOnLoad = true;
		}

		/// <summary>Every enabled component of that type on active scene objects.</summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.sceneObjects ().Where (g => g.activeInHierarchy)
				.SelectMany (g => g.components).OfType<T> ()
				.Where (c => !(c is Behaviour b) || b.enabled).ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfField = true, keptOnLoad, asset;
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Engine.Attach (transform, this);
			Engine.all.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy {
			get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (activeSelfField == value) return;
			activeSelfField = value;
			Engine.SyncTree (this);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type, true);
			// Unity's serializer leaves no public list, array or string field null.
			foreach (var f in type.GetFields ()) {
				if (f.IsStatic || f.IsInitOnly || f.GetValue (c) != null) continue;
				if (f.FieldType == typeof (string)) f.SetValue (c, string.Empty);
				else if (f.FieldType.IsArray) f.SetValue (c, Array.CreateInstance (f.FieldType.GetElementType (), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition () == typeof (List<>))
					f.SetValue (c, Activator.CreateInstance (f.FieldType));
			}
			Engine.Attach (c, this);
			Engine.Sync (c);
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive) where T : class
		{
			var found = new List<T> ();
			Engine.Walk (this, g => {
				if (includeInactive || g.activeInHierarchy) found.AddRange (g.components.OfType<T> ());
			});
			return found.ToArray ();
		}

		/// <summary>Calls the method of that name, public or not, on every script of this object.</summary>
		public void SendMessage (string methodName, object value)
		{
			// A script without the method is skipped silently here, while Unity's SendMessage by
			// default logs an error when no script receives it.
			foreach (var c in components.ToArray ()) Engine.Call (c, methodName, value);
		}
	}

	public class Component : Object
	{
		internal bool awoken, started, enableCalled;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) where T : class { return gameObject.GetComponentsInChildren<T> (includeInactive); }
	}

	public class Transform : Component
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;

		public Vector3 position {
			// Adds only the parent's position and ignores its rotation and scale, which Unity
			// applies.
			get { return parentField == null ? localPosition : parentField.position + localPosition; }
			set { localPosition = parentField == null ? value : value - parentField.position; }
		}
		public Vector3 eulerAngles {
			// Adds angles axis by axis instead of composing rotations as Unity does.
			get { return parentField == null ? localEulerAngles : parentField.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentField == null ? value : value - parentField.eulerAngles; }
		}
		public Vector3 forward {
			get {
				// Uses the yaw alone, so the vector stays level; Unity's forward also tilts with
				// pitch.
				double y = eulerAngles.y * Math.PI / 180;
				return new Vector3 ((float)Math.Sin (y), 0, (float)Math.Cos (y));
			}
		}
		public Transform root { get { return parentField == null ? this : parentField.root; } }
		public Transform parent { get { return parentField; } set { SetParent (value); } }

		/// <summary>Keeps the world position and rotation, as Unity does by default.</summary>
		public void SetParent (Transform newParent)
		{
			Vector3 world = position, worldAngles = eulerAngles;
			if (parentField != null) parentField.children.Remove (this);
			parentField = newParent;
			if (newParent != null) newParent.children.Add (this);
			position = world;
			eulerAngles = worldAngles;
			Engine.SyncTree (gameObject);
		}
	}

	public class Behaviour : Component
	{
		bool enabledField = true;
		public bool enabled {
			get { return enabledField; }
			set { enabledField = value; Engine.Sync (this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the method of that name, public or not, after the delay.</summary>
		public void Invoke (string methodName, float time) { Engine.AddInvoke (this, methodName, time); }
		public void CancelInvoke () { Engine.invokes.RemoveAll (i => i.owner == this); }

		/// <summary>Runs the routine now up to its first yield, then on later frames.</summary>
		public void StartCoroutine (IEnumerator routine) { Engine.StartRoutine (this, routine); }
		public void StopCoroutine (IEnumerator routine) { Engine.routines.RemoveAll (r => r.it == routine); }
	}
}
