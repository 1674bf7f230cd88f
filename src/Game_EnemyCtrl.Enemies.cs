/*
 * Per-call behaviour routines for several enemy kinds, each a method of the partial enemy
 * controller that reads and writes its shared fields. Every routine runs in the same order: setup
 * guarded by ent being 0, clearing the per-call displacement envx/envy, choosing a sprite and flip
 * from the action state in ena[1] and its counter in ena[2], then, unless endie is set, advancing
 * that state machine and moving. Velocity persists across calls in encvx/encvy and is added into
 * envx/envy before the position changes. Routines with gravity or terrain pass position, box and
 * velocities to Game_SpHitBG.SpHitBG and copy back x/y as position and z/w as velocity; the others
 * add the displacement to enx/eny directly. Bullets and sounds are requested through
 * enpEB.EnemyBorn and soundM.sePlay.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {
	
	/************************/
	/*	ふわふわサイタマ	*/
	/************************/
	void SaitamaR () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Setup sends the enemy vertically toward the player's height at speed 2 with no
			// horizontal motion; ena[1] 0 is the patrol state and ena[2] the charge counter.
			enlife = 6.75f;
			
			// 画面上角0それぞれ
			if (eny <= Game_MyCtrl.myy) {
				encvx = 0;
				encvy = 2;
			} else {
				encvx = 0;
				encvy = -2;
			}
			
			// アクションと独自情報の初期化
			ena [1] = 0;
			ena [2] = 0;
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		switch ((int)ena [1]) {
			
		// 通常時
		case 0:
			// アニメ
			anit = ++anit % 12;
			// anit cycles 0..11, so anic = anit / 3 steps through sprites 0-3, holding each for
			// three calls; e.g. anit 11 gives sprite 3 and the next call wraps to 0.
			anic = anit / 3;
			enSR.sprite = SaitamaR_Chr [anic];
			
			// enxがmyx以下の場合左へ、そうでなければ右へ
			if (enx <= Game_MyCtrl.myx) {
				// The sprite stays unflipped while the player is at or right of the enemy and is
				// mirrored otherwise; this same test recurs in most routines below.
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
			
		// 高速時
		case 1:
			// アニメ
			anit = ++anit % 20;
			// In the fast state anit cycles 0..19, so anic is 4 for 0-9 and 5 for 10-19.
			anic = anit / 10 + 4;
			enSR.sprite = SaitamaR_Chr [anic];
			
			// enxがmyx以下の場合左へ、そうでなければ右へ
			if (enx <= Game_MyCtrl.myx) {
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		}
		
		// ▼エネミー開始
		if (!endie) {
			switch ((int)ena [1]) {
			case 0:
				// 自機と上下の差が64を超えたら自機の方へ向きを変える
				if (Game_MyCtrl.myy - eny <= -64) {
					// Direction flips only once the vertical gap exceeds 64, so the enemy
					// overshoots the player's height by 64 before turning; inside that band encvy
					// keeps its sign.
					encvy = -2;
				} else if (Game_MyCtrl.myy - eny > 64) {
					encvy = 2;
				}
				break;
				
			case 1:
				// カウントが大きい間は目的回転をセットしながら高速体当たり
				ena [2]--;
				// The counter is decremented before these checks, so the sound plays on the call
				// it falls to 180 and steering runs from 180 down to 1. Each axis then moves 0.25
				// per call toward the player, clamped to ±6 across and ±1 vertically; from rest
				// full horizontal speed takes 24 calls.
				if (180 >= ena [2] && ena [2] > 0) {
					if (ena [2] == 180)
						soundM.sePlay (23, 0.75f);
					encvx = Mathf.Min (Mathf.Max (-6, encvx + Mathf.Sign (Game_MyCtrl.myx - enx) * 0.25f), 6);
					encvy = Mathf.Min (Mathf.Max (-1, encvy + Mathf.Sign (Game_MyCtrl.myy - eny) * 0.25f), 1);
				// カウントがなくなれば通常状態へ
				} else if (ena [2] == 0) {
					// アクションと独自情報の初期化
					ena [1] = 0;
					// Leaving the charge picks the patrol direction toward the player again and
					// restores a 14 by 22 box at zero offset.
					ena [2] = 0;
					
					// 上辺にいれば下移動、それ以外は下辺にいるため上移動に
					if (eny <= Game_MyCtrl.myy) {
						encvy = 2;
					} else {
						encvy = -2;
					}
					encvx = 0;
					
					// 矩形判定情報も通常状態へ
					eng = false;
					// px, py, w and h are copied into enBC's offset and size, so the fields and
					// the collider must be updated together.
					px = 0; py = 0; w = 14; h = 22;
					enBC.offset = new Vector2 (px, py);
					enBC.size = new Vector2 (w, h);
				}
				break;
			}
			
			// 計算結果を反映
			envx += encvx;
			envy += encvy;
			// Position changes by the velocity with no terrain check in this routine.
			enx += envx;
			eny += envy;
		}
	}
	
	/************************/
	/*	きびきびサイタマ	*/
	/************************/
	void SaitamaL () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Starts walking horizontally toward the player at 1 per call; vertical motion comes
			// from the gravity step below.
			enlife = 4.5f;
			
			if (enx <= Game_MyCtrl.myx) {
				encvx = 1;
				encvy = 0;
			} else {
				encvx = -1;
				encvy = 0;
			}
			
			// アクションと独自情報の初期化
			ena [1] = 0;
			ena [2] = 0;
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		switch ((int)ena [1]) {
			
		// 通常時
		case 0:
			// アニメ
			anit = ++anit % 32;
			// anit cycles 0..31 in blocks of 8, giving sprites 1, 2, 3, 2 so the walk animation
			// swings back and forth.
			if (anit < 8) {
				anic = 1;
			} else if (anit < 16) {
				anic = 2;
			} else if (anit < 24) {
				anic = 3;
			} else {
				anic = 2;
			}
			enSR.sprite = SaitamaL_Chr [anic];
			
			// enxがmyx以下の場合左へ、そうでなければ右へ
			if (0f <= encvx) {
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		
		// 回避
		case 1: {
			// カウントに応じてアニメパターンを更新
			if (ena [2] > 56) {
				// The sprite is read before the counter drops from 60: 4 for counts 60-57, 5 for
				// 56-53, 6 for 52-49, then 0 until the dodge ends.
				anic = 4;
			} else if (ena [2] > 52) {
				anic = 5;
			} else if (ena [2] > 48) {
				anic = 6;
			} else {
				anic = 0;
			}
			enSR.sprite = SaitamaL_Chr [anic];
			
			// enxがmyx以下の場合左へ、そうでなければ右へ
			if (enx <= Game_MyCtrl.myx) {
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;                                  
			}
			
		// 援護射撃時
		case 2: {
			// アニメ
			anit = ++anit % 8;
			// anit cycles 0..7, giving sprites 7-10 for two calls each.
			anic = anit / 2 + 7;
			enSR.sprite = SaitamaL_Chr [anic];
			
			// 停止時はenxの座標で向きを決定
			if (encvx == 0) {
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				} else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
			// 右に動いていれば右向き
			} else if (0f < encvx) {
				enSR.flipX = false;
				enSR.flipY = false;
			// それ以外（左に動いていれば左向き）
			} else {
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;                                  
			}
		}
		
		// ▼エネミー開始
		if (endie == false) {
			switch ((int)ena [1]) {
			case 0:
				// 左右位置の差が40ドット以下なら回避状態へ
				if (Mathf.Abs (Game_MyCtrl.myx - enx) < 40) {
					// 回避状態へ
					ena [1] = 1;
					// Entered when the horizontal gap is under 40; walking stops and the count of
					// 60 drives both the sprite steps above and the shot below.
					ena [2] = 60;	// 60カウントに渡る上方回避
					encvx = 0;
					encvy = 0;
				}
				break;
				
			// 回避時
			case 1:
				// Decremented first, so the shot spawns on the eighth call of the dodge (60 to
				// 52), 22 units out on the player's side, with 0 passed when the player is to the
				// right and 1 otherwise.
				ena [2]--;
				
				// カウントが52になれば弾発射、なくなれば通常状態へ
				if (ena [2] == 52) {
					// 誘導弾発射→▼誘導弾生成
					soundM.sePlay (10, 0.75f);
					if (enx <= Game_MyCtrl.myx) {
						enpEB.EnemyBorn (-1, 68, enx + 22, eny, false, 0, 0, null);
					} else {
						enpEB.EnemyBorn (-1, 68, enx - 22, eny, false, 1, 0, null);
					}
				} else if (ena [2] == 0) {
					// アクションと独自情報の初期化
					ena [1] = 0;
					// Back to walking at speed 1 toward the player; Unity's Mathf.Sign gives 1 for
					// zero, so with the player exactly level in x it walks right.
					ena [2] = 0;
					
					// 移動量を通常時に戻す
					encvx = Mathf.Sign (Game_MyCtrl.myx - enx) * 1;
					encvy = 0;
				}
				break;
				
			// 援護射撃時
			case 2:
				// State 2 counts down; at 180 it dashes at 4 per call toward the player, and at 0
				// it returns to the walk as the dodge does, also clearing eng.
				ena [2]--;
				
				// カウントが180になれば高速移動状態へ
				if (ena [2] == 180) {
					soundM.sePlay (23, 0.75f);
					encvx = Mathf.Sign (Game_MyCtrl.myx - enx) * 4;
					encvy = 0;
				// カウントが0になれば通常状態へ
				} else if (ena [2] == 0) {
					// アクションと独自情報の初期化
					ena [1] = 0;
					ena [2] = 0;
					
					// 移動量を通常時に戻す
					encvx = Mathf.Sign (Game_MyCtrl.myx - enx) * 1;
					encvy = 0;
					
					// 矩形判定情報も通常状態へ
					eng = false;
				}
				break;
			}
			
			// 重力
			encvy -= 0.25f;
			// Gravity takes 0.25 per call off encvy with downward speed capped at 6.5, so positive
			// encvy is upward.
			if (encvy < -6.5f)
				encvy = -6.5f;
			
			// 移動量を反映させた結果を元にまた計算する
			envx += encvx;
			envy += encvy;
			
			// エネミーの地形判定を行う関数の呼び出し
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			
			// 座標を反映
			enx = shb.x;
			// Later tests of encvy == 0 in these routines read the velocity copied back here from
			// the terrain check.
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}
	
	/************************/
	/*	ふるふるサイタマ	*/
	/************************/
	void NiraWife () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Starts stationary in state 0 with a count of 30 that drives the sprite steps and two
			// shots, and sets eng.
			enlife = 8.75f;
			
			// 移動量を通常時に戻す
			encvx = 0;
			encvy = 0;
			
			// アクションと独自情報の初期化
			ena [1] = 0;												// 敵の状態
			ena [2] = 30;												// デフォルトサイトカーソル移動位置
			
			// 矩形判定情報を通常状態へ
			eng = true;
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		switch ((int)ena [1]) {
			
		// 通常時
		case 0:
			
			// ena[2]に応じてカウント用顔文字亜種切り換え
			if (ena [2] > 25) {
				// Bands of 5 cycle sprites 1, 2, 3 twice as the count runs from 30 to 1 (30-26
				// gives 1, 25-21 gives 2, and so on), then 4 once it reaches 0.
				anic = 1;
			} else if (ena [2] > 20) {
				anic = 2;
			} else if (ena [2] > 15) {
				anic = 3;
			} else if (ena [2] > 10) {
				anic = 1;
			} else if (ena [2] > 5) {
				anic = 2;
			} else if (ena [2] > 0) {
				anic = 3;
			} else {
				anic = 4;
			}
			enSR.sprite = NiraWife_Chr [anic];
			
			// enxがmyx以下の場合左へ、そうでなければ右へ
			if (enx <= Game_MyCtrl.myx) {
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
		
		// 幕射撃時
		case 1:
			// アニメ
			anic = 0;
			enSR.sprite = NiraWife_Chr [anic];
			
			// enxがmyx以下の場合左へ、そうでなければ右へ
			if (enx <= Game_MyCtrl.myx) {
				enSR.flipX = false;
				enSR.flipY = false;
			} else {
				enSR.flipX = true;
				enSR.flipY = false;
			}
			break;
			
		// びっくり男（ホップ）時
		case 2:
			// アニメ
			anic = 7;
			enSR.sprite = NiraWife_Chr [anic];
			enSR.flipX = false;
			enSR.flipY = false;
			break;
		
		// びっくり男（キック）時
		case 3:
			// カウントが切り替わるタイミングでアニメパターンを更新
			if (ena [2] == 1) {
				// In state 3 sprite 5 faces the travel direction while the count is still 1 (the
				// rising leap); sprite 6 faces the player after the count is cleared to 0.
				anic = 5;
				enSR.sprite = NiraWife_Chr [anic];
				
				// 右に動いていれば右向き、左に動いていれば左向き
				if (0f <= encvx) {
					enSR.flipX = false;
					enSR.flipY = false;
				} else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
			} else {
				anic = 6;
				enSR.sprite = NiraWife_Chr [anic];
				
				// enxがmyx以下の場合左へ、そうでなければ右へ
				if (enx <= Game_MyCtrl.myx) {
					enSR.flipX = false;
					enSR.flipY = false;
				} else {
					enSR.flipX = true;
					enSR.flipY = false;
				}
			}
			break;
		}
		
		// ▼エネミー開始
		if (!endie) {
			// 独自アクション
			switch ((int)ena [1]) {
			case 0:
				
				// カウント値が0なら一定確率で各状態へ移行
				if (ena [2] == 0) {
					// With the count at 0, each call has a 2% chance to enter state 1 for 20
					// calls, stopping the enemy and clearing eng.
					if (Random.value < 0.02f) {
						// 射撃状態へ
						ena [1] = 1;
						ena [2] = 20;											// この値は弾発射間隔
						encvx = 0;
						encvy = 0;
						eng = false;
					}
				// カウントがなくなるまで▽減算
				} else {
					// Shots spawn as the count falls to 20 and to 5, 12 units toward the player
					// and 4 lower; at 0 eng is set again.
					ena [2]--;
					
					// カウント値が5または20の時に弾発射→▼誘導弾生成
					if (ena [2] == 5 || ena [2] == 20) {
						// 誘導弾発射→▼誘導弾生成
						soundM.sePlay (7, 0.75f);
						if (enx <= Game_MyCtrl.myx) {
							enpEB.EnemyBorn (-1, 62, enx + 12, eny - 4, false, 0, 0, null);
						} else {
							enpEB.EnemyBorn (-1, 62, enx - 12, eny - 4, false, 1, 0, null);
						}
					// カウント値が0の時、判定をもとに戻す
					} else if (ena [2] == 0) {
						eng = true;
					}
				}
				break;
				
			// 射撃時
			case 1:
				// After 20 calls in state 1 it picks evenly between a drop kick and a leap. Both
				// launch upward with horizontal speed scaled to the gap: the kick uses 1/60 of it,
				// e.g. a gap of 120 gives 2, and the leap uses 1/26, capped at 16 in the positive
				// direction.
				ena [2]--;
				
				// カウント値が0でかつ一定確率で各状態へ移行
				if (ena [2] == 0) {
					if (Random.value < 0.5f) {
						// ドロップキック状態へ
						// 矩形判定を更新
						px = 0; py = 0; w = 18; h = 18;
						enBC.offset = new Vector2 (px, py);
						enBC.size = new Vector2 (w, h);
						
						eny -= 2;
						
						ena [1] = 2;
						ena [2] = 4;
						encvx = (Game_MyCtrl.myx - enx) / 60;
						encvy = 7.625f;
					} else {
						soundM.sePlay (5, 0.75f);
						// びっくり男状態へ
						ena [1] = 3;
						ena [2] = 1;
						encvx = Mathf.Min ((Game_MyCtrl.myx - enx) / 26, 16);
						encvy = 6.625f;
					}
				}
			break;
				
			// ドロップキック時
			case 2:
				// Spins 12 degrees per call throughout the kick; the rotation is zeroed when the
				// kick ends.
				transform.Rotate (new Vector3 (0, 0, 12));
				
				// 後半着地時
				if (encvy == 0) {
					// Each landing, read as encvy 0, uses one hop and relaunches toward the
					// player. From 4 that is the first jump plus three more; on the fourth landing
					// the count hits 0 and the block below cancels the relaunch.
					ena [2]--;
					encvx = (Game_MyCtrl.myx - enx) / 60;
					encvy = 7.625f;
				}
				// カウントがなくなったら通常状態に戻ってから▲　固有行動のリセット
				if (ena [2] == 0) {
					transform.rotation = Quaternion.Euler (0, 0, 0);
					
					// 矩形判定を更新
					px = 0; py = -4; w = 14; h = 22;
					// Restores a 14 by 22 box offset 4 down and raises the enemy 6, which with the
					// 2 taken at launch nets +4.
					enBC.offset = new Vector2 (px, py);
					enBC.size = new Vector2 (w, h);
					
					// 元の位置に戻す
					eny += 6;
					
					// 通常状態へ
					ena [1] = 0;
					ena [2] = 30;											// この値は弾発射間隔
					encvx = 0;
					encvy = 0;
					
					// 矩形判定を更新
					eng = false;
				}
			break;
				
			// びっくり男状態時
			case 3:
				// カウントが1の時
				if (ena [2] == 1) {
					// 移動量が0になったらカウントを0に、横移動量を0に
					if (encvy == -0.125f) {
						ena [2] = 0;
						encvx = 0;
						
						encvy = -6.625f;
					}
				} else {
					// 移動量が0の時、弾発射→▼誘導弾生成
					if (encvy == 0) {
						// Once the descent reads encvy 0, two bullets with side arguments 0 and 1
						// spawn 8 below centre, and state 0 resumes with a count of 30.
						soundM.sePlay (13, 0.75f);
						enpEB.EnemyBorn (-1, 75, enx, eny - 8, false, 0, 0, null);
						enpEB.EnemyBorn (-1, 75, enx, eny - 8, false, 1, 0, null);
						
						// 通常状態へ
						ena [1] = 0;
						ena [2] = 30;											// この値は弾発射間隔
						encvx = 0;
						encvy = 0;
						
						// 矩形判定を更新
						eng = false;
					}
				}
				break;
			}
			
			// 重力
			encvy -= 0.25f;
			if (encvy < -6.5f)
				encvy = -6.5f;
			
			// 移動量を反映させた結果を元にまた計算する
			envx += encvx;
			envy += encvy;
			
			// エネミーの地形判定を行う関数の呼び出し
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			
			// 座標を反映
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}
	
	/************************/
	/*	SAITAMAっ!!!!!!!!!!	*/
	/************************/
	void SaitamaS () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// ena[0] and ena[1] hold a circle centre 32 below the spawn point, and ena[2] an angle
			// in degrees. Starting at 270 keeps the enemy exactly at its spawn point, since cos
			// 270° is 0 and -32·sin 270° is +32.
			encvx = 0;
			encvy = 0;
			
			// 初期座標を独自アクション用配列へ
			ena [0] = enx;											// 敵の中心x座標
			ena [1] = eny - 32;									// 敵の中心y座標
			ena [2] = 270;												// 270°から開始
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		// アニメパターンを1ターンに1回更新
		anit = ++anit % 10;
		// anit cycles 0..9: sprite 0 for five calls, then sprite 1 for five.
		if (anit < 5) {
			anic = 0;
		} else {
			anic = 1;
		}
		enSR.sprite = SaitamaS_Chr [anic];
		enSR.flipX = false;
		enSR.flipY = false;
		
		if (!endie) {
			// enn 13 raises the angle 4 degrees per call and any other value lowers it, so a full
			// circle takes 90 calls; the wrap checks keep ena[2] in 0..359.
			if (enn == 13) {
				// 歯車の回転アクション
				ena [2] += 4;
			} else {
				// 歯車の回転アクション
				ena [2] -= 4;
			}
			
			// 角度が負の数になったら360度足す
			if (ena [2] < 0) {
				ena [2] += 360;
			}
			
			// 角度が360度以上になったら360度分差し引く
			if (ena [2] >= 360) {
				ena [2] -= 360;
			}
			
			// 現在の角度で座標計算
			float enXX, enYY;
			// The new point on the radius-32 circle is computed first, and encvx/encvy become its
			// difference from the old position, so the velocity fields reflect the step even
			// though the position is assigned directly.
			enXX = ena [0] + Mathf.Cos (ena [2] * Mathf.Deg2Rad) * 32;
			enYY = ena [1] + Mathf.Sin (ena [2] * Mathf.Deg2Rad) * -32;
			
			// 現在の座標と移動後座標の差を移動量にする
			encvx = enXX - enx;
			encvy = enYY - eny;
			envx = encvx;
			envy = encvy;
			
			// 移動後の座標を反映させる
			enx = enXX;
			eny = enYY;
		}
	}
	
	/************************/
	/*	退避ニュッソくん	*/
	/************************/
	void NyusoKun () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Starts in state 0 with a count of 45 that is spent charging, firing once when it
			// falls to 7.
			enlife = 3;
			
			// 移動量を通常時に戻す
			encvx = 0;
			encvy = 0;
			
			// アクションと独自情報の初期化
			ena [1] = 0;												// 敵の状態
			ena [2] = 45;												// デフォルトサイトカーソル移動位置
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		float rn;
		// States 0 and 2 are resting states that pick sprites 2-4 or 5-7 from the counter (above
		// 14, 8-14, 1-7), with 0 or 5 when it is 0; states 1 and 3 are moving and use sprite 1.
		switch ((int)ena [1]) {
			
		// 通常時
		case 0:
			// 充電姿勢をセット
			if (ena [2] > 14) {
				// 上昇の初期位相
				anic = 2;
			} else if (ena [2] > 7) {
				// 上昇の中期位相
				anic = 3;
			} else if (ena [2] > 0) {
				// 上昇の終期位相
				anic = 4;
			} else {
				// 下降の位相
				anic = 0;
			}
			break;
		
		// 退避
		case 2:
			// 充電姿勢をセット
			if (ena [2] > 14) {
				// 下降の初期位相
				anic = 5;
			} else if (ena [2] > 7) {
				// 下降の中期位相
				anic = 6;
			} else if (ena [2] > 0) {
				// 下降の終期位相
				anic = 7;
			} else {
				// 上昇の位相
				anic = 5;
			}
			break;
		
		// 上昇時
		case 1:
		// 下降時
		case 3:
			// アニメ
			anic = 1;
			break;
		}
		enSR.sprite = NyusoKun_Chr [anic];
		
		// enxがmyx以下の場合左へ、そうでなければ右へ
		if (enx <= Game_MyCtrl.myx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		
		// ▼エネミー開始
		if (!endie) {
			// 独自アクション
			switch ((int)ena [1]) {
			// States cycle 0→1→2→3→0 through (ena[1] + 1) % 4. At rest with count 0, each call
			// rolls once: below 0.05 starts a 21-count charge, and 0.05 up to 0.08 moves on, to 1
			// (rise at 3.75) from state 0 or 3 (fall at -3.75) from state 2.
			case 0:
			case 2:
				// ▽接近アクション
				
				// カウント値が0なら一定確率で各状態へ移行
				if (ena [2] == 0) {
					rn = Random.value;
					if (rn < 0.05f) {
						// 突進充電状態へ
						ena [2] = 21;											// カウント値が21の時に上下移動に移行、充電期間は1～20カウント間
					} else if (rn < 0.08) {
						// 上昇または下降状態へ
						ena [1] = (ena [1] + 1) % 4;
						ena [2] = 0;
						encvx = 0;
						if (ena [1] == 1) {
							soundM.sePlay (5, 0.75f);
							encvy = 3.75f;
						} else {
							soundM.sePlay (24, 0.75f);
							encvy = -3.75f;
						}
					}
				// カウント値が残っている▽充電し続ける
				} else {
					// Decremented first, so from 21 the shot comes on the 14th call, 10 units
					// toward the player and 4 lower.
					ena [2]--;
					
					// カウント値が7の時に弾発射→▼誘導弾生成
					if (ena [2] == 7) {
						// 誘導弾発射→▼誘導弾生成
						soundM.sePlay (7, 0.75f);
						if (enx <= Game_MyCtrl.myx) {
							enpEB.EnemyBorn (-1, 76, enx + 10, eny - 4, false, 0, 0, null);
						} else {
							enpEB.EnemyBorn (-1, 76, enx - 10, eny - 4, false, 1, 0, null);
						}
					}
				}
				break;
				
			// No gravity acts in this routine, so a rise or fall ends only when encvy reads 0
			// after the terrain check; the next resting state then follows.
			case 1:
			case 3:
				// 移動量が0になったら▽
				if (encvy == 0) {
					// 着地音
					soundM.sePlay (6, 0.75f);
					
					// 通常状態へ
					ena [1] = (ena [1] + 1) % 4;
					ena [2] = 0;
					encvx = 0;
				}
				break;
			}
			
			// 移動量を反映させた結果を元にまた計算する
			envx += encvx;
			envy += encvy;
			
			// エネミーの地形判定を行う関数の呼び出し
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			
			// 座標を反映
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}
	
	/************************/
	/*	地獄のモスラー		*/
	/************************/
	void Mothler () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Flies horizontally at 2 toward the player's side with a 30-call shot timer.
			enlife = 1.5f;
			
			// enxがmyx以下の場合右移動量、そうでなければ左移動量
			if (enx <= Game_MyCtrl.myx) {
				encvx = 2;
				encvy = 0;
			} else {
				encvx = -2;
				encvy = 0;
			}
			
			// アクションと独自情報の初期化
			ena [1] = 0;
			ena [2] = 30;
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		// アニメ
		anit = ++anit % 10;
		if (anit < 5) {
			anic = 0;
		} else {
			anic = 1;
		}
		enSR.sprite = Mothler_Chr [anic];
		
		// enxがmyx以下の場合左へ、そうでなければ右へ
		if (0f <= encvx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		
		// ▼エネミー開始
		if (!endie) {
			// Counting 30 down to 0 spawns a bullet at the centre every 30 calls and restarts the
			// timer; movement is straight with no terrain check.
			ena [2]--;
			
			// カウント値が0の時弾発射→▼誘導弾生成
			if (ena [2] == 0) {
				soundM.sePlay (13, 0.5f);
				enpEB.EnemyBorn (-1, 77, enx, eny, false, 0, 0, null);
				
				ena [2] = 30;
			}
			
			// 移動量を足して座標を反映させる
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
	
	/************************/
	/*		感電玉			*/
	/************************/
	void SyobonDama () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Moves diagonally toward the player at 1.5 on each axis with 15 life; the sprite is
			// set only here.
			enlife = 15;
			
			// enxがmyx以下の場合右移動量、そうでなければ左移動量
			if (enx <= Game_MyCtrl.myx) {
				encvx = 1.5f;
			} else {
				encvx = -1.5f;
			}
			
			// enyがmyy以下の場合下移動量、そうでなければ上移動量
			if (eny <= Game_MyCtrl.myy) {
				encvy = 1.5f;
			} else {
				encvy = -1.5f;
			}
			
			// デフォルト画像に
			enSR.sprite = SyobonDama_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		// ▼エネミー開始
		if (!endie) {
			// 回転アニメ
			transform.Rotate (new Vector3 (0, 0, 4));
			
			// 移動量を反映してから判定計算
			envx += encvx;
			envy += encvy;
			
			// エネミーの地形判定を行う関数の呼び出し
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			
			// 座標を反映
			enx = shb.x;
			eny = shb.y;
			// Spins 4 degrees per call; the velocity handed back here is used unchanged next call,
			// so any change of course after touching terrain comes from SpHitBG.
			encvx = shb.z;
			encvy = shb.w;
		}
	}
	
	/************************/
	/*	コリンズ			*/
	/************************/
	void Collins () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Starts rising at 1.5 in state 0; the cycle is rise until stopped, drop at 4.5 until
			// stopped, fire, wait 30 calls, rise again, with each stop read from encvy 0 since no
			// gravity is applied.
			encvx = 0;
			encvy = 1.5f;
			
			// アクションと独自情報の初期化
			ena [1] = 0;
			ena [2] = 0;
			
			// デフォルト画像に
			enSR.sprite = Collins_Chr [0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		// ▼エネミー開始
		if (!endie) {
			// 独自アクション
			switch ((int)ena [1]) {
				
				// 通常時
				case 0:
					// 天井に着いたら下へ
					if (encvy == 0) {
						ena [1] = 1;
						ena [2] = 0;
						encvx = 0;
						
						encvy = -4.5f;
					}
					break;
					
				case 1:
					// 移動量が0になったら▽、弾発射→▼誘導弾生成
					if (encvy == 0) {
						soundM.sePlay (13, 0.75f);
						// Two bullets with side arguments 0 and 1 spawn 4 below centre, and the
						// enemy then holds still in state 2.
						enpEB.EnemyBorn (-1, 75, enx, eny - 4, false, 0, 0, null);
						enpEB.EnemyBorn (-1, 75, enx, eny - 4, false, 1, 0, null);
						
						// ■上に戻って止まって終了
						ena [1] = 2;
						ena [2] = 30;
						encvx = 0;
						encvy = 0;
					}
					break;
					
				case 2:
					// カウント値が0になったら通常状態へ移行
					ena [2]--;
					// Decremented before the test, so the wait of 30 ends on the 30th call.
					if (ena [2] == 0) {
						// 通常状態へ
						ena [1] = 0;
						ena [2] = 0;
						encvx = 0;
						encvy = 1.5f;
					}
					break;
				}
			
			// 移動量を反映してから判定計算
			envx += encvx;
			envy += encvy;
			
			// エネミーの地形判定を行う関数の呼び出し
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			
			// 座標を反映
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}
	
	/************************/
	/*	たるたるA			*/
	/************************/
	void TaruA () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Stationary shooter under gravity: 30 calls before the first shot state, then 45-call
			// shot states separated by 105-call idle periods.
			enlife = 3;
			
			// 移動量を通常時に戻す
			encvx = 0;
			encvy = 0;
			
			// アクションと独自情報の初期化
			ena [1] = 0;												// 敵の状態
			ena [2] = 30;												// 射撃までのカウント
			
			// 矩形判定情報を通常状態へ
			eng = true;
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		switch ((int)ena [1]) {
			
		// 通常時
		case 0:
			
			// アニメ
			anic = 0;
			break;
			
		// 射撃時
		case 1:
			// ena[2]に応じてアニメパターン切り換え
			if (35 >= ena [2] && ena [2] > 30) {
				// The sprite is read before the decrement, so sprite 2 shows for the five calls
				// after the shot (counts 35 to 31) and sprite 1 for the rest of state 1.
				anic = 2;
			} else {
				anic = 1;
			}
			break;
		}
		enSR.sprite = TaruA_Chr [anic];
		
		// enxがmyx以下の場合左へ、そうでなければ右へ
		if (enx <= Game_MyCtrl.myx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		
		// ▼エネミー開始
		if (!endie) {
		// 独自アクション
			switch ((int)ena [1]) {
			case 0:
				
				// カウント値を▽減算
				// カウント値が0なら射撃状態へ
				ena [2]--;
				if (ena [2] == 0) {
					// 射撃状態へ
					ena [1] = 1;
					ena [2] = 45;									// この値は射撃後の立ち直り期間
					eng = false;
				}
				break;
				
			// 射撃時
			case 1:
				// カウント値を▽減算
				// カウント値が35の時に弾発射→▼誘導弾生成
				// カウント値が0なら通常状態へ
				ena [2]--;
				// The shot comes on the 10th call of state 1 (45 to 35), 12 units toward the
				// player's side.
				if (ena [2] == 35) {
					soundM.sePlay (7, 0.75f);
					if (enx <= Game_MyCtrl.myx) {
						enpEB.EnemyBorn (-1, 62, enx + 12, eny, false, 0, 0, null);
					} else {
						enpEB.EnemyBorn (-1, 62, enx - 12, eny, false, 1, 0, null);
					}
				} else if (ena [2] == 0) {
					// 通常状態へ
					ena [1] = 0;
					ena [2] = 105;									// 次の射撃までのカウント
					eng = true;
				}
				break;
			}
			
			// 重力
			encvy -= 0.25f;
			if (encvy < -6.5f)
				encvy = -6.5f;
			
			// 移動量を反映させた結果を元にまた計算する
			envx += encvx;
			envy += encvy;
			
			// エネミーの地形判定を行う関数の呼び出し
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			
			// 座標を反映
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}
	
	/************************/
	/*	シュリンプマン	*/
	/************************/
	void Shrimpman () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Walks at 1.25 toward the player's side under gravity until close enough to charge.
			enlife = 0.75f;
			
			// enxがmyx以下の場合右移動量、そうでなければ左移動量
			if (enx <= Game_MyCtrl.myx) {
				encvx = 1.25f;
				encvy = 0;
			} else {
				encvx = -1.25f;
				encvy = 0;
			}
			
			// アクションと独自情報の初期化
			ena [1] = 0;
			eng = false;
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		float d;
		
		// アニメ
		switch ((int)ena [1]) {
			
		// 通常時
		case 0:
			anit = ++anit % 30;
			if (anit < 15) {
				anic = 0;
			} else {
				anic = 1;
			}
            break;
			
		// 突進時
		case 1:
			anic = 2;
			break;
		}
		enSR.sprite = Shrimpman_Chr [anic];
		
		// enxがmyx以下の場合左へ、そうでなければ右へ
		if (0f <= encvx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		
		// ▼エネミー開始
		if (!endie) {
			// 独自アクション
			switch ((int)ena [1]) {
				case 0:
					// 重力
					encvy -= 0.25f;
					if (encvy < -6.5f)
						encvy = -6.5f;
					
					// 移動量を反映させた結果を元にまた計算する
					envx += encvx;
					envy += encvy;
					
					// エネミーの地形判定を行う関数の呼び出し
					shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
					
					// 座標を反映
					enx = shb.x;
					eny = shb.y;
					encvx = shb.z;
					encvy = shb.w;
					
					// 自機との距離が80ドット以下ならば突進状態へ移行
					if (Mathf.Abs (Game_MyCtrl.myy - 4 - eny) < 80 && Mathf.Abs (Game_MyCtrl.myx - enx) < 80) {
						soundM.sePlay (23, 0.75f);
						
						// 突進状態へ移行
						ena [1] = 1;
						d = Mathf.Atan2 (Game_MyCtrl.myy - 4 - eny, Game_MyCtrl.myx - enx);
						encvx = Mathf.Cos (d) * 4.5f;
						encvy = Mathf.Sin (d) * 4.5f;
						
						// 矩形判定を更新
						eng = true;
					}
					break;
					
				// 突進時
				case 1:
					// 移動量を反映させた結果を元にまた計算する
					envx += encvx;
					// During the charge there is no gravity or terrain check, so the course set at
					// launch is kept on every later call.
					envy += encvy;
					
					// エネミーの座標計算
					enx += envx;
					eny += envy;
					break;
			}
		}
	}
	
	/************************/
	/*	フジサン			*/
	/************************/
	void Fujisan () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Stays in place under gravity; the count starting at 35 drives both the sprite (0
			// above 15, 1 at 15 and below) and the burst.
			enlife = 3.25f;
			
			// 移動量を通常時に戻す
			encvx = 0;
			encvy = 0;
			
			// アクションと独自情報の初期化
			ena [1] = 0;												// 敵の状態
			ena [2] = 35;												// 最初の王冠射撃までのカウント
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		// ena[2]に応じてアニメパターン切り換え
		if (ena [2] > 15) {
			anic = 0;
		} else {
			anic = 1;
		}
		enSR.sprite = Fujisan_Chr [anic];
		
		enSR.flipX = false;
		enSR.flipY = false;
		
		// ▼エネミー開始
		if (!endie) {
			// Decremented before the tests: from 35 the first burst is 20 calls away, and each
			// re-roll to 75..129 puts the next burst 60 to 114 calls after the reset.
			ena [2]--;
			
			// 王冠が弾けるタイミングで王冠生み出し
			if (ena [2] == 15) {
				soundM.sePlay (13, 0.5f);
				// Five bullets spawn at the centre, differing only in the sixth argument (1, 3, 5,
				// 7, 8).
				enpEB.EnemyBorn (-1, 79, enx, eny, false, 1, 0, null);
				enpEB.EnemyBorn (-1, 79, enx, eny, false, 3, 0, null);
				enpEB.EnemyBorn (-1, 79, enx, eny, false, 5, 0, null);
				enpEB.EnemyBorn (-1, 79, enx, eny, false, 7, 0, null);
				enpEB.EnemyBorn (-1, 79, enx, eny, false, 8, 0, null);
			} else if (ena [2] == 0) {
				// ランダムで75～129、ただし6刻み
				ena [2] = Random.Range (0, 10) * 6 + 75;
			}
			
			// 重力
			encvy -= 0.25f;
			if (encvy < -6.5f)
				encvy = -6.5f;
			
			// 移動量を反映させた結果を元にまた計算する
			envx += encvx;
			envy += encvy;
			
			// エネミーの地形判定を行う関数の呼び出し
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			
			// 座標を反映
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}
	
	/************************/
	/*	ホバーM			*/
	/************************/
	void Hoverm () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Hovers with no gravity or terrain check, starting vertically toward the player's
			// height at 2.
			enlife = 2;
			
			// 移動量を通常時に戻す
			// enyがmyy以下の場合上移動量、そうでなければ下移動量
			if (eny <= Game_MyCtrl.myy) {
				encvx = 0;
				encvy = 2;
			} else {
				encvx = 0;
				encvy = -2;
			}
			
			// アクションと独自情報の初期化
			ena [1] = 0;
			ena [2] = 30;
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		// アニメ
		anit = ++anit % 10;
		if (anit < 5) {
			anic = 0;
		} else {
			anic = 1;
		}
		enSR.sprite = Hoverm_Chr [anic];
		
		// enxがmyx以下の場合左へ、そうでなければ右へ
		if (enx <= Game_MyCtrl.myx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		
		// ▼エネミー開始
		if (!endie) {
			// 独自アクション
			switch ((int)ena [1]) {
				// Vertical speed eases 0.25 per call toward the player's height within ±1, so the
				// initial 2 becomes 1 on the first call. The shot timer runs only within 24
				// vertically and resets to 30 whenever the enemy strays, so 30 consecutive calls
				// inside that band are needed.
				case 0:
					// 自機の高さに接近
					encvy = Mathf.Min (Mathf.Max (-1, encvy + Mathf.Sign (Game_MyCtrl.myy - eny) * 0.25f), 1);
					
					// 射撃状態へのカウント更新
					if (Mathf.Abs (Game_MyCtrl.myy - eny) < 24) {
						ena [2]--;
					} else {
						ena [2] = 30;
					}
					
					// 射撃状態へ
					if (ena [2] == 0) {
						ena [1] = 1;
						ena [2] = 30;
						encvx = 0;
						encvy = 0;
					}
					break;
					
				case 1:
					// Holds still and fires on the 10th call (30 to 20), 12 units toward the
					// player and 4 up, then resumes tracking at 0.
					ena [2]--;
					
					// 弾発射→▼誘導弾生成
					if (ena [2] == 20) {
						soundM.sePlay (7, 0.75f);
						if (enx <= Game_MyCtrl.myx) {
							enpEB.EnemyBorn (-1, 62, enx + 12, eny + 4, false, 0, 0, null);
						} else {
							enpEB.EnemyBorn (-1, 62, enx - 12, eny + 4, false, 1, 0, null);
						}
					// 終了時、通常状態へ
					} else if (ena [2] == 0) {
						ena [1] = 0;
						ena [2] = 30;
						encvx = 0;
						encvy = 0;
					}
					break;
			}
			
			// 移動量を足して座標を反映させる
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
	
	/************************/
	/*	つくるよBOX			*/
	/************************/
	void Tsukuruyo () {
		
		// 初回のみ実行	→▼エネミー開始
		if (ent == 0) {
			// Stationary under gravity; waits 120 calls, then spends 47 in the shooting state and
			// 60 idle between later volleys.
			enlife = 8.75f;
			
			// 移動量を通常時に戻す
			encvx = 0;
			encvy = 0;
			
			// アクションと独自情報の初期化
			ena [1] = 0;											// 敵の状態
			ena [2] = 120;											// 経過カウント
		}
		
		// 移動量をリセット
		envx = 0;
		envy = 0;
		
		switch ((int)ena [1]) {
			
		// 通常時
		case 0:
			// アニメ
			anit = ++anit % 10;
			// anit cycles 0..9, so anic is 0 for five calls and 1 for five.
			anic = anit / 5;
			break;
		
		// 射撃
		case 1:
			// アニメ
			if (ena [2] > 40) {
				// Read before the decrement: sprite 2 while the count is above 40, sprite 3 from
				// the volley on.
				anic = 2;
			} else {
				anic = 3;
			}
			break;
		}
		enSR.sprite = Tsukuruyo_Chr [anic];
		
		// enxがmyx以下の場合左へ、そうでなければ右へ
		if (enx <= Game_MyCtrl.myx) {
			enSR.flipX = false;
			enSR.flipY = false;
		} else {
			enSR.flipX = true;
			enSR.flipY = false;
		}
		
		// ▼エネミー開始
		if (!endie) {
			// One decrement serves both states, so the volley falls on the 7th call of shooting
			// (47 to 40).
			ena [2]--;
			
			// 独自アクション
			switch ((int)ena [1]) {
			case 0:
				if (ena [2] == 0) {
					// 射撃状態へ
					ena [1] = 1;
					ena [2] = 47;									// 射撃状態の期間
				}
				break;
				
			// 射撃時
			case 1:
				// ena[2]が40の時に弾発射→▼誘導弾生成
				if (ena [2] == 40) {
					soundM.sePlay (20, 0.5f);
					// 敵の後ろから王冠生み出し
					if (enx <= Game_MyCtrl.myx) {
						// Four bullets spawn 14 units toward the player, with sixth arguments 4-7
						// when the player is to the right and 0-3 otherwise.
						enpEB.EnemyBorn (-1, 79, enx + 14, eny, false, 7, 0, null);
						enpEB.EnemyBorn (-1, 79, enx + 14, eny, false, 6, 0, null);
						enpEB.EnemyBorn (-1, 79, enx + 14, eny, false, 5, 0, null);
						enpEB.EnemyBorn (-1, 79, enx + 14, eny, false, 4, 0, null);
					} else {
						enpEB.EnemyBorn (-1, 79, enx - 14, eny, false, 0, 0, null);
						enpEB.EnemyBorn (-1, 79, enx - 14, eny, false, 1, 0, null);
						enpEB.EnemyBorn (-1, 79, enx - 14, eny, false, 2, 0, null);
						enpEB.EnemyBorn (-1, 79, enx - 14, eny, false, 3, 0, null);
					}
				// ena[2]をもとに戻す
				} else if (ena [2] == 0) {
					ena [1] = 0;
					ena [2] = 60;
				}
				break;
			}
			
			// 重力
			encvy -= 0.25f;
			if (encvy < -6.5f)
				encvy = -6.5f;
			
			// 移動量を反映させた結果を元にまた計算する
			envx += encvx;
			envy += encvy;
			
			// エネミーの地形判定を行う関数の呼び出し
			shb = new Game_SpHitBG ().SpHitBG (enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			
			// 座標を反映
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}
}
