/*
 * Database screen with a wrapping list of 90 entries, each named if its aadataf flag is set and
 * shown as "?????" otherwise. databf drives the state: 0 handles list input, 1 slides to a detail
 * view loaded from CSV, 2 waits for the Delete-tagged button, and 3 slides back. While in state 0,
 * pbn and pbc run a blink-and-fade countdown after OK before returning to "ssel".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DataB_ButtonCtrl : MonoBehaviour {
	/// <summary>
	/// Entry n is at index n - 1, giving 90 names to match the 90 flags.
	/// </summary>
	string[] b_jname = {
		"モナー", "ギコ", "モララー", "しぃ", "ショボーン", "クックルドゥドゥドゥ", "ガナー", "フサギコ", "ヒッキー", "ジサクジエン",
		"斉藤またんき", "マララー", "ようかんマン", "ウララー", "おにぎり", "ドクオ", "モウコネーヨ", "荒巻スカルチノフ", "ニライム", "プギャー",
		"やらない夫", "ジョルジュ長岡", "内藤ホライゾン", "人生オワタ", "さいたま", "ツン", "ニラ茶猫", "やる夫", "つーちゃん", "シナー",
		"フーン母", "八頭身モナー", "こっちみるな", "ぬるコぽっぷ", "お断りします", "できる夫", "トラギコ", "西川ホライズン", "ニラ茶妻", "ニューソ君",
		"モスラー", "ショボン玉", "コリンズ", "たるA", "エビフリャ男", "フッジッサーン", "チャーハン作るよ", "シラネーヨ", "扇風機", ">>1さん",
		"ニュッ", "ネーノ", "ダディクール", "+激しく忍者+", "ぞぬ", "ぎゃしゃ", "モナファー", "ギコエル", "モララエル", "しぃエル",
		"ぃょぅ", "カーチャン", "クマー", "やるオプーナ", "ハインリッヒ高岡", "杉浦ロマネスク", "ニラ茶娘", "トララー", "都村トソン", "バナナ男",
		"オエー鳥", "ﾌﾞｰﾑくん&ゆうたろう", "素直クール", "素直ヒート", "素直シュール", "素直キュート", "素直ヒール", "素直トール", "やきうのお兄ちゃん", "家庭科のアレ",
		"モナカ", "フーン兄", "フーン弟", "シャキーン", "でっていう", "やる実", "ニダー", "おとうふ", "キッコーマソ", "4大AA"
	};

	/// <summary>
	/// con is the selected entry, from 0 to 89.
	/// </summary>
	int databf, con;

	int aadatac;

	int pbn, pbc;

	Vector2 tp;
	Collider2D col;

	/// <summary>
	/// One sprite per entry, indexed by con.
	/// </summary>
	public Sprite[] illust_Chr;

	Transform bgTR, caTR;

	/// <summary>
	/// Used only to hold rows: CSVRead fills csvDatas for the chosen entry.
	/// </summary>
	CSVReader csvCB = new CSVReader();

	CharParent datacCP, datanCP;
	CharParent[] datatCP = new CharParent[2];

	Text[] contsTX = new Text[7],
		   contdTX = new Text[5];

    SpriteRenderer illustSR;

	SpriteRenderer buttonSR;

	SoundManager soundM;

	void Start () {
		bgTR = GameObject.Find("backg").GetComponent<Transform>();
		caTR = GameObject.Find("CanvasG").GetComponent<Transform>();

		for(int i = 0; i < 7; i++) {
			contsTX[i] = GameObject.Find("DName_" + i).GetComponent<Text>();
		}

		for(int i = 0; i < 5; i++) {
			contdTX[i] = GameObject.Find("Data_" + i).GetComponent<Text>();
		}

		datacCP = GameObject.Find("CharParent_DCCount").GetComponent<CharParent>();
		datanCP = GameObject.Find("CharParent_DCNum").GetComponent<CharParent>();

		for(int i = 0; i < 2; i++) {
			datatCP[i] = GameObject.Find("CharParent_DCName_" + i).GetComponent<CharParent>();
		}

        illustSR = GameObject.Find("DataBase_Illust").GetComponent<SpriteRenderer>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmPlay(0, 0.5f);

		databf = 0;
		con = 0;

		aadatac = 0;
		for(int i = 0; i < 90; i++) {
			if(Game_WarpJudge.aadataf[i]) {
				aadatac++;
			}
		}
        
		pbn = -1;
		pbc = 120 - 15;

		// Row i shows entry (con + 87 + i) % 90, which is con - 3 + i wrapped, so the selection
		// sits in row 3. With con = 0, the rows read NO_88, NO_89, NO_01 through NO_04.
		for(int i = 0 ; i < 7 ; i++) {
			if(Game_WarpJudge.aadataf[(con + 87 + i) % 90]) {
				contsTX[i].text = "NO_" + ((con + 87 + i) % 90 + 1).ToString("D2") + ":" + b_jname[(con + 87 + i) % 90];
			} else {
				contsTX[i].text = "NO_" + ((con + 87 + i) % 90 + 1).ToString("D2") + ":?????";
			}
		}

		// Number of unlocked entries, padded to two digits.
		datacCP.SetText(aadatac.ToString("D2"), 1, 1, 1);

		FadeChange.isFadeIn = true;
	}

	void Update () {
		if(databf == 0) {
			if(pbn == -1) {
				if(Input.GetMouseButtonDown(0)) {
					tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					col = Physics2D.OverlapPoint(tp);
					if(col != null) {
						if(col.gameObject.tag == "Button_OK") {
							buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
							soundM.sePlay(2, 0.75f);
							pbn = 0;
						} else if(col.gameObject.tag == "Button_BNext") { 
							soundM.sePlay(0, 0.75f);

							// Step sizes: BNext +1, BPrev +89, SNext +4, SPrev +86; each step
							// redraws all seven rows.
							con = (con + 1) % 90;
							for(int i = 0 ; i < 7 ; i++) {
								if(Game_WarpJudge.aadataf[(con + 87 + i) % 90]) {
									contsTX[i].text = "NO_" + ((con + 87 + i) % 90 + 1).ToString("D2") + ":" + b_jname[(con + 87 + i) % 90];
								} else {
									contsTX[i].text = "NO_" + ((con + 87 + i) % 90 + 1).ToString("D2") + ":?????";
								}
							}
						} else if(col.gameObject.tag == "Button_BPrev") {
							soundM.sePlay(0, 0.75f);

							// Adding 89 instead of subtracting 1 keeps the value non-negative, so
							// con 0 becomes 89.
							con = (con + 89) % 90;
							for(int i = 0 ; i < 7 ; i++) {
								if(Game_WarpJudge.aadataf[(con + 87 + i) % 90]) {
									contsTX[i].text = "NO_" + ((con + 87 + i) % 90 + 1).ToString("D2") + ":" + b_jname[(con + 87 + i) % 90];
								} else {
									contsTX[i].text = "NO_" + ((con + 87 + i) % 90 + 1).ToString("D2") + ":?????";
								}
							}
						} else if(col.gameObject.tag == "Button_SNext") {
							soundM.sePlay(0, 0.75f);

							// con 88 becomes 2.
							con = (con + 4) % 90;
							for(int i = 0 ; i < 7 ; i++) {
								if(Game_WarpJudge.aadataf[(con + 87 + i) % 90]) {
									contsTX[i].text = "NO_" + ((con + 87 + i) % 90 + 1).ToString("D2") + ":" + b_jname[(con + 87 + i) % 90];
								} else {
									contsTX[i].text = "NO_" + ((con + 87 + i) % 90 + 1).ToString("D2") + ":?????";
								}
							}
						} else if(col.gameObject.tag == "Button_SPrev") {
							soundM.sePlay(0, 0.75f);

							con = (con + 86) % 90;
							for(int i = 0 ; i < 7 ; i++) {
								if(Game_WarpJudge.aadataf[(con + 87 + i) % 90]) {
									contsTX[i].text = "NO_" + ((con + 87 + i) % 90 + 1).ToString("D2") + ":" + b_jname[(con + 87 + i) % 90];
								} else {
									contsTX[i].text = "NO_" + ((con + 87 + i) % 90 + 1).ToString("D2") + ":?????";
								}
							}
						} else if(col.gameObject.tag == "Button_BPlay") {
							// A locked entry only plays a different sound and stays in the list
							// view.
							if(Game_WarpJudge.aadataf[con]) {
								soundM.sePlay(1, 0.75f);

								// Needs resource AADatas/no_NN whose first row has at least seven
								// fields: two name parts, then five data texts.
								csvCB.CSVRead("AADatas/no_" + (con + 1).ToString("D2"));
								datanCP.SetText("N@" + (con + 1).ToString("D2"), 0.25f, 0.25f, 0.75f);
								datatCP[0].SetText(csvCB.csvDatas[0][0], 0.25f, 0.25f, 0.75f);
								datatCP[1].SetText(csvCB.csvDatas[0][1], 0.25f, 0.25f, 0.75f);

								for(int i = 0; i < 5; i++) {
									contdTX[i].text = csvCB.csvDatas[0][i + 2];
								}
								illustSR.sprite = illust_Chr[con];

								databf = 1;
							} else {
								soundM.sePlay(3, 0.75f);
							}
						}
					}
				}
			} else {
				// Countdown from 105: blinking above 45, fade-out at 45, leave at 0.
				pbc--;
				if(pbc > 45) {
					if((pbc - 45) % 10 == 9) {
						buttonSR.color = new Color(0.50f, 0.50f, 0.50f, 1);
					} else if((pbc - 45) % 10 == 4) {
						buttonSR.color = new Color(1.00f, 1.00f, 1.00f, 1);
					}
				} else if(pbc == 45) {
					FadeChange.isFadeOut = true;
				} else if(pbc <= 0) {
					// SoundManager survives the scene load with its music stopped.
					GameObject.DontDestroyOnLoad(GameObject.Find("SoundManager"));
					soundM.bgmStop();
					Application.LoadLevel("ssel");
				}
			}
		} else if(databf == 1) {
			// Moves the background and canvas 0.12 left per frame. From -2.0, where state 3 leaves
			// the background, it reaches -6.0 in about 34 frames, and both are then snapped to
			// exact values.
			bgTR.position = new Vector3(bgTR.position.x - 0.12f, bgTR.position.y, bgTR.position.z);
			caTR.position = new Vector3(caTR.position.x - 0.12f, caTR.position.y, caTR.position.z);

			if(bgTR.position.x <= -6.0f) {
				bgTR.position = new Vector3(-6.0f, bgTR.position.y, bgTR.position.z);
				caTR.position = new Vector3(-2.0f, caTR.position.y, caTR.position.z);

				databf++;
			}
		} else if(databf == 2) {
			if(Input.GetMouseButtonDown(0)) {
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				col = Physics2D.OverlapPoint(tp);
				if(col != null) {
					if(col.gameObject.tag == "Button_Delete") {
						soundM.sePlay(2, 0.75f);

						databf++;
					}
				}
			}
		} else if(databf == 3) {
			// Reverse slide: snapping puts the background at -2.0 and the canvas at 2.0 before
			// returning to the list.
			bgTR.position = new Vector3(bgTR.position.x + 0.12f, bgTR.position.y, bgTR.position.z);
			caTR.position = new Vector3(caTR.position.x + 0.12f, caTR.position.y, caTR.position.z);

			if(bgTR.position.x >= -2.0f) {
				bgTR.position = new Vector3(-2.0f, bgTR.position.y, bgTR.position.z);
				caTR.position = new Vector3(2.0f, caTR.position.y, caTR.position.z);

				databf = 0;
			}
		}
	}
};
