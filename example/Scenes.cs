using System;
using System.Linq;
using UnityEngine;

// The scenes' objects, built in code as Unity's scene loader would build them from the scene files:
// objects, the scripts on them and their fields. Art is a blank placeholder: a renderer with a plain
// material. Buttons are named "btn_" and their enum name, except where a script asks for a name.
public static partial class Scenes
{
	static Material atlas;

	static GameObject Obj(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Sprite(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.AddComponent<Renderer>().sharedMaterial = atlas;
		return go;
	}

	static Renderer Hidden(string name, Transform parent, float x, float y)
	{
		Renderer r = Sprite(name, parent, x, y).renderer;
		r.enabled = false;
		return r;
	}

	static SpriteText Text(string name, Transform parent, float x, float y, string text)
	{
		SpriteText t = Sprite(name, parent, x, y).AddComponent<SpriteText>();
		t.Text = text;
		return t;
	}

	// A renderer for each language, English, German, Polish, at one spot.
	static Renderer[] Texts(string name, Transform parent, float x, float y, params string[] texts)
	{
		string[] lang = { "_en", "_de", "_pl" };
		return texts.Select((t, i) => Text(name + lang[i], parent, x, y, t).renderer).ToArray();
	}

	static Collider Box(GameObject go, float width, float height)
	{
		Collider c = go.AddComponent<Collider>();
		c.size = new Vector3(width, height, 1);
		return c;
	}

	static ObserverCollider Button(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject go = Sprite(name, parent, x, y, z);
		Box(go, 4, 2.5f);
		ObserverCollider o = go.AddComponent<ObserverCollider>();
		o.animation2D = go.AddComponent<Animation2D>();
		return o;
	}

	static Camera MainCamera(float x)
	{
		GameObject go = Obj("Main Camera", null, x, 0, -30);
		go.tag = "MainCamera";
		Camera cam = go.AddComponent<Camera>();
		cam.orthographicSize = 16;
		return cam;
	}

	static SfxScript Sfx()
	{
		GameObject go = Obj("sfx", null, 0, 0);
		SfxScript sfx = go.AddComponent<SfxScript>();
		sfx.dzwieki = go.AddComponent<AudioSource>();
		sfx.muzyka = Obj("music", go.transform, 0, 0).AddComponent<AudioSource>();
		sfx.muzyka.clip = new AudioClip { name = "music" };
		sfx.clips = Enum.GetNames(typeof(SfxScript.Clips)).Select(n => new AudioClip { name = n }).ToArray();
		return sfx;
	}

	// Inactive until a level is picked: a fading overlay with "loading" in each language.
	static GameObject LoadLevel(float x, string level)
	{
		GameObject go = Sprite("loadLevel", null, x, 0, -25);
		go.AddComponent<LoadLevelScript>().nameLoadingLevel = level;
		foreach (Renderer r in Texts("loading", go.transform, 0, 0, "Loading...", "Laden...", "Wczytywanie..."))
			r.sharedMaterial = new Material("loading") { color = new Color(1, 1, 1, 0) };
		go.SetActiveRecursively(false);
		return go;
	}

	// Group buttons 1 to 4 on the group board; on the level board a board of 14 level icons for
	// each group, l1 to l56, with their open and completed markers as children 0 and 1.
	static ChooseLevelScript Picker(Camera cam, Transform groupBoard, Transform levelBoard, GameObject loadLevel)
	{
		ChooseLevelScript picker = Obj("levelPicker", null, 0, 0).AddComponent<ChooseLevelScript>();
		picker.cam = cam;
		picker.loadLevel = loadLevel;
		picker.button = new Transform[4];
		picker.boards = new GameObject[4];
		picker.levelNumber = new GameObject[56];
		picker.groupLogos = new Renderer[4];
		picker.groupLocked = new Renderer[4];
		Transform groups = Obj("groups", groupBoard, 0, 0).transform;
		for (int g = 0; g < 4; g++)
		{
			Transform group = Sprite("group" + (g + 1), groups, g == 0 ? 0 : 12.5f, -0.2162094f).transform;
			picker.button[g] = group;
			picker.groupLogos[g] = Hidden("groupLogo" + (g + 1), group, 0, 3);
			picker.groupLocked[g] = Sprite("groupLock" + (g + 1), group, 0, -3).renderer;
			picker.boards[g] = Obj("group" + (g + 1) + "Levels", levelBoard, 0, 0);
			for (int i = 0; i < 14; i++)
			{
				int n = g * 14 + i + 1;
				GameObject icon = Sprite("l" + n, picker.boards[g].transform, -15 + 5 * (i % 7), i < 7 ? 5 : -3);
				Box(icon, 4, 4);
				Hidden("open" + n, icon.transform, 0, 0).gameObject.AddComponent<Animation2D>();
				Hidden("done" + n, icon.transform, 0, 0).gameObject.AddComponent<Animation2D>();
				picker.levelNumber[n - 1] = icon;
			}
		}
		return picker;
	}
}
