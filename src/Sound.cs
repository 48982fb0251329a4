using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the BGM on one source and each SE on its channel's own source. Clips load from
/// Resources/Sounds; the sources live on objects kept across scene loads.
/// </summary>
public static class Sound
{
	static Dictionary<string, AudioClip> bgms = new Dictionary<string, AudioClip>();
	static Dictionary<string, AudioClip> ses = new Dictionary<string, AudioClip>();
	static Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

	//---------------------------
	// 音源 (名前ごとに1つ)
	//---------------------------
	static AudioSource GetSource(string name)
	{
		AudioSource source;
		if (!sources.TryGetValue(name, out source))
		{
			GameObject g = new GameObject(name);
			Object.DontDestroyOnLoad(g);
			source = g.AddComponent<AudioSource>();
			sources[name] = source;
		}
		return source;
	}

	public static void LoadBgm(string key, string name)
	{
		bgms[key] = Resources.Load("Sounds/" + name) as AudioClip;
	}

	public static void PlayBgm(string key, bool loop)
	{
		AudioSource source = GetSource("Bgm");
		source.clip = bgms[key];
		source.loop = loop;
		source.Play();
	}

	public static void StopBgm()
	{
		GetSource("Bgm").Stop();
	}

	// Play restarts the channel's source, so a new SE cuts what that channel played before.
	public static void PlaySe(string name, int channel)
	{
		if (!ses.ContainsKey(name))
		{
			ses[name] = Resources.Load("Sounds/" + name) as AudioClip;
		}
		AudioSource source = GetSource("Se" + channel);
		source.clip = ses[name];
		source.Play();
	}
}
