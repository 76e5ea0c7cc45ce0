using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The host's part that the engine would do: loads the scenes built in Scenes, steps the loop and
// feeds it a player's touches and keys. The tests drive the game through it too.
public class Host
{
	public Host()
	{
		Engine.RegisterScene("Menu", Scenes.Menu);
		Engine.RegisterScene("Panorama", Scenes.Panorama);
	}

	public void Start(string scene)
	{
		Engine.quit = false;
		Engine.LoadScene(scene);
		Wait(1);
	}

	public void Execute(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		Engine.Print("> " + line.Trim());
		try
		{
			switch (w[0])
			{
				case "tap": Tap(w[1]); break;
				case "hold": Hold(w[1], Seconds(w[2])); break;
				case "swipe": Swipe(w[1], w.Length > 2 ? w[2] : null); break;
				case "back": Back(); break;
				case "answer": EtceteraAndroidManager.answerAlert(string.Join(" ", w.Skip(1))); break;
				case "cancel": EtceteraAndroidManager.cancelAlert(); break;
				case "wait": Wait(Seconds(w[1])); break;
				case "look": Look(); break;
				case "prefs": PlayerPrefs.Write(Engine.Out); break;
				default: Engine.Print("commands: tap NAME, hold NAME SECONDS, swipe up|down|left|right [NAME], back, answer TEXT, cancel, wait SECONDS, look, prefs"); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Engine.Print("missing or wrong argument for " + w[0]);
		}
	}

	static float Seconds(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public static GameObject Find(string name)
	{
		return Engine.Objects.FirstOrDefault(go => go.name == name);
	}

	// The object's point on the screen, or null where it can't be touched.
	static Vector3? Point(string name)
	{
		GameObject go = Find(name);
		if (go == null || !go.active)
		{
			Engine.Print(name + (go == null ? " does not exist" : " is not active") + ": not tapped");
			return null;
		}
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height)
		{
			Engine.Print(name + " is outside the screen: not tapped");
			return null;
		}
		return p;
	}

	public void Tap(string name)
	{
		if (Press(name, 0))
			Wait(1);
	}

	public void Hold(string name, float seconds)
	{
		Press(name, seconds);
	}

	bool Press(string name, float seconds)
	{
		Vector3? p = Point(name);
		if (p == null)
			return false;
		Engine.SetMouse(p.Value, true);
		Engine.Step();
		Wait(seconds);
		Engine.SetMouse(p.Value, false);
		Engine.Step();
		return true;
	}

	// The finger goes down at the screen's centre or on the object, moves a quarter of the screen and lifts.
	public void Swipe(string direction, string name)
	{
		Vector3? from = name == null ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0) : Point(name);
		if (from == null)
			return;
		Vector3 by = direction == "up" ? new Vector3(0, Screen.height / 4f, 0) : direction == "down" ? new Vector3(0, -Screen.height / 4f, 0)
			: direction == "left" ? new Vector3(-Screen.width / 4f, 0, 0) : direction == "right" ? new Vector3(Screen.width / 4f, 0, 0) : throw new FormatException();
		for (int i = 0; i <= 5; i++)
		{
			Engine.SetMouse(from.Value + by * (i / 5f), true);
			Engine.Step();
		}
		Engine.SetMouse(from.Value + by, false);
		Engine.Step();
		Wait(1);
	}

	public void Back()
	{
		Engine.PressKey(KeyCode.Escape);
		Engine.Step();
	}

	public void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Engine.step); i > 0 && !Engine.quit; i--)
			Engine.Step();
	}

	// The names of the objects a player sees: active, drawn, not transparent, not scaled away, inside the camera's view.
	public static string[] Shown()
	{
		Camera cam = Camera.main;
		return Engine.Objects.Where(go =>
		{
			Renderer r = go.renderer;
			if (!go.active || r == null || !r.enabled || (r.sharedMaterial != null && r.sharedMaterial.color.a < 0.01f))
				return false;
			Vector3 s = go.transform.lossyScale, p = cam.WorldToScreenPoint(go.transform.position);
			return Math.Abs(s.x) > 0.01f && Math.Abs(s.y) > 0.01f && p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height;
		}).Select(go =>
		{
			SpriteText sprite = go.GetComponent<SpriteText>();
			TextMesh mesh = go.GetComponent<TextMesh>();
			string text = sprite != null ? sprite.Text : mesh != null ? mesh.text : null;
			return text == null ? go.name : go.name + " \"" + text + "\"";
		}).OrderBy(s => s, StringComparer.Ordinal).ToArray();
	}

	public void Look()
	{
		foreach (string s in Shown())
			Engine.Print("  " + s);
	}
}
