// The console: each command sets this frame's input and runs frames, as shared/HOST.md says.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Game
{
	// Registers the levels and builds the first one.
	public static void Begin(string level)
	{
		Levels.Register();
		Host.Load(level);
	}

	public static void Run(TextReader input)
	{
		string line;
		// Quit is checked before each read, so no line is consumed after a command ends the game.
		while (!Host.Quit && (line = input.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// Invariant culture, so "1.5" reads as one and a half whatever the machine's locale.
	/// </summary>
	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	public static void Command(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		switch (w[0])
		{
			case "wait":
				// "wait" alone runs one frame and "wait 5" runs five, cut short if a frame quits.
				for (int i = w.Length > 1 ? int.Parse(w[1]) : 1; i > 0 && !Host.Quit; i--) Host.Frame();
				break;
			case "key":
				Host.Press(w[1]);
				Host.Frame();
				break;
			case "hold":
				// "hold w 3" presses w on the first frame and holds it on the next two; the count
				// is parsed again on each pass.
				for (int i = 0; i < int.Parse(w[2]) && !Host.Quit; i++)
				{
					if (i == 0) Host.Press(w[1]);
					else Host.Hold(w[1]);
					Host.Frame();
				}
				break;
			case "click":
			case "rclick":
				// Both coordinates are needed; with fewer the click lands at the screen centre.
				Host.MoveMouse(w.Length > 2 ? F(w[1]) : UnityEngine.Screen.width / 2f, w.Length > 2 ? F(w[2]) : UnityEngine.Screen.height / 2f);
				Host.Click(w[0] == "click" ? 0 : 1);
				Host.Frame();
				break;
			case "mouse":
				Host.MoveMouse(F(w[1]), F(w[2]));
				Host.Frame();
				break;
			case "turn":
				Host.Turn(F(w[1]), F(w[2]));
				Host.Frame();
				break;
			case "screen":
				foreach (string s in Host.Screen) Host.Print(s);
				break;
			default:
				Host.Print("[console] unknown command: " + line);
				break;
		}
	}
}
