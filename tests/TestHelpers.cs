using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh, as the start command does, and drives it with the
/// example's commands.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		Characterselection.Characternumber = 0;
		Program.Boot ();
	}

	protected static string Run (params string[] lines)
	{
		var log = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (log);
		try {
			foreach (string line in lines) log.Write (Program.Run (line));
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	protected static T Find<T> (string name = null) where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType<T> ().First (c => name == null || c.name == name);
	}

	protected static int Cash { get { return Storemanager.Gettotalcash (); } }

	/// <summary>Starts a match from the menu and waits out both countdowns.</summary>
	protected static void StartShooting ()
	{
		Run ("Characterselection.GotToGame", "wait 10");
	}

	protected static WeaponBehavior Held { get { return FPSPlayer.currentMyPlayer.WeaponBehaviorComponent; } }
}
