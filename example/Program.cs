/*
 * Reads options and the language from LANG, loads player prefs, starts the Menu scene and runs
 * each input line through Host until the engine quits or input ends, then saves the prefs.
 */
using System;
using UnityEngine;

// The start: plays the game from commands on standard input, one a line (see README).
public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = "playerprefs.txt";
		// Options come in pairs, and a last option without a value is skipped; --screen needs
		// WIDTHxHEIGHT, or the parse throws.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--prefs")
				prefs = args[i + 1];
			else if (args[i] == "--screen")
			{
				string[] size = args[i + 1].Split('x');
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
			}
		}
		string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
		Application.systemLanguage = lang.StartsWith("de") ? SystemLanguage.German : lang.StartsWith("pl") ? SystemLanguage.Polish : SystemLanguage.English;

		PlayerPrefs.Load(prefs);
		Host host = new Host();
		host.Start("Menu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			host.Execute(line);
		PlayerPrefs.Save(prefs);
		return 0;
	}
}
