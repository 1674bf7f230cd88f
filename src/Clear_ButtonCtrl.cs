/*
 * Stage-clear screen: shows "STAGE CLEAR" and fades the music out. After OK is tapped, it blinks
 * the button, fades out, merges the stage's flags and progress, then loads the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Clear_ButtonCtrl : MonoBehaviour {
	int pbn, pbc;

	float bgmvol;

	Vector2 tp;
	Collider2D col;

	SpriteRenderer buttonSR;

	SoundManager soundM;

	void Start () {
		GameObject.Find("CharParent_SClearNC").GetComponent<CharParent>().SetText("STAGE CLEAR", 0, 0.75f, 0.75f);

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		pbn = -1;
		// 105 frames: the button blinks while the count is above 45, the fade-out starts at 45 and
		// the scene changes at 0.
		pbc = 120 - 15;
		bgmvol = 0.5f;

		FadeChange.isFadeIn = true;
	}

	void Update () {
		if(bgmvol > 0) {
			// Starting at 0.5 and falling 0.005 per frame, the music is silent after about 100
			// frames.
			bgmvol -= 0.005f;
			soundM.bgmVolC(bgmvol);
		}

		if(pbn == -1) {
			if(Input.GetMouseButtonDown(0)) {
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				col = Physics2D.OverlapPoint(tp);
				if(col != null) {
					if(col.gameObject.tag == "Button_OK") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();

						soundM.sePlay(1, 0.75f);

						pbn = 0;
					}
				}
			}
		} else {
			pbc--;
			if(pbc > 45) {
				// Remainder 9 greys the button and 4 restores it, so it blinks once every 10
				// frames, six times.
				if((pbc - 45) % 10 == 9) {
					buttonSR.color = new Color(0.50f, 0.50f, 0.50f, 1);
				} else if((pbc - 45) % 10 == 4) {
					buttonSR.color = new Color(1.00f, 1.00f, 1.00f, 1);
				}
			} else if(pbc == 45) {
				FadeChange.isFadeOut = true;
			} else if(pbc <= 0) {
				GameObject.DontDestroyOnLoad(GameObject.Find("SoundManager"));

				for(int i = 0; i < 90; i++) {
					// Flags set in aadatasf are copied into aadataf; flags already set stay set.
					if(!Game_WarpJudge.aadataf[i]) {
						Game_WarpJudge.aadataf[i] = Game_WarpJudge.aadatasf[i];
					}
				}
				// cstage only grows: clearing stage 3 with cstage 6 keeps 6.
				Game_WarpJudge.cstage = Mathf.Max(Game_WarpJudge.stage + 1, Game_WarpJudge.cstage);

                if (Game_WarpJudge.stage == 7) {
                    Application.LoadLevel("storyd_2");
                } else if(Game_WarpJudge.stage == 8) {
                    Application.LoadLevel("storyd_4");
                } else {
                    Application.LoadLevel("ssel");
                }
			}
		}
	}
};
