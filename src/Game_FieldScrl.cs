/*
 * Scrolls the field view pixel by pixel to hold the player at a fixed point inside the field
 * bounds, spawns table enemies as their tiles reach the edge of a wider window, places the
 * background, rain and lake layers from the scroll, animates rain and operates shutter tiles.
 * Update skips scrolling and shutters while paused, in the item box or during a miss, but rain
 * keeps animating during a miss. Per-entry flags in Game_StageInit stop an enemy from spawning
 * twice and a shutter from firing twice.
 */
using UnityEngine;

public class Game_FieldScrl : MonoBehaviour {
	public static int scrx, scry, rainc;
	public Sprite[] Rain_Chr;
	private BGParent mainBGP, backBGP;
	private Transform rainTR;
	private SpriteRenderer rainSR;
	private Transform lakeTR;
	private SpriteRenderer lakeSR;
	private Game_EnemyBorn enpEB;

	void Awake(){
		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		backBGP = GameObject.Find("BGParent_Back").GetComponent<BGParent>();
		rainTR = GameObject.Find("Rain").transform;
		rainSR = GameObject.Find("Rain").GetComponent<SpriteRenderer>();
		lakeTR = GameObject.Find("Lake").transform;
		lakeSR = GameObject.Find("Lake").GetComponent<SpriteRenderer>();
		enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
	}

	void Update () {
		if (!Game_WarpJudge.pausef && !Game_WarpJudge.iboxf) {
			if (!Game_WarpJudge.missf) {
				BGScr(false);
				ShutClose();
			}
			RainA();
		}
	}

	/// <summary>
	/// Moves scry, then scrx, one pixel per pass until the player is within a pixel of the hold
	/// point (scry+120, scrx+200) or a field edge stops it. With bornf false, enemies spawn as
	/// their rows or columns cross the leading edge. With bornf true, every eligible entry in the
	/// whole window spawns once scrolling ends.
	/// </summary>
	public void BGScr(bool bornf) {
		int i;
		int[] dsc = new int[2];
		while (true) {
			dsc[0] = 0;
			if (scry + 119 <= Game_MyCtrl.myy && Game_MyCtrl.myy < scry + 121) break;
			// Bottom stop: a step is taken only while scry is at most fldh*16-241, so scry peaks
			// at fldh*16-240, for example 240 when fldh is 30.
			if (Game_MyCtrl.myy >= scry + 121 && scry > Game_StageInit.fldh*16-241) break;
			if (Game_MyCtrl.myy < scry + 119 && scry <= 0) break;
			if (Game_MyCtrl.myy >= scry + 121) { dsc[0]--; scry++; }
			if (Game_MyCtrl.myy < scry + 119) { dsc[0]++; scry--; }
			if (!bornf) {
				// dsc[0] is -1 when scry grew on this pass, so the leading edge is 320 below scry;
				// otherwise it is 96 above.
				if (dsc[0] < 0) dsc[1] = 320; else dsc[1] = -96;
				// Entry rows are 16-pixel multiples, so they can only equal the edge when scry is
				// one as well. Example: scry 32 moving down gives edge 320, which matches row 22
				// because 22*16-32 = 320.
				if (scry % 16 == 0) {
					for (i=0; i<Game_StageInit.fldenc; i++) {
						if (52 <= Game_StageInit.flden[i,2] && Game_StageInit.flden[i,2] < 62
						 && Game_WarpJudge.bossf) continue;
						// Spawns an entry when its row is on the edge, its column is within
						// -96..480 of scrx, its type is not negative and fldenf is clear. Types 52
						// to 61 are passed over while bossf is set. The spawn point is the tile
						// centre, tile*16+8.
						if (Game_StageInit.flden[i,1]*16 - scry == dsc[1] && -96 <= (Game_StageInit.flden[i,0]*16 - scrx) && (Game_StageInit.flden[i,0]*16 - scrx) <= 480
						 && 0 <= Game_StageInit.flden[i,2] && !Game_StageInit.fldenf[i]) {
							Game_StageInit.fldenf[i] = true;
							enpEB.EnemyBorn(i, Game_StageInit.flden[i,2], Game_StageInit.flden[i,0]*16 + 8, Game_StageInit.flden[i,1]*16 + 8);
						}
					}
				}
			}
		}
		// Horizontal pass: hold point scrx+200, right limit fldw*16-400, leading edge 480 or -96,
		// and rows must lie within -96..320.
		while (true) {
			dsc[0] = 0;
			if (scrx + 199 <= Game_MyCtrl.myx && Game_MyCtrl.myx < scrx + 201) break;
			if (Game_MyCtrl.myx >= scrx + 201 && scrx > Game_StageInit.fldw*16-401) break;
			if (Game_MyCtrl.myx < scrx + 199 && scrx <= 0) break;
			if (Game_MyCtrl.myx >= scrx + 201) { dsc[0]--; scrx++; }
			if (Game_MyCtrl.myx < scrx + 199) { dsc[0]++; scrx--; }
			if (!bornf) {
				if (dsc[0] < 0) dsc[1] = 480; else dsc[1] = -96;
				if (scrx % 16 == 0) {
					for (i=0; i<Game_StageInit.fldenc; i++) {
						if (52 <= Game_StageInit.flden[i,2] && Game_StageInit.flden[i,2] < 62
						 && Game_WarpJudge.bossf) continue;
						if (Game_StageInit.flden[i,0]*16 - scrx == dsc[1] && -96 <= (Game_StageInit.flden[i,1]*16 - scry) && (Game_StageInit.flden[i,1]*16 - scry) <= 320
						 && 0 <= Game_StageInit.flden[i,2] && !Game_StageInit.fldenf[i]) {
							Game_StageInit.fldenf[i] = true;
							enpEB.EnemyBorn(i, Game_StageInit.flden[i,2], Game_StageInit.flden[i,0]*16 + 8, Game_StageInit.flden[i,1]*16 + 8);
						}
					}
				}
			}
		}
		if (bornf) {
			for (i=0; i<Game_StageInit.fldenc; i++) {
				if (52 <= Game_StageInit.flden[i,2] && Game_StageInit.flden[i,2] < 62
				 && Game_WarpJudge.bossf) continue;
				if (-96 <= (Game_StageInit.flden[i,1]*16 - scry) && (Game_StageInit.flden[i,1]*16 - scry) <= 320
				 && -96 <= (Game_StageInit.flden[i,0]*16 - scrx) && (Game_StageInit.flden[i,0]*16 - scrx) <= 480
				 && 0 <= Game_StageInit.flden[i,2] && !Game_StageInit.fldenf[i]) {
					Game_StageInit.fldenf[i] = true;
					enpEB.EnemyBorn(i, Game_StageInit.flden[i,2], Game_StageInit.flden[i,0]*16 + 8, Game_StageInit.flden[i,1]*16 + 8);
				}
			}
		}
		// Layers move opposite to the scroll at 0.01 units per pixel, with 200 and 120 offsetting
		// the hold point. Example: scrx 100 gives x = -3.0.
		GetComponent<BGParent>().OfsBG(new Vector3((-scrx-200)*0.01f, (-scry-120)*0.01f, 0.0f));
		// The back layer repeats, so it takes only the scroll remainder: case 0 repeats every 208
		// px across, case 1 every 96 by 80, cases 3, 4, 6, 9 and 10 every 16 both ways, and case 8
		// every 16 across. Other bbg values leave it unmoved. Example, case 0: scrx 500 leaves 84,
		// so x = -2.84.
		switch (Game_StageInit.bbg) {
			case 0: case 2: case 5: case 7:
				backBGP.OfsBG(new Vector3((-(scrx - Mathf.Floor(scrx / (13*16))*13*16) -200)*0.01f, (-scry-120)*0.01f, 0.0f));
				break;
			case 1:
				backBGP.OfsBG(new Vector3((-(scrx - Mathf.Floor(scrx / (6*16))*6*16) -200)*0.01f, (-(scry - Mathf.Floor(scry / (5*16))*5*16) -120)*0.01f, 0.0f));
				break;
			case 3: case 4: case 6: case 9: case 10:
				backBGP.OfsBG(new Vector3((-(scrx - Mathf.Floor(scrx / 16)*16) -200)*0.01f, (-(scry - Mathf.Floor(scry / 16)*16) -120)*0.01f, 0.0f));
				break;
			case 8:
				backBGP.OfsBG(new Vector3((-(scrx - Mathf.Floor(scrx / 16)*16) -200)*0.01f, (-scry-120)*0.01f, 0.0f));
				break;
		}
		rainTR.position = new Vector3((-(scrx - Mathf.Floor(scrx / 16)*16) -200)*0.01f, (-(scry - Mathf.Floor(scry / 16)*16) -120)*0.01f, 0.0f);
		// The lake repeats every 8 px across. Its top follows row lakeh relative to scry, capped
		// at 248. Example: lakeh 20 and scry 0 give 320, capped to 248, so y = 1.28.
		lakeTR.position = new Vector3((-(scrx - Mathf.Floor(scrx / 8)*8) -200)*0.01f, (Mathf.Min(-scry + Game_StageInit.lakeh*16, 248) -120)*0.01f, 0.0f);
	}

	public void RainA() {
		rainc = (rainc+1) % 24;
		if ((rainc % 4) == 0) {
			switch (Game_StageInit.brain) {
				case 0: rainSR.sprite = Rain_Chr[0]; break;
				// brain 1 cycles sprites 1..3 at 4 frames each, and brain 2 steps through 4..6 at
				// 8 frames each. Example: rainc 20 gives sprite 3 under brain 1 and sprite 6 under
				// brain 2. Other brain values keep the current sprite.
				case 1: rainSR.sprite = Rain_Chr[(rainc%12)/4 + 1]; break;
				case 2: rainSR.sprite = Rain_Chr[(rainc/8) + 4]; break;
			}
		}
	}

	/// <summary>
	/// fldsh columns are tile x, tile y, tile count and kind. For each tile, a triggered shutter
	/// sets the displayed chip, fld and fldhit at row*fldw+column, and calls EnemyBorn at the tile
	/// centre with -1 in place of a table index.
	/// </summary>
	public void ShutClose() {
		int i, j;
		for (i=0; i<Game_StageInit.fldshc; i++) {
			if (Game_StageInit.fldsh[i,3] == 0) {
				// Kind 0 closes rightward from x with chip 5 once myy passes (y+1)*16+15, for
				// example 191 when y is 10.
				if (Game_MyCtrl.myy > (Game_StageInit.fldsh[i,1]+1)*16 + 15 && !Game_StageInit.fldshf[i]) {
					Game_StageInit.fldshf[i] = true;
					for (j=0; j<Game_StageInit.fldsh[i,2]; j++) {
						mainBGP.SetChip(j+Game_StageInit.fldsh[i,0], Game_StageInit.fldsh[i,1], 5);
						Game_StageInit.fld[Game_StageInit.fldsh[i,1]*Game_StageInit.fldw + j + Game_StageInit.fldsh[i,0]] = 5;
						Game_StageInit.fldhit[Game_StageInit.fldsh[i,1]*Game_StageInit.fldw + j + Game_StageInit.fldsh[i,0]] = 1;
						enpEB.EnemyBorn(-1, 96, (j+Game_StageInit.fldsh[i,0])*16 + 8, Game_StageInit.fldsh[i,1]*16 + 8);
					}
				}
			} else if (Game_StageInit.fldsh[i,3] == 1) {
				// Kind 1 closes upward from row y with chip 6 once myx passes (x+1)*16+7.
				if (Game_MyCtrl.myx > (Game_StageInit.fldsh[i,0]+1)*16 + 7 && !Game_StageInit.fldshf[i]) {
					Game_StageInit.fldshf[i] = true;
					for (j=0; j<Game_StageInit.fldsh[i,2]; j++) {
						mainBGP.SetChip(Game_StageInit.fldsh[i,0], -j + Game_StageInit.fldsh[i,1], 6);
						Game_StageInit.fld[(-j + Game_StageInit.fldsh[i,1])*Game_StageInit.fldw + Game_StageInit.fldsh[i,0]] = 6;
						Game_StageInit.fldhit[(-j + Game_StageInit.fldsh[i,1])*Game_StageInit.fldw + Game_StageInit.fldsh[i,0]] = 1;
						enpEB.EnemyBorn(-1, 96, Game_StageInit.fldsh[i,0]*16 + 8, (-j+Game_StageInit.fldsh[i,1])*16 + 8);
					}
				}
			} else if (Game_StageInit.fldsh[i,3] == 2) {
				// Kinds 2 and 3 mirror kinds 0 and 1: they fire when the player is more than 7 px
				// above row y or left of column x.
				if (Game_MyCtrl.myy < Game_StageInit.fldsh[i,1]*16 - 7 && !Game_StageInit.fldshf[i]) {
					Game_StageInit.fldshf[i] = true;
					for (j=0; j<Game_StageInit.fldsh[i,2]; j++) {
						mainBGP.SetChip(j+Game_StageInit.fldsh[i,0], Game_StageInit.fldsh[i,1], 5);
						Game_StageInit.fld[Game_StageInit.fldsh[i,1]*Game_StageInit.fldw + j + Game_StageInit.fldsh[i,0]] = 5;
						Game_StageInit.fldhit[Game_StageInit.fldsh[i,1]*Game_StageInit.fldw + j + Game_StageInit.fldsh[i,0]] = 1;
						enpEB.EnemyBorn(-1, 96, (j+Game_StageInit.fldsh[i,0])*16 + 8, Game_StageInit.fldsh[i,1]*16 + 8);
					}
				}
			} else if (Game_StageInit.fldsh[i,3] == 3) {
				if (Game_MyCtrl.myx < Game_StageInit.fldsh[i,0]*16 - 7 && !Game_StageInit.fldshf[i]) {
					Game_StageInit.fldshf[i] = true;
					for (j=0; j<Game_StageInit.fldsh[i,2]; j++) {
						mainBGP.SetChip(Game_StageInit.fldsh[i,0], -j + Game_StageInit.fldsh[i,1], 6);
						Game_StageInit.fld[(-j + Game_StageInit.fldsh[i,1])*Game_StageInit.fldw + Game_StageInit.fldsh[i,0]] = 6;
						Game_StageInit.fldhit[(-j + Game_StageInit.fldsh[i,1])*Game_StageInit.fldw + Game_StageInit.fldsh[i,0]] = 1;
						enpEB.EnemyBorn(-1, 96, Game_StageInit.fldsh[i,0]*16 + 8, (-j+Game_StageInit.fldsh[i,1])*16 + 8);
					}
				}
			} else if (Game_StageInit.fldsh[i,3] == 4) {
				// Kinds 4 and 5 reopen a shutter already flagged closed once the boss exists,
				// bossf is set and its life is zero or less. They clear the tiles to chip 0 and
				// fldhit 0, and clearing fldshf stops this from repeating.
				if (Game_WarpJudge.bossob != null && Game_WarpJudge.bossf
				 && Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().GetLife() <= 0 && Game_StageInit.fldshf[i]) {
					Game_StageInit.fldshf[i] = false;
					for (j=0; j<Game_StageInit.fldsh[i,2]; j++) {
						mainBGP.SetChip(j+Game_StageInit.fldsh[i,0], Game_StageInit.fldsh[i,1], 0);
						Game_StageInit.fld[Game_StageInit.fldsh[i,1]*Game_StageInit.fldw + j + Game_StageInit.fldsh[i,0]] = 0;
						Game_StageInit.fldhit[Game_StageInit.fldsh[i,1]*Game_StageInit.fldw + j + Game_StageInit.fldsh[i,0]] = 0;
						enpEB.EnemyBorn(-1, 96, (j+Game_StageInit.fldsh[i,0])*16 + 8, Game_StageInit.fldsh[i,1]*16 + 8);
					}
				}
			} else if (Game_StageInit.fldsh[i,3] == 5) {
				if (Game_WarpJudge.bossob != null && Game_WarpJudge.bossf
				 && Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().GetLife() <= 0 && Game_StageInit.fldshf[i]) {
					Game_StageInit.fldshf[i] = false;
					for (j=0; j<Game_StageInit.fldsh[i,2]; j++) {
						mainBGP.SetChip(Game_StageInit.fldsh[i,0], -j + Game_StageInit.fldsh[i,1], 0);
						Game_StageInit.fld[(-j + Game_StageInit.fldsh[i,1])*Game_StageInit.fldw + Game_StageInit.fldsh[i,0]] = 0;
						Game_StageInit.fldhit[(-j + Game_StageInit.fldsh[i,1])*Game_StageInit.fldw + Game_StageInit.fldsh[i,0]] = 0;
						enpEB.EnemyBorn(-1, 96, Game_StageInit.fldsh[i,0]*16 + 8, (-j+Game_StageInit.fldsh[i,1])*16 + 8);
					}
				}
			}
		}
	}
}
