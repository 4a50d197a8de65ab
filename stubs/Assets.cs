// Plain stand-in of Unity's assets, resources, settings and log, written so the game's scripts run outside Unity;
// not Unity's code. A file under the build output's Resources/ folder loads as a TextAsset; any other path gives
// a blank placeholder of the asked type named after the path (the missing art and prefabs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Shader : Object
	{
		/// <summary>
		/// Never gives null here, unlike Unity, which gives null for an unknown shader name.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

		public Material(Shader shader) { this.shader = shader; }

		public Shader shader { get; }

		public void SetFloat(string name, float value) => m_Floats[name] = value;
		public float GetFloat(string name) => m_Floats.TryGetValue(name, out float value) ? value : 0f;
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Only sets isPlaying, which then stays true; Unity plays the clip and clears isPlaying
		/// when a non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path) => Load<Object>(path);

		public static T Load<T>(string path) where T : Object
		{
			if (!s_Loaded.TryGetValue(path, out Object asset))
				s_Loaded[path] = asset = Create(path, typeof(T) == typeof(Object) ? typeof(GameObject) : typeof(T));
			return asset as T;
		}

		private static Object Create(string path, Type type)
		{
			string name = Path.GetFileName(path);
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
			// Any file found loads as a TextAsset whatever T asks for, so the cast gives null for
			// other types, unlike Unity.
			if (file != null) return new TextAsset(File.ReadAllText(file)) { name = name };
			if (type != typeof(GameObject))
			{
				var placeholder = (Object)Activator.CreateInstance(type);
				placeholder.name = name;
				return placeholder;
			}
			var prefab = new GameObject(name, false);
			Type component = typeof(Resources).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
			if (component != null) prefab.AddComponent(component);
			return prefab;
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> s_Ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => s_Ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => s_Ints[key] = value;
		public static void DeleteKey(string key) => s_Ints.Remove(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
