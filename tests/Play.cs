// Plays the game through the example's console, from a fresh engine and fresh game statics.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static string Saves;
	static Dictionary<FieldInfo, object> start;

	// Starts at a level, runs the console's commands (one per line) and returns all that was printed.
	public static string Run(string level, string commands)
	{
		// The starting value of every writable static field is taken once, on the first run.
		// Fields whose names contain '<' are left out.
		start ??= typeof(MASTER).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly && !f.Name.Contains('<')).ToDictionary(f => f, f => f.GetValue(null));
		// Each UnityScript Array gets a new empty instance, because the one taken at the start
		// would carry items from one test into the next.
		foreach (var (f, v) in start) f.SetValue(null, v is UnityScript.Lang.Array ? new UnityScript.Lang.Array() : v);
		Saves = Path.Combine(Path.GetTempPath(), "heritage-" + Guid.NewGuid().ToString("N"));
		// Save folders 0 to 3 are made in a new temporary folder for every run.
		for (int i = 0; i < 4; i++) Directory.CreateDirectory(Path.Combine(Saves, "Heritage_Saves", i.ToString()));
		StringWriter output = new StringWriter();
		Host.Out = output;
		Host.DataPath = Saves;
		Host.Reset();
		Game.Begin(level);
		Game.Run(new StringReader(commands));
		return output.ToString();
	}

	// Runs more commands in the game that is going on.
	public static string More(string commands)
	{
		StringWriter output = new StringWriter();
		Host.Out = output;
		Game.Run(new StringReader(commands));
		return output.ToString();
	}

}
