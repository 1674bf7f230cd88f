// Stand-in for the Unity player's scene and prefab files: builds, for each scene, only the objects,
// components, tags, layers, positions and collider boxes that the game's scripts look up.
// Screen 400 x 240 pixels = 4 x 2.4 world units, centred on (0, 0); sprites at scale 0.01 (sizes in pixels).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
	public static partial class Scenes
	{
		public static void Build(string name)
		{
			Common();
			switch (name)
			{
				case "rogo": Rogo(); break;
				case "title": Title(); break;
				case "stest": STest(); break;
				case "fsel": FSel(); break;
				case "game": Game(); break;
				case "ssel": SSel(); break;
				case "ishop": IShop(); break;
				case "datab": DataB(); break;
				case "clear": Clear(); break;
				case "over": Over(); break;
				case "staffr": StaffR(); break;
				case "storyd_0": case "storyd_1": case "storyd_2": case "storyd_3": case "storyd_4": case "storyd_5": StoryD(name); break;
				default: Engine.Log("no such scene: " + name); break;
			}
		}

		public static void RegisterPrefabs()
		{
			Engine.BuildPrefabs(() =>
			{
				GameObject chip = Spr("BGChip", 0, 0);
				chip.AddComponent<BGChip>();
				Engine.RegisterPrefab("Prefabs/BGChip", chip);
				GameObject charChip = Spr("CharChip", 0, 0);
				charChip.AddComponent<CharChip>();
				Engine.RegisterPrefab("Prefabs/CharChip", charChip);
				MenuPrefabs();
				GamePrefabs();
			});
		}

		// Every scene: the SoundManager (unless one was kept from the last scene) and the fade.
		static void Common()
		{
			if (GameObject.Find("SoundManager") == null)
			{
				GameObject go = new GameObject("SoundManager");
				SoundManager sm = go.AddComponent<SoundManager>();
				sm.bgmSource = go.AddComponent<AudioSource>();
				sm.seSource = go.AddComponent<AudioSource>();
				sm.setrack = new AudioClip[36];
			}
			GameObject fade = Spr("Fade", 0, 0);
			fade.transform.localScale = new Vector3(4, 2.4f, 1);
			fade.AddComponent<FadeChange>();
		}

		static GameObject Obj(string name, float x, float y, Transform parent = null)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		static GameObject Spr(string name, float x, float y, Transform parent = null)
		{
			GameObject go = Obj(name, x, y, parent);
			go.AddComponent<SpriteRenderer>();
			go.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			return go;
		}

		// A clickable sprite: named and tagged alike unless a tag is given, with a box of w x h pixels.
		static GameObject Button(string name, float x, float y, float w = 64, float h = 24, string tag = null, Transform parent = null)
		{
			GameObject go = Spr(name, x, y, parent);
			go.tag = tag ?? name;
			go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
			return go;
		}

		static CharParent Chars(string name, float x, float y, Transform parent = null)
		{
			return Obj(name, x, y, parent).AddComponent<CharParent>();
		}

		static Text Txt(string name, float x, float y, Transform parent = null)
		{
			return Obj(name, x, y, parent).AddComponent<Text>();
		}

		// CharaTalk on TalkBack, with the speaker's name, the lines and the tap mark (hidden until a line is all shown),
		// w units left and right of its centre.
		static void TalkBox(float x, float y, float w)
		{
			GameObject back = Spr("TalkBack", x, y);
			back.AddComponent<CharaTalk>();
			Txt("TalkName", -w, 0.22f, back.transform);
			Txt("TalkLines", -w, 0.05f, back.transform);
			Text tap = Txt("TalkTap", w, -0.22f, back.transform);
			tap.text = "▼";
			tap.enabled = false;
		}

		static T Ctrl<T>() where T : MonoBehaviour, new()
		{
			return new GameObject(typeof(T).Name).AddComponent<T>();
		}

		static void Rogo()
		{
			Spr("rogo", 0, 0);
			Ctrl<RogoTimer>();
		}

		static void Title()
		{
			Spr("title_backg", 0, 0);
			Txt("Copyright", 0, -1.1f);
			Button("Button_NewGame", 0, -0.3f, 96, 24);
			Button("Button_STest", 0, -0.6f, 96, 24);
			Button("PrivacyLink", 1.5f, -1.1f, 80, 16, "Untagged").AddComponent<Title_PrivacyLink>();
			Ctrl<Title_ButtonCtrl>();
		}

		static void FSel()
		{
			Button("Button_FileA", 0, 0.5f, 160, 32);
			Button("Button_FileB", 0, 0, 160, 32);
			Button("Button_FileC", 0, -0.5f, 160, 32);
			Ctrl<FSel_ButtonCtrl>();
		}

		static void STest()
		{
			Chars("CharParent_STestNC", -0.6f, 0.9f);
			Chars("CharParent_BGMNC", -1.2f, 0.3f);
			Chars("CharParent_SENC", -1.2f, -0.3f);
			Chars("CharParent_BGMTrack", 0f, 0.3f);
			Chars("CharParent_SETrack", 0f, -0.3f);
			Button("Button_BPrev", -0.5f, 0.3f, 24, 24);
			Button("Button_BNext", 0.5f, 0.3f, 24, 24);
			Button("Button_BPlay", 1.2f, 0.3f, 48, 24);
			Button("Button_SPrev", -0.5f, -0.3f, 24, 24);
			Button("Button_SNext", 0.5f, -0.3f, 24, 24);
			Button("Button_SPlay", 1.2f, -0.3f, 48, 24);
			Button("Button_OK", 1.5f, -0.95f, 64, 24);
			Ctrl<STest_ButtonCtrl>();
		}
	}
}
