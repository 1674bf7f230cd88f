/*
 * Runs a stage-select screen. Start highlights the chosen character, gives each of the nine stage
 * buttons a locked, current or cleared sprite based on the shared progress value, and places a
 * walking marker on the selected stage. Update animates that marker and turns clicks into
 * character choices, stage moves or one of four exit actions. An exit action sets pbn and starts a
 * 105-frame countdown in pbc. The countdown blinks the pressed button, starts a fade-out at 45
 * and, at zero, loads the next scene, first saving progress to PlayerPrefs when pbn is 3. Clicks
 * are ignored while the countdown runs.
 */
using UnityEngine;

public class SSel_ButtonCtrl : MonoBehaviour {
	/// <summary>
	/// Animation clock for the marker, cycling 0 to 39 once per Update.
	/// </summary>
	private int anit;
	/// <summary>
	/// Pending exit action: -1 while the screen accepts clicks, 0 to 3 once an exit button has been
	/// pressed.
	/// </summary>
	private int pbn;
	/// <summary>
	/// Frames left in the exit countdown; set to 105 in Start and not reset in this class, since
	/// the scene is left when it reaches zero.
	/// </summary>
	private int pbc;
	Vector2 tp;
	Collider2D col;
	/// <summary>
	/// Renderers of the four character buttons, indexed by the character number stored in
	/// Game_MyCtrl.mychr.
	/// </summary>
	SpriteRenderer[] charaSR = new SpriteRenderer[4];
	/// <summary>
	/// Stage buttons 0 to 8, found by the names button_s1 to button_s9.
	/// </summary>
	GameObject[] stageGO = new GameObject[9];
	/// <summary>
	/// Needs at least 27 sprites in three groups of nine: locked at a, current at a+9 and cleared
	/// at a+18.
	/// </summary>
	public Sprite[] Stage_Chr;
	/// <summary>
	/// Two walking frames per character, at mychr*2 and mychr*2+1.
	/// </summary>
	public Sprite[] MyChara_Chr;
	GameObject mycharaGO;

	/// <summary>
	/// Renderer of the pressed exit button, which blinks during the countdown.
	/// </summary>
	SpriteRenderer buttonSR;
	SoundManager soundM;

	// Use this for initialization
	void Start () {
		charaSR[0] = GameObject.Find("button_mona").GetComponent<SpriteRenderer>();
		charaSR[1] = GameObject.Find("button_giko").GetComponent<SpriteRenderer>();
		charaSR[2] = GameObject.Find("button_moraler").GetComponent<SpriteRenderer>();
		charaSR[3] = GameObject.Find("button_ci").GetComponent<SpriteRenderer>();
		for (int n=0; n < 9; n++) {
			stageGO[n] = GameObject.Find("button_s" + (n + 1).ToString());
		}
		mycharaGO = GameObject.Find ("StageSel_mychara");
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		soundM.bgmPlay (1, 0.5f);
		pbn = -1;
		pbc = 105;
		// Only the selected character is set to full white here; the other three keep whatever
		// colour they have in the scene.
		charaSR [Game_MyCtrl.mychr].color = new Color (1f, 1f, 1f, 1f);
		// Stages below cstage show the cleared sprite, the stage equal to cstage shows the current
		// sprite, and later stages show the locked one. With cstage 3, stages 0 to 2 use indices
		// 18 to 20, stage 3 uses 12, and stages 4 to 8 use 4 to 8.
		for (int a=0; a < 9; a++) {
			if(Game_WarpJudge.cstage>a){
				stageGO[a].GetComponent<SpriteRenderer>().sprite=Stage_Chr[a+18];
			}else if(Game_WarpJudge.cstage==a){
				stageGO[a].GetComponent<SpriteRenderer>().sprite=Stage_Chr[a+9];
			}else{
				stageGO[a].GetComponent<SpriteRenderer>().sprite=Stage_Chr[a];
			}
		}
		// The castle and the ninth stage button are made visible only once cstage reaches 8.
		if(Game_WarpJudge.cstage>=8){
			GameObject.Find("StageSel_castle").GetComponent<SpriteRenderer>().enabled=true;
			GameObject.Find("button_s9").GetComponent<SpriteRenderer>().enabled=true;
		}
		// Places the marker 0.08 units above the selected stage's button; each stage click below
		// repeats the same formula.
		mycharaGO.transform.position = new Vector3(stageGO[Game_WarpJudge.stage].transform.position.x,stageGO[Game_WarpJudge.stage].transform.position.y+0.08f,0f);
		mycharaGO.GetComponent<SpriteRenderer> ().sprite = MyChara_Chr [Game_MyCtrl.mychr * 2];
		mycharaGO.GetComponent<SpriteRenderer> ().flipX = false;
		// 39 makes the first Update wrap anit to 0, so the first frame is set at once.
		anit = 39;
		FadeChange.isFadeIn = true;
	}

	// Update is called once per frame
	void Update () {
		// Every 10 frames the marker changes. anit 0 and 20 show frame 0, anit 10 and 30 show
		// frame 1, and anit 20 and 30 also mirror it, so one walk cycle lasts 40 frames.
		anit = (anit + 1) % 40;
		if (anit % 10 == 0) {
			if(anit==0 || anit==20){
				mycharaGO.GetComponent<SpriteRenderer>().sprite = MyChara_Chr[Game_MyCtrl.mychr*2];
			}else{
				mycharaGO.GetComponent<SpriteRenderer>().sprite = MyChara_Chr[Game_MyCtrl.mychr*2+1];
			}
			mycharaGO.GetComponent<SpriteRenderer>().flipX=anit>=20;
		}
		if (pbn == -1) {
			if (Input.GetMouseButtonDown (0)) {
				// Converts the click to world space and takes the 2D collider under it; a click on
				// empty space does nothing.
				tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				col = Physics2D.OverlapPoint (tp);
				if (col != null) {
					// These four tags pick characters 0 to 3. Each one dims all four buttons to
					// half grey, lights the chosen one, and resets anit so the next frame shows
					// the new character's sprite.
					if (col.gameObject.tag == "Button_NewGame") {
						soundM.sePlay (0, 0.75f);
						Game_MyCtrl.mychr = 0;
						for (int n = 0; n < 4; n++) {
							charaSR [n].color = new Color (0.5f, 0.5f, 0.5f, 1f);
						}
						charaSR [Game_MyCtrl.mychr].color = new Color (1f, 1f, 1f, 1f);
						anit=39;
					} else if (col.gameObject.tag == "Button_Continue") {
						soundM.sePlay (0, 0.75f);
						Game_MyCtrl.mychr = 1;
						for (int n = 0; n < 4; n++) {
							charaSR [n].color = new Color (0.5f, 0.5f, 0.5f, 1f);
						}
						charaSR [Game_MyCtrl.mychr].color = new Color (1f, 1f, 1f, 1f);
						anit=39;
					} else if (col.gameObject.tag == "Button_Manual") {
						soundM.sePlay (0, 0.75f);
						Game_MyCtrl.mychr = 2;
						for (int n = 0; n < 4; n++) {
							charaSR [n].color = new Color (0.5f, 0.5f, 0.5f, 1f);
						}
						charaSR [Game_MyCtrl.mychr].color = new Color (1f, 1f, 1f, 1f);
						anit=39;
					} else if (col.gameObject.tag == "Button_STest") {
						soundM.sePlay (0, 0.75f);
						Game_MyCtrl.mychr = 3;
						for (int n = 0; n < 4; n++) {
							charaSR [n].color = new Color (0.5f, 0.5f, 0.5f, 1f);
						}
						charaSR [Game_MyCtrl.mychr].color = new Color (1f, 1f, 1f, 1f);
						anit=39;
					} else if (col.gameObject.tag == "Button_UpArrow") {
						if(Game_WarpJudge.cstage>=0){
							soundM.sePlay (0, 0.75f);
							Game_WarpJudge.stage=0;
							mycharaGO.transform.position = new Vector3(stageGO[Game_WarpJudge.stage].transform.position.x,stageGO[Game_WarpJudge.stage].transform.position.y+0.08f,0f);
						}else{
							soundM.sePlay (3, 0.75f);
						}
					} else if (col.gameObject.tag == "Button_DownArrow") {
						if(Game_WarpJudge.cstage>=1){
							soundM.sePlay (0, 0.75f);
							Game_WarpJudge.stage=1;
							mycharaGO.transform.position = new Vector3(stageGO[Game_WarpJudge.stage].transform.position.x,stageGO[Game_WarpJudge.stage].transform.position.y+0.08f,0f);
						}else{
							soundM.sePlay (3, 0.75f);
						}
					} else if (col.gameObject.tag == "Button_LeftArrow") {
						if(Game_WarpJudge.cstage>=2){
							soundM.sePlay (0, 0.75f);
							Game_WarpJudge.stage=2;
							mycharaGO.transform.position = new Vector3(stageGO[Game_WarpJudge.stage].transform.position.x,stageGO[Game_WarpJudge.stage].transform.position.y+0.08f,0f);
						}else{
							soundM.sePlay (3, 0.75f);
						}
					} else if (col.gameObject.tag == "Button_RightArrow") {
						if(Game_WarpJudge.cstage>=3){
							soundM.sePlay (0, 0.75f);
							Game_WarpJudge.stage=3;
							mycharaGO.transform.position = new Vector3(stageGO[Game_WarpJudge.stage].transform.position.x,stageGO[Game_WarpJudge.stage].transform.position.y+0.08f,0f);
						}else{
							soundM.sePlay (3, 0.75f);
						}
					} else if (col.gameObject.tag == "Button_Jump") {
						if(Game_WarpJudge.cstage>=4){
							soundM.sePlay (0, 0.75f);
							Game_WarpJudge.stage=4;
							mycharaGO.transform.position = new Vector3(stageGO[Game_WarpJudge.stage].transform.position.x,stageGO[Game_WarpJudge.stage].transform.position.y+0.08f,0f);
						}else{
							soundM.sePlay (3, 0.75f);
						}
					} else if (col.gameObject.tag == "Button_Attack") {
						if(Game_WarpJudge.cstage>=5){
							soundM.sePlay (0, 0.75f);
							Game_WarpJudge.stage=5;
							mycharaGO.transform.position = new Vector3(stageGO[Game_WarpJudge.stage].transform.position.x,stageGO[Game_WarpJudge.stage].transform.position.y+0.08f,0f);
						}else{
							soundM.sePlay (3, 0.75f);
						}
					} else if (col.gameObject.tag == "Button_Special") {
						if(Game_WarpJudge.cstage>=6){
							soundM.sePlay (0, 0.75f);
							Game_WarpJudge.stage=6;
							mycharaGO.transform.position = new Vector3(stageGO[Game_WarpJudge.stage].transform.position.x,stageGO[Game_WarpJudge.stage].transform.position.y+0.08f,0f);
						}else{
							soundM.sePlay (3, 0.75f);
						}
					} else if (col.gameObject.tag == "Button_Pause") {
						if(Game_WarpJudge.cstage>=7){
							soundM.sePlay (0, 0.75f);
							Game_WarpJudge.stage=7;
							mycharaGO.transform.position = new Vector3(stageGO[Game_WarpJudge.stage].transform.position.x,stageGO[Game_WarpJudge.stage].transform.position.y+0.08f,0f);
						}else{
							soundM.sePlay (3, 0.75f);
						}
					} else if (col.gameObject.tag == "Button_ItemBox") {
						if(Game_WarpJudge.cstage>=8){
							soundM.sePlay (0, 0.75f);
							Game_WarpJudge.stage=8;
							mycharaGO.transform.position = new Vector3(stageGO[Game_WarpJudge.stage].transform.position.x,stageGO[Game_WarpJudge.stage].transform.position.y+0.08f,0f);
						}
					} else if (col.gameObject.tag == "Button_Start") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
						pbn=0;
					} else if (col.gameObject.tag == "Button_Shop") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
						pbn=1;
					} else if (col.gameObject.tag == "Button_AADB") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
						pbn=2;
					} else if (col.gameObject.tag == "Button_OK") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(2, 0.75f);
						pbn=3;
					}
				}
			}
		} else {
			// pbc drops by one per frame from 105. Above 45, (pbc - 45) % 10 is 9 at 104, 94 and
			// so on, and 4 at 99, 89 and so on. The button therefore switches between grey and
			// white every five frames for 60 frames.
			pbc--;
			if (pbc > 45) {
				if ((pbc - 45) % 10 == 9) {
					buttonSR.color = new Color (0.5f, 0.5f, 0.5f, 1f);
				} else if ((pbc - 45) % 10 == 4) {
					buttonSR.color = new Color (1f, 1f, 1f, 1f);
				}
			} else if (pbc == 45) {
				// The fade-out then has 45 frames before the scene is switched.
				FadeChange.isFadeOut = true;
			} else if (pbc <= 0) {
				// Keeps the SoundManager object through the scene load so the next scene can still
				// find it, then stops its BGM.
				DontDestroyOnLoad (GameObject.Find ("SoundManager"));
				soundM.bgmStop ();
				switch (pbn) {
					case 0:
						Game_WarpJudge.area = -1;
						Application.LoadLevel ("game");
						break;
					case 1:
						Application.LoadLevel ("ishop");
						break;
					case 2:
						Application.LoadLevel ("datab");
						break;
					case 3:
						// Saves progress under keys made of "File_", a slot letter and a field
						// name. savedn+65 is an ASCII code, so slot 0 writes "File_A_CStage" and
						// slot 1 writes "File_B_CStage".
						PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_CStage",Game_WarpJudge.cstage);
						PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_Coin",Game_WarpJudge.coin);
						PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_Zanki",Game_WarpJudge.zanki);
						PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_PDrink",Game_WarpJudge.pdrink);
						PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_SDrink",Game_WarpJudge.sdrink);
						PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_FallG",Game_WarpJudge.fallg);
						PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_LifeUp",Game_WarpJudge.lifeup);
						PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_AtkUp",Game_WarpJudge.atkup);
						// Flags are stored as 1 for true and 0 for false, because PlayerPrefs
						// holds no booleans.
						if(Game_WarpJudge.wpnp[0]){
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_WpnP_R",1);
						}else{
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_WpnP_R",0);
						}
						if(Game_WarpJudge.wpnp[1]){
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_WpnP_Y",1);
						}else{
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_WpnP_Y",0);
						}
						if(Game_WarpJudge.wpnp[2]){
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_WpnP_S",1);
						}else{
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_WpnP_S",0);
						}
						if(Game_WarpJudge.wpnp[3]){
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_WpnP_G",1);
						}else{
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_WpnP_G",0);
						}
						if(Game_WarpJudge.exitp){
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_ExitP",1);
						}else{
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_ExitP",0);
						}
						if(Game_WarpJudge.cchange){
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_CChange",1);
						}else{
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_CChange",0);
						}
						if(Game_WarpJudge.spow){
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_SPow",1);
						}else{
							PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_SPow",0);
						}
						// Each of the 90 aadataf flags gets its own key with a two-digit index;
						// for example, n = 7 gives "_AADataF_07".
						for(int n=0;n<90;n++){
							if(Game_WarpJudge.aadataf[n]){
								PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_AADataF_"+n.ToString("D2"),1);
							}else{
								PlayerPrefs.SetInt("File_"+((char)(Game_WarpJudge.savedn+65)).ToString()+"_AADataF_"+n.ToString("D2"),0);
							}
						}
						// Writes the keys to disk before the title scene loads.
						PlayerPrefs.Save();
						Application.LoadLevel ("title");
						break;
				}
			}
		}
	}
}
