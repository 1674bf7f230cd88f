/*
 * Runs the file-select screen. A click on one of three tagged file buttons picks save slot 0, 1 or
 * 2 and plays a sound. A 105-frame countdown then blinks that button and starts the shared
 * fade-out. At the end it copies the slot's PlayerPrefs values into the static fields of
 * Game_WarpJudge and loads the next scene.
 */
using UnityEngine;

public class FSel_ButtonCtrl : MonoBehaviour {
	private int pbn;
	private int pbc;
	Vector2 tp;
	Collider2D col;

	SpriteRenderer buttonSR;
	SoundManager soundM;

	// Use this for initialization
	void Start () {
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		// -1 means no slot has been chosen yet. Clicks are read only in that state, so a second
		// click after choosing is ignored.
		pbn = -1;
		pbc = 105;
		FadeChange.isFadeIn = true;
	}

	// Update is called once per frame
	void Update () {
		if (pbn == -1) {
			if (Input.GetMouseButtonDown (0)) {
				tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				col = Physics2D.OverlapPoint (tp);
				if (col != null) {
					if (col.gameObject.tag == "Button_FileA") {
						pbn = 0;
					} else if (col.gameObject.tag == "Button_FileB") {
						pbn = 1;
					} else if (col.gameObject.tag == "Button_FileC") {
						pbn = 2;
					}
					if (pbn != -1) {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
					}
				}
			}
		} else {
			pbc--;
			// Frames 104 down to 46 blink the button. At 104, (104 - 45) % 10 = 9, so it turns
			// grey; at 99 the result is 4, so it turns white again. The colour flips every five
			// frames.
			if (pbc > 45) {
				if ((pbc - 45) % 10 == 9) {
					buttonSR.color = new Color (0.5f, 0.5f, 0.5f, 1f);
				} else if ((pbc - 45) % 10 == 4) {
					buttonSR.color = new Color (1f, 1f, 1f, 1f);
				}
			} else if (pbc == 45) {
				// The fade takes about 25 frames, and the remaining 45 frames pass before the save
				// is read.
				FadeChange.isFadeOut = true;
			} else if (pbc <= 0) {
				DontDestroyOnLoad (GameObject.Find ("SoundManager"));
				//選んだファイルを読み込む（保存されていない値は新しいゲームのもの）
				Game_WarpJudge.savedn = pbn;
				// Slot 0 becomes 'A' (0 + 65), so its keys begin with File_A_.
				string fn = "File_" + ((char)(Game_WarpJudge.savedn + 65)).ToString() + "_";
				Game_WarpJudge.cstage = PlayerPrefs.GetInt(fn + "CStage", 0);
				Game_WarpJudge.coin = PlayerPrefs.GetInt(fn + "Coin", 0);
				Game_WarpJudge.zanki = PlayerPrefs.GetInt(fn + "Zanki", 5);
				Game_WarpJudge.pdrink = PlayerPrefs.GetInt(fn + "PDrink", 0);
				Game_WarpJudge.sdrink = PlayerPrefs.GetInt(fn + "SDrink", 0);
				Game_WarpJudge.fallg = PlayerPrefs.GetInt(fn + "FallG", 0);
				Game_WarpJudge.lifeup = PlayerPrefs.GetInt(fn + "LifeUp", 0);
				Game_WarpJudge.atkup = PlayerPrefs.GetInt(fn + "AtkUp", 0);
				Game_WarpJudge.wpnp[0] = PlayerPrefs.GetInt(fn + "WpnP_R", 0) == 1;
				Game_WarpJudge.wpnp[1] = PlayerPrefs.GetInt(fn + "WpnP_Y", 0) == 1;
				Game_WarpJudge.wpnp[2] = PlayerPrefs.GetInt(fn + "WpnP_S", 0) == 1;
				Game_WarpJudge.wpnp[3] = PlayerPrefs.GetInt(fn + "WpnP_G", 0) == 1;
				Game_WarpJudge.exitp = PlayerPrefs.GetInt(fn + "ExitP", 0) == 1;
				Game_WarpJudge.cchange = PlayerPrefs.GetInt(fn + "CChange", 0) == 1;
				Game_WarpJudge.spow = PlayerPrefs.GetInt(fn + "SPow", 0) == 1;
				for (int n = 0; n < 90; n++) {
					Game_WarpJudge.aadataf[n] = PlayerPrefs.GetInt(fn + "AADataF_" + n.ToString("D2"), 0) == 1;
				}
				// A slot whose CStage key was never saved counts as a new game and goes to
				// storyd_0.
				if (PlayerPrefs.HasKey(fn + "CStage")) {
					Application.LoadLevel ("ssel");
				} else {
					Application.LoadLevel ("storyd_0");
				}
			}
		}
	}
}
