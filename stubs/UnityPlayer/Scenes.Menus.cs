// Stand-in for the Unity player's scene files: the menu scenes (ssel, ishop, datab, clear, over, staffr).
using UnityEngine;

namespace UnityPlayer
{
	public static partial class Scenes
	{
		// The staff roll's rising lines and cast (each rises by StaffR_ObjectScrl until it leaves at the top).
		static void MenuPrefabs()
		{
			GameObject line = Obj("CharParent_SR", 0, 0);
			line.AddComponent<CharParent>();
			line.AddComponent<StaffR_ObjectScrl>();
			Engine.RegisterPrefab("Prefabs/CharParent_SR", line);
			GameObject cast = Spr("CastObject_SR", 0, 0);
			cast.AddComponent<StaffR_ObjectScrl>();
			Engine.RegisterPrefab("Prefabs/CastObject_SR", cast);
		}

		static void SSel()
		{
			Spr("ssel_backg", 0, 0);
			// The four characters: SSel_ButtonCtrl reads them by the title's tags; all grey until Start lights the chosen one.
			string[] chara = { "button_mona", "button_giko", "button_moraler", "button_ci" };
			string[] charaTag = { "Button_NewGame", "Button_Continue", "Button_Manual", "Button_STest" };
			for (int i = 0; i < 4; i++)
			{
				Button(chara[i], -1.6f + i * 0.45f, 0.95f, 40, 32, charaTag[i]).GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
			}
			// Stages 1..9 along a path, tagged as SSel_ButtonCtrl compares them; the castle and stage 9 stay hidden until eight are cleared.
			string[] stageTag = { "Button_UpArrow", "Button_DownArrow", "Button_LeftArrow", "Button_RightArrow", "Button_Jump", "Button_Attack", "Button_Special", "Button_Pause", "Button_ItemBox" };
			GameObject s9 = null;
			for (int i = 0; i < 9; i++)
			{
				s9 = Button("button_s" + (i + 1), -1.6f + (i % 3) * 0.5f + (i / 3) * 0.1f, 0.35f - (i / 3) * 0.5f, 32, 32, stageTag[i]);
			}
			s9.GetComponent<SpriteRenderer>().enabled = false;
			Spr("StageSel_castle", -0.4f, -0.5f).GetComponent<SpriteRenderer>().enabled = false;
			Spr("StageSel_mychara", 0, 0);
			Button("Button_Start", 1.5f, 0.45f, 80, 24);
			Button("Button_Shop", 1.5f, 0.1f, 80, 24);
			Button("Button_AADB", 1.5f, -0.25f, 80, 24);
			Button("Button_OK", 1.5f, -0.95f, 64, 24);
			Ctrl<SSel_ButtonCtrl>();
		}

		static void IShop()
		{
			Obj("BGParent_Main", -2f, -1.2f).AddComponent<BGParent>();
			Chars("CharParent_MyWarall", 1.2f, 1.0f);
			for (int i = 0; i < 3; i++) Spr("ItemPanel_" + i, -0.6f + i * 0.6f, 0.5f);
			Button("Button_BPrev", -1.2f, 0.5f, 24, 24);
			Button("Button_BNext", 1.2f, 0.5f, 24, 24);
			Chars("CharParent_Price", -0.3f, 0.1f);
			Button("Button_BPlay", 0.6f, 0.1f, 64, 24);
			Button("Button_OK", 1.5f, -0.95f, 64, 24);
			TalkBox(-0.3f, -0.6f, 1.3f);	// Gana's words
			Ctrl<IShop_ButtonCtrl>();
		}

		// Two pages side by side: the list (on screen) and an AA's page 4 units to its right; DataB_ButtonCtrl
		// slides backg (the sprites and buttons) from x -2 to -6 and CanvasG (the texts) from 2 to -2.
		static void DataB()
		{
			Transform bg = Obj("backg", -2f, 0f).transform;
			Chars("CharParent_DCCount", 1.2f + 2, 1.0f, bg);
			Button("Button_SPrev", 1.0f + 2, 0.5f, 32, 24, null, bg);
			Button("Button_BPrev", 1.0f + 2, 0.2f, 32, 24, null, bg);
			Button("Button_BPlay", 1.0f + 2, -0.1f, 48, 24, null, bg);
			Button("Button_BNext", 1.0f + 2, -0.4f, 32, 24, null, bg);
			Button("Button_SNext", 1.0f + 2, -0.7f, 32, 24, null, bg);
			Button("Button_OK", 1.5f + 2, -0.95f, 64, 24, null, bg);
			Chars("CharParent_DCNum", -1.8f + 6, 1.0f, bg);
			Chars("CharParent_DCName_0", -1.3f + 6, 1.0f, bg);
			Chars("CharParent_DCName_1", -1.3f + 6, 0.85f, bg);
			Spr("DataBase_Illust", -1.3f + 6, 0.1f, bg);
			Button("Button_Delete", 1.5f + 6, -0.95f, 64, 24, null, bg);
			Transform ca = Obj("CanvasG", 2f, 0f).transform;
			for (int i = 0; i < 7; i++) Txt("DName_" + i, -1.8f - 2, 0.75f - i * 0.25f, ca);
			for (int i = 0; i < 5; i++) Txt("Data_" + i, -0.5f + 2, 0.6f - i * 0.25f, ca);
			Ctrl<DataB_ButtonCtrl>();
		}

		static void Clear()
		{
			Chars("CharParent_SClearNC", -0.4f, 0.3f);
			Button("Button_OK", 0, -0.6f, 64, 24);
			Ctrl<Clear_ButtonCtrl>();
		}

		static void Over()
		{
			Chars("CharParent_GOverNC", -0.32f, 0.3f);
			Button("Button_Continue", -0.5f, -0.6f, 80, 24);
			Button("Button_OK", 0.5f, -0.6f, 64, 24);
			Ctrl<Over_ButtonCtrl>();
		}

		// The lift with the characters on the left; the credits and the cast rise on the right, about x 0.72.
		static void StaffR()
		{
			Obj("BGParent_Back", -2f, -1.2f).AddComponent<BGParent>();
			Spr("Lift", -1.0f, -0.4f);
			Chars("CharParent_TFP", 0.72f - 19 * 0.04f, 0.3f);
			Chars("CharParent_PB", 0.72f - 11 * 0.04f, -0.1f);
			Chars("CharParent_TJ", 0.72f - 10 * 0.04f, -0.3f);
			Ctrl<StaffR_FieldScrl>();
		}
	}
}
