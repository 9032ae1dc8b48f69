// The start: plays the engine's part (scenes, taps, time, trigger contacts, the screen) and reads
// commands, one a line. See README.md for the command list.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Walks through Main, Boot and Run in that order: Boot builds a fresh menu, then each input line
/// is run as one command.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Boot ();
		Console.WriteLine ("Menu loaded. Commands: Type.Method [args], Name.Method [args], wait N, walk Name, leave Name, show");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// Blank lines and lines starting with # are skipped without being echoed, so a command
			// file can hold comments.
			if (line.Trim ().Length == 0 || line.StartsWith ("#")) continue;
			Console.WriteLine ("> " + line);
			try {
				string output = Run (line);
				if (output.Length > 0) Console.Write (output);
			} catch (Exception e) {
				// If a command throws, its message is printed and the loop goes on, keeping
				// whatever state the command changed before the throw.
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	/// <summary>A first start: empty saved data, the scenes registered, the menu loaded.</summary>
	public static void Boot ()
	{
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		Scenes.Register ();
		SceneManager.LoadScene ("Menu");
		Engine.Step (0);
	}

	/// <summary>Runs one command and returns what it prints.</summary>
	public static string Run (string line)
	{
		// Words are split on single spaces, so a double space yields an empty word. rest rejoins
		// everything after the first word: "wait 0.5" gives "0.5".
		string[] words = line.Trim ().Split (' ');
		string rest = string.Join (" ", words.Skip (1));
		string output = string.Empty;
		if (words [0] == "wait") Engine.Step (float.Parse (rest, CultureInfo.InvariantCulture));
		else if (words [0] == "walk" || words [0] == "leave") output = Contact (rest, words [0] == "walk");
		else if (words [0] == "show") output = Show ();
		else output = Tap (words [0], words.Skip (1).ToArray ());
		// Every command, wait included, ends with a zero-second step before its output is
		// returned.
		Engine.Step (0);
		return output;
	}

	/// <summary>The physics' part: the player's trigger enter or exit with that object's collider.</summary>
	static string Contact (string name, bool enter)
	{
		// Unity's FindObjectsOfType leaves out inactive objects, so an item hidden after pickup
		// can't be walked onto. With duplicate names, the first one found wins.
		GameObject target = Active ().FirstOrDefault (g => g.name == name);
		Collider collider = target ? target.GetComponent<Collider> () : null;
		// A missing object, one without a Collider, and a disabled collider all get this same
		// reply.
		if (collider == null || !collider.enabled) return "nothing to " + (enter ? "walk onto" : "leave") + " named " + name + "\n";
		FPSPlayer player = FPSPlayer.currentMyPlayer;
		if (enter) player.transform.position = target.transform.position;
		string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
		// Each side gets the message with the other's collider, as a trigger contact would deliver
		// it.
		player.gameObject.SendMessage (message, collider);
		target.SendMessage (message, player.GetComponent<Collider> ());
		return string.Empty;
	}

	/// <summary>A button's part: calls a public method of a live component of that type, or on the object of that name.</summary>
	static string Tap (string command, string[] args)
	{
		// The split is at the last dot, so "A.B.C" looks for owner "A.B". A command with no dot
		// makes Substring throw, and Main reports that as an error.
		int dot = command.LastIndexOf ('.');
		string owner = command.Substring (0, dot), methodName = command.Substring (dot + 1);
		Type type = typeof (UIcontrol).Assembly.GetType (owner);
		Component[] live = UnityEngine.Object.FindObjectsOfType<Component> ();
		Component[] candidates = type != null
			? live.Where (type.IsInstanceOfType).ToArray ()
			: live.Where (c => c.gameObject.name == owner).ToArray ();
		foreach (MethodInfo m in (type != null ? new[] { type } : candidates.Select (c => c.GetType ())).SelectMany (t => t.GetMethods ())) {
			ParameterInfo[] ps = m.GetParameters ();
			// A method fits when its name matches and every required parameter gets an argument.
			// Surplus arguments are allowed only when the last parameter is a string that can
			// absorb them.
			if (m.Name != methodName || args.Length < ps.Count (p => !p.IsOptional) || (args.Length > ps.Length && !(ps.Length > 0 && ps [ps.Length - 1].ParameterType == typeof (string))))
				continue;
			object target = m.IsStatic ? null : candidates.FirstOrDefault (m.DeclaringType.IsInstanceOfType);
			if (!m.IsStatic && target == null) continue;
			// Missing trailing arguments take their defaults, and the last parameter takes all
			// remaining words: (int n, string s) given "3 big red" receives 3 and "big red".
			object[] values = ps.Select ((p, i) => i >= args.Length ? p.DefaultValue
				: Convert (i == ps.Length - 1 ? string.Join (" ", args.Skip (i)) : args [i], p.ParameterType)).ToArray ();
			object result = m.Invoke (target, values);
			return result == null || m.ReturnType == typeof (void) ? string.Empty : result + "\n";
		}
		return "no live " + owner + " with " + methodName + "\n";
	}

	static object Convert (string text, Type type)
	{
		if (type == typeof (string)) return text;
		// A Vector3 is written as x,y,z without spaces, e.g. "1,0,2.5", because a space would
		// start a new argument.
		if (type == typeof (Vector3)) {
			float[] xyz = text.Split (',').Select (v => float.Parse (v, CultureInfo.InvariantCulture)).ToArray ();
			return new Vector3 (xyz [0], xyz [1], xyz [2]);
		}
		return System.Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>The renderer's part: the scene's name and every Text a player would see.</summary>
	public static string Show ()
	{
		var screen = new StringBuilder ("Scene: " + SceneManager.GetActiveScene ().name + "\n");
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text> ())
			if (t.text.Length > 0 && Visible (t.transform)) screen.Append (t.name + ": " + t.text + "\n");
		return screen.ToString ();
	}

	static bool Visible (Transform t)
	{
		// Walks from the text up to the root. A disabled Canvas or a zero x-scale anywhere on the
		// way hides the text, which keeps texts inside popups built at scale zero off the screen.
		for (; t != null; t = t.parent) {
			Canvas canvas = t.GetComponent<Canvas> ();
			if ((canvas != null && !canvas.enabled) || t.localScale.x == 0) return false;
		}
		return true;
	}

	static GameObject[] Active ()
	{
		return UnityEngine.Object.FindObjectsOfType<Transform> ().Select (t => t.gameObject).ToArray ();
	}
}
