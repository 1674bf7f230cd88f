// Stand-in for the Unity player: runs the frames and takes the typed commands
// (frames N, click NAME, click X Y, hold KEY, release KEY, show [NAME], quit), printing what happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
	public class Player
	{
		static Dictionary<FieldInfo, object> initialStatics;
		readonly TextWriter output;

		// A new player is a fresh start of the game: the engine emptied and the game's statics as first loaded.
		public Player(TextWriter output)
		{
			this.output = output;
			Engine.Reset();
			Engine.Out = output;
			Engine.SceneBuilder = Scenes.Build;
			PlayerPrefs.Reload();
			UnityEngine.Random.InitState(0);
			ResetStatics();
			Scenes.RegisterPrefabs();
		}

		static void ResetStatics()
		{
			const BindingFlags f = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			if (initialStatics == null)
			{
				initialStatics = new Dictionary<FieldInfo, object>();
				foreach (Type t in typeof(SoundManager).Assembly.GetTypes())
				{
					if (t.IsGenericTypeDefinition) continue;
					foreach (FieldInfo fi in t.GetFields(f))
					{
						if (fi.IsLiteral || fi.IsInitOnly) continue;
						object v = fi.GetValue(null);
						initialStatics[fi] = v is Array a ? a.Clone() : v;
					}
				}
			}
			foreach (var kv in initialStatics) kv.Key.SetValue(null, kv.Value is Array a ? a.Clone() : kv.Value);
		}

		public void Start(string scene) { Engine.LoadSceneNow(scene); }

		public void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

		// Runs one command line; false on quit.
		public bool Run(string line)
		{
			string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return true;
			switch (w[0])
			{
				case "frames":
					Frames(w.Length > 1 ? int.Parse(w[1]) : 1);
					break;
				case "click":
					if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
						&& float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
					{
						Click(new Vector2(x, y));
					}
					else if (w.Length > 1)
					{
						Click(w[1]);
					}
					break;
				case "hold":
				case "release":
					if (w.Length > 1) Input.Hold(w[1], w[0] == "hold");
					break;
				case "show":
					output.WriteLine(w.Length > 1 ? Show(w[1]) : ShowAll());
					break;
				case "quit":
					return false;
				default:
					output.WriteLine("unknown command: " + w[0] + " (frames N, click NAME, click X Y, hold KEY, release KEY, show [NAME], quit)");
					break;
			}
			return true;
		}

		public void Click(Vector2 p)
		{
			Input.Click(p);
			Engine.Frame();
		}

		// A click at the centre of the named or tagged object's box, for the one frame that it runs.
		public void Click(string name)
		{
			GameObject go = Engine.FindAny(name);
			if (go == null)
			{
				output.WriteLine("no object " + name);
				return;
			}
			Vector2 p = go.transform.position;
			BoxCollider2D box = go.GetComponent<BoxCollider2D>();
			if (box != null)
			{
				box.Box(out float x0, out float y0, out float x1, out float y1);
				p = new Vector2((x0 + x1) / 2, (y0 + y1) / 2);
			}
			Click(p);
		}

		public void Quit() { PlayerPrefs.Save(); }

		public string ShowAll()
		{
			StringBuilder sb = new StringBuilder("scene " + Engine.SceneName + " frame " + Engine.FrameCount);
			foreach (GameObject go in new List<GameObject>(Engine.Objects))
			{
				if (go.transform.parent == null) sb.Append('\n').Append(Describe(go));
			}
			return sb.ToString();
		}

		// The object and its children: name, active, position, sprite, colour, the text of a Text, the characters of a CharParent.
		public string Show(string name)
		{
			GameObject go = Engine.FindAny(name);
			if (go == null) return "no object " + name;
			StringBuilder sb = new StringBuilder(Describe(go));
			if (go.GetComponent<CharParent>() == null && go.GetComponent<BGParent>() == null)
			{
				foreach (Transform child in go.transform) sb.Append("\n  ").Append(Describe(child.gameObject));
			}
			return sb.ToString();
		}

		public static string Describe(GameObject go)
		{
			StringBuilder sb = new StringBuilder(go.name);
			if (go.tag != "Untagged") sb.Append(" tag=").Append(go.tag);
			sb.Append(" active=").Append(go.activeInHierarchy ? "yes" : "no");
			sb.Append(" pos=").Append(go.transform.position);
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			if (sr != null)
			{
				sb.Append(" sprite=").Append(sr.sprite == null ? "none" : sr.sprite.name).Append(" color=").Append(sr.color);
				if (!sr.enabled) sb.Append(" hidden");
			}
			Text tx = go.GetComponent<Text>();
			if (tx != null) sb.Append(" text=\"").Append(tx.text.Replace("\n", "\\n")).Append('"').Append(tx.enabled ? "" : " hidden");
			if (go.GetComponent<CharParent>() != null) sb.Append(" chars=\"").Append(Chars(go)).Append('"');
			if (go.GetComponent<BGParent>() != null) sb.Append(" chips=").Append(go.transform.childCount);
			else if (go.transform.childCount > 0) sb.Append(" children=").Append(go.transform.childCount);
			return sb.ToString();
		}

		// The characters a CharParent shows, read back from its chips' sprites.
		public static string Chars(GameObject charParent)
		{
			string decode = (string)typeof(CharParent).GetField("_decode", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
			StringBuilder sb = new StringBuilder();
			foreach (Transform child in charParent.transform)
			{
				Sprite s = child.GetComponent<SpriteRenderer>().sprite;
				int n = s == null ? -1 : int.Parse(s.name.Substring(s.name.LastIndexOf('_') + 1));
				sb.Append(n >= 0 && n < decode.Length ? decode[n] : '?');
			}
			return sb.ToString();
		}
	}
}
