// Stand-in for the Unity engine (not Unity): values, rolls, logging, the platform, resources and
// saved preferences, with only the members that the game's scripts and the example host call.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float value
		{
			get { return (float)random.NextDouble(); }
		}

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer,
	}

	public static class Application
	{
		// Settable here, so that the host can play another platform.
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		// Opens nothing: reports the address it would open.
		public static void OpenURL(string url)
		{
			Engine.Report("open URL " + url);
		}

		// The scene is replaced at the end of the step.
		public static void LoadLevel(string name)
		{
			Engine.Report("load scene " + name);
			Engine.pending = name;
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}

		// The host's part: what the Resources folder holds. A prefab is kept out of the scene.
		public static void Add(string path, Object asset)
		{
			assets[path] = asset;
			Engine.objects.Remove(asset as GameObject);
		}
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}
}
