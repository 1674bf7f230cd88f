/*
 * Runs one area of a stage. Start loads the area through Game_StageInit.StageLoad, draws the field
 * and background, resets the shared play state in Game_MyCtrl and in its own statics, places My on
 * the start chip and draws the gauges. Update then steps gamef: it waits for the fade-in, watches
 * for a miss or for My entering an exit box, and after the fade-out loads the next scene. Static
 * fields carry progress from one scene load to the next, and an area of -1 makes Start begin the
 * stage at area 0. Other scripts call OnBoss, DrawGuage and DrawZanki to show boss and player
 * state.
 */
using UnityEngine;

public class Game_WarpJudge : MonoBehaviour {
	//セーブされる進行
	public static int cstage = 0, coin = 0, zanki = 5, pdrink = 0, sdrink = 0, fallg = 0, lifeup = 0, atkup = 0, savedn = 0;
	public static bool[] wpnp = new bool[4];
	public static bool exitp = false, cchange = false, spow = false;
	public static bool[] aadataf = new bool[90];
	//このステージ
	public static int stage = 0, area = -1;
	public static bool[] aadatasf = new bool[90];
	public static int gamef = 0;	//0 開始, 1 プレイ, 2 クリア, 3 次のエリア, 4 脱出
	public static bool pausef = false, iboxf = false, missf = false, bossf = false;
	public static int missc = 0;
	public static GameObject bossob = null;

	private int extn;		//出口の種類
	private float bossl;	//ボスの最大ライフ
	private bool stdf;		//STAGE表示済み
	private BGParent mainBGP, backBGP;
	private CharParent lifeCP, powCP, bossCP, zankiCP;
	private GameObject myOB;
	private Game_StageDraw stageSD;
	private SoundManager soundM;

	void Start () {
		int i, j;
		mainBGP = GetComponent<BGParent>();
		backBGP = GameObject.Find("BGParent_Back").GetComponent<BGParent>();
		lifeCP = GameObject.Find("CharParent_Life").GetComponent<CharParent>();
		powCP = GameObject.Find("CharParent_Pow").GetComponent<CharParent>();
		bossCP = GameObject.Find("CharParent_Boss").GetComponent<CharParent>();
		zankiCP = GameObject.Find("CharParent_Zanki").GetComponent<CharParent>();
		myOB = GameObject.Find("My");
		stageSD = GameObject.Find("StageDraw").GetComponent<Game_StageDraw>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		//ステージ開始
		if (area == -1) {
			// Only a stage's first area clears aadatasf; areas reached through an exit keep it.
			area = 0;
			for (i=0; i<90; i++) aadatasf[i] = false;
		}
		Game_StageInit.StageLoad(stage, area);
		mainBGP.ChangeScr(Game_StageInit.fldw, Game_StageInit.fldh);
		// fld row 0 is the last grid line of the CSV, so j counts rows up from the bottom.
		for (j=0; j<Game_StageInit.fldh; j++) {
			for (i=0; i<Game_StageInit.fldw; i++) mainBGP.SetChip(i, j, Game_StageInit.fld[j*Game_StageInit.fldw + i]);
		}
		DrawBack();

		gamef = 0;
		pausef = false;
		iboxf = false;
		missf = false;
		missc = 0;
		bossf = false;
		bossob = null;

		//My
		Game_MyCtrl.myx = Game_StageInit.stx*16 + 8;
		Game_MyCtrl.myy = Game_StageInit.sty*16 + 15;
		Game_MyCtrl.myh = 1;
		Game_MyCtrl.myvx = 0f; Game_MyCtrl.myvy = 0f; Game_MyCtrl.mycvx = 0f; Game_MyCtrl.mycvy = 0f;
		Game_MyCtrl.myatn = 0; Game_MyCtrl.myatt = 0; Game_MyCtrl.myath = 0; Game_MyCtrl.myatch = 0; Game_MyCtrl.myatcn = 0;
		Game_MyCtrl.mydam = 0; Game_MyCtrl.mymutd = 0; Game_MyCtrl.myj = 0; Game_MyCtrl.mydj = 0; Game_MyCtrl.mylad = 0;
		Game_MyCtrl.mys = false; Game_MyCtrl.myfg = false; Game_MyCtrl.myice = false; Game_MyCtrl.mylake = false;
		Game_MyCtrl.myconv = 0; Game_MyCtrl.mysenp = 0; Game_MyCtrl.mylift = null;
		// Any mychr outside 0-3 keeps the values left from before.
		switch (Game_MyCtrl.mychr) {
			case 0: Game_MyCtrl.pfats = 15; Game_MyCtrl.pfjh = 6.5f; Game_MyCtrl.pfrs = 3f; break;
			case 1: Game_MyCtrl.pfats = 15; Game_MyCtrl.pfjh = 7.25f; Game_MyCtrl.pfrs = 2.5f; break;
			case 2: Game_MyCtrl.pfats = 12; Game_MyCtrl.pfjh = 6f; Game_MyCtrl.pfrs = 3.75f; break;
			case 3: Game_MyCtrl.pfats = 24; Game_MyCtrl.pfjh = 6f; Game_MyCtrl.pfrs = 2.25f; break;
		}
		// Life starts full: lifeup + 8 is also the gauge length in DrawGuage.
		Game_MyCtrl.mylife = lifeup + 8;
		Game_MyCtrl.mypow = 0f;

		Game_FieldScrl.scrx = 0;
		Game_FieldScrl.scry = 0;
		GetComponent<Game_FieldScrl>().BGScr(true);
		// Pixels become world units by subtracting the scroll and the 200,120 offset and scaling
		// by 0.01; myx 56 with scrx 0 gives x -1.44.
		myOB.transform.position = new Vector3((Game_MyCtrl.myx - Game_FieldScrl.scrx - 200f) * 0.01f, (Game_MyCtrl.myy - Game_FieldScrl.scry - 120f) * 0.01f, 0f);

		// Track stage+3 is only started when bgmCheck returns false, so music already playing goes
		// on.
		if (!soundM.bgmCheck()) soundM.bgmPlay(stage + 3, 0.5f);
		DrawGuage(0);
		DrawGuage(1);
		DrawZanki(zanki);
		FadeChange.isFadeIn = true;
	}

	void Update () {
		int i;
		switch (gamef) {
			case 0:
				// stdf is an instance field that starts false in each new scene, so StartSV runs
				// once per load.
				if (!stdf) {
					stageSD.StartSV(stage, area);
					stdf = true;
				}
				if (!FadeChange.isFadeIn) gamef = 1;
				break;
			case 1:
				if (missf) {
					// Once missc is 0 or less, "game" is reloaded with one life spent while any
					// remain, otherwise "over" is loaded; SoundManager is kept through the load.
					if (missc <= 0) {
						DontDestroyOnLoad(GameObject.Find("SoundManager"));
						if (zanki > 0) {
							zanki--;
							Application.LoadLevel("game");
						} else {
							Application.LoadLevel("over");
						}
					}
				} else {
					// Exit boxes are in chips and include both ends: x0 2, x1 3 covers pixels 32
					// to 63. Only the first matching exit counts; type 1 leads to clear, any other
					// type to the next area.
					for (i=0; i<Game_StageInit.fldexc; i++) {
						if (Game_StageInit.fldex[i,0]*16 <= Game_MyCtrl.myx && Game_MyCtrl.myx < (Game_StageInit.fldex[i,2]+1)*16
						 && Game_StageInit.fldex[i,1]*16 <= Game_MyCtrl.myy && Game_MyCtrl.myy < (Game_StageInit.fldex[i,3]+1)*16) {
							extn = Game_StageInit.fldex[i,4];
							if (extn == 1) gamef = 2; else gamef = 3;
							FadeChange.isFadeOut = true;
							break;
						}
					}
				}
				break;
			case 2:
				if (!FadeChange.isFadeOut) {
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					Application.LoadLevel("clear");
				}
				break;
			case 3:
				if (!FadeChange.isFadeOut) {
					// area is raised before the load, so the next Start loads the following area,
					// even when type 2 shows storyd_3 first.
					area++;
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					if (extn == 2) Application.LoadLevel("storyd_3"); else Application.LoadLevel("game");
				}
				break;
			case 4:
				if (!FadeChange.isFadeOut) {
					// Only this exit stops the BGM before loading the stage select.
					soundM.bgmStop();
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					Application.LoadLevel("ssel");
				}
				break;
		}
	}

	//背景 (Game_FieldScrl のスクロールに合わせた大きさ)
	private void DrawBack() {
		int i, j, c;
		int b = Game_StageInit.bbg;
		Color tc = new Color(1f, 1f, 1f);
		// Values 0, 2, 5 and 7 draw a 39-column layer tinted per value: rows 0-5 chip 136, row 6
		// chip 135, rows 7-10 from mtpaturn repeating every 13 columns (row 8, column 15 reads 3,
		// chip 132), the rest chip 0.
		switch (b) {
			case 0: case 2: case 5: case 7:
				if (b == 2) tc = new Color(1f, 0.75f, 0.5f);
				else if (b == 5) tc = new Color(0.5f, 0.5f, 0.75f);
				else if (b == 7) tc = new Color(0.75f, 0.75f, 0.75f);
				backBGP.ChangeScr(39, Game_StageInit.fldh);
				for (j=0; j<Game_StageInit.fldh; j++) {
					for (i=0; i<39; i++) {
						if (j < 6) c = 136;
						else if (j == 6) c = 135;
						else if (j < 11 && Game_StageInit.mtpaturn[(j-7)*13 + i%13] != 6) c = Game_StageInit.mtpaturn[(j-7)*13 + i%13] + 129;
						else c = 0;
						backBGP.SetChip(i, j, c, tc.r, tc.g, tc.b);
					}
				}
				break;
			case 1:
				// Tiles a 6x5 picture: column 7, row 6 gives (6+1)*32 + 1 = 225.
				backBGP.ChangeScr(31, 20);
				for (j=0; j<20; j++) {
					for (i=0; i<31; i++) backBGP.SetChip(i, j, (6 + j%5)*32 + i%6);
				}
				break;
			case 8:
				// Rows below 7 use chip 168, row 7 chip 167, higher rows chip 0, across columns 0
				// to 25.
				backBGP.ChangeScr(26, Game_StageInit.fldh);
				for (j=0; j<Game_StageInit.fldh; j++) {
					if (j < 7) c = 168; else if (j == 7) c = 167; else c = 0;
					backBGP.FillChip(0, j, 25, j, c, 1f, 1f, 1f);
				}
				break;
			default:
				backBGP.ChangeScr(26, 16);
				// Only bbg 3, 4, 6, 9 and 10 reach here as data; the table gives them chips 170,
				// 168, 171, 172 and 173.
				backBGP.FillChip(0, 0, 25, 15, new int[] {0,0,0,170,168,0,171,0,0,172,173}[b], 1f, 1f, 1f);
				break;
		}
	}

	/// <summary>
	/// Keeps the boss and its full life for the boss gauge; n 9 plays BGM 13, any other n plays 12.
	/// This must run before DrawGuage(2), which reads bossob and bossl.
	/// </summary>
	public void OnBoss(int n, GameObject boss, float life) {
		bossf = true;
		bossob = boss;
		bossl = life;
		if (n == 9) soundM.bgmPlay(13, 0.5f); else soundM.bgmPlay(12, 0.5f);
		DrawGuage(2);
	}

	//0 ライフ, 1 パワー, 2 ボスのライフ
	public void DrawGuage(int n) {
		switch (n) {
			case 0: lifeCP.SetText(Guage(Game_MyCtrl.mylife, lifeup + 8), 1f, 0.5f, 0.5f); break;
			// Power is floored, so 6.9 shows 6 marks.
			case 1: powCP.SetText(Guage(Mathf.FloorToInt(Game_MyCtrl.mypow), 10), 0.5f, 0.75f, 1f); break;
			// The boss gauge rounds up: life 3 of 8 gives ceil(3.75) = 4 marks of 10, so a boss
			// with any life left never shows an empty bar.
			case 2: bossCP.SetText(Guage((int)Mathf.Ceil(bossob.GetComponent<Game_EnemyCtrl>().GetLife() * 10f / bossl), 10), 1f, 0.75f, 0.25f); break;
		}
	}

	private string Guage(int v, int max) {
		// Clamps to 0..max, then draws v '#' and max-v '-': v 10 with max 8 gives 8 '#', v -2
		// gives 8 '-'.
		v = Mathf.Min(Mathf.Max(v, 0), max);
		return new string('#', v) + new string('-', max - v);
	}

	public void DrawZanki(int n) {
		// D2 pads to two digits: 5 shows "05", 100 shows "100".
		zankiCP.SetText(n.ToString("D2"), 1f, 1f, 1f);
	}

	public void ChangeMyChr(int chr) {
		// Each character takes 22 entries of Chr, so chr 2 shows sprite 44.
		myOB.GetComponent<SpriteRenderer>().sprite = myOB.GetComponent<Game_MyCtrl>().Chr[chr * 22];
	}
}
