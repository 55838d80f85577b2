using System;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads scene 0 of the build list and runs the frame loop on the commands
/// typed on standard input.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Register ();
		Engine.Boot ();
		Engine.Run (Console.In);
	}
}
