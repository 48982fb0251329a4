// Stand-in for the Unity engine (not Unity): the objects and components that the game's scripts,
// its new classes and the example host call, with only those members.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool IsAlive()
		{
			return !destroyed;
		}

		// False for null and for a destroyed object, as in Unity.
		public static implicit operator bool(Object obj)
		{
			return obj != null && obj.IsAlive();
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.Active().SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			Engine.objects.Remove(obj as GameObject);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}

		// Copies the object and its components (a prefab has no children here); Awake runs at once.
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			Engine.Awake(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// A path such as "Stage/StageA/Enemy011" matches the end of an active object's path.
		public static GameObject Find(string path)
		{
			return Engine.Active().FirstOrDefault(g => Engine.Path(g) == path || Engine.Path(g).EndsWith("/" + path));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		internal override bool IsAlive()
		{
			return !destroyed && !gameObject.destroyed;
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
		public Sprite sprite;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	// No sound device: the source keeps its clip and state, and reports what it was asked to play.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = clip != null;
			Engine.Report("play " + (clip ? clip.name : "nothing") + " on " + gameObject.name);
		}

		public void Stop()
		{
			isPlaying = false;
			Engine.Report("stop " + gameObject.name);
		}
	}
}
