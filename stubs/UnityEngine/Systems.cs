// Stand-in for Unity: input, resources, PlayerPrefs, sound, Application and scenes, only the members the game calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position;
	}

	// Input follows what the player is told: held keys, and a click for the one frame that it runs.
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static bool clicked;

		public static Vector3 mousePosition { get; private set; }
		public static bool touchSupported { get { return false; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }

		public static void Hold(string key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		public static void Click(Vector2 p) { clicked = true; mousePosition = p; }
		internal static void EndFrame() { clicked = false; }
		internal static void Reset() { held.Clear(); clicked = false; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && clicked; }
		public static bool GetButton(string name) { return held.Contains(name); }

		public static float GetAxisRaw(string axis)
		{
			// Only these two axes, built from the held keys Right, Left, Up and Down, give a
			// value; any other name gives 0, where Unity throws for an axis that is not set up.
			if (axis == "Arrow_X") return (held.Contains("Right") ? 1 : 0) - (held.Contains("Left") ? 1 : 0);
			if (axis == "Arrow_Y") return (held.Contains("Up") ? 1 : 0) - (held.Contains("Down") ? 1 : 0);
			return 0;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		static Sprite[] images;

		// A registered prefab, or Resources/<path>.csv from the output folder as a TextAsset.
		public static Object Load(string path)
		{
			GameObject prefab = Engine.Prefab(path);
			if (prefab != null) return prefab;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".csv");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
		}

		// The placeholder art: blank sprites named as the sheets' cells.
		public static T[] LoadAll<T>(string path) where T : Object
		{
			if (images == null)
			{
				List<Sprite> list = new List<Sprite>();
				for (int i = 0; i < 136; i++) { list.Add(new Sprite("font_" + i)); list.Add(new Sprite("datab_font_" + i)); }
				for (int i = 0; i < 1024; i++) list.Add(new Sprite("game_backg_" + i));
				images = list.ToArray();
			}
			// The path is ignored and every call returns the same sprites, while Unity loads the
			// assets under that path.
			return images as T[];
		}
	}

	// Kept in a plain key=value file; UNITY_PLAYERPREFS names it.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		public static string FilePath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
				return string.IsNullOrEmpty(p) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity_playerprefs") : p;
			}
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int eq = line.IndexOf('=');
							if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
						}
					}
				}
				return values;
			}
		}

		public static void Reload() { values = null; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (var kv in Values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	// Placeholder sound: a clip is only its name.
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	// No real sound: each start, stop and one-shot is printed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop; in Unity it turns false when a clip that does not
			// loop ends.
			isPlaying = true;
			Engine.Log("sound: play " + clip?.name + " volume " + volume.ToString("0.00") + (loop ? " loop" : ""));
		}

		public void Stop()
		{
			if (isPlaying) Engine.Log("sound: stop " + clip?.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip one, float volumeScale)
		{
			Engine.Log("sound: se " + one?.name + " volume " + volumeScale.ToString("0.00"));
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.LoadScene(name); }
		public static void OpenURL(string url) { Engine.Log("open url: " + url); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string name) { Engine.LoadScene(name); }
		public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName }; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
