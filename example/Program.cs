// The host's part: builds the scenes of the build in code, runs the frame loop and turns typed
// commands into touches.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		UnityEngine.Random.InitState(1);
		PlayerPrefs.Open("playerprefs.txt");
		Scenes.Register();
		Host.SceneLoaded += (index, name) => Console.WriteLine("scene " + index + " " + name);
		Host.Start(args.Length > 0 ? args[0] : "0");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Run(line.Trim()));
		PlayerPrefs.Save();
	}

	/// <summary>Carries out one command and returns what it prints beside the game's own lines.</summary>
	public static string Run(string command)
	{
		string[] parts = command.Split(' ', 2);
		switch (parts[0])
		{
			case "":
				return "";
			case "tap":
				Host.Touch(new Vector2(-1000, -1000));
				return "";
			case "click":
				if (parts.Length == 2 && Host.Click(parts[1])) return "";
				return "no active object named " + (parts.Length == 2 ? parts[1] : "") + "\n";
			case "wait":
				if (parts.Length == 2 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
				{
					Host.Run(seconds);
					return "";
				}
				return "wait needs a number of seconds\n";
			case "show":
				return Scenes.Show();
			default:
				return "unknown command: " + parts[0] + " (tap, click NAME, wait SECONDS, show, quit)\n";
		}
	}
}
