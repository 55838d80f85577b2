using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One run of the game in this process, as Game starts it: the scenes registered, PlayerPrefs in a
/// fresh file, scene 0 loaded, and what it prints kept.
/// </summary>
public sealed class Run : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;
	public readonly string prefsFile = Path.GetTempFileName ();

	/// <summary>Saved preferences as "key value" pairs.</summary>
	public Run (params string[] prefs)
	{
		File.WriteAllLines (prefsFile, Array.ConvertAll (prefs, p => p.Replace (' ', '\t')));
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", prefsFile);
		Scenes.Register ();
		Console.SetOut (output);
		Engine.Boot ();
	}

	/// <summary>Starts in a mission scene, loaded as LoadMissionLevel loads it, after its first frame.</summary>
	public static Run Mission (int level, params string[] prefs)
	{
		Run run = new Run (prefs);
		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, level);
		Application.LoadLevel ("MissionLevel" + level);
		Engine.Frame ();
		Engine.Frame ();
		return run;
	}

	/// <summary>Runs typed commands; returns what they printed.</summary>
	public string Do (params string[] commands)
	{
		int start = output.GetStringBuilder ().Length;
		foreach (string command in commands)
			Engine.Command (command);
		return output.ToString ().Substring (start);
	}

	public string Output { get { return output.ToString (); } }

	public static T Find<T> (string name) { return GameObject.Find (name).GetComponent<T> (); }

	public void Dispose ()
	{
		Console.SetOut (console);
		File.Delete (prefsFile);
	}
}
