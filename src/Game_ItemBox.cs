/*
 * Turns a left click into a world point and looks up the collider under it on ckLM, whose tag
 * picks an item action: a partial heal, a full heal, an exit or a character change. Actions change
 * shared state in Game_WarpJudge and Game_MyCtrl, and refused actions play sound 3. ShowIB shows
 * or hides the box, greys each panel whose item is absent and refreshes the counters.
 */
using UnityEngine;

public class Game_ItemBox : MonoBehaviour {
	/// <summary>
	/// Panels are indexed in Awake order. The click handlers and ShowIB set a panel to half
	/// brightness when its item is empty or unavailable.
	/// </summary>
	private SpriteRenderer[] ipanelSR = new SpriteRenderer[11];
	private Vector2 tp;
	private Collider2D col;
	public LayerMask ckLM;
	private CharParent pdrinkCP, sdrinkCP, fallgCP, atkupCP, warallCP, aadcCP;
	private Game_WarpJudge bgWJ;
	private SoundManager soundM;

	void Awake() {
		ipanelSR[0] = GameObject.Find("IBox_PDrink").GetComponent<SpriteRenderer>();
		ipanelSR[1] = GameObject.Find("IBox_SDrink").GetComponent<SpriteRenderer>();
		ipanelSR[2] = GameObject.Find("IBox_ExitP").GetComponent<SpriteRenderer>();
		ipanelSR[3] = GameObject.Find("IBox_CChange").GetComponent<SpriteRenderer>();
		ipanelSR[4] = GameObject.Find("IBox_FallG").GetComponent<SpriteRenderer>();
		ipanelSR[5] = GameObject.Find("IBox_AtkUp").GetComponent<SpriteRenderer>();
		ipanelSR[6] = GameObject.Find("IBox_WpnP_0").GetComponent<SpriteRenderer>();
		ipanelSR[7] = GameObject.Find("IBox_WpnP_1").GetComponent<SpriteRenderer>();
		ipanelSR[8] = GameObject.Find("IBox_WpnP_2").GetComponent<SpriteRenderer>();
		ipanelSR[9] = GameObject.Find("IBox_WpnP_3").GetComponent<SpriteRenderer>();
		ipanelSR[10] = GameObject.Find("IBox_SPow").GetComponent<SpriteRenderer>();
		pdrinkCP = GameObject.Find("CharParent_PDrinkC").GetComponent<CharParent>();
		sdrinkCP = GameObject.Find("CharParent_SDrinkC").GetComponent<CharParent>();
		fallgCP = GameObject.Find("CharParent_FallGC").GetComponent<CharParent>();
		atkupCP = GameObject.Find("CharParent_AtkUpC").GetComponent<CharParent>();
		warallCP = GameObject.Find("CharParent_Coin").GetComponent<CharParent>();
		aadcCP = GameObject.Find("CharParent_DataChip").GetComponent<CharParent>();
		bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	void Update () {
		if (gameObject.activeSelf) {
			if (Input.GetMouseButtonDown(0)) {
				// Takes the collider on ckLM at the clicked world point; a click on nothing does
				// nothing.
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				col = Physics2D.OverlapPoint(tp, ckLM);
				if (col != null) {
					if (col.gameObject.tag == "Button_FileA") {
						// Works only with a drink in stock and life below the maximum lifeup+8.
						if (Game_WarpJudge.pdrink > 0 && Game_MyCtrl.mylife < Game_WarpJudge.lifeup + 8) {
							soundM.sePlay(17, 0.75f);
							// Heals 3 but never past the maximum. Example: lifeup 2 and life 9
							// give min(12, 10) = 10.
							Game_MyCtrl.mylife = Mathf.Min(Game_MyCtrl.mylife + 3, Game_WarpJudge.lifeup + 8);
							bgWJ.DrawGuage(0);
							Game_WarpJudge.pdrink--;
							pdrinkCP.SetText(Game_WarpJudge.pdrink.ToString(), 1f,1f,1f);
							if (Game_WarpJudge.pdrink == 0) ipanelSR[0].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[0].color = new Color(1f,1f,1f,1f);
						} else soundM.sePlay(3, 0.75f);
					} else if (col.gameObject.tag == "Button_FileB") {
						if (Game_WarpJudge.sdrink > 0 && Game_MyCtrl.mylife < Game_WarpJudge.lifeup + 8) {
							soundM.sePlay(17, 0.75f);
							// This drink refills life to the maximum in one use.
							Game_MyCtrl.mylife = Game_WarpJudge.lifeup + 8;
							bgWJ.DrawGuage(0);
							Game_WarpJudge.sdrink--;
							sdrinkCP.SetText(Game_WarpJudge.sdrink.ToString(), 1f,1f,1f);
							if (Game_WarpJudge.sdrink == 0) ipanelSR[1].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[1].color = new Color(1f,1f,1f,1f);
						} else soundM.sePlay(3, 0.75f);
					} else if (col.gameObject.tag == "Button_FileC") {
						// Exiting needs exitp and a stage below cstage. It sets gamef to 4 and
						// starts the fade out.
						if (Game_WarpJudge.exitp && Game_WarpJudge.stage < Game_WarpJudge.cstage) {
							soundM.sePlay(19, 0.75f);
							Game_WarpJudge.gamef = 4;
							FadeChange.isFadeOut = true;
						} else soundM.sePlay(3, 0.75f);
					} else if (col.gameObject.tag == "Button_FileD") {
						if (Game_WarpJudge.cchange) {
							soundM.sePlay(17, 0.75f);
							// Cycles the character 0 to 3 and back to 0, then sets that
							// character's pfats, pfjh and pfrs.
							Game_MyCtrl.mychr = (Game_MyCtrl.mychr+1) % 4;
							bgWJ.ChangeMyChr(Game_MyCtrl.mychr);
							switch (Game_MyCtrl.mychr) {
								case 0: Game_MyCtrl.pfats = 15; Game_MyCtrl.pfjh = 6.5f; Game_MyCtrl.pfrs = 3f; break;
								case 1: Game_MyCtrl.pfats = 15; Game_MyCtrl.pfjh = 7.25f; Game_MyCtrl.pfrs = 2.5f; break;
								case 2: Game_MyCtrl.pfats = 12; Game_MyCtrl.pfjh = 6f; Game_MyCtrl.pfrs = 3.75f; break;
								case 3: Game_MyCtrl.pfats = 24; Game_MyCtrl.pfjh = 6f; Game_MyCtrl.pfrs = 2.25f; break;
							}
						} else soundM.sePlay(3, 0.75f);
					}
				}
			}
		}
	}

	/// <summary>
	/// With showf true, counts the 90 data entries flagged in aadataf or aadatasf, activates the
	/// box, greys absent items and writes the counters. With showf false it only hides the box.
	/// </summary>
	public void ShowIB(bool showf) {
		int i;
		int aadCount = 0;
		if (showf) {
			for (i=0; i<90; i++) {
				if (Game_WarpJudge.aadataf[i] || Game_WarpJudge.aadatasf[i]) aadCount++;
			}
			gameObject.SetActive(true);
			if (Game_WarpJudge.pdrink == 0) ipanelSR[0].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[0].color = new Color(1f,1f,1f,1f);
			if (Game_WarpJudge.sdrink == 0) ipanelSR[1].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[1].color = new Color(1f,1f,1f,1f);
			if (!Game_WarpJudge.exitp) ipanelSR[2].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[2].color = new Color(1f,1f,1f,1f);
			if (!Game_WarpJudge.cchange) ipanelSR[3].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[3].color = new Color(1f,1f,1f,1f);
			if (Game_WarpJudge.fallg == 0) ipanelSR[4].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[4].color = new Color(1f,1f,1f,1f);
			if (Game_WarpJudge.atkup == 0) ipanelSR[5].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[5].color = new Color(1f,1f,1f,1f);
			if (!Game_WarpJudge.wpnp[0]) ipanelSR[6].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[6].color = new Color(1f,1f,1f,1f);
			if (!Game_WarpJudge.wpnp[1]) ipanelSR[7].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[7].color = new Color(1f,1f,1f,1f);
			if (!Game_WarpJudge.wpnp[2]) ipanelSR[8].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[8].color = new Color(1f,1f,1f,1f);
			if (!Game_WarpJudge.wpnp[3]) ipanelSR[9].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[9].color = new Color(1f,1f,1f,1f);
			if (!Game_WarpJudge.spow) ipanelSR[10].color = new Color(0.5f,0.5f,0.5f,1f); else ipanelSR[10].color = new Color(1f,1f,1f,1f);
			pdrinkCP.SetText(Game_WarpJudge.pdrink.ToString(), 1f,1f,1f);
			sdrinkCP.SetText(Game_WarpJudge.sdrink.ToString(), 1f,1f,1f);
			fallgCP.SetText(Game_WarpJudge.fallg.ToString(), 1f,1f,1f);
			atkupCP.SetText(Game_WarpJudge.atkup.ToString(), 1f,1f,1f);
			// Coins show as three zero-padded digits and the data count as two, so 7 becomes 007
			// and 07.
			warallCP.SetText(Game_WarpJudge.coin.ToString("D3"), 1f,1f,1f);
			aadcCP.SetText(aadCount.ToString("D2"), 1f,1f,1f);
		} else {
			gameObject.SetActive(false);
		}
	}
}
