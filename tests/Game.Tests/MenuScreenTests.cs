/*
 * Checks each menu scene. Every test starts a fresh Play at one scene, sets the Game_WarpJudge
 * statics that scene reads, and clicks named buttons. It then checks the statics, sprite names,
 * colours, shown characters and text, printed sounds and the scene that follows. Refused is the
 * exact line printed when a choice is not allowed. The helpers look objects up by name at the
 * moment they are called, so they read whatever the current scene holds. Scene changes come 105
 * frames after the click that starts them.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

namespace Game.Tests
{
	// The menu screens: stage select, item shop, AA database, stage clear, game over and staff roll.
	public class MenuScreenTests
	{
		const string Refused = "sound: se setrack_3 volume 0.75";

		static SpriteRenderer SR(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>(); }
		static string Chars(string name) { return Player.Chars(GameObject.Find(name)); }
		static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
		static float X(string name) { return GameObject.Find(name).transform.position.x; }

		[Fact]
		public void StageSelect_PicksCharacterAndReachedStage_StartsThatStage()
		{
			Play p = new Play("ssel");
			// cstage 1 opens the first two stages, so button_s2 sets stage 1 but button_s3 is
			// refused as the last line printed. The chosen character is drawn at full red and the
			// others at half.
			Game_WarpJudge.cstage = 1;
			string o = p.Run("frames 1", "click button_giko", "click button_s2", "click button_s3");
			Assert.Equal(1, Game_MyCtrl.mychr);
			Assert.Equal(1f, SR("button_giko").color.r);
			Assert.Equal(0.5f, SR("button_mona").color.r);
			Assert.Equal(1, Game_WarpJudge.stage);
			Assert.Equal(X("button_s2"), X("StageSel_mychara"));
			Assert.EndsWith(Refused + "\n", o);
			// The scene change lands on the 105th frame after Start: after 104 frames it is still
			// stage select.
			p.Run("click Button_Start", "frames 104");
			Assert.Equal("ssel", p.Scene);
			p.Run("frames 1");
			Assert.Equal("game", p.Scene);
			Assert.Equal(1, Game_WarpJudge.stage);
		}

		[Theory]
		[InlineData("Button_Shop", "ishop")]
		[InlineData("Button_AADB", "datab")]
		public void StageSelect_ShopAndDatabaseButtons_OpenThoseScreens(string button, string scene)
		{
			Play p = new Play("ssel");
			p.Run("frames 1", "click " + button, "frames 105");
			Assert.Equal(scene, p.Scene);
		}

		[Fact]
		public void StageSelect_OnlyReachedStagesAreChosen_TheNinthOnceEightAreCleared()
		{
			Play p = new Play("ssel");
			// With cstage 2, buttons s1 and s3 show different sprites from the closed s4. Stage
			// 3's button is taken, s4 is refused, and s9 leaves stage at 2 while s9 and the castle
			// stay hidden.
			Game_WarpJudge.cstage = 2;
			p.Run("frames 1");
			Assert.Equal("Stage_Chr_18", SR("button_s1").sprite.name);
			Assert.Equal("Stage_Chr_11", SR("button_s3").sprite.name);
			Assert.Equal("Stage_Chr_3", SR("button_s4").sprite.name);
			Assert.DoesNotContain(Refused, p.Run("click button_s3"));
			Assert.Contains(Refused, p.Run("click button_s4"));
			p.Run("click button_s9");
			Assert.Equal(2, Game_WarpJudge.stage);
			Assert.False(SR("button_s9").enabled);
			Assert.False(SR("StageSel_castle").enabled);

			p = new Play("ssel");
			// cstage 8 opens every stage: button s(i+1) sets stage i for all nine, and s9 and the
			// castle become visible.
			Game_WarpJudge.cstage = 8;
			p.Run("frames 1");
			for (int i = 0; i < 9; i++)
			{
				p.Run("click button_s" + (i + 1));
				Assert.Equal(i, Game_WarpJudge.stage);
			}
			Assert.True(SR("button_s9").enabled);
			Assert.True(SR("StageSel_castle").enabled);
		}

		// Stage select's OK takes the same path in SaveFileTests.
		[Fact]
		public void GameOver_Ok_SavesTheFileAndGoesToTitle()
		{
			Play p = new Play("over");
			// savedn 1 picks the second file, whose keys carry the File_B_ prefix; wpnp[2] true is
			// written as WpnP_S=1.
			Game_WarpJudge.savedn = 1;
			Game_WarpJudge.cstage = 4;
			Game_WarpJudge.coin = 321;
			Game_WarpJudge.wpnp[2] = true;
			p.Run("frames 1", "click Button_OK", "frames 105");
			Assert.Equal("title", p.Scene);
			// This is the saved-game file that every Play without keepSave deletes first, so only
			// this test's save is in it.
			string saved = File.ReadAllText(PlayerPrefs.FilePath);
			Assert.Contains("File_B_CStage=4", saved);
			Assert.Contains("File_B_Coin=321", saved);
			Assert.Contains("File_B_WpnP_S=1", saved);
		}

		[Fact]
		public void ItemShop_StepsThroughItems_BuysWhatCoinsAllow()
		{
			Play p = new Play("ishop");
			// With 120 coins the first item shows 100. Next moves to the 50-coin item, and buying
			// it leaves 70 coins and one drink. Prev returns to the 100 item, which is refused,
			// and the coins stay at 70.
			Game_WarpJudge.coin = 120;
			p.Run("frames 1");
			Assert.Equal("100", Chars("CharParent_Price"));
			Assert.Equal("item_Chr_0", SR("ItemPanel_1").sprite.name);
			Assert.Equal("ガナー", Text("TalkName"));
			p.Run("click Button_BNext");
			Assert.Equal("050", Chars("CharParent_Price"));
			Assert.Equal("item_Chr_1", SR("ItemPanel_1").sprite.name);
			Assert.Contains("sound: se setrack_19", p.Run("click Button_BPlay", "frames 60"));
			Assert.Equal(1, Game_WarpJudge.pdrink);
			Assert.Equal("070", Chars("CharParent_MyWarall"));
			Assert.Equal("買い上げありがとう！", Text("TalkLines"));
			Assert.Contains(Refused, p.Run("click Button_BPrev", "click Button_BPlay", "frames 60"));
			Assert.Equal(70, Game_WarpJudge.coin);
			Assert.Equal("お金が足りないぞ！", Text("TalkLines"));
			p.Run("click Button_OK", "frames 105");
			Assert.Equal("ssel", p.Scene);
		}

		[Fact]
		public void ItemShop_EachItemHasItsPrice_AndStopsAtItsMost()
		{
			// The 13 prices in shop order, shown with three digits (50 as 050). Each stock is set
			// one below its most, so every item sells once and the second buy is refused. The
			// stocks end as zanki 9 to 10, pdrink 8 to 9, sdrink 1 to 2, fallg 4 to 5, lifeup 7 to
			// 8 and atkup 4 to 5, and the one-off parts become owned; 9999 coins cover the 3450
			// total.
			int[] price = { 100, 50, 150, 50, 200, 200, 300, 300, 300, 300, 100, 700, 700 };
			Play p = new Play("ishop");
			Game_WarpJudge.coin = 9999;
			Game_WarpJudge.zanki = 9;
			Game_WarpJudge.pdrink = 8;
			Game_WarpJudge.sdrink = 1;
			Game_WarpJudge.fallg = 4;
			Game_WarpJudge.lifeup = 7;
			Game_WarpJudge.atkup = 4;
			p.Run("frames 1");
			for (int i = 0; i < 13; i++)
			{
				int coin = Game_WarpJudge.coin;
				Assert.Equal(price[i].ToString("D3"), Chars("CharParent_Price"));
				Assert.DoesNotContain(Refused, p.Run("click Button_BPlay"));
				Assert.Equal(coin - price[i], Game_WarpJudge.coin);
				Assert.Contains(Refused, p.Run("click Button_BPlay"));
				Assert.Equal(coin - price[i], Game_WarpJudge.coin);
				if (i < 12) p.Run("click Button_BNext");
			}
			Assert.Equal(new[] { 10, 9, 2, 5, 8, 5 }, new[] { Game_WarpJudge.zanki, Game_WarpJudge.pdrink, Game_WarpJudge.sdrink, Game_WarpJudge.fallg, Game_WarpJudge.lifeup, Game_WarpJudge.atkup });
			Assert.Equal(new[] { true, true, true, true }, Game_WarpJudge.wpnp);
			Assert.True(Game_WarpJudge.exitp && Game_WarpJudge.cchange && Game_WarpJudge.spow);
			// After 100 frames the talk line is still the one from the last refused buy.
			p.Run("frames 100");
			Assert.Equal("そのアイテムはこれ以上持てないなぁ。", Text("TalkLines"));
		}

		[Fact]
		public void AADatabase_ListsFoundNames_PlaysAFoundOnesPageAndSlidesBack()
		{
			Play p = new Play("datab");
			// With entries 0 and 89 found, the count reads 02. The list shows entry 90 in the row
			// above entry 1, and entry 2, not found, as question marks.
			Game_WarpJudge.aadataf[0] = true;
			Game_WarpJudge.aadataf[89] = true;
			p.Run("frames 1");
			Assert.Equal("02", Chars("CharParent_DCCount"));
			Assert.Equal("NO_90:4大AA", Text("DName_2"));
			Assert.Equal("NO_01:モナー", Text("DName_3"));
			Assert.Equal("NO_02:?????", Text("DName_4"));
			// Play slides the background to x -6 and the canvas to -2 over 40 frames and fills
			// entry 1's page; Delete slides the background back to -2.
			p.Run("click Button_BPlay", "frames 40");
			Assert.Equal(-6f, X("backg"));
			Assert.Equal(-2f, X("CanvasG"));
			Assert.Equal("N@01", Chars("CharParent_DCNum"));
			Assert.Equal("ﾓﾅｰ", Chars("CharParent_DCName_0"));
			Assert.Equal("MONAR", Chars("CharParent_DCName_1"));
			Assert.Equal("種類：ネコ型AA", Text("Data_0"));
			Assert.Equal("本作：主人公。4大AAの一人", Text("Data_4"));
			Assert.Equal("illust_Chr_0", SR("DataBase_Illust").sprite.name);
			p.Run("click Button_Delete", "frames 40");
			Assert.Equal(-2f, X("backg"));
			// Entry 2 is not found, so Play is refused and nothing slides.
			Assert.Contains(Refused, p.Run("click Button_BNext", "click Button_BPlay", "frames 40"));
			Assert.Equal(-2f, X("backg"));
			// A shorter name after a longer one leaves none of the longer one's characters.
			p.Run("click Button_BPrev", "click Button_BPrev", "click Button_BPlay", "frames 40");
			Assert.Equal("4 DAI AA", Chars("CharParent_DCName_1"));
			// Going from entry 90's eight-character name back to entry 1 must show MONAR with
			// nothing left over.
			p.Run("click Button_Delete", "frames 40", "click Button_BNext", "click Button_BPlay", "frames 40");
			Assert.Equal("MONAR", Chars("CharParent_DCName_1"));
			p.Run("click Button_Delete", "frames 40");
			p.Run("click Button_OK", "frames 105");
			Assert.Equal("ssel", p.Scene);
		}

		[Fact]
		public void StageClear_ShowsStageClearAndFadesTheBgm_OkGoesToStageSelect()
		{
			Play p = new Play("clear");
			// The BGM source is fetched before frames run; after 50 frames its volume has faded
			// into 0.2 to 0.3.
			AudioSource bgm = GameObject.Find("SoundManager").GetComponent<SoundManager>().bgmSource;
			p.Run("frames 50");
			Assert.Equal("STAGE CLEAR", Chars("CharParent_SClearNC"));
			Assert.InRange(bgm.volume, 0.2f, 0.3f);
			p.Run("click Button_OK", "frames 105");
			Assert.Equal("ssel", p.Scene);
		}

		[Theory]
		[InlineData(0, 0, 1, "ssel")]
		[InlineData(2, 5, 5, "ssel")]
		[InlineData(7, 7, 8, "storyd_2")]
		[InlineData(8, 8, 9, "storyd_4")]
		public void StageClear_Ok_AddsTheStagesDataChipsAndOpensTheNextStage(int stage, int cstage, int opened, string next)
		{
			// Rows give stage, cstage, expected cstage and next scene. Clearing the highest open
			// stage opens one more (0 to 1, 7 to 8, 8 to 9), while clearing an earlier one leaves
			// cstage as it was (stage 2 with cstage 5 stays 5). Stage 7 leads to storyd_2, stage 8
			// to storyd_4 and the others to stage select. The chip held in aadatasf[1] becomes
			// found in aadataf, and entry 2 stays unfound.
			Play p = new Play("clear");
			Game_WarpJudge.stage = stage;
			Game_WarpJudge.cstage = cstage;
			Game_WarpJudge.aadataf[0] = true;
			Game_WarpJudge.aadatasf[1] = true;
			p.Run("frames 1", "click Button_OK", "frames 105");
			Assert.Equal(next, p.Scene);
			Assert.Equal(opened, Game_WarpJudge.cstage);
			Assert.Equal(new[] { true, true, false }, Game_WarpJudge.aadataf[0..3]);
		}

		[Fact]
		public void GameOver_ShowsGameOver_ContinueGoesToStageSelectWithFiveLives()
		{
			Play p = new Play("over");
			// The game over BGM starts on the first frame; Continue returns to stage select with
			// lives reset to 5.
			Game_WarpJudge.zanki = 0;
			Assert.Contains("sound: play bgmtrack_16", p.Run("frames 1"));
			Assert.Equal("GAME OVER", Chars("CharParent_GOverNC"));
			p.Run("click Button_Continue", "frames 105");
			Assert.Equal("ssel", p.Scene);
			Assert.Equal(5, Game_WarpJudge.zanki);
		}

		/// <summary>
		/// Collects the shown text of every cloned staff-roll line alive at this moment, in
		/// Engine.Objects order.
		/// </summary>
		static List<string> RisingLines()
		{
			List<string> lines = new List<string>();
			foreach (GameObject go in Engine.Objects) if (go.name == "CharParent_SR(Clone)") lines.Add(Player.Chars(go));
			return lines;
		}

		[Fact]
		public void StaffRoll_CreditsAndCastRiseAndVanish_ThanksThenAClickGoesToStageSelect()
		{
			Play p = new Play("staffr");
			// After 400 frames and a click, the title, CAST and the first cast name are up with
			// its picture. After 400 more the title line has risen away, and after 7200 more every
			// line is gone and the thanks line shows. The scene is still the staff roll until a
			// click, which reaches stage select 46 frames later.
			p.Run("frames 400", "click 0 0");
			Assert.Equal(new[] { "MONA'S ADVENTURE III", "CAST", "MONA" }, RisingLines());
			Assert.Equal("srChr_0", SR("CastObject_SR(Clone)").sprite.name);
			p.Run("frames 400");
			Assert.DoesNotContain("MONA'S ADVENTURE III", RisingLines());
			p.Run("frames 7200");
			Assert.Empty(RisingLines());
			Assert.Equal("THANKS FOR PLAYING!!", Chars("CharParent_TFP"));
			Assert.Equal("staffr", p.Scene);
			p.Run("click 0 0", "frames 46");
			Assert.Equal("ssel", p.Scene);
		}
	}
}
