// The start: loads "0_mainmenu" (or the scene named or numbered by the first argument) on a
// 1280 x 800 screen and plays commands from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One frame's time step, about 0.0333 s, run after every command that changes input.
	/// </summary>
	const float Step = 1 / 30f;

	public static void Main(string[] args)
	{
		Host.Reset();
		Scenes.Register();
		string first = args.Length > 0 ? args[0] : "0_mainmenu";
		if (int.TryParse(first, out int index)) Host.Load(index); else Host.Load(first);
		Host.Frame(Step);
		Console.WriteLine("scene: " + Application.loadedLevelName);
		string line;
		// Ends at end of input or once a script has asked to quit.
		while (!Host.quitCalled && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			switch (w[0])
			{
				case "tap": Host.Tap(F(w[1]), F(w[2])); break;
				// One more frame runs after the release so it takes effect before the scene name
				// prints.
				case "hold": Host.Press(F(w[1]), F(w[2])); Host.Run(F(w[3])); Host.Release(); Host.Frame(Step); break;
				case "key": Host.KeyDown(Enum.Parse<KeyCode>(w[1], true)); Host.Frame(Step); break;
				case "wait": Host.Run(F(w[1])); break;
				case "pause": Host.Pause(); Host.Frame(Step); break;
				case "show": foreach (string s in Host.OnScreen()) Console.WriteLine("  " + s); break;
				case "quit": return;
				default: Console.WriteLine("commands: tap X Y, hold X Y SECONDS, key NAME, wait SECONDS, pause, show, quit"); break;
			}
			Console.WriteLine("scene: " + Application.loadedLevelName);
		}
		if (Host.quitCalled) Console.WriteLine("Application.Quit");
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses alike under every locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
