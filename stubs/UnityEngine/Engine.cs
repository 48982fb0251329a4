// Stand-in for the Unity engine (not Unity): the engine's own part. The host registers the scenes;
// loading one builds it and calls Awake, then Start, on its active objects; each step calls
// FixedUpdate then Update, by name, on every active MonoBehaviour; a tap sends OnMouseDown and
// OnMouseUp to one object.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static string pending;
		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		// What the game asked of the engine (an address opened, a scene loaded, a sound started).
		public static List<string> log = new List<string>();

		internal static void Report(string message)
		{
			log.Add(message);
		}

		internal static IEnumerable<GameObject> Active()
		{
			return objects.ToList().Where(g => g.activeInHierarchy);
		}

		public static string Path(GameObject g)
		{
			Transform parent = g.transform.parent;
			return parent == null ? g.name : Path(parent.gameObject) + "/" + g.name;
		}

		public static void LoadScene(string name)
		{
			pending = null;
			foreach (GameObject g in objects.Where(g => !g.keep))
			{
				g.destroyed = true;
			}
			objects.RemoveAll(g => g.destroyed);
			System.Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Report("scene " + name + " is not held here: left empty");
				return;
			}
			build();
			foreach (GameObject g in objects.ToList())
			{
				Awake(g);
			}
			SendAll(null);
		}

		public static void Step()
		{
			SendAll("FixedUpdate");
			SendAll("Update");
			if (pending != null)
			{
				LoadScene(pending);
			}
		}

		public static void SendMessage(GameObject g, string method)
		{
			foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (behaviour && g.activeInHierarchy)
				{
					if (!behaviour.started)
					{
						behaviour.started = true;
						Invoke(behaviour, "Start");
					}
					Invoke(behaviour, method);
				}
			}
		}

		internal static void Awake(GameObject g)
		{
			if (g.activeInHierarchy)
			{
				foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>().ToList())
				{
					Invoke(behaviour, "Awake");
				}
			}
		}

		static void SendAll(string method)
		{
			foreach (GameObject g in objects.ToList())
			{
				SendMessage(g, method);
			}
		}

		static void Invoke(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = method == null ? null : behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				info?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
