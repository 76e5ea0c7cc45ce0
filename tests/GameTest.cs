using System.IO;
using System.Linq;
using UnityEngine;

// Each test starts as a fresh install on a fresh process: no PlayerPrefs, a 960x640 English device.
public abstract class GameTest
{
	protected readonly Host host = new Host();
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Engine.Out = log;
		PlayerPrefs.Load(null);
		Screen.width = 960;
		Screen.height = 640;
		Application.systemLanguage = SystemLanguage.English;
		MenuScript.cheatAreActivated = false;
		MenuScript.showSafe = false;
		MenuScript.FV = false;
	}

	// What was printed since the test began, or since the last call of Printed.
	protected string Printed()
	{
		string s = log.ToString();
		log.GetStringBuilder().Clear();
		return s;
	}

	protected void Do(params string[] commands)
	{
		foreach (string c in commands)
			host.Execute(c);
	}

	protected static GameObject Obj(string name)
	{
		return Host.Find(name);
	}

	protected static bool Shown(string name)
	{
		return Host.Shown().Any(s => s == name || s.StartsWith(name + " \""));
	}

	// The full version, bought through the store stand-in's test call, with the menu started anew.
	protected void StartFullVersion()
	{
		host.Start("Menu");
		Do("tap btn_shopHints", "tap btn_freeYes");
		IABAndroidManager.purchaseSucceeded();
		host.Start("Menu");
	}
}
