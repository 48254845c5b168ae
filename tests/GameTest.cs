using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as `dotnet run --project example` does, with a PlayerPrefs file of the test's own,
/// and types commands; each call returns what the game printed.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");

	protected string Start (params string[] args)
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", prefs);
		return Capture (() => Player.Start (args));
	}

	protected string Do (params string[] lines)
	{
		return Capture (() => Array.ForEach (lines, line => Player.Execute (line)));
	}

	/// <summary>From the menu through both pickers into the race.</summary>
	protected string Race (string controller = "wheel")
	{
		return Do ("click Play", "click Play", "click " + controller);
	}

	static string Capture (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public void Dispose ()
	{
		File.Delete (prefs);
	}

	protected static T Find<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}
}
