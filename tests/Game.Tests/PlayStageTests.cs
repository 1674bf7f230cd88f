/*
 * Plays stage 1 and a bare test field to check movement, attacks, damage, items and terrain. Stage
 * builds a fresh Play, sets the character and any statics before stage select starts, and clicks
 * Start. Field then often replaces the level by writing Game_StageInit's arrays and destroying
 * every enemy. Enemies and items are spawned through Game_EnemyBorn on EnemyParent and told apart
 * by the private enn field read by reflection. Hit calls Game_SpHitBG directly with My's box, so
 * terrain rules are checked without running frames; their effects land in Game_MyCtrl and
 * Game_WarpJudge.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityPlayer;
using Xunit;

namespace Game.Tests
{
	// Playing a stage: the four jobs tried from stage select's Start, then the rules they rest on.
	// What stage 1 does not hold is tried in a test field put in its place after the start:
	// 25 x 15 chips, ground rows 0-2 (chip 33, solid), no enemies; My stands at (40, 63).
	public class PlayStageTests
	{
		/// <summary>
		/// Handle on Game_EnemyCtrl's private instance field enn, read as an int. It holds the
		/// number an object was born with, such as 0 for an enemy or 96 for smoke.
		/// </summary>
		static readonly FieldInfo Enn = typeof(Game_EnemyCtrl).GetField("enn", BindingFlags.NonPublic | BindingFlags.Instance);

		/// <summary>
		/// The character is set before stage select starts. Waiting 140 frames after Start covers
		/// the 105-frame scene change plus 35 frames into the stage.
		/// </summary>
		static Play Stage(int chr, Action setup = null)
		{
			Play p = new Play(null);
			Game_MyCtrl.mychr = chr;
			setup?.Invoke();
			p.Player.Start("ssel");
			p.Run("frames 1", "click Button_Start", "frames 140");
			return p;
		}

		static void Field()
		{
			// lakeh -1 leaves the field without the lake a later test makes by setting 5. The new
			// arrays start all 0 with hit 0. The 75 cells of rows 0-2 then get chip 33 with hit 1.
			Game_StageInit.fldw = 25; Game_StageInit.fldh = 15; Game_StageInit.fldenc = 0; Game_StageInit.lakeh = -1;
			Game_StageInit.fld = new int[375]; Game_StageInit.fldhit = new int[375];
			for (int i = 0; i < 75; i++) Chip(i, 0, 33, 1);
			// Enemies are destroyed while iterating over a copy, so the loop never walks a
			// collection it is changing.
			foreach (GameObject go in new List<GameObject>(Engine.Objects)) go.GetComponent<Game_EnemyCtrl>()?.DestroyEnemy();
		}

		static void Chip(int x, int y, int chip, int hit)
		{
			// Row-major index y*25+x with row 0 at the bottom; it fits only the 25-wide test
			// field, so it is used after Field.
			Game_StageInit.fld[y * 25 + x] = chip;
			Game_StageInit.fldhit[y * 25 + x] = hit;
		}

		static GameObject Born(int num, float x, float y, float act0 = 0, float act1 = 0, GameObject parent = null)
		{
			// -1 and false are passed as they stand; act0, act1 and parent go straight to
			// EnemyBorn, and the damage test uses parent to fire shots from a wall.
			return GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>().EnemyBorn(-1, num, x, y, false, act0, act1, parent);
		}

		static List<int> Enemies()
		{
			List<int> l = new List<int>();
			foreach (GameObject go in Engine.Objects) if (go.GetComponent<Game_EnemyCtrl>() != null) l.Add((int)Enn.GetValue(go.GetComponent<Game_EnemyCtrl>()));
			return l;
		}

		// My put in the chip of stage data's first enemy or item num.
		static void Go(int num)
		{
			// No bound on the scan, so num must be in the stage data. Columns 0 and 1 are chip x
			// and y, turned into My's x at the chip centre (x*16+8) and y at the chip top
			// (y*16+15).
			int i = 0;
			while (Game_StageInit.flden[i, 2] != num) i++;
			Game_MyCtrl.myx = Game_StageInit.flden[i, 0] * 16 + 8;
			Game_MyCtrl.myy = Game_StageInit.flden[i, 1] * 16 + 15;
		}

		static int Count(int num) { return Enemies().FindAll(n => n == num).Count; }
		static string Chars(string name) { return Player.Chars(GameObject.Find(name)); }

		// My's own call: standing box (0, -4, 14, 22); returns (x, y, cvx, cvy).
		static Vector4 Hit(float x, float y, float vx, float vy)
		{
			return new Game_SpHitBG().SpHitBG(-1, x, y, 0, -4, 14, 22, vx, vy, vx, vy);
		}

		[Fact]
		public void Moving_WalkJumpFireDoubleJumpCrouchLadderLake_FieldScrollsBornsAndDropsEnemies()
		{
			Play p = Stage(3);
			// Character 3 walks right past x 90. A jump held 8 frames leaves myj 1, Jump again in
			// the air sets mydj 1 with upward speed above 3, and landing brings My back to y 63.
			p.Run("hold Right", "frames 30", "release Right", "frames 20");
			Assert.True(Game_MyCtrl.myx > 90);
			p.Run("hold Jump", "frames 8", "release Jump", "frames 1");
			Assert.Equal((1, 0), (Game_MyCtrl.myj, Game_MyCtrl.mydj));
			p.Run("hold Jump", "frames 1");
			Assert.Equal(1, Game_MyCtrl.mydj);
			Assert.True(Game_MyCtrl.mycvy > 3);
			p.Run("release Jump", "frames 60");
			Assert.Equal((0, 63f), (Game_MyCtrl.myj, Game_MyCtrl.myy));
			// Crouching shrinks My's collider from 14x22 to 14x14; releasing Down restores it.
			p.Run("hold Down", "frames 1");
			Assert.True(Game_MyCtrl.mys);
			Assert.Equal(new Vector2(14, 14), GameObject.Find("My").GetComponent<BoxCollider2D>().size);
			p.Run("release Down", "frames 1");
			Assert.Equal(new Vector2(14, 22), GameObject.Find("My").GetComponent<BoxCollider2D>().size);
			// Stage 1's enemy 1 (chip 38) is born as the screen reaches it; enemy 0 goes once far behind.
			Assert.Equal((true, false), (Enemies().Contains(0), Enemies().Contains(1)));
			// At x 560 the field scrolls to 360, enemy 0 is gone and enemy 1 is born.
			Game_MyCtrl.myx = 560;
			p.Run("frames 2");
			Assert.Equal(360, Game_FieldScrl.scrx);
			Assert.Equal((false, true), (Enemies().Contains(0), Enemies().Contains(1)));
			Game_MyCtrl.myx = 40;
			p.Run("frames 2");
			// Back at x 40, the test field gets ladder chip 65 with hit 0 in column 2, rows 3-8.
			// Holding Up 30 frames sets myj 2 at y 85.75, and holding Down returns My to the
			// ground.
			Field();
			for (int y = 3; y < 9; y++) Chip(2, y, 65, 0);
			p.Run("frames 1", "hold Up", "frames 30");
			Assert.Equal((2, 85.75f), (Game_MyCtrl.myj, Game_MyCtrl.myy));
			p.Run("release Up", "hold Down", "frames 40");
			Assert.Equal((0, 63f), (Game_MyCtrl.myj, Game_MyCtrl.myy));
			// With lakeh 5, walking right gives a horizontal speed of 1.125.
			Game_StageInit.lakeh = 5;
			p.Run("release Down", "hold Right", "frames 40");
			Assert.Equal(1.125f, Game_MyCtrl.mycvx);
			Assert.DoesNotContain("exception in", p.Out.ToString());
		}

		[Fact]
		public void Attacking_EachCharactersAttackAndFullPowerSpecial_BeatEnemiesIntoSmoke()
		{
			for (int chr = 0; chr < 4; chr++)
			{
				Play p = Stage(chr);
				Field();
				// For each character, enemy 0 is born in reach (x 140 for character 3, 90
				// otherwise). One Attack tap must beat it within 60 frames: setrack_29 plays,
				// smoke 96 appears, and power rises to 1, shown as one mark in ten.
				Born(0, chr == 3 ? 140 : 90, 56);
				string o = p.Run("hold Attack", "frames 1", "release Attack");
				for (int i = 0; i < 60 && Enemies().Contains(0); i++) o += p.Run("frames 1");
				Assert.Contains("sound: se setrack_29 ", o);
				Assert.Contains(96, Enemies());
				Assert.Equal(1f, Game_MyCtrl.mypow);
				Assert.Equal("#---------", Chars("CharParent_Pow"));
				p.Run("frames 20");
				Assert.Empty(Enemies());
				// Power 10 lets Special start, setting myatn 2 and power 0; enemy 0 at x 112 is
				// gone 60 frames later.
				Game_MyCtrl.mypow = 10;
				Born(0, 112, 56);
				p.Run("hold Special", "frames 1", "release Special");
				Assert.Equal((2, 0f), (Game_MyCtrl.myatn, Game_MyCtrl.mypow));
				p.Run("frames 60");
				Assert.DoesNotContain(0, Enemies());
				Assert.DoesNotContain("exception in", p.Out.ToString());
			}
		}

		[Fact]
		public void Enemies_TouchTakesALifePointAndMyBlinksUnhurtable_LiftsCarryMy_BurnersHurtOnlyWhileBurning()
		{
			Play p = Stage(0);
			// Waits for stage 1's enemies to reach My. One touch takes life from 8 to 7 and gives
			// 120 unhurtable frames, during which My's alpha flips each frame (a to 1-a).
			for (int i = 0; i < 300 && Game_MyCtrl.mylife == 8; i++) p.Run("frames 1");
			Assert.Equal(7, Game_MyCtrl.mylife);
			Assert.Equal(120, Game_MyCtrl.mymutd);
			p.Run("frames 30");
			Assert.Equal("#######-", Chars("CharParent_Life"));
			float a = GameObject.Find("My").GetComponent<SpriteRenderer>().color.a;
			p.Run("frames 1");
			Assert.Equal(1f - a, GameObject.Find("My").GetComponent<SpriteRenderer>().color.a);
			Field();
			// Enemy 31 is born under My at x 116. After 20 frames mylift is set, and 30 more
			// frames carry My 30 pixels, one per frame.
			Born(31, 100, 100);
			Game_MyCtrl.myx = 116;
			Game_MyCtrl.myy = 150;
			p.Run("frames 20");
			Assert.NotNull(Game_MyCtrl.mylift);
			float x = Game_MyCtrl.myx;
			p.Run("frames 30");
			Assert.Equal(x + 30, Game_MyCtrl.myx);
			Field();
			// The blink has run out by now, since 30+1+20+30+60 = 141 frames have passed since the
			// hit, more than 120.
			p.Run("frames 60");
			// A floor burner at My's feet: off (no height) for its first 20 frames, then it burns.
			Game_MyCtrl.myx = 40;
			Born(27, 40, 56);
			p.Run("frames 19");
			// Life is still 7 after 19 frames and 6 by frame 22.
			Assert.Equal(7, Game_MyCtrl.mylife);
			p.Run("frames 3");
			Assert.Equal(6, Game_MyCtrl.mylife);
			// A hover born at My's height fires once it has held that height for 30 frames.
			Field();
			Born(22, 200, 63);
			Assert.Contains("sound: se setrack_7 ", p.Run("frames 45"));
			Assert.DoesNotContain("exception in", p.Out.ToString());
		}

		[Fact]
		public void Items_CoinsAlongTheLedge_1Up_DrinksStockedWhenFull_DataChipsCountedAndKept()
		{
			Play p = Stage(0);
			Go(46);
			p.Run("frames 1", "hold Right", "frames 40", "release Right", "frames 30");
			Assert.Equal(12, Game_WarpJudge.coin);
			int[] items = { 50, 48, 49, 51 };
			foreach (int n in items)
			{
				Go(n);
				p.Run("frames 3");
			}
			p.Run("frames 20");
			Assert.Equal((6, 1, 1, true), (Game_WarpJudge.zanki, Game_WarpJudge.pdrink, Game_WarpJudge.sdrink, Game_WarpJudge.aadatasf[0]));
			Assert.Equal("06", Chars("CharParent_Zanki"));
			int chips = Array.FindAll(Game_WarpJudge.aadatasf, f => f).Length;
			p.Run("hold ItemBox", "frames 1", "release ItemBox");
			Assert.Equal(chips.ToString("D2"), Chars("CharParent_DataChip"));
			Assert.Equal("012", Chars("CharParent_Coin"));
			p.Run("hold ItemBox", "frames 1", "release ItemBox");
			Game_MyCtrl.myx = 1000;
			p.Run("frames 40");
			Assert.Equal(1, Game_WarpJudge.area);
			Assert.Equal(chips, Array.FindAll(Game_WarpJudge.aadatasf, f => f).Length);
			Assert.DoesNotContain("exception in", p.Out.ToString());
		}

		[Fact]
		public void Terrain_SpikesHurtOnEverySide_SpringThrowsUp_ConveyorsPush_IceSlides()
		{
			Play p = Stage(0);
			Field();
			Chip(2, 2, 1, 1);
			Assert.Equal(new Vector4(40, 68.5f, 0, 5.5f), Hit(40, 63, 0, -0.25f));
			// Spike chip 1 under My pushes it up to y 68.5 with upward speed 5.5 and takes life
			// from 8 to 7, with mydam 24 and 120 unhurtable frames. A second call inside those
			// frames takes nothing.
			Assert.Equal((7, 24, 120), (Game_MyCtrl.mylife, Game_MyCtrl.mydam, Game_MyCtrl.mymutd));
			Hit(40, 63, 0, -0.25f);
			Assert.Equal(7, Game_MyCtrl.mylife);
			// Each spike gets mymutd reset first. Chip 3 above turns vy 12 into -5.5, and chip 2
			// on the left and chip 4 on the right each take a point and set myh to -1 and 1, so
			// life runs 7, 6, 5, 4.
			Game_MyCtrl.mymutd = 0;
			Chip(2, 5, 3, 1);
			Assert.Equal(-5.5f, Hit(40, 70, 0, 12).w);
			Game_MyCtrl.mymutd = 0;
			Chip(1, 3, 2, 1);
			Hit(40, 63, -3, 0);
			Assert.Equal((5, -1), (Game_MyCtrl.mylife, Game_MyCtrl.myh));
			Game_MyCtrl.mymutd = 0;
			Chip(4, 3, 4, 1);
			Hit(56, 63, 3, 0);
			Assert.Equal((4, 1), (Game_MyCtrl.mylife, Game_MyCtrl.myh));
			// Ground chips: 9 throws My up at 9, 8 and 7 set myconv to 1 and -1, 27 sets myice and
			// 33 is plain. None of them hurts, so life stays 4.
			int[] chips = { 9, 8, 7, 27, 33 };
			foreach (int c in chips)
			{
				Chip(2, 2, c, 1);
				Game_MyCtrl.myconv = 0;
				Vector4 r = Hit(40, 63, 0, -0.25f);
				Assert.Equal(c == 9 ? 9f : 0f, r.w);
				Assert.Equal(c == 8 ? 1 : c == 7 ? -1 : 0, Game_MyCtrl.myconv);
				Assert.Equal(c == 27, Game_MyCtrl.myice);
			}
			Assert.Equal(4, Game_MyCtrl.mylife);
		}

		[Fact]
		public void Terrain_LedgesHoldFromAboveOnly_LaddersFound_FallGuardBouncesOnceThenAFallIsAMiss()
		{
			// fallg 1 is set before the start so that one fall is guarded.
			Play p = Stage(0, () => Game_WarpJudge.fallg = 1);
			Field();
			// Row 6 of columns 0-3 is chip 35 with hit 2, and column 3 becomes chip 76. Standing
			// on them at y 127 holds, and 76 sets ice, but rising from y 115 with vy 5 passes
			// through to 120.
			for (int x = 0; x < 4; x++) Chip(x, 6, 35, 2);
			Chip(3, 6, 76, 2);
			Assert.Equal(new Vector4(40, 127, 0, 0), Hit(40, 127, 0, -0.25f));
			Assert.False(Game_MyCtrl.myice);
			Assert.Equal(new Vector4(56, 127, 0, 0), Hit(56, 127, 0, -0.25f));
			Assert.True(Game_MyCtrl.myice);
			Assert.Equal(new Vector4(40, 120, 0, 5), Hit(40, 115, 0, 5));
			// Chip 65 with hit 0 over 97 in column 6 gives mylad 3 at x 104, chip 97 with hit 2 in
			// column 8 gives 4 at x 136, and away from both mylad is 0 and a climbing myj 2 drops
			// to 1.
			Chip(6, 3, 65, 0);
			Chip(6, 4, 97, 0);
			Chip(8, 2, 97, 2);
			Hit(104, 63, 0, -0.25f);
			Assert.Equal(3, Game_MyCtrl.mylad);
			Hit(136, 63, 0, -0.25f);
			Assert.Equal(4, Game_MyCtrl.mylad);
			Game_MyCtrl.myj = 2;
			Hit(200, 100, 0, 0);
			Assert.Equal((0, 1), (Game_MyCtrl.mylad, Game_MyCtrl.myj));
			// Column 12 (x 192 to 207) is emptied into a pit. The first fall below 0 uses up
			// fallg, bounces My at 10 and gives 180 unhurtable frames with myfg set. The second
			// fall sets missf, a 180-frame miss count and life 0.
			for (int y = 0; y < 3; y++) Chip(12, y, 0, 0);
			Assert.Equal(10f, Hit(200, -5, 0, -6.5f).w);
			Assert.Equal((0, 180, true, 1), (Game_WarpJudge.fallg, Game_MyCtrl.mymutd, Game_MyCtrl.myfg, Game_MyCtrl.mydj));
			Assert.False(Game_WarpJudge.missf);
			Hit(200, -5, 0, -6.5f);
			Assert.Equal((true, 180, 0), (Game_WarpJudge.missf, Game_WarpJudge.missc, Game_MyCtrl.mylife));
			string o = p.Out.ToString();
			Assert.Contains("sound: se setrack_17 ", o);
			Assert.Contains("sound: se setrack_15 ", o);
		}

		[Fact]
		public void Damage_ShotsTwoPoints_NoneWhileBlinking_LastPointIsAMiss()
		{
			Play p = Stage(0);
			Field();
			// Enemy 42 at x 300 is the shots' parent. Each of shots 65, 74 and 87, born 20 pixels
			// ahead of My, takes two points (8 to 6), and enemy 0 touched during the blink takes
			// none. Then the field and wall are rebuilt and the blink and mydam cleared for the
			// next shot.
			GameObject wall = Born(42, 300, 64);
			int[] shots = { 65, 74, 87 };
			foreach (int n in shots)
			{
				Game_MyCtrl.mylife = 8;
				Born(n, Game_MyCtrl.myx + 20, 60, 1, 0, wall);
				p.Run("frames 4");
				Assert.Equal(6, Game_MyCtrl.mylife);
				Assert.Equal(120, Game_MyCtrl.mymutd);
				Born(0, Game_MyCtrl.myx + 4, 56);
				p.Run("frames 4");
				Assert.Equal(6, Game_MyCtrl.mylife);
				Field();
				wall = Born(42, 300, 64);
				p.Run("frames 30");
				Game_MyCtrl.mymutd = 0;
				Game_MyCtrl.mydam = 0;
			}
			// At life 1 a touch is a miss, heard as setrack_15.
			Game_MyCtrl.mylife = 1;
			Born(0, Game_MyCtrl.myx + 20, 56);
			Assert.Contains("sound: se setrack_15 ", p.Run("frames 20"));
			Assert.True(Game_WarpJudge.missf);
		}

		[Fact]
		public void Pickups_CoinsStopAt990_1UpAt10_DrinkPHealsThreeOrStocksTo9_DrinkSHealsFullOrStocksTo2()
		{
			// Statics start one short of their caps. Coin items 46 and 47 stop at 990, the two
			// 1Ups (50) stop zanki at 10, two 48s stop pdrink at 9 and two 49s stop sdrink at 2.
			Play p = Stage(0, () => { Game_WarpJudge.coin = 985; Game_WarpJudge.zanki = 9; Game_WarpJudge.pdrink = 8; Game_WarpJudge.sdrink = 1; });
			Field();
			int[] items = { 46, 47, 50, 50, 48, 48, 49, 49 };
			foreach (int n in items)
			{
				Born(n, 40, 60);
				p.Run("frames 2");
			}
			Assert.Equal((990, 10, 9, 2), (Game_WarpJudge.coin, Game_WarpJudge.zanki, Game_WarpJudge.pdrink, Game_WarpJudge.sdrink));
			Assert.Equal("10", Chars("CharParent_Zanki"));
			// With the stocks full, drink 48 heals 2 to 5 and 6 to 8 (life tops out at 8) and
			// drink 49 heals 2 to 8, while the stocks stay at 9 and 2.
			int[] lifeBefore = { 2, 6, 2 };
			int[] lifeAfter = { 5, 8, 8 };
			for (int i = 0; i < 3; i++)
			{
				Game_MyCtrl.mylife = lifeBefore[i];
				Born(i < 2 ? 48 : 49, 40, 60);
				p.Run("frames 2");
				Assert.Equal(lifeAfter[i], Game_MyCtrl.mylife);
			}
			Assert.Equal((9, 2), (Game_WarpJudge.pdrink, Game_WarpJudge.sdrink));
		}

		[Fact]
		public void WeaponParts_ChargedShot_ThreeYoyos_SwordWave_TwoGrenades_OnlyWithThePart()
		{
			// Per character, the shot number and how many appear with and without its part.
			// Character 0 holds Attack 110 frames for a charged 64, and 66 comes out as 3 or 1.
			// Character 3 taps twice for 71, which comes out as 2 or 1.
			int[] shot = { 64, 66, 69, 71 };
			int[] with = { 1, 3, 1, 2 };
			int[] without = { 0, 1, 0, 1 };
			for (int part = 0; part < 2; part++)
			{
				for (int chr = 0; chr < 4; chr++)
				{
					// Stage runs the lambda at once, before the scene starts, so it sees the
					// loop's current part and chr.
					Play p = Stage(chr, () => Game_WarpJudge.wpnp[chr] = part == 1);
					Field();
					p.Run("hold Attack", chr == 0 ? "frames 110" : "frames 1", "release Attack", chr == 3 ? "frames 60" : "frames 12");
					if (chr == 3) p.Run("hold Attack", "frames 1", "release Attack", "frames 20");
					Assert.Equal(part == 1 ? with[chr] : without[chr], Count(shot[chr]));
				}
			}
		}

		[Fact]
		public void Hurting_AtkupAddsDamage_HurtEnemyBlinks_WallsBreakOnlyByTheirWeapon()
		{
			// One attack leaves enemy 2 at 1.75 life with atkup 0 and 1.25 with atkup 5, 0.5 more
			// damage; the hurt enemy's alpha then flips each frame.
			float[] left = { 1.75f, 1.25f };
			for (int up = 0; up < 2; up++)
			{
				Play p = Stage(0, () => Game_WarpJudge.atkup = up * 5);
				Field();
				Game_EnemyCtrl en = Born(2, 150, 56).GetComponent<Game_EnemyCtrl>();
				p.Run("hold Attack", "frames 1", "release Attack", "frames 20");
				Assert.Equal(left[up], en.GetLife());
				float a = en.GetComponent<SpriteRenderer>().color.a;
				p.Run("frames 1");
				Assert.Equal(1f - a, en.GetComponent<SpriteRenderer>().color.a);
			}
			for (int chr = 0; chr < 4; chr++)
			{
				for (int o = 0; o < 2; o++)
				{
					Play p = Stage(chr);
					Field();
					// Walls 42-45 each break only by one character. Wall 42+chr breaks and
					// 42+(chr+1)%4 stays: for character 3, wall 45 breaks and 42 stays.
					int wall = 42 + (chr + o) % 4;
					Born(wall, 80, 64);
					p.Run("hold Attack", "frames 1", "release Attack", "frames 80");
					Assert.Equal(o == 1, Enemies().Contains(wall));
				}
			}
		}

		[Fact]
		public void Power_OnePointAnEnemyUpTo10_SpecialNeedsTenOrFiveWithThePowerSaver()
		{
			Play p = Stage(0);
			Field();
			// At 9.5, Special does nothing. Beating enemy 0 adds a point, stopping at 10 with
			// setrack_18 and all ten marks full. With spow, 7 is enough, and Special costs 5,
			// leaving 2.
			Game_MyCtrl.mypow = 9.5f;
			p.Run("hold Special", "frames 1", "release Special", "frames 40");
			Assert.Equal(0, Game_MyCtrl.myatn);
			Born(0, 90, 56);
			Assert.Contains("sound: se setrack_18 ", p.Run("hold Attack", "frames 1", "release Attack", "frames 30"));
			Assert.Equal(10f, Game_MyCtrl.mypow);
			Assert.Equal("##########", Chars("CharParent_Pow"));
			Game_WarpJudge.spow = true;
			Game_MyCtrl.mypow = 7;
			p.Run("hold Special", "frames 1", "release Special");
			Assert.Equal((2, 2f), (Game_MyCtrl.myatn, Game_MyCtrl.mypow));
		}
	}
}
