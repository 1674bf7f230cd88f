/*
 * Plays whole stages through the Play harness. Each test starts a fresh player, either through
 * stage select's Start button or straight into the game scene with Game_WarpJudge.area preset. It
 * then feeds held keys, clicks and frame counts, and checks the static state of Game_WarpJudge,
 * Game_MyCtrl and Game_StageInit along with the HUD the player shows. That state is static and
 * shared between tests, so each test writes the statics it relies on, and parallel runs are turned
 * off.
 */
using Xunit;

namespace Game.Tests
{
	// Stage 1 (see src/Resources/Stages/stage1_*.csv): My starts at chip (2, 3), a pit at chips 24-26,
	// the exit at chips 62-63; area 3 is the boss room of boss 1, the goal behind its door.
	public class GameSceneTests
	{
		/// <summary>
		/// Start is clicked one frame in, and the scene changes 105 frames after the click
		/// (MenuScreenTests sees stage select still there after 104), so the returned play is
		/// already in the game scene.
		/// </summary>
		static Play StartStage()
		{
			Play p = new Play("ssel");
			p.Run("frames 1", "click Button_Start", "frames 105");
			return p;
		}

		/// <summary>
		/// Play with a null scene leaves the player unstarted, so the area can be set before the
		/// game scene reads it; 30 frames then let the stage open. Tests pass -1 for the area My
		/// starts in and 2 for the run to the boss.
		/// </summary>
		static Play Area(int area)
		{
			Play p = new Play(null);
			Game_WarpJudge.area = area;
			p.Player.Start("game");
			p.Run("frames 30");
			return p;
		}

		[Fact]
		public void StageStarts_FieldHudBgmAndTitle_ThenMyAnswersTheKeys()
		{
			Play p = StartStage();
			Assert.Equal("game", p.Scene);
			// One more frame starts the BGM and draws the HUD; the field holds one chip per cell,
			// fldw times fldh of them.
			p.Run("frames 1");
			Assert.Contains("sound: play bgmtrack_3 ", p.Out.ToString());
			Assert.Contains("chips=" + Game_StageInit.fldw * Game_StageInit.fldh, p.Player.Show("BGParent_Main"));
			Assert.Contains("chars=\"STAGE1_1\"", p.Player.Show("StageDraw"));
			Assert.Contains("chars=\"########\"", p.Player.Show("CharParent_Life"));
			Assert.Contains("chars=\"----------\"", p.Player.Show("CharParent_Pow"));
			Assert.Contains("chars=\"05\"", p.Player.Show("CharParent_Zanki"));
			// With Right held, My has not moved after 5 frames; 40 frames later gamef is 1 and My
			// has walked right.
			float x = Game_MyCtrl.myx;
			p.Run("hold Right", "frames 5");
			Assert.Equal(x, Game_MyCtrl.myx);
			p.Run("frames 40");
			Assert.Equal(1, Game_WarpJudge.gamef);
			Assert.True(Game_MyCtrl.myx > x);
			// After 110 more frames the stage title has been cleared to an empty string.
			p.Run("release Right", "frames 110");
			Assert.Contains("chars=\"\"", p.Player.Show("StageDraw"));
		}

		[Fact]
		public void Exit_LeadsToTheNextArea()
		{
			Play p = Area(-1);
			// x 1000 lies in exit chip 62 (62*16 = 992 to 1007). Thirty frames carry My through
			// it: the scene stays game and the area goes to 1, and the next frame shows the new
			// title.
			Game_MyCtrl.myx = 1000;
			p.Run("frames 30");
			Assert.Equal("game", p.Scene);
			Assert.Equal(1, Game_WarpJudge.area);
			p.Run("frames 1");
			Assert.Contains("chars=\"STAGE1_2\"", p.Player.Show("StageDraw"));
		}

		[Fact]
		public void Pause_StopsMyAndResumes()
		{
			Play p = Area(-1);
			// Pause is held for a single frame. After that, the held Right moves nothing, so My
			// stays at its start x of 40, the centre of chip 2 (2*16+8).
			p.Run("hold Pause", "frames 1", "release Pause", "hold Right", "frames 20");
			Assert.True(Game_WarpJudge.pausef);
			Assert.Equal(40f, Game_MyCtrl.myx);
			// A second press clears pausef, and the still-held Right moves My again.
			p.Run("hold Pause", "frames 1", "release Pause", "frames 20");
			Assert.False(Game_WarpJudge.pausef);
			Assert.True(Game_MyCtrl.myx > 40f);
		}

		[Fact]
		public void ItemBox_DrinkHeals_ChangerCycles_ExitPartsOnlyInAClearedStage_ElseSE3()
		{
			Play p = Area(-1);
			// One drink in stock, the exit part owned and life at 2 let one box session try every
			// button; ItemBox held for a frame opens the box.
			Game_WarpJudge.pdrink = 1;
			Game_WarpJudge.exitp = true;
			Game_MyCtrl.mylife = 2;
			p.Run("hold ItemBox", "frames 1", "release ItemBox");
			Assert.True(Game_WarpJudge.iboxf);
			Assert.Contains("chars=\"1\"", p.Player.Show("CharParent_PDrinkC"));
			// Drinking plays setrack_17, lifts life from 2 to 5 and empties the stock. A second
			// drink, with none left, is refused with setrack_3.
			Assert.Contains("sound: se setrack_17 ", p.Run("click IBox_PDrink"));
			Assert.Equal((5, 0), (Game_MyCtrl.mylife, Game_WarpJudge.pdrink));
			Assert.Contains("chars=\"0\"", p.Player.Show("CharParent_PDrinkC"));
			Assert.Contains("sound: se setrack_3 ", p.Run("click IBox_PDrink"));
			// The changer is refused while cchange is false; once it is owned, a click sets mychr
			// to 1.
			Assert.Contains("sound: se setrack_3 ", p.Run("click IBox_CChange"));
			Game_WarpJudge.cchange = true;
			p.Run("click IBox_CChange");
			Assert.Equal(1, Game_MyCtrl.mychr);
			// The exit part is refused until cstage is set to 1. It then plays setrack_19, and 30
			// frames later the scene is stage select.
			Assert.Contains("sound: se setrack_3 ", p.Run("click IBox_ExitP"));
			Game_WarpJudge.cstage = 1;
			Assert.Contains("sound: se setrack_19 ", p.Run("click IBox_ExitP"));
			p.Run("frames 30");
			Assert.Equal("ssel", p.Scene);
		}

		[Fact]
		public void Miss_ByAFall_LosesALifeAndRestarts_WithNoneLeft_GameOver()
		{
			Play p = Area(-1);
			// 25*16+8 = 408 puts My over pit chip 25. Within 300 frames the fall, the miss and the
			// restart are done: lives go from 5 to 4 and play restarts in area 0.
			Game_MyCtrl.myx = 25 * 16 + 8;
			p.Run("frames 300");
			Assert.Equal("game", p.Scene);
			Assert.Equal(4, Game_WarpJudge.zanki);
			Assert.Equal(0, Game_WarpJudge.area);
			p.Run("frames 30");
			// With no lives left, the same fall ends in the game over scene.
			Game_WarpJudge.zanki = 0;
			Game_MyCtrl.myx = 25 * 16 + 8;
			p.Run("frames 300");
			Assert.Equal("over", p.Scene);
		}

		[Fact]
		public void Boss_GaugeShutterDoorAndGoal_LeadToClear()
		{
			Play p = Area(2);
			// atkup 300 raises attack damage so the boss's life can run out within the loop's 20
			// attacks.
			Game_WarpJudge.atkup = 300;
			p.Run("hold Right");
			// Right is held in 5-frame steps until bossf turns true or 200 frames pass; the gauge
			// then reads full and the first shutter flag is set.
			for (int i = 0; i < 40 && !Game_WarpJudge.bossf; i++) p.Run("frames 5");
			p.Run("release Right", "frames 30");
			Assert.True(Game_WarpJudge.bossf);
			Assert.Contains("chars=\"##########\"", p.Player.Show("CharParent_Boss"));
			Assert.True(Game_StageInit.fldshf[0]);
			// Each round taps Attack for 2 frames and waits 20, stopping once the boss's life
			// reaches 0.
			for (int i = 0; i < 20 && Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().GetLife() > 0; i++)
			{
				p.Run("hold Attack", "frames 2", "release Attack", "frames 20");
			}
			Assert.Contains("chars=\"----------\"", p.Player.Show("CharParent_Boss"));
			// With the gauge empty, 400 frames of Right walk through the door to the goal and the
			// clear scene.
			p.Run("hold Right", "frames 400");
			Assert.Equal("clear", p.Scene);
		}
	}
}
