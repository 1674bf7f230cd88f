/*
 * Plays the ending credits scene. Each frame it animates a lift sprite, scrolls the back
 * background and steps a frame counter through the credit text and a timed list of cast sprites,
 * spawning a prefab for each at the same start point. Start sets up the background, music and
 * counters, and Update relies on the objects Start looked up. When the "*****" entry is reached,
 * spawning stops and closing text appears. A mouse click then starts a fade-out that ends by
 * loading the "ssel" scene with the SoundManager kept alive.
 */
using UnityEngine;

public class StaffR_FieldScrl : MonoBehaviour {
	private int pbn;
	private int pbc;

	private int fldw;
	private int fldh;
	private float scrx;
	
	/// <summary>
	/// One credit line is read every 32 frames, at index frame counter / 32. Empty strings only
	/// leave a gap, and the "*****" entry ends the roll, so it must stay last.
	/// </summary>
	private string[] b_staff = new string[]{"",
	"",
	"",
	"MONA'S ADVENTURE III",
	"",
	"CAST",
	"",
	"",
	"",
	"",
	"",
	"MONA",
	"",
	"",
	"",
	"GIKO",
	"",
	"",
	"",
	"MORALER",
	"",
	"",
	"",
	"CI",
	"",
	"",
	"",
	"",
	"KOCCHI MIRUNA",
	"",
	"",
	"",
	"SLIDEM",
	"",
	"",
	"",
	"NULLCOPOP",
	"",
	"",
	"",
	"JISAKU JIEN",
	"",
	"",
	"",
	"SCARCINOV",
	"",
	"",
	"",
	"NIRAIMU",
	"",
	"",
	"",
	"OKOTOWARI SHIMASU",
	"",
	"",
	"",
	"DEKIRUO",
	"",
	"",
	"",
	"TORAGIKO",
	"",
	"",
	"",
	"HORIZUN",
	"",
	"",
	"",
	"SAITAMA-RIGHT",
	"",
	"",
	"",
	"SAITAMA-LEFT",
	"",
	"",
	"",
	"NIRACHA-WIFE",
	"",
	"",
	"",
	"SAITAMA-SUN",
	"",
	"",
	"",
	"NYUSO-KUN",
	"",
	"",
	"",
	"MOTHLER",
	"",
	"",
	"",
	"SYOBON-DAMA",
	"",
	"",
	"",
	"COLLINS",
	"",
	"",
	"",
	"TARU-A",
	"",
	"",
	"",
	"SHRIMPMAN",
	"",
	"",
	"",
	"FUJJISSAN",
	"",
	"",
	"",
	"HOVERM",
	"",
	"",
	"",
	"TSUKURUYO",
	"",
	"",
	"",
	"SHIRANEYO",
	"",
	"",
	"",
	"SENPUKI",
	"",
	"",
	"",
	"",
	">>1-SAN",
	"",
	"",
	"",
	"NYUT",
	"",
	"",
	"",
	"NEENO",
	"",
	"",
	"",
	"DADDY COOL",
	"",
	"",
	"",
	"+HAGESHIKU NINJA+",
	"",
	"",
	"",
	"ZONU",
	"",
	"",
	"",
	"GYASYA",
	"",
	"",
	"",
	"FUSAGIKO",
	"",
	"",
	"",
	"MONAFAR",
	"",
	"",
	"",
	"GIKOEL",
	"",
	"",
	"",
	"MORALEREL",
	"",
	"",
	"",
	"CIEL",
	"",
	"",
	"",
	"",
	"COOKLE DODODO",
	"",
	"",
	"",
	"GANA",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"STAFF",
	"",
	"",
	"",
	"",
	"PLANNER",
	"",
	"ralvedor",
	"",
	"",
	"",
	"MAIN PROGRAMMER",
	"",
	"ralvedor",
	"",
	"",
	"",
	"GRAPHIC DESIGNER",
	"",
	"ralvedor",
	"",
	"",
	"",
	"STAGE EDITOR",
	"",
	"ralvedor",
	"",
	"",
	"",
	"SOUND EDITOR",
	"",
	"(C) SORA MINASE",
	"(C) ON-JIN",
	"(C) PANICPUMPKIN",
	"",
	"",
	"",
	"SPECIAL THANKS",
	"",
	"5-CHANNEL",
	"MAPARRANGER",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"*****"
	};
	/// <summary>
	/// Frame counter for the roll. It starts at -1 so the first Update raises it to 0 and reads
	/// entry 0.
	/// </summary>
	private int srt;

	private bool endf;

	/// <summary>
	/// Triples of (spawn frame, srChr index, flip flag), read by the 43-step loop in Update. The
	/// length must stay 43 * 3 = 129, and srChr needs at least 43 sprites (indices up to 42).
	/// </summary>
	private int[] b_object = new int[129]{304,0,1,
	432,1,1,
	560,2,1,
	688,3,1,
	848,4,1,
	976,5,1,
	1104,6,1,
	1232,7,1,
	1360,8,1,
	1488,9,1,
	1616,10,1,
	1744,11,1,
	1872,12,1,
	2000,13,0,
	2128,14,1,
	2256,15,0,
	2384,16,1,
	2512,17,0,
	2640,18,1,
	2768,19,1,
	2896,20,0,
	3024,21,0,
	3152,22,1,
	3280,23,1,
	3408,24,0,
	3536,25,1,
	3664,26,1,
	3792,27,1,
	3920,28,1,
	4080,29,1,
	4208,30,1,
	4336,31,1,
	4464,32,1,
	4592,33,1,
	4720,34,1,
	4848,35,1,
	4976,36,1,
	5104,37,1,
	5232,38,1,
	5360,39,1,
	5488,40,1,
	5632,41,1,
	5776,42,0
	};
	
	private int lfanit;

	public Sprite[] lfChr;
	public Sprite[] srChr;

	private BGParent backBGP;
	private SpriteRenderer liftSR;

	private SoundManager soundM;

	private CSVReader csvCB = new CSVReader();

	void Start() {
		
		backBGP = GameObject.Find("BGParent_Back").GetComponent<BGParent>();
		liftSR = GameObject.Find("Lift").GetComponent<SpriteRenderer>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		
		backBGP.ChangeScr(26, 12);
		backBGP.FillChip(0, 0, 25, 10, 168, 1.0f, 1.0f, 1.0f);
		backBGP.FillChip(0, 11, 25, 11, 167, 1.0f, 1.0f, 1.0f);
		
		backBGP.PrioBG(160);
		
		soundM.bgmPlay(15, 0.5f);
		
		pbn = -1;
		// Starting at 46 means the first decrement after the click gives 45 and starts the fade,
		// leaving 45 more frames before the scene load.
		pbc = 46;
		
		scrx = 0.0f;

		srt = -1;

		endf = false;
		lfanit = 0;

		FadeChange.isFadeIn = true;
	}
	
	void Update() {
		
		// Cycles 0 to 9, so lfanit / 5 shows lfChr[0] for five frames and lfChr[1] for the next
		// five.
		lfanit = (lfanit + 1) % 10;
		liftSR.sprite = lfChr[lfanit / 5];

		scrx += 3.0f;
		// Taking scrx modulo 16 keeps the offset looping within a 16-unit span, scaled by 0.01,
		// instead of growing without bound.
		backBGP.OfsBG(new Vector3((-(scrx % 16) - 200.0f) * 0.01f, -1.20f, 0.0f));
		
		if (endf) {
			if (pbn == -1) {
				// pbn == -1 : 入力待ち
				
				if (Input.GetMouseButtonDown(0)) {
					soundM.sePlay(2, 0.75f);
					
					pbn = 0;
				}
			}
			else {
				// 押下後,フェードアウト -> ステージセレクトへ

				pbc--;
				if (pbc == 45) {
					FadeChange.isFadeOut = true;
				}
				else if (pbc <= 0) {
					// ステージセレクトへ

					DontDestroyOnLoad (GameObject.Find ("SoundManager"));
					Application.LoadLevel("ssel");
				}
			}
		}
		else {
			srt += 1;
			// Checked only on multiples of 32, the same frames on which a credit line is read.
			if (srt % 32 == 0 && b_staff[(int) Mathf.Floor(srt / 32)] == "*****") {
				endf = true;
				
				GameObject.Find("CharParent_TFP").GetComponent<CharParent>().SetText("THANKS FOR PLAYING!!", 1.0f, 1.0f, 1.0f);
				GameObject.Find("CharParent_PB").GetComponent<CharParent>().SetText("PRESENTED BY", 1.0f, 1.0f, 1.0f);
				GameObject.Find("CharParent_TJ").GetComponent<CharParent>().SetText("TJ-ralvedor", 0.25f, 1.0f, 1.0f);
			}
			else {			
				if (srt % 32 == 0 && b_staff[(int) Mathf.Floor(srt / 32)] != "") {
					GameObject CharParent_SR_prefab = Resources.Load("Prefabs/CharParent_SR") as GameObject;
					GameObject go = Instantiate(CharParent_SR_prefab) as GameObject;
					// Centres the text around x = 0.72 at 0.04 per character, e.g. "MONA" gives
					// -(4 - 1) * 0.04 + 0.72 = 0.60.
					go.transform.position = new Vector3(-(b_staff[(int) Mathf.Floor(srt / 32)].Length - 1) * 0.04f + 0.72f, -1.52f, 0.0f);
					go.GetComponent<CharParent>().SetText(b_staff[(int) Mathf.Floor(srt / 32)], 1.0f, 1.0f, 1.0f);
				}
				
				for (int a = 0; a < 43; a++) {
					// Exact match on the spawn frame, so each cast sprite spawns only once while
					// the counter rises.
					if (srt == b_object[a * 3]) {
						
						GameObject CastObject_SR_prefab = Resources.Load ("Prefabs/CastObject_SR") as GameObject;
						GameObject go = Instantiate(CastObject_SR_prefab) as GameObject;
						go.transform.position = new Vector3(0.72f, -1.52f, 0.0f);
						go.GetComponent<SpriteRenderer> ().sprite = srChr [b_object [a * 3 + 1]];

						// 180°回転

						if(b_object[a * 3 + 2] == 0) {
							go.GetComponent<SpriteRenderer> ().flipX = false;
						}else {
							go.GetComponent<SpriteRenderer> ().flipX = true;
						}
					}
				}
			}
		}
	}
}
