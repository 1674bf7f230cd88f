/*
 * Types a speaker's lines into UI Text one character at a time with a tick sound, and shows a tap
 * prompt at the end when tapping is enabled. StartCT begins a message, and Update advances it
 * every frame while talkf is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaTalk : MonoBehaviour {
	string tname;
	string tlines;
	bool tapf;
	public bool talkf;

	int talkc;
	int talkm;
	bool skipf;

	Text tnameTX,
		 tlinesTX,
		 ttapTX;

	SoundManager soundM;

	void Start() {
		tnameTX = GameObject.Find("TalkName").GetComponent<Text>();
		tlinesTX = GameObject.Find("TalkLines").GetComponent<Text>();
		ttapTX = GameObject.Find("TalkTap").GetComponent<Text>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		talkc = 0;
		talkm = 0;
		skipf = false;
	}

	void Update() {
		if(talkf) {
			if(skipf) {
				tlinesTX.text = tlines;
				talkc = tlines.Length;
			} else {
				// A character is added when talkm reaches 5. Spaces and newlines do not reset
				// talkm, so the character after one follows on the next frame.
				talkm++;

				if(talkm >= 5) {
					tlinesTX.text += tlines.Substring(talkc, 1);
					if(tlines.Substring(talkc, 1) != " " && tlines.Substring(talkc, 1) != "　" && tlines.Substring(talkc, 1) != "\n") { 
						talkm = 0;
						
						if(!skipf) {
							soundM.sePlay(6, 0.625f);
						}
					}
					talkc++;
				}
			}

			if(tapf) {
				if(Input.GetMouseButtonDown(0)) {
					// The skip takes effect next frame, when the skipf branch reveals everything.
					skipf = true;
				}
			}

			// An empty lines string finishes here on the first frame, before any Substring call.
			if(tlines.Length == talkc) {
				if(tapf) {
					ttapTX.enabled = true;
				}
				
				talkf = false;
				skipf = false;
			}
		}
	}

	public void StartCT(string name, string lines, bool tapflag) {
		tname = name;
		tlines = lines;
		tapf = tapflag;

		talkc = 0;
		talkm = 0;

		talkf = true;
		skipf = false;

		tnameTX.text = tname;
		tlinesTX.text = string.Empty;

		ttapTX.enabled = false;
	}

	public void ResetCT() {
		tnameTX.text = string.Empty;
		tlinesTX.text = string.Empty;

		ttapTX.enabled = false;
	}
};
