// Stand-in for the Unity engine, not the engine itself: its objects and components, with only the
// members that the scripts and the example host use. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.objects.Where(go => go.active).SelectMany(go => go.components).Where(c => type.IsInstanceOfType(c)).ToArray();
			Array array = Array.CreateInstance(type, found.Length);
			Array.Copy(found, array, found.Length);
			return (Object[])array;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept, dropped;
		bool isActive = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool active
		{
			get { return isActive; }
			set
			{
				if (isActive == value)
					return;
				isActive = value;
				Engine.Activated(this);
			}
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name)
		{
			// Matches the exact name only; Unity's Find also accepts a path, a parent's and a
			// child's names joined by a slash.
			return Engine.objects.FirstOrDefault(go => go.active && go.name == name);
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			for (int i = 0; i < transform.childCount; i++)
				transform.GetChild(i).gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
				Engine.Activated(this);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		internal IEnumerable<MonoBehaviour> Behaviours()
		{
			return components.OfType<MonoBehaviour>().ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null)
					Engine.Refresh(b);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.CancelInvoke(this, methodName);
		}

		public void StartCoroutine(string methodName)
		{
			Engine.StartCoroutine(this, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutine(this, methodName);
		}
	}

	// Position is the parent's position plus localPosition: translation only, as the scripts need.
	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// Kept per transform and not combined with the parent's, unlike Unity, where rotation is
		/// the world rotation and turns with the parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// The scale that the object is drawn at: its own times its parents'.
		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 keep = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = keep;
			}
		}

		public int childCount { get { return children.Count; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
		}
	}

	public class Renderer : Component
	{
		bool instanced;

		public bool enabled = true;
		public Material sharedMaterial;

		// A copy of the shared material, made on first read and kept by this renderer.
		public Material material
		{
			get
			{
				if (!instanced)
				{
					sharedMaterial = new Material(sharedMaterial);
					instanced = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material(string name)
		{
			this.name = name;
		}

		public Material(Material source)
		{
			name = source.name + " (Instance)";
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Texture : Object
	{
	}

	public class Font : Object
	{
	}

	public class TextMesh : Component
	{
		public string text;
		public Font font;
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// Only prints and always returns true; Unity plays the default clip and returns false when
		/// there is none.
		/// </summary>
		public bool Play()
		{
			Engine.Print("[animation] " + name + " plays");
			return true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// No clip ends here, so this stays true until Stop, while in Unity it turns false when a
		/// clip that does not loop finishes.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Print("[audio] " + name + ": " + clip.name + " on, volume " + volume);
		}

		public void Stop()
		{
			if (!isPlaying)
				return;
			isPlaying = false;
			Engine.Print("[audio] " + name + ": " + clip.name + " off, volume " + volume);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Engine.Print("[audio] " + name + ": " + clip.name + ", volume " + volume);
		}
	}

	// Orthographic: orthographicSize world units from the centre to the top of the screen.
	public class Camera : Behaviour
	{
		public float orthographicSize = 16;

		public static Camera main
		{
			get { return Engine.objects.Where(go => go.active && go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = transform.position;
			Vector3 origin = new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel, c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, c.z);
			// The camera's rotation is ignored: the ray always points along +z from the screen
			// point's place in the camera's plane.
			return new Ray(origin, Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / UnitsPerPixel + Screen.width / 2f, (position.y - c.y) / UnitsPerPixel + Screen.height / 2f, position.z - c.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// The enabled colliders of active objects whose box, at the object's position and drawn scale, holds the ray's x and y.
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Collider c = go.collider;
				if (!go.active || c == null || !c.enabled)
					continue;
				Vector3 p = go.transform.position, s = go.transform.lossyScale;
				if (Math.Abs(ray.origin.x - p.x) <= Math.Abs(c.size.x * s.x) / 2 && Math.Abs(ray.origin.y - p.y) <= Math.Abs(c.size.y * s.y) / 2)
					hits.Add(new RaycastHit { transform = go.transform });
			}
			return hits.ToArray();
		}
	}
}
