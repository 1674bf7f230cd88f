/*
 * Runs the player character once per frame. Update turns touch or keyboard input into nine
 * buttons, each with held, just-pressed and just-released flags. During a stage it handles pause
 * and item-box toggles, then either the miss fall or normal play. Normal play runs jumping, attack
 * timers that spawn shots through Game_EnemyBorn, walking, crouching, ladders, gravity, charge
 * effects, damage counters and lift or conveyor carry. Game_SpHitBG then resolves the move, and
 * the sprite is placed and its animation cell chosen. Most state is public static, so other
 * scripts read and set it between frames, and Start must have cached the components first.
 */
using UnityEngine;

/*
   Attack_Mode
	0 : Normal
	1 : Is Attacking
	2 : After Attacking 
			/ Weapon Special
   Move_Mode
	0 : On Ground
	1 : Is Jumping
	2 : Using Ladder

	chr
		0 = Helmet Kun
		1 = Cut Kun
		2 = Ice Kun
		3 = Fire Kun
	atth
		0 = top
		1 = Normal
		2 = bottom
		3 = bottom right-left
	anic
		0 : 臨戦態勢
		1 : 歩1
		2 : 歩2
		3 : 歩3
		4 : 跳上昇時
		5 : 跳下降時
		6 : 臨戦態勢(しゃがみ)
		7 : はしごにじっと
		8 : はしごのぼる
		9 : 近距離喰らい(臨戦態勢)
		10 : 近距離喰らい(ジャンプ)
		11 : 近距離喰らい(しゃがみ)
		12 : 近距離喰らい(ジャンプ上昇)
		13 : 近距離喰らい(ジャンプ下降)
		14 : 近距離喰らい(ジャンプ下降、下構え)
		15 : 近距離喰らい(しゃがみ)
		16 : 近距離喰らい(しゃがみ攻撃)
		17 : 近距離喰らい(はしご上)
		18 : 近距離喰らい(はしご下)
		19 : 上構え ; カット覚醒、ファイアアップ
		20 : 下構え ; カット覚醒、ファイアアップ、ファイアダウン、やまこもり
		21 : ダメージ
*/

public class Game_MyCtrl : MonoBehaviour {
	/// <summary>
	/// Selects a block of 22 consecutive sprites in Chr (sprite mychr * 22 + cell), so character 3
	/// needs Chr entries up to index 87.
	/// </summary>
	public static int mychr = 0;			//キャラクター	(==pf.chr, -1==noplay)
	/// <summary>
	/// Attack phases use k = pfats / 3 with integer division; with pfats 12, k is 4, a weak shot
	/// spawns at frame 8 and the attack ends at frame 12.
	/// </summary>
	public static int pfats = 0;			//攻撃時間 [frame]
	public static float pfjh = 0f;			//ジャンプ力
	public static float pfrs = 0f;			//速度
	public static int mylife = 0;			//エナジー
	public static float mypow = 0f;			//武器エネルギー
	/// <summary>
	/// 0 means no attack, 1 a weak attack, 2 the strong weapon attack; jumping and crouching are
	/// blocked or altered while it is 2.
	/// </summary>
	public static int myatn = 0;			//攻撃状態(0:普, 1:微, 2:強.武器)
	public static int myatt = 0;			//攻撃時間
	public static int myath = 0;			//上下左右の使い分け
	/// <summary>
	/// Charge frames; below 30, below 90 and 90 or more pick different Helmet shots, sounds and
	/// tints, and it is zeroed once a shot spawns.
	/// </summary>
	public static int myatch = 0;			//長押し時間
	/// <summary>
	/// A new attack starts only while this is 0 or less, or 1 or less for Fire with wpnp[3]; Cut
	/// and Fire shots raise it here.
	/// </summary>
	public static int myatcn = 0;			//同時攻撃不可
	/// <summary>
	/// Counts down one per frame; while above zero, jumping, walking, ladders and attacks are
	/// ignored and a knockback is applied.
	/// </summary>
	public static int mydam = 0;			//ダメージ
	/// <summary>
	/// Counts down only after mydam reaches zero; odd values hide the sprite, which makes it blink.
	/// </summary>
	public static int mymutd = 0;			//無敵 [frame]
	/// <summary>
	/// 0 on the ground, 1 in the air, 2 on a ladder; gravity and conveyor push skip state 2.
	/// </summary>
	public static int myj = 0;				//ジャンプ状態
	/// <summary>
	/// Only Fire uses it, for one extra jump in the air; ladders and lifts reset it to 0.
	/// </summary>
	public static int mydj = 0;				//空中ジャンプ回数
	public static bool mys = false;			//しゃがみフラグ
	public static bool myfg = false;		//分離した氷の上にいた
	public static bool myice = false;		//前のフレームで氷の上にいた
	/// <summary>
	/// Read as bits: a nonzero value in the low two bits lets an up press grab the ladder, and bit
	/// value 4 lets a down press grab it.
	/// </summary>
	public static int mylad = 0;			//はしごにいる
	public static bool mylake = false;		//溶岩に触れている
	/// <summary>
	/// Cleared at the end of every frame, so whatever sets it must set it again each frame to keep
	/// pushing.
	/// </summary>
	public static int myconv = 0;			//ベルトコンベア
	/// <summary>
	/// Only its sign is used, as a push of 1.5 per frame; it is also cleared every frame.
	/// </summary>
	public static int mysenp = 0;			//羽
	public static int myh = 0;				//向き (-1, 1)
	public static float myx = 0f, myy = 0f;		//位置(SpHit)
	public static float myvx = 0f, myvy = 0f;	//速度
	/// <summary>
	/// Unlike myvx/myvy, these persist across frames and are the values Game_SpHitBG corrects after
	/// a collision.
	/// </summary>
	public static float mycvx = 0f, mycvy = 0f;	//速度(SpHit用)
	/// <summary>
	/// While set, the player counts as standing and is moved by the lift's GetVec vector every
	/// frame.
	/// </summary>
	public static GameObject mylift = null;		//乗っているリフト

	/// <summary>
	/// Cell 0 to 21 inside the character's sprite block, chosen at the end of each normal-play
	/// frame.
	/// </summary>
	private int anic;		//アニメーション
	/// <summary>
	/// Walk counter, wrapped to 32 on the ground and to 16 on a ladder.
	/// </summary>
	private int anit;		//アニメーション時間[frame]

	//Box Collider2D
	private int px, py, w, h;

	//押す
	private bool[,] btn = new bool[3, 9];
	/// <summary>
	/// Raw state this frame, before edge detection.
	/// </summary>
	private bool[] itsbtnf = new bool[9];	//[device]
	/// <summary>
	/// State from the previous frame; comparing it with itsbtnf yields press-start and release
	/// flags.
	/// </summary>
	private bool[] itsbtno = new bool[9];	//[act]

	//タッチイベント関係
	private bool itsf;
	/// <summary>
	/// Count of touches this frame.
	/// </summary>
	private int itc;
	private float itx, ity;
	
	//画像差し替え用
	public Sprite[] Chr;

	//Check & RayCast
	public LayerMask[] ckLM;
	/// <summary>
	/// SpHitBG returns x and y as the new position and z and w as the corrected mycvx and mycvy.
	/// </summary>
	private Vector4 shb;
	/// <summary>
	/// Lift displacement for this frame.
	/// </summary>
	private Vector3 lip = Vector3.zero;
	private Vector2 tp;
	/// <summary>
	/// Reused for each overlap probe.
	/// </summary>
	private Collider2D col;

	//Local
	private SpriteRenderer mySR;
	private BoxCollider2D myBC;

	//Other Script
	private Game_ItemBox iboxIB;
	private Game_EnemyBorn enpEB;
	private Game_WarpJudge bgWJ;
	private SoundManager soundM;

	/// <summary>
	/// Caches the renderer, the collider and four scripts found by object name, so objects named
	/// ItemBox, EnemyParent, BGParent_Main and SoundManager must exist when the scene starts.
	/// </summary>
	void Start () {
		//RendererをLocalに
		mySR = GetComponent<SpriteRenderer>();
		myBC = GetComponent<BoxCollider2D>();
		
		//Other Script Divide
		iboxIB = GameObject.Find("ItemBox").GetComponent<Game_ItemBox>();
		enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
		bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		//Device Judge
		itsf = Input.touchSupported;

		//hide ItemBox Buttons
		iboxIB.ShowIB(false);
	}

	/// <summary>
	/// Input is sampled every frame, even outside a stage; gameplay runs only while
	/// Game_WarpJudge.gamef is 1.
	/// </summary>
	void Update () {
		//ボタンを押しているか(デバイス別, long press)
		if(itsf) {
			// Every flag is cleared and then set by any touch over its button, so several fingers
			// can hold several buttons at once.
			for(int i = 0; i < 9; i++) {
				itsbtnf[i] = false;
			}
			
			itc = Input.touchCount;
			for(int i = 0; i < itc; i++) {
				itx = Input.touches[i].position.x;
				ity = Input.touches[i].position.y;
				// Each button is probed with its own layer mask and tag in ckLM[0] to ckLM[8], so
				// ckLM needs nine entries.
				tp = Camera.main.ScreenToWorldPoint(new Vector3(itx, ity, 0f));
				
				col = Physics2D.OverlapPoint(tp, ckLM[0]);
				if(col != null && col.gameObject.tag == "Button_UpArrow") itsbtnf[0] = true;
				
				col = Physics2D.OverlapPoint(tp, ckLM[1]);
				if(col != null && col.gameObject.tag == "Button_DownArrow") itsbtnf[1] = true;
				
				col = Physics2D.OverlapPoint(tp, ckLM[2]);
				if(col != null && col.gameObject.tag == "Button_LeftArrow") itsbtnf[2] = true;
				
				col = Physics2D.OverlapPoint(tp, ckLM[3]);
				if(col != null && col.gameObject.tag == "Button_RightArrow") itsbtnf[3] = true;
				
				col = Physics2D.OverlapPoint(tp, ckLM[4]);
				if(col != null && col.gameObject.tag == "Button_Jump") itsbtnf[4] = true;
				
				col = Physics2D.OverlapPoint(tp, ckLM[5]);
				if(col != null && col.gameObject.tag == "Button_Attack") itsbtnf[5] = true;
				
				col = Physics2D.OverlapPoint(tp, ckLM[6]);
				if(col != null && col.gameObject.tag == "Button_Special") itsbtnf[6] = true;
				
				col = Physics2D.OverlapPoint(tp, ckLM[7]);
				if(col != null && col.gameObject.tag == "Button_Pause") itsbtnf[7] = true;

				col = Physics2D.OverlapPoint(tp, ckLM[8]);
				if(col != null && col.gameObject.tag == "Button_ItemBox") itsbtnf[8] = true;
			}
			
		} else {
			// Without touch, the axis and button names must be defined in Unity's Input Manager.
			itsbtnf[0] = (Input.GetAxisRaw("Arrow_Y") > 0);
			itsbtnf[1] = (Input.GetAxisRaw("Arrow_Y") < 0);
			itsbtnf[2] = (Input.GetAxisRaw("Arrow_X") < 0);
			itsbtnf[3] = (Input.GetAxisRaw("Arrow_X") > 0);
			itsbtnf[4] = Input.GetButton("Jump");
			itsbtnf[5] = Input.GetButton("Attack");
			itsbtnf[6] = Input.GetButton("Special");
			itsbtnf[7] = Input.GetButton("Pause");
			itsbtnf[8] = Input.GetButton("ItemBox");
		}

		//btn[n,...] [n : press[0]/press_start[1]/release[2]]

		//pressed ↑ 
		if(itsbtnf[0]) {
			// Every button uses the same pattern; holding for frames 1 to 3 gives press-start only
			// on frame 1 and release only on frame 4.
			btn[0, 0] = true;
			btn[1, 0] = !itsbtno[0];
			btn[2, 0] = false;
			itsbtno[0] = true;
		} else {
			btn[0, 0] = false;
			btn[1, 0] = false;
			btn[2, 0] = itsbtno[0];
			itsbtno[0] = false;
		}

		//pressed ↓ 
		if(itsbtnf[1]) {
			btn[0, 1] = true;
			btn[1, 1] = !itsbtno[1];
			btn[2, 1] = false;
			itsbtno[1] = true;
		} else {
			btn[0, 1] = false;
			btn[1, 1] = false;
			btn[2, 1] = itsbtno[1];
			itsbtno[1] = false;
		}

		//pressed ← 
		if(itsbtnf[2]) {
			btn[0, 2] = true;
			btn[1, 2] = !itsbtno[2];
			btn[2, 2] = false;
			itsbtno[2] = true;
		} else {
			btn[0, 2] = false;
			btn[1, 2] = false;
			btn[2, 2] = itsbtno[2];
			itsbtno[2] = false;
		}

		//pressed → 
		if(itsbtnf[3]) {
			btn[0, 3] = true;
			btn[1, 3] = !itsbtno[3];
			btn[2, 3] = false;
			itsbtno[3] = true;
		} else {
			btn[0, 3] = false;
			btn[1, 3] = false;
			btn[2, 3] = itsbtno[3];
			itsbtno[3] = false;
		}

		//pressed Jump
		if(itsbtnf[4]) {
			btn[0, 4] = true;
			btn[1, 4] = !itsbtno[4];
			btn[2, 4] = false;
			itsbtno[4] = true;
		} else {
			btn[0, 4] = false;
			btn[1, 4] = false;
			btn[2, 4] = itsbtno[4];
			itsbtno[4] = false;
		}

		//pressed Attack
		if(itsbtnf[5]) {
			btn[0, 5] = true;
			btn[1, 5] = !itsbtno[5];
			btn[2, 5] = false;
			itsbtno[5] = true;
		} else {
			btn[0, 5] = false;
			btn[1, 5] = false;
			btn[2, 5] = itsbtno[5];
			itsbtno[5] = false;
		}

		//pressed Special
		if(itsbtnf[6]) {
			btn[0, 6] = true;
			btn[1, 6] = !itsbtno[6];
			btn[2, 6] = false;
			itsbtno[6] = true;
		} else {
			btn[0, 6] = false;
			btn[1, 6] = false;
			btn[2, 6] = itsbtno[6];
			itsbtno[6] = false;
		}

		//pressed Pause
		if(itsbtnf[7]) {
			btn[0, 7] = true;
			btn[1, 7] = !itsbtno[7];
			btn[2, 7] = false;
			itsbtno[7] = true;
		} else {
			btn[0, 7] = false;
			btn[1, 7] = false;
			btn[2, 7] = itsbtno[7];
			itsbtno[7] = false;
		}

		//pressed ItemBox
		if(itsbtnf[8]) {
			btn[0, 8] = true;
			btn[1, 8] = !itsbtno[8];
			btn[2, 8] = false;
			itsbtno[8] = true;
		} else {
			btn[0, 8] = false;
			btn[1, 8] = false;
			btn[2, 8] = itsbtno[8];
			itsbtno[8] = false;
		}

		//キャラ初期化(ステージ開始時)
		if(Game_WarpJudge.gamef == 0) {
			// Before the stage starts, the first sprite of the character's block is shown,
			// unflipped and fully opaque.
			mySR.sprite = Chr[mychr * 22];
			mySR.flipX = false;
			mySR.flipY = false;
			mySR.color = new Color(1f, 1f, 1f, 1f);

		//ゲーム開始～ステージ終わり，メインループ
		} else if(Game_WarpJudge.gamef == 1) {
			//Box Collider Initialize
			px = (int)myBC.offset.x;
			// The collider offset and size are truncated to integers for SpHitBG.
			py = (int)myBC.offset.y;
			w = (int)myBC.size.x;
			h = (int)myBC.size.y;
			
			//Initialize Speed
			myvx = 0f;
			// myvx and myvy collect only this frame's displacement: conveyor, lift, input speed
			// and knockback.
			myvy = 0f;

			//Check Pasue Button
			if(btn[1,7]) {
				// The toggle acts on the press-start frame only, so holding Pause does not
				// flicker.
				soundM.sePlay(4, 0.75f);
				Game_WarpJudge.pausef = !Game_WarpJudge.pausef;
			}

			//Check ItemBox Button
			if(btn[1,8]) {
				// The box can always be closed, but it opens only when the player is idle,
				// grounded, standing, not charging, not hurt and not moving.
				if(Game_WarpJudge.iboxf || (
					myatn == 0 &&
					myatch <= 0 &&
					myatcn <= 0 &&
					mydam <= 0 &&
					myj == 0 &&
					mys == false &&
					mycvx == 0f &&
					mycvy == 0f
				)) {
					soundM.sePlay(4, 0.75f);
					Game_WarpJudge.iboxf = !Game_WarpJudge.iboxf;
					iboxIB.ShowIB(Game_WarpJudge.iboxf);
				}
			}
			
			//Process
			if(!Game_WarpJudge.pausef && !Game_WarpJudge.iboxf) {
				//miss insert
				if(Game_WarpJudge.missf) {
					// While missc is 180 or more the launch is set again: 1.25 away from the
					// facing direction and 4 upward.
					if(Game_WarpJudge.missc >= 180) {
						mycvx = -myh * 1.25f;
						mycvy = 4f;
						mySR.sprite = Chr[mychr * 22 + 21];
						if(myh == 1) mySR.flipX = false;
						else mySR.flipX = true;
						mySR.color = new Color(1f, 1f, 1f, 1f);
					}

					Game_WarpJudge.missc--;
					// The fall uses gravity 0.125 and a 12 degree spin per frame and skips
					// SpHitBG, so walls do not stop it.
					mycvy = mycvy - 0.125f;
					transform.Rotate(new Vector3(0f, 0f, 12f * myh));
					myvx += mycvx;
					myvy += mycvy;
					myx += myvx;
					myy += myvy;
					// Screen mapping: with myx 300 and scrx 0, (300 - 0 - 200) * 0.01 gives x 1.0
					// in world units.
					transform.position = new Vector3((myx - Game_FieldScrl.scrx - 200f) * 0.01f, (myy - Game_FieldScrl.scry - 120f) * 0.01f, 0f);
				}
				
				//Normal Play
				else {
					//ジャンプ(MyCtrl)
					if(btn[1, 4] && mydam <= 0 && myatn != 2) {
						// From a ladder the jump only lets go with zero vertical speed; from the
						// ground it rises at pfjh; Fire alone gets one air jump at 3.75.
						if(myj == 2) {
							soundM.sePlay(5, 0.75f);
							myj = 1;
							mycvy = 0f;
							mylift = null;

						} else if(myj == 0) {
							soundM.sePlay(5, 0.75f);
							myj = 1;
							mycvy = pfjh;
							mylift = null;

						} else if(mychr == 3 && mydj == 0) {
							soundM.sePlay(5, 0.75f);
							mydj = 1;
							myj = 1;
							mycvy = 3.75f;
							mylift = null;
						}
					}


					// Releasing Jump while rising adds extra deceleration on top of normal
					// gravity, so a short tap gives a lower jump; this is skipped while myfg is
					// set.
					if(!btn[0,4] && myj != 2 && mycvy > 0f && mydam <= 0) {
						myj = 1;
						if(!myfg) {
							if(mylake) mycvy = mycvy - 0.125f;
							else mycvy = mycvy - 0.25f;
						}
					}
					
					//SpHit V
					//Attack
					if(myatn == 1) {
						// Cut's counter holds at 2k + 1, one past its spawn frame, and goes no
						// further here; Ice's is capped at 8k; other characters count every frame.
						if(mychr == 1) {
							if(myatt != Mathf.FloorToInt(pfats/3)*2+1) {
								myatt++;
							}

						} else if(mychr == 2) {
							if(myatt < Mathf.FloorToInt(pfats/3) * 8) {
								myatt++;
							}

						} else {
							myatt++;
						}

						// Shots spawn once, at frame 2k; a is 1 while crouched and lowers the
						// spawn point by 6, or by 8 for shots aimed up.
						if(myatt == Mathf.FloorToInt(pfats/3)*2) {
							float a;
							
							if(mys) a = 1f;
							else a = 0f;
							

							switch(mychr) {
								//Helmet
								case 0:
									// The shot type follows the charge; with charge 45, type 63
									// spawns 12 ahead of the facing side.
									soundM.sePlay(7, 0.75f);
									if(myh == 1) {
										if(myatch < 30) {
											enpEB.EnemyBorn(-1, 62, myx + 12f, myy - 3f - (a*6f), false, 0f, 1f);
										} else if(myatch < 90) {
											enpEB.EnemyBorn(-1, 63, myx + 12f, myy - 3f - (a*6f), false, 0f, 1f);
										} else {
											enpEB.EnemyBorn(-1, 64, myx + 12f, myy - 3f - (a*6f), false, 0f, 1f);
										}
									} else {
										if(myatch < 30) {
											enpEB.EnemyBorn(-1, 62, myx - 12f, myy - 3f - (a*6f), false, 1f, 1f);
										} else if(myatch < 90) {
											enpEB.EnemyBorn(-1, 63, myx - 12f, myy - 3f - (a*6f), false, 1f, 1f);
										} else {
											enpEB.EnemyBorn(-1, 64, myx - 12f, myy - 3f - (a*6f), false, 1f, 1f);
										}
									}	
									break;

								//Cut
								case 1:
									soundM.sePlay(9, 0.75f);
									// With wpnp[1] each Cut shot adds two more shots using the
									// neighbouring values of the sixth argument, and myatcn rises
									// by 3, one per shot.
									if(Game_WarpJudge.wpnp[1]) myatcn = myatcn + 3;
									else myatcn = myatcn + 1;
									// myath comes from the aim picked when the attack started; the
									// value passed for the left-facing side is mirrored from the
									// right-facing one.
									switch(myath) {
										case 0:
											enpEB.EnemyBorn(-1, 66, myx, myy + 10f - (a*8f), false, 7f, 1f);
											if(Game_WarpJudge.wpnp[1]) {
												enpEB.EnemyBorn(-1, 66, myx, myy + 10f - (a*8f), false, 6f, 1f);
												enpEB.EnemyBorn(-1, 66, myx, myy + 10f - (a*8f), false, 8f, 1f);
											}
											break;
										case 1:
											if(myh == 1) {
												enpEB.EnemyBorn(-1, 66, myx + 10f, myy - 3f - (a*6f), false, 5f, 1f);
												if(Game_WarpJudge.wpnp[1]) {
													enpEB.EnemyBorn(-1, 66, myx + 10f, myy - 3f - (a*6f), false, 4f, 1f);
													enpEB.EnemyBorn(-1, 66, myx + 10f, myy - 3f - (a*6f), false, 6f, 1f);
												}
											} else {
												enpEB.EnemyBorn(-1, 66, myx - 10f, myy - 3f - (a*6f), false, 9f, 1f);
												if(Game_WarpJudge.wpnp[1]) {
													enpEB.EnemyBorn(-1, 66, myx - 10f, myy - 3f - (a*6f), false, 8f, 1f);
													enpEB.EnemyBorn(-1, 66, myx - 10f, myy - 3f - (a*6f), false, 10f, 1f);
												}
											}
											break;
										case 2:
											if(myh == 1) {
												enpEB.EnemyBorn(-1, 66, myx + 10f, myy - 3f - (a*6f), false, 3f, 1f);
												if(Game_WarpJudge.wpnp[1]) {
													enpEB.EnemyBorn(-1, 66, myx + 10f, myy - 3f - (a*6f), false, 2f, 1f);
													enpEB.EnemyBorn(-1, 66, myx + 10f, myy - 3f - (a*6f), false, 4f, 1f);
												}
											} else {
												enpEB.EnemyBorn(-1, 66, myx - 10f, myy - 3f - (a*6f), false, 11f, 1f);
												if(Game_WarpJudge.wpnp[1]) {
													enpEB.EnemyBorn(-1, 66, myx - 10f, myy - 3f - (a*6f), false, 10f, 1f);
													enpEB.EnemyBorn(-1, 66, myx - 10f, myy - 3f - (a*6f), false, 12f, 1f);
												}
											}
											break;
										case 3:
											if(myh == 1) {
												enpEB.EnemyBorn(-1, 66, myx + 10f, myy - 3f - (a*6f), false, 1f, 1f);
												if(Game_WarpJudge.wpnp[1]) {
													enpEB.EnemyBorn(-1, 66, myx + 10f, myy - 3f - (a*6f), false, 0f, 1f);
													enpEB.EnemyBorn(-1, 66, myx + 10f, myy - 3f - (a*6f), false, 2f, 1f);
												}
											} else {
												enpEB.EnemyBorn(-1, 66, myx - 10f, myy - 3f - (a*6f), false, 13f, 1f);
												if(Game_WarpJudge.wpnp[1]) {
													enpEB.EnemyBorn(-1, 66, myx - 10f, myy - 3f - (a*6f), false, 12f, 1f);
													enpEB.EnemyBorn(-1, 66, myx - 10f, myy - 3f - (a*6f), false, 14f, 1f);
												}
											}
											break;
									}
									break;
								
								//Ice
								case 2:
									soundM.sePlay(10, 0.75f);
									if(myh == 1) {
										enpEB.EnemyBorn(-1, 68, myx + 22f, myy + 1f - (a*6f), false, 0f, 1f);
										// With wpnp[2] Ice spawns a second shot, type 69, closer
										// to the body.
										if(Game_WarpJudge.wpnp[2]) {
											enpEB.EnemyBorn(-1, 69, myx + 14f, myy - 3f - (a*6f), false, 0f, 1f);
										}
									} else {
										enpEB.EnemyBorn(-1, 68, myx - 22f, myy + 1f - (a*6f), false, 1f, 1f);
										if(Game_WarpJudge.wpnp[2]) {									
											enpEB.EnemyBorn(-1, 69, myx - 14f, myy - 3f - (a*6f), false, 1f, 1f);
										}
									}
									break;

								//Fire
								case 3:
									soundM.sePlay(7, 0.75f);
									// Fire's counter rises by 1 per shot, and with wpnp[3] a
									// second shot may start while it is 1.
									myatcn++;
									if(myh == 1) {
										enpEB.EnemyBorn(-1, 71, myx + 10f, myy - 3f - (a*6f), false, 0f, 1f);
									} else {
										enpEB.EnemyBorn(-1, 71, myx - 10f, myy - 3f - (a*6f), false, 1f, 1f);
									}
									break;
							}
							
							myatch = 0;
						}
						
						// With pfats 12 the weak attack is cleared on frame 12, after the shot at
						// frame 8.
						if(myatt >= pfats) {
							myatn = 0;
							myatt = 0;
						}

					//Strong Attack
					} else if(myatn == 2) {
						// Strong attack: Cut holds at 4k + 1; the others count every frame.
						if(mychr == 1) {
							if(myatt != Mathf.FloorToInt(pfats/3)*4+1) {
								myatt++;
							}

						} else {
							myatt++;
						}

						if(mychr == 2) {
							// Ice's strong shot, type 70, spawns at 8k, the same frame its rise
							// turns into the dive set further down.
							if(myatt == Mathf.FloorToInt(pfats/3) * 8) {

								soundM.sePlay(11, 0.75f);
								if(myh == 1) {
									enpEB.EnemyBorn(-1, 70, myx + 8f, myy - 4f, false, 0f, 1f);
								} else {
									enpEB.EnemyBorn(-1, 70, myx - 8f, myy - 4f, false, 1f, 1f);
								}
							}
							
						} else if(myatt == Mathf.FloorToInt(pfats/3)*4) {
							float a;
							
							if(mys) a = 1f;
							else a = 0f;


							switch(mychr) {
								//Helmet
								case 0:
									soundM.sePlay(8, 0.75f);
									if(myh == 1) {
										enpEB.EnemyBorn(-1, 65, myx + 18f, myy - 3f - (a*6f), false, 0f, 1f);
									} else {
										enpEB.EnemyBorn(-1, 65, myx - 18f, myy - 3f - (a*6f), false, 1f, 1f);
									}
									break;

								//Cut
								case 1:
									soundM.sePlay(10, 0.75f);
									myatcn++;
									switch(myath) {
										case 0:
											enpEB.EnemyBorn(-1, 67, myx, myy + 18f - (a*8f), false, 7f, 1f);
											break;
										case 1:
											if(myh == 1) {
												enpEB.EnemyBorn(-1, 67, myx + 18f, myy - 3f - (a*6f), false, 5f, 1f);
											} else {
												enpEB.EnemyBorn(-1, 67, myx - 18f, myy - 3f - (a*6f), false, 9f, 1f);
											}
											break;
										case 2:
											if(myh == 1) {
												enpEB.EnemyBorn(-1, 67, myx + 18f, myy - 3f - (a*6f), false, 3f, 1f);
											} else {
												enpEB.EnemyBorn(-1, 67, myx - 18f, myy - 3f - (a*6f), false, 11f, 1f);
											}
											break;
										case 3:
											if(myh == 1) {
												enpEB.EnemyBorn(-1, 67, myx + 18f, myy - 3f - (a*6f), false, 1f, 1f);
											} else {
												enpEB.EnemyBorn(-1, 67, myx - 18f, myy - 3f - (a*6f), false, 13f, 1f);
											}
											break;
									}
									break;
								
								//Fire
								case 3:
									soundM.sePlay(13, 0.75f);
									enpEB.ClashEnemys();
									break;
							}
						}
						
						// The strong attack ends at 5k for Cut, at 7k for Helmet and Fire, and for
						// Ice only once it has reached 8k and landed, followed by 60 invincible
						// frames.
						if(mychr == 1) {
							if(myatt >= Mathf.FloorToInt(pfats/3) * 5) {
								myatn = 0;
								myatt = 0;
							}

						} else if(mychr == 2) {
							if(myatt >= Mathf.FloorToInt(pfats/3) * 8 && myj == 0) {
								myatn = 0;
								myatt = 0;
								mymutd = 60;
							}

						} else {
							if(myatt >= Mathf.FloorToInt(pfats/3) * 7) {
								myatn = 0;
								myatt = 0;
							}
						}
					}
					
					
					//Attack Insert
					if(myatn == 0 && mydam <= 0) {
						// An attack starts on a fresh press, or on the frame after a charged
						// button is released, because myatch is still above zero then.
						if((btn[1, 5] || (!btn[0, 5] && myatch > 0)) && (myatcn <= 0 || (mychr == 3 && Game_WarpJudge.wpnp[3] && myatcn <= 1))) {//atknow
							myatn = 1;
							// Cut aim: up with a side gives 1, up alone 0, down with a side 3, and
							// anything else 2.
							if(mychr == 1) { //chrcut
								if(btn[0, 0]) {//up
									if(btn[0, 2] || btn[0, 3]) {
										myath = 1;
									} else {
										myath = 0;
									}
								} else if(btn[0, 1]) {//down
									if(btn[0, 2] || btn[0, 3]) {
										myath = 3;
									} else {
										myath = 2;
									}
								} else {
									myath = 2;
								}
							}
							
							mySR.color = new Color(1f, 1f, 1f, 1f);
						}
						// The weapon costs all power, or only 5 when spow is set, and needs the
						// ground and no charge; pressing Special and Attack together leaves myatn
						// at 2.
						if(mypow >= 10f || (Game_WarpJudge.spow == true && mypow >= 5f)) {
							if(btn[1, 6] && myatch <= 0 && myj <= 0) {//Weapon
								myatn = 2;
								if(Game_WarpJudge.spow == true) mypow = Mathf.Max((mypow - 5f), 0f);
								else mypow = 0f;
								bgWJ.DrawGuage(1);
								switch(mychr) {
									case 1:
										if(btn[0, 0]) {//up
											if(btn[0, 2] || btn[0, 3]) {
												myath = 1;
											} else {
												myath = 0;
											}
										} else if(btn[0, 1]) {//down
											if(btn[0, 2] || btn[0, 3]) {
												myath = 3;
											} else {
												myath = 2;
											}
										} else {
											myath = 2;
										}
										break;
									case 2:
										// Ice's weapon launches it into the air and drops any
										// lift.
										soundM.sePlay(5, 0.75f);
										myj = 1;
										mylift = null;
										break;
									case 3:
										soundM.sePlay(12, 0.75f);
										break;
								}
							}
						}
						
						//Chargeing
						if(btn[0, 5]
							&& mychr == 0
							&& Game_WarpJudge.wpnp[0]
							&& myatn == 0
						) {
							// Only Helmet with wpnp[0] builds charge, and only while Attack is
							// held with no attack running.
							myatch++;
						}
					}
					
					//SpHit H
					if(mydam <= 0) {
						// Walking accelerates 0.125 per frame, 0.0625 in the lake, or about 0.0417
						// on ice, and brakes at the same rate; with pfrs 2 on normal ground, full
						// speed takes 16 frames.
						if(myj != 2 && mys == false && myatn != 2) {//← → 並行移動
							if(btn[0, 2]) {
								myh = -1;
								if(mylake) mycvx = mycvx - 0.0625f;
								else if(myice) mycvx = mycvx - 0.0416666675f;
								else mycvx = mycvx - 0.125f;
							} else if(btn[0, 3]) {
								myh = 1;
								if(mylake) mycvx = mycvx + 0.0625f;
								else if(myice) mycvx = mycvx + 0.0416666675f;
								else mycvx = mycvx + 0.125f;
							} else {
								if(mycvx != 0f) {
									if(mylake) mycvx = mycvx - Mathf.Sign(mycvx) * 0.0625f;
									else if(myice) mycvx = mycvx - Mathf.Sign(mycvx) * 0.0416666675f;
									else mycvx = mycvx - Mathf.Sign(mycvx) * 0.125f;
								}
								// Speeds below 0.125 snap to zero so braking cannot oscillate
								// around it; on ice braking stops once the speed falls below
								// 0.125.
								if(Mathf.Abs(mycvx) < 0.125f) mycvx = 0f;
							}
						} else {
							// On a ladder, while crouched or during the weapon, input only turns
							// the character, and any speed decays.
							if(btn[0, 2]) {
								myh = -1;
							}
							if(btn[0, 3]) {
								myh = 1;
							}

							if(mycvx != 0f) {
								if(mylake) mycvx = mycvx - Mathf.Sign(mycvx) * 0.0625f;
								else if(myice) mycvx = mycvx - Mathf.Sign(mycvx) * 0.0416666675f;
								else mycvx = mycvx - Mathf.Sign(mycvx) * 0.125f;
							}
							if(Mathf.Abs(mycvx) < 0.125f) mycvx = 0f;
						}
						
						if(mylake) {
							// Speed is capped at pfrs, or at half of it in the lake.
							if(Mathf.Abs(mycvx) > pfrs * 0.5f) mycvx = Mathf.Sign(mycvx) * pfrs * 0.5f;
						} else {
							if(Mathf.Abs(mycvx) > pfrs) mycvx = Mathf.Sign(mycvx) * pfrs;
						}
					} else {
						// While hurt, input speed is zeroed; the knockback is added later to myvx.
						mycvx = 0f;
					}
					
					//しゃがみ
					if(myj == 0) {
						if(myatn != 2) {
							if(btn[0, 1] && mys == false) {
								// Both collider shapes share the bottom edge: -8 - 14/2 and -4 -
								// 22/2 are both -15.
								px = 0; py = -8;
								w = 14; h = 14;
								myBC.offset = new Vector2(px, py);
								myBC.size = new Vector2(w, h);
								mys = true;

							} else if(!btn[0, 1] && mys) {
								px = 0; py = -4;
								w = 14; h = 22;
								myBC.offset = new Vector2(px, py);
								myBC.size = new Vector2(w, h);
								mys = false;
							}
						}
					} else {
						// Any crouch is cancelled in the air so the full collider is used.
						if(mys) {
							px = 0; py = -4;
							w = 14; h = 22;
							myBC.offset = new Vector2(px, py);
							myBC.size = new Vector2(w, h);
							mys = false;
						}
					}
					
					//SpHit CH
					//Ladder
					if(mydam <= 0 && myatn != 2 && mylad != 0) {
						if(myj == 2) {
							if(myatn == 0) {
								//Up
								if(btn[0, 0]) {
									// Climbing moves at a third of pfrs; attacking on the ladder
									// holds still.
									mycvy = pfrs/3f;
								//Down
								} else if(btn[0, 1]) {
									mycvy = -pfrs/3f;
								//Not Use
								} else {
									mycvy = 0f;
								}
							} else {
								mycvy = 0f;
							}
							
						//On Bottom
						} else {
							//上( myj != 2 && (Up || Down) )
							//※ラダーの上下をわざわざ設定してるのはバグ防止
							if(((mylad & 3) != 0) && btn[1,0] || ((mylad & 4) != 0) && btn[1,1]) {
								myj = 2;
								mydj = 0;
								// Snaps to a 16-unit column centre: myx 37 gives (37 - 7.99) / 16
								// about 1.81, rounded to 2, so myx becomes 40.
								myx = Mathf.Round((myx - 7.9921875f) / 16) * 16 + 8;
								// A 1-unit nudge in the climb direction.
								if((mylad & 4) != 0) myy--; //Up
								else myy++; //Down
								mycvx = 0f;
								mycvy = 0f;
								mylift = null;
							}
						}
					}
					
					//SpHit GCV
					if(myj != 2) {
						// Gravity is 0.25 with terminal speed -6.5, halved in the lake; it does
						// not apply on a ladder.
						if(mylake) {
							mycvy = mycvy - 0.125f;
							if(mycvy < -3.25f) mycvy = -3.25f;
						} else {
							mycvy = mycvy - 0.25f;
							if(mycvy < -6.5f) mycvy = -6.5f;
						}
					}

					//覚醒時，上撃時の落下抑止
					if(mychr == 2 && myatn == 2) {
						// Ice's weapon holds a rise of 4.625 until frame 8k, then dives at -8,
						// overriding gravity above.
						if(myatt < Mathf.FloorToInt(pfats/3) * 8) {
							mycvy = 4.625f; //注:MyVを実行する前の値
						} else {
							mycvy = -8f;
						}
					}

					//Lake
					if(myy - 17f <= Game_StageInit.lakeh * 16 && Game_StageInit.lakeh >= 0) mylake = true;
					else mylake = false;

					//Weapon Insert
					if(myatn == 0 && mydam <= 0) {
						// A charge tick sounds every 4th frame, louder from 90.
						if(myatch % 4 == 1) {
							if(myatch >= 90) {
								soundM.sePlay(0, 0.625f);
							} else if(myatch >= 30) {
								soundM.sePlay(0, 0.3125f);
							}
						}
						
						// Skipped while invincible so the blink is not overwritten; the tint shows
						// on 2 of every 4 frames.
						if(mymutd <= 0) {
							
							if(myatch % 4 < 2) {
								if(myatch >= 90) {
									mySR.color = new Color(1f, 0.5f, 0.5f, 1f);
								} else if(myatch >= 30) {
									mySR.color = new Color(0.5f, 1f, 1f, 1f);
								}
							} else {
								mySR.color = new Color(1f, 1f, 1f, 1f);
							}
						}
					}

					//Damage
					if(mydam > 0) {
						// mymutd starts counting only after mydam runs out.
						mydam--;
					} else {
						//Mute
						if(mymutd > 0) { //無敵フレームが経過中
							mymutd--;
							if(Mathf.Abs(mymutd) % 2 == 0) {
								mySR.color = new Color(1f, 1f, 1f, 1f);
							} else {
								mySR.color = new Color(1f, 1f, 1f, 0f);
							}
						}
					}

					//X++
					if(myj != 2) {
						// Conveyor and wind push only off the ladder, and both are reset every
						// frame.
						myvx += myconv * 1.25f;
						if(mysenp != 0) {
							myvx += Mathf.Sign(mysenp) * 1.5f;
						}
					}
					myconv = 0;
					mysenp = 0;
					
					//Lift
					if(mylift != null) {
						// Touching a lift lands the player, with a sound only if they were
						// airborne.
						if(myj == 1) {
							soundM.sePlay(6, 0.75f);
						}
						
						mycvy = 0f;
						myj = 0;
						mydj = 0;
						myfg = false;
						lip = mylift.GetComponent<Game_EnemyCtrl>().GetVec();
						myvx += lip.x;
						myvy += lip.y;
					}
					
					//move up/down
					myvx += mycvx;
					myvy += mycvy;
					
					//damage
					if(mydam > 0) {
						// Knockback of 0.75 per frame away from the facing direction.
						myvx -= myh * 0.75f;
					}
					
					//SpHitBG
					shb = new Game_SpHitBG().SpHitBG(-1, myx, myy, px, py, w, h, myvx, myvy, mycvx, mycvy);
					myx = shb.x;
					myy = shb.y;
					mycvx = shb.z;
					mycvy = shb.w;
					
					transform.position = new Vector3((myx - Game_FieldScrl.scrx - 200) * 0.01f,(myy - Game_FieldScrl.scry - 120) * 0.01f, 0f);
					
					//アニメーション指定
					if(mydam > 0) {
						// Cells follow the timing windows k * myatn; for weak Cut with k 4, frames
						// 0 to 3 give 9, 4 to 7 give 10, 8 to 9 give 11, and later 10.
						anic = 21;

					} else if(myj == 0) {
						if(myatn != 0) { //myatn (0 : normal, 1 : Weak, 2 : Strong/Weapon)
							
							if(mychr == 1) {
								if(myatt < Mathf.FloorToInt(pfats/3) * myatn) {
									if(mys) anic = 15;
									else anic = 9;
								} else if(myatt < Mathf.FloorToInt(pfats/3) * myatn * 2) {
									if(mys) anic = 15;
									else anic = 10;
								} else if(myatt < Mathf.FloorToInt(pfats/3) * myatn * 2 + 2) {
									// A Cut swing aimed up (myath 0) shows the raised-arm cell 19.
									if(myath == 0) anic = 19;
									else if(mys) anic = 16;
									else anic = 11;
								} else {
									if(mys) anic = 15;
									else anic = 10;
								}

							} else if(mychr == 3 && myatn == 2) {
								// Fire's grounded weapon shows cell 19 before frame 4k and cell 20
								// after it.
								if(myatt < Mathf.FloorToInt(pfats/3) * 4) anic = 19;
								else anic = 20;
							
							} else {
								if(myatt < Mathf.FloorToInt(pfats/3) * myatn) {
									if(mys) anic = 15;
									else anic = 9;
								} else if(myatt < Mathf.FloorToInt(pfats/3) * myatn * 2) {
									if(mys) anic = 15;
									else anic = 10;
								} else {
									if(mys) anic = 16;
									else anic = 11;
								}
							}
							
						} else if(mys) {
							anic = 6;
						} else {
							if(mycvx == 0f && !btn[0, 2] && !btn[0, 3]) {
								anic = 0;
							} else {
								// Walk cycle of 8 frames per cell: 1, 2, 3, 2.
								anit++;
								anit %= 32;
								if(anit < 8) anic = 1;
								else if(anit < 16) anic = 2;
								else if(anit < 24) anic = 3;
								else anic = 2;
							}
						}
						
					} else if(myj == 1) { //ジャンプ
						if(myatn != 0) {
							if(mychr == 1) {
								if(myatt < Mathf.FloorToInt(pfats/3) * myatn) {
									anic = 12;
								} else if(myatt < Mathf.FloorToInt(pfats/3) * myatn * 2) {
									anic = 13;
								} else if(myatt < Mathf.FloorToInt(pfats/3) * myatn * 2 + 2) {
									if(myath == 0) {
										anic = 20;
									} else {
										anic = 14;
									}
								} else {
									anic = 13;
								}

							} else if(mychr == 2 && myatn == 2) {
								// Ice's weapon in the air shows cell 19 before 7k, 20 until 8k,
								// then 14.
								if(myatt < Mathf.FloorToInt(pfats/3) * 7) anic = 19;
								else if(myatt < Mathf.FloorToInt(pfats/3) * 8) anic = 20;
								else anic = 14;

							} else if(mychr == 3 && myatn == 2) {
								if(myatt < Mathf.FloorToInt(pfats/3) * 4) anic = 19;
								else anic = 20;
							
							} else {
								if(myatt < Mathf.FloorToInt(pfats/3) * myatn) {
									anic = 12;
								} else if(myatt < Mathf.FloorToInt(pfats/3) * myatn * 2) {
									anic = 13;
								} else {
									anic = 14;
								}
							}

						} else if(mycvy > 0f) {
							anic = 4;
						} else {
							anic = 5;
						}
						
					} else if(myj == 2) { //はしご
						if(myatn != 0) {
							if(mychr == 1) {
								if(myatt < Mathf.FloorToInt(pfats/3) * myatn) {
									anic = 17;
								} else if(myatt < Mathf.FloorToInt(pfats/3) * myatn * 2) {
									anic = 17;
								} else if(myatt < Mathf.FloorToInt(pfats/3) * myatn * 2 + 2) {
									anic = 18;
								} else {
									anic = 17;
								}

							} else {
								if(myatt < Mathf.FloorToInt(pfats/3) * myatn) {
									anic = 17;
								} else if(myatt < Mathf.FloorToInt(pfats/3) * myatn * 2) {
									anic = 17;
								} else {
									anic = 18;
								}
							}
						} else {
							// On the ladder the idle cell is 7; climbing alternates 8 and 7 every
							// 8 frames.
							if(mycvy == 0f && !btn[0, 0] && !btn[0, 1]) {
								anic = 7;
							} else {
								anit++;
								anit %= 16;
								if(anit < 8) anic = 8;
								else anic = 7;
							}
						}
					}
					// Facing right uses the sprite as drawn, facing left flips it.
					mySR.sprite = Chr[mychr * 22 + anic];
					if(myh == 1) mySR.flipX = false;
					else mySR.flipX = true;
				}
			}
		}
	}
}
