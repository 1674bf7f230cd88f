/*
 * Loads every area of the nine stages through Game_StageInit.StageLoad and checks that each
 * field's size, tile and hit values, start point, exits, enemy placements and per-stage boss stay
 * within fixed ranges. It then checks that the areas of all stages together use every enemy
 * number, every value of the fourth enemy column for enemy 51, every background, three rain
 * settings and at least one lake. All field data is read from Game_StageInit's static fields right
 * after each load.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Game.Tests
{
	public class StageDataTests
	{
		// Every area of the nine stages, as Game_StageInit loads it, against what the scripts rely on.
		[Fact]
		public void EveryArea_LoadsWithinTheRulesTheCodeReliesOn_AndTheStagesHoldEverything()
		{
			new Play(null);
			HashSet<int> nums = new HashSet<int>(), aas = new HashSet<int>(), backs = new HashSet<int>(), rains = new HashSet<int>();
			bool lake = false;
			for (int s = 0; s < 9; s++)
			{
				int areas = 0;
				while (File.Exists(Path.Combine(System.AppContext.BaseDirectory, "Resources", "Stages", "stage" + (s + 1) + "_" + (areas + 1) + ".csv"))) areas++;
				Assert.True(areas >= 2, "stage " + (s + 1) + " has a field and a boss area");
				for (int a = 0; a < areas; a++)
				{
					string at = "stage" + (s + 1) + "_" + (a + 1);
					Game_StageInit.StageLoad(s, a);
					int w = Game_StageInit.fldw, h = Game_StageInit.fldh;
					Assert.True(w >= 25 && h >= 15, at + " covers the screen");
					Assert.Equal(w * h, Game_StageInit.fld.Length);
					for (int i = 0; i < w * h; i++)
					{
						Assert.InRange(Game_StageInit.fldhit[i], 0, 2);
						Assert.InRange(Game_StageInit.fld[i], 0, 1023);
					}
					Assert.True(Game_StageInit.stx >= 0 && Game_StageInit.stx < w && Game_StageInit.sty >= 0 && Game_StageInit.sty < h, at + " start");
					// The start tile is indexed row by row as sty * w + stx and must have hit
					// value 0.
					Assert.Equal(0, Game_StageInit.fldhit[Game_StageInit.sty * w + Game_StageInit.stx]);
					// Only the last area of the ninth stage may lack an exit.
					bool last = s == 8 && a == areas - 1;
					Assert.True(last || Game_StageInit.fldexc > 0, at + " has an exit or a goal");
					bool boss = false;
					for (int i = 0; i < Game_StageInit.fldenc; i++)
					{
						int x = Game_StageInit.flden[i, 0], y = Game_StageInit.flden[i, 1], n = Game_StageInit.flden[i, 2];
						Assert.True(x >= 0 && x < w && y >= 0 && y < h, at + " enemy " + i + " inside the field");
						Assert.InRange(n, 0, 61);
						nums.Add(n);
						if (n == 51) aas.Add(Game_StageInit.flden[i, 3]);
						// The expected boss number is 52 + s, so stage index 2 expects 54, while
						// the final area of the last stage expects 61; the flag is only asserted
						// for each stage's last area.
						boss |= n == (last ? 61 : 52 + s);
					}
					if (a == areas - 1) Assert.True(boss, at + " holds its boss");
					for (int i = 0; i < Game_StageInit.fldshc; i++)
					{
						Assert.InRange(Game_StageInit.fldsh[i, 3], 0, 5);
					}
					backs.Add(Game_StageInit.bbg);
					rains.Add(Game_StageInit.brain);
					lake |= Game_StageInit.lakeh >= 0;
				}
			}
			// These checks run on the union over all areas, so each value needs to appear in just
			// one area.
			for (int n = 0; n <= 61; n++) Assert.Contains(n, nums);
			for (int n = 0; n <= 88; n++) Assert.Contains(n, aas);
			for (int n = 0; n <= 10; n++) Assert.Contains(n, backs);
			Assert.Equal(3, rains.Count);
			Assert.True(lake);
		}
	}
}
