// Stand-in for the Unity player's scene and prefab files: the game scene and the enemy prefab.
using UnityEngine;

namespace UnityPlayer
{
	public static partial class Scenes
	{
		// Every enemy, item, shot and smoke: the box is set by Game_EnemyCtrl.EBorn.
		static void GamePrefabs()
		{
			GameObject en = Spr("Enemy", 0, 0);
			en.tag = "Enemy";
			en.AddComponent<BoxCollider2D>();
			en.AddComponent<Game_EnemyCtrl>();
			Engine.RegisterPrefab("Prefabs/Enemy", en);
		}

		static void Game()
		{
			GameObject main = Obj("BGParent_Main", 0, 0);
			main.AddComponent<BGParent>();
			main.AddComponent<Game_FieldScrl>();
			main.AddComponent<Game_WarpJudge>();
			Obj("BGParent_Back", 0, 0).AddComponent<BGParent>();
			Spr("Rain", 0, 0);
			Spr("Lake", 0, 0);
			Obj("EnemyParent", 0, 0).AddComponent<Game_EnemyBorn>();
			GameObject my = Spr("My", 0, 0);
			my.tag = "My";
			BoxCollider2D box = my.AddComponent<BoxCollider2D>();
			box.offset = new Vector2(0, -4);
			box.size = new Vector2(14, 22);
			my.AddComponent<Game_MyCtrl>();
			GameObject liftCol = Obj("LiftCol", 0, 0, my.transform);
			liftCol.tag = "LiftCol";
			box = liftCol.AddComponent<BoxCollider2D>();
			box.offset = new Vector2(0, -16);
			box.size = new Vector2(12, 4);

			// The item box: its four panels are clicked on the UI layer (5), the only one its mask holds.
			Transform ib = Obj("ItemBox", 0, 0).transform;
			ib.gameObject.AddComponent<Game_ItemBox>().ckLM = 1 << 5;
			string[] panels = { "IBox_PDrink", "IBox_SDrink", "IBox_ExitP", "IBox_CChange" };
			for (int i = 0; i < 4; i++) Button(panels[i], -1.2f + i * 0.8f, 0.5f, 32, 32, "Button_File" + (char)('A' + i), ib).layer = 5;
			string[] shown = { "IBox_FallG", "IBox_AtkUp", "IBox_WpnP_0", "IBox_WpnP_1", "IBox_WpnP_2", "IBox_WpnP_3", "IBox_SPow" };
			for (int i = 0; i < 7; i++) Spr(shown[i], -1.2f + (i % 4) * 0.8f, i < 2 ? 0f : i < 6 ? -0.5f : -1f, ib);
			Chars("CharParent_PDrinkC", -1.2f, 0.2f, ib);
			Chars("CharParent_SDrinkC", -0.4f, 0.2f, ib);
			Chars("CharParent_FallGC", -1.2f, -0.2f, ib);
			Chars("CharParent_AtkUpC", -0.4f, -0.2f, ib);
			Chars("CharParent_Coin", 0.4f, -0.2f, ib);
			Chars("CharParent_DataChip", 1.2f, -0.2f, ib);

			// The HUD that Game_WarpJudge draws.
			Chars("CharParent_Life", -1.92f, 1.08f);
			Chars("CharParent_Pow", -1.92f, 0.98f);
			Chars("CharParent_Boss", 1.04f, 0.98f);
			Chars("CharParent_Zanki", 1.68f, 1.08f);
			GameObject sd = Obj("StageDraw", 0, 0.4f);
			sd.AddComponent<CharParent>();
			sd.AddComponent<Game_StageDraw>();
		}
	}
}
