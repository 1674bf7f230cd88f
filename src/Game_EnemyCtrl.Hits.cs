/*
 * Handles the 2D trigger contacts of one enemy object and settles their results. OnTriggerStay2D
 * covers four cases: the player's attacks breaking enn 66/67, the player touching pickups or
 * harmful enemies, lifts and solid moving platforms carrying or blocking the player, and this
 * enemy being hit by another Game_EnemyCtrl that carries an enn 62–71 or 97. OnTriggerEnter2D
 * passes the first contact to the Stay handler when the ent gate allows it, then repeats the lift
 * and platform logic. OnTriggerExit2D lets go of the lift. Each handler works only while gamef is
 * 1, the game is not paused and iboxf is off. All of them change shared static state in
 * Game_MyCtrl and Game_WarpJudge.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour {
    
	void OnTriggerStay2D(Collider2D col){		
		// Bails out before any state is read if the contact has no GameObject.
		if (col.gameObject == null){ return; }
        
		// dam gets a value only in the enemy-vs-weapon branch and is subtracted from enlife there.
		float 		dam = 0;
		// i is reused: first as the crouch offset flag for platforms, then as the size argument
		// for EnemyBorn, then as the loop counter.
		int 		i;
        
		if (Game_WarpJudge.gamef==1){
			// The hit box in pixels is read again on every callback, so a resize done elsewhere
			// (such as the enn 10 branch below, which rewrites enBC) counts from the next contact
			// on.
			px = (int)enBC.offset.x;
			py = (int)enBC.offset.y;
			w = (int)enBC.size.x;
			h = (int)enBC.size.y;
			// At a scale of 0.01 the collider size is used as is; any other scale resizes it, e.g.
			// a size of 16 at scale 0.02 gives 16*0.02*100 = 32.
			if (transform.localScale.x != 0.01f){ w = (int)(w * transform.localScale.x * 100); }
			if (transform.localScale.y != 0.01f){ h = (int)(h * transform.localScale.y * 100); }
            
			if (Game_WarpJudge.pausef==false && Game_WarpJudge.iboxf==false){
                
                //[[[ ＭＹ攻撃 ]]]
                if (enn==66 || enn==67){
                    if (col.gameObject.tag=="My"){
                        // The ent threshold is 10 for enn 66 and 15 for enn 67, since
                        // (enn-66)*5+10 gives those values. An ena[0] of 16, set further down when
                        // enn 86 hits an enn 66, lets the player break it at any ent.
                        if (ent>=(enn-66)*5+10 || ena[0]==16){ //ミズトスはMy武器でも破壊
                            // The endie guard makes myatcn drop only once per object, even though
                            // Stay fires on every frame of contact.
                            if (endie==false){ 
                                endie = true; 
                                Game_MyCtrl.myatcn--; 
                            }
                            // Once myatcn reaches zero, myatt is raised on each such contact.
                            if (Game_MyCtrl.myatcn<=0){ Game_MyCtrl.myatt++; }
                            
                            DestroyEnemy();
                            return;
                        }
                    }
                } 
                
                // 攻撃にあたった
				if (enhitt[0]==1 && col.gameObject.tag=="My" && Game_WarpJudge.missf==false){
					// Pickups and damage are skipped only when mychr and myatn are both 2; any
					// other mix goes through.
					if (Game_MyCtrl.mychr!=2 || Game_MyCtrl.myatn!=2){
						if (enn==46){ 
                            soundM.sePlay(16, 0.75f);
                            // The coin total is capped at 990, so 985 + 1 gives 986, while 985 +
                            // 10 in the enn 47 branch gives 990.
                            Game_WarpJudge.coin = Mathf.Min(Game_WarpJudge.coin + 1, 990); 
                            Destroy(gameObject);
                            return;
                            
						} else if (enn==47){ 
                            soundM.sePlay(16, 0.75f);
                            Game_WarpJudge.coin = Mathf.Min(Game_WarpJudge.coin + 10, 990); 
                            Destroy(gameObject);
                            return;
                            
						} else if (enn==48){ 
							// lifeup+8 is the player's current life maximum. At full life the
							// pickup adds to pdrink (cap 9); otherwise it heals 3, e.g. a maximum
							// of 10 and life 8 gives min(11,10) = 10.
							if (Game_MyCtrl.mylife >= Game_WarpJudge.lifeup+8){ 
                                soundM.sePlay(19, 0.75f);
                                Game_WarpJudge.pdrink = Mathf.Min(Game_WarpJudge.pdrink + 1, 9); 
							} else { 
                                soundM.sePlay(17, 0.75f);
								Game_MyCtrl.mylife = Mathf.Min(Game_MyCtrl.mylife + 3, Game_WarpJudge.lifeup+8); 
                                bgWJ.DrawGuage(0);
							}
                            Destroy(gameObject);
                            return;
                            
						} else if (enn==49){ 
							// Same full-life test as enn 48, but here the overflow goes to sdrink
							// (cap 2) and a heal restores life to the maximum outright.
							if (Game_MyCtrl.mylife >= Game_WarpJudge.lifeup+8){ 
                                soundM.sePlay(19, 0.75f);
                                Game_WarpJudge.sdrink = Mathf.Min(Game_WarpJudge.sdrink + 1, 2); 
							} else { 
                                soundM.sePlay(17, 0.75f);
								Game_MyCtrl.mylife = Game_WarpJudge.lifeup+8; 
                                bgWJ.DrawGuage(0);
							}
                            Destroy(gameObject);
                            return;
                            
						} else if (enn==50){ 
                            soundM.sePlay(18, 0.75f);
                            // The zanki count is capped at 10, and the display is redrawn with the
                            // new value.
                            Game_WarpJudge.zanki = Mathf.Min(Game_WarpJudge.zanki + 1, 10);
                            bgWJ.DrawZanki(Game_WarpJudge.zanki);
                            Destroy(gameObject);
                            return;
                            
						} else if (enn==51){ 
                            soundM.sePlay(18, 0.75f);
                            // The entry in aadatasf is picked by this object's ena[0], so the
                            // index must lie inside that array.
                            Game_WarpJudge.aadatasf[(int) ena[0]] = true; 
                            Destroy(gameObject);
                            return;
                            
						} else {
                            // 被ダメ
                            if (endie==false && Game_MyCtrl.mymutd<=0){
                                soundM.sePlay(14, 0.75f);
                                
								// These three enn values take two life per hit; all others take
								// one.
								if (enn==65 || enn==74 || enn==87){
									Game_MyCtrl.mylife -= 2;
								} else {
									Game_MyCtrl.mylife -= 1;
								}
                                bgWJ.DrawGuage(0);
                                
								// Being hit cancels the current attack state, and a myj of 2 is
								// forced back to 1.
								Game_MyCtrl.myatn = 0;
								Game_MyCtrl.myatt = 0;
								if (Game_MyCtrl.myj==2){ Game_MyCtrl.myj = 1; }
                                
				                if (Game_MyCtrl.mylife > 0){
			                        Game_MyCtrl.mydam = 24;
			                    
			                        // 2*60 sets mymutd to 120 for the next hits, and the sprite
			                        // color is reset to opaque white.
			                        Game_MyCtrl.mymutd = 2*60;
			                        myOB.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
				                    
				                } else { 
                                    soundM.sePlay(15, 0.75f);
                                    soundM.bgmStop();
                                    
					                // On death the lift is released and missf is set, which blocks
					                // every branch here that checks missf. missc is set to 3*60 =
					                // 180.
					                Game_MyCtrl.mylift = null;
				 	                Game_WarpJudge.missf = true;
					                Game_WarpJudge.missc = 3*60;
							    }
							    
						    }
						}
					}
				}
                
                
                //[[[ リフト ]]]
				if (enhitt[0]==2){
					// For a lift (enhitt[0] 2) only the LiftCol collider counts. The player is
					// attached only when myvy is not above the lift's envy, so a player rising
					// faster than the lift passes through.
					if (Game_WarpJudge.missf == false) {
						if ( Game_MyCtrl.mylift==null ){
							if  (col.gameObject.tag=="LiftCol" && 
							     Game_MyCtrl.myvy <= envy){
								// The player rests 18 pixels above the lift's centre. The sprite
								// is placed at once by converting pixels to units at 100 per unit
								// with a 200/120 offset, e.g. myx 300 with scrx 50 gives x 0.5.
								Game_MyCtrl.myy = eny + 18;
								Game_MyCtrl.mylift = this.gameObject;
								myOB.transform.position = new Vector3((Game_MyCtrl.myx-Game_FieldScrl.scrx-200)*0.01f,
								                                      (Game_MyCtrl.myy-Game_FieldScrl.scry-120)*0.01f,
								                                      0);
							}
						} else { 
							// While attached, each frame of contact moves the player's y along
							// with the lift.
							if (Game_MyCtrl.mylift == this.gameObject){ 
								if (col.gameObject.tag=="LiftCol"){
									Game_MyCtrl.myy = eny + 18;
								}
							}
						}
					}
				}
                
                
                //[[[ 動く足場 ]]]
				if (enhitt[0]==3){
					if (Game_WarpJudge.missf == false) {
						// For a solid platform (enhitt[0] 3) the player is pushed out of whichever
						// side they came from. That side is found by subtracting myvx/myvy from
						// the player's position and comparing it with margins of 7 pixels
						// sideways, 7 below and 15 on top.
						if ( Game_MyCtrl.mylift == null ){
							if (col.gameObject.tag=="My"){
								// While mys is true the bottom margin moves up by 8, e.g. h = 16
								// gives a threshold of -15 standing and -7 with mys.
								if (Game_MyCtrl.mys==true) {
									i = 1;
								} else {
									i = 0;
								}

								if (-w/2-7 <= Game_MyCtrl.myx-Game_MyCtrl.myvx-enx && Game_MyCtrl.myx-Game_MyCtrl.myvx-enx <= w/2+7){
									// Coming from below while moving at least as fast as the
									// platform (myvy >= envy): the player is put 1 pixel under the
									// bottom edge and mycvy is cleared.
									if (Game_MyCtrl.myy-Game_MyCtrl.myvy-eny <= -h/2-7+i*8 && 
									    Game_MyCtrl.myvy >= envy){
										Game_MyCtrl.myy = eny-h/2-7-1+i*8;
										Game_MyCtrl.mycvy = 0;
									}
									// Coming from above: the player is placed on top, jump state
									// and myfg are reset, and mylift makes the platform carry
									// them. The landing sound plays only if the player was
									// jumping.
									if (Game_MyCtrl.myy-Game_MyCtrl.myvy-eny >= h/2+15 && 
									    Game_MyCtrl.myvy <= envy){
										Game_MyCtrl.myy = eny+h/2+15+1;
										if (Game_MyCtrl.myj!=0){
											soundM.sePlay(6, 0.75f);
										}
										Game_MyCtrl.myj = 0;
										Game_MyCtrl.mydj = 0;
										Game_MyCtrl.myfg = false;
										
										Game_MyCtrl.mylift = this.gameObject;
									}
								}
								// Side pushes use the same vertical band as the landing tests, so
								// a corner contact can trigger both a vertical and a horizontal
								// correction in one frame.
								if (-h/2-7+i*8 <= Game_MyCtrl.myy-Game_MyCtrl.myvy-eny && Game_MyCtrl.myy-Game_MyCtrl.myvy-eny <= h/2+15){
									if (Game_MyCtrl.myx-Game_MyCtrl.myvx-enx <= -w/2-7 && 
									    Game_MyCtrl.myvx >= envx){
										Game_MyCtrl.myx = enx-w/2-7-1;
										Game_MyCtrl.mycvx = 0;
									}
									if (Game_MyCtrl.myx-Game_MyCtrl.myvx-enx >= w/2+7 && 
									    Game_MyCtrl.myvx <= envx){
										Game_MyCtrl.myx = enx+w/2+7+1;
										Game_MyCtrl.mycvx = 0;
									}
								}
							}
						} else { 
							// While the player is attached, contact with LiftCol keeps the
							// player's y on the platform's top edge as it moves.
							if (Game_MyCtrl.mylift == this.gameObject){ 
								if (col.gameObject.tag=="LiftCol"){
									Game_MyCtrl.myy = eny+h/2+15+1;
								}
							}
						}
					}
				}
				
				
                
                // 敵と攻撃
                // 炎→ゾンビ or Ｓｕカーマ
                // 吹雪→ゾンビ or Ｓｕカーマ or バット or モスマン
                // 稲妻→ゾンビ or Ｓｕカーマ or バット or モスマン or ガーゴイル
				if (enhitt[1]!=0 && col.gameObject.tag=="Enemy"){
					if (62<=col.gameObject.GetComponent<Game_EnemyCtrl>().enn && col.gameObject.GetComponent<Game_EnemyCtrl>().enn<72 ||
                        col.gameObject.GetComponent<Game_EnemyCtrl>().enn==97){
						if (col.gameObject.GetComponent<Game_EnemyCtrl>().GetAct(1)==1){
							// The hit is deflected when enhitt[1] is 2, when eng is set with no
							// invulnerability left, or when enn 42–45 meets a weapon outside its
							// own range: 42 accepts 62–65, 43 accepts 66–67, 44 accepts 68–70 and
							// 45 accepts 71 or 97.
							if (enhitt[1]==2 || 
							    (eng==true && enmutd<=0) || 
							    (enn==42 && (62>col.gameObject.GetComponent<Game_EnemyCtrl>().enn || col.gameObject.GetComponent<Game_EnemyCtrl>().enn>=66)) ||
							    (enn==43 && (66>col.gameObject.GetComponent<Game_EnemyCtrl>().enn || col.gameObject.GetComponent<Game_EnemyCtrl>().enn>=68)) ||
							    (enn==44 && (68>col.gameObject.GetComponent<Game_EnemyCtrl>().enn || col.gameObject.GetComponent<Game_EnemyCtrl>().enn>=71)) ||
							    (enn==45 && col.gameObject.GetComponent<Game_EnemyCtrl>().enn!=71 && col.gameObject.GetComponent<Game_EnemyCtrl>().enn!=97)){
                                
                                soundM.sePlay(30, 0.5f);
								// A deflected weapon with enn 62–64 or 69 is removed. An enn 71 is
								// removed only by enn 86 and is otherwise stopped through SetCVec.
								if ((62<=col.gameObject.GetComponent<Game_EnemyCtrl>().enn && col.gameObject.GetComponent<Game_EnemyCtrl>().enn<65) ||
									col.gameObject.GetComponent<Game_EnemyCtrl>().enn==69
								){ col.gameObject.GetComponent<Game_EnemyCtrl>().DestroyEnemy(); } // ゾンビ or バット
								
								if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==71){
									if (enn==86){
										col.gameObject.GetComponent<Game_EnemyCtrl>().DestroyEnemy();
										
                                        if (col.gameObject.GetComponent<Game_EnemyCtrl>().endie==false){ 
                                            col.gameObject.GetComponent<Game_EnemyCtrl>().endie = true; 
                                            Game_MyCtrl.myatcn--; 
                                        }
									} else { 
   									   col.gameObject.GetComponent<Game_EnemyCtrl>().SetCVec(Vector3.zero); // モーリー
   								    }
								} // モーリー
								
							} else {
							
                                // 無敵チェック OK
								if (endie==false){						
									// During enmutd nothing is subtracted, but the weapon cleanup
									// after this block still runs.
									if (enmutd<=0){
                                        soundM.sePlay(29, 0.75f);
										if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==62){
											// The base damage depends on the weapon, plus 0.1 per
											// atkup, e.g. atkup 3 with enn 63 gives 0.3 + 1 = 1.3.
											dam = Game_WarpJudge.atkup * 0.1f + 0.75f;
										} else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==63){ // コウモリ
											dam = Game_WarpJudge.atkup * 0.1f + 1;
										} else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==64){ // モスマン
											dam = Game_WarpJudge.atkup * 0.1f + 1.25f;
										} else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==65){ // ガーゴイル
											if (52<=enn && enn<62){
												// 10/2 is integer division, so enemies 52–61 take 5
												// from these heavy weapons, and all others take 128.
												dam = 10/2;
											} else {
												dam = 128;
											}
										} else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==66){
											dam = Game_WarpJudge.atkup * 0.1f + 0.875f;
										} else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==67){
											if (52<=enn && enn<62){
												dam = 10/2;
											} else {
												dam = 128;
											}
										} else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==68 || col.gameObject.GetComponent<Game_EnemyCtrl>().enn==69){
											dam = Game_WarpJudge.atkup * 0.1f + 1;
										} else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==70){ // メデューサ
											if (52<=enn && enn<62){
												dam = 10/2;
											} else {
												dam = 128;
											}
										} else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==71){ // モーリー
											dam = Game_WarpJudge.atkup * 0.1f + 1.125f;
										} else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==97 && //　ゾンビスライダー
                                                   col.gameObject.GetComponent<Game_EnemyCtrl>().GetAct(0)<2){
                                            dam = Game_WarpJudge.atkup * 0.1f + 1.125f;
                                        } else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==97 && //　ゾンビスライダー
                                                   col.gameObject.GetComponent<Game_EnemyCtrl>().GetAct(0)>=2){
											if (52<=enn && enn<62){
												dam = 10/2;
											} else {
												dam = 128;
											}
										}
										enlife -= dam;
										
										if (enlife > 0){ 
											// Enemies 52–61 get a longer invulnerability that
											// depends on the weapon (75, 120 or 150 frames) and
											// redraw gauge 2. All others get 30 frames.
											if (52<=enn && enn<62){
												bgWJ.DrawGuage(2);
												if (62<=col.gameObject.GetComponent<Game_EnemyCtrl>().enn && col.gameObject.GetComponent<Game_EnemyCtrl>().enn<65
													|| col.gameObject.GetComponent<Game_EnemyCtrl>().enn==66
												){ // ガーゴイル or モスマン or ミズト
													enmutd = 75; // 0.5 * 2.5秒
												} else if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==68 || 
                                                           col.gameObject.GetComponent<Game_EnemyCtrl>().enn==69 || 
                                                           col.gameObject.GetComponent<Game_EnemyCtrl>().enn==71 || 
                                                           (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==97 && 
                                                            col.gameObject.GetComponent<Game_EnemyCtrl>().GetAct(0)<2)){ // ヴァレ or バット or モーリー or スライダー
													enmutd = 120;
												} else {
													enmutd = 150;
												}
											} else {
												enmutd = 30;
												// enn 10 and 11 change stance when hit: ena[1] is
												// set to 1 or 2, a 4*60 timer goes into ena[2], the
												// movement is stopped and eng is set. enn 10 also
												// resizes its collider to 30 by 14 at a zero offset.
												if (enn==10 || enn==11){ // ホーンド＝ゴールデン　ハイランダー
													if (enn==10){
														ena[1] = 1;
														px = 0;
														py = 0;
														w = 30;
														h = 14;
														enBC.offset = new Vector2(px, py);
														enBC.size = new Vector2(w, h);
													} else { 
														ena[1] = 2;
													} // ハイランダー

													ena[2] = 4*60;
													encvx = 0;
													encvy = 0;
													eng = true;
												}
												// enn 24 stops and gets a half-second timer (0.5f*60
												// = 30) in ena[2].
												if (enn==24){ // ゾンビ
													ena[1] = 1;
													ena[2] = 0.5f*60;
													encvx = 0;
													encvy = 0;
												}
											}

											// This works out a size value from the integer box
											// size, e.g. w 32, h 32 gives (64/8)/4 = 2, then 2-1 =
											// 1. Small boxes are clamped to 0.
											i = (int)Mathf.Max(Mathf.Round((w+h)/8/4)-1, 0);
											enpEB.EnemyBorn(-1, 96, 
											                       enx+px, eny+py,
											                       false, i,
											                       0, null);

										} else { 
											// For enemies 52–61 the death keeps the object and
											// starts a scripted fall instead of destroying it.
											// Enemy 61 skips the burst spawn, and 55 skips the
											// sound.
											if (52<=enn && enn<62){
												if (enn!=61){
                                                    if (enn!=55){
                                                        soundM.sePlay(15, 0.75f);
                                                    }
													enpEB.EnemyBorn(-1, 96, 
													                       enx+px, eny+py,
													                       false, 7,
													                       0, null); // 削除
												}
												bgWJ.DrawGuage(2);
												endie = true;
												ena[1] = 0;
												ena[2] = 0;
												switch (enn){
													case 57: // カイザー・アロー＆クラウン
														// Mathf.Sign returns 1 for zero, so an encvx of 0
														// becomes -0.75, and an encvx of 2 also becomes
														// -0.75.
														encvx = -Mathf.Sign(encvx) * 0.75f;
														encvy = 2;
														break;
														
													case 61: 
														soundM.sePlay(31, 0.75f);
														soundM.bgmStop();
														
														// Enemy 61 stops in place, stops the BGM and sets an
														// ena[2] timer of 60*8 = 480.
														ena[2] = 60*8;
														encvx = 0;
														encvy = 0;
														break;
														
													default: // ２ウェイ / ヤリ＆ブレッド シャンブラ / ２ウェイ
														// The default case bounces the enemy back against
														// its heading at a speed of 2 and throws it upward
														// at 4.
														encvx = -Mathf.Sign(encvx) * 2;
														encvy = 4;
														if (enn==60){ // シャンブラ
															// Enemy 60 clears three of the four map columns 6,
															// 10, 14 and 18, keeping the one given by ena[3].
															// For each one it spawns at x = col*16+8, e.g.
															// column 6 gives x 104, and empties chips in rows 11
															// and 12.
															for(i=0; i<4; i++){
																if (ena[3]==i){ continue; }
																enpEB.EnemyBorn(-1, 96, 
                                                                                       (i*4+6)*16+8, 200,
                                                                                       false, 7, 0, null); // 削除
				    		   				    				mainBGP.SetChip(i*4+6, 12, 0, 1, 1, 1);
						    	   				    			mainBGP.SetChip(i*4+6, 11, 0, 1, 1, 1);
															}
															// A bonus spawn happens only when the player's mychr
															// matches ena[3] and the kill was made with a heavy
															// weapon. Its last EnemyBorn argument is 1 or 0
															// depending on aadataf[89].
															if (Game_MyCtrl.mychr==ena[3]){
																if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==65 || // ガーゴイル
                                                                    col.gameObject.GetComponent<Game_EnemyCtrl>().enn==67 || // メデューサ
                                                                    col.gameObject.GetComponent<Game_EnemyCtrl>().enn==70 || // ガーゴイル
                                                                    (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==97 && 
                                                                     col.gameObject.GetComponent<Game_EnemyCtrl>().GetAct(0)>=2)){ // スライダー
                                                                    if (Game_WarpJudge.aadataf[89]){
                                                                        enpEB.EnemyBorn(-1, 51, enx+px, eny+py, false, 89, 1, null);
                                                                    } else { 
                                                                        enpEB.EnemyBorn(-1, 51, enx+px, eny+py, false, 89, 0, null);
                                                                    }
                                                                }
															}
														}
														break;
												}
											} else {
												// Enemies 42–45 are destroyed whatever their life.
												// They take the weapon with them (62–64/69 removed,
												// 71 stopped) and return, which skips the power gain
												// and the cleanup after this block.
												if (42<=enn && enn<46){
													i = (int)Mathf.Max(Mathf.Round((w+h)/8/4)-1, 0);
													enpEB.EnemyBorn(-1, 96, 
													                       enx+px, eny+py,
													                       false, i,
													                       0, null);
													if (62<=col.gameObject.GetComponent<Game_EnemyCtrl>().enn && col.gameObject.GetComponent<Game_EnemyCtrl>().enn<65 || 
                                                        col.gameObject.GetComponent<Game_EnemyCtrl>().enn==69){ 
                                                        // バット＆ガーゴイル＆モスマン
                                                        // コウモリ = 69
														col.gameObject.GetComponent<Game_EnemyCtrl>().DestroyEnemy();
													}
													if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==71){
                                                        // モーリー
														col.gameObject.GetComponent<Game_EnemyCtrl>().SetCVec(Vector3.zero);
													}
													Destroy(gameObject);
													return;
												}

												i = (int)Mathf.Max(Mathf.Round((w+h)/8/4)-1, 0);
												enpEB.EnemyBorn(-1, 96, 
												                       enx+px, eny+py,
												                       false, i,
												                       0, null); // 削除
												// Power rises only below 10 and only on the first
												// kill (endie false). It adds 1 for enn below 29,
												// 0.125 for enn 86 and 0.5 otherwise. Overshoot is
												// clamped, e.g. 9.5 + 1 gives 10, and the clamp
												// plays the sound.
												if (Game_MyCtrl.mypow < 10){
													if (endie==false){
														if (enn < 29){ // ゾンビ ver.2まで
															Game_MyCtrl.mypow += 1;
														} else if (enn==86){ // スケルトン
															Game_MyCtrl.mypow += 0.125f;
                                                        } else {
                                                            Game_MyCtrl.mypow += 0.5f;
		                                                }
													}
													if (Game_MyCtrl.mypow >= 10){ 
														Game_MyCtrl.mypow = 10;
														soundM.sePlay(18, 0.75f);
													}
												}
												bgWJ.DrawGuage(1);
                                                
												// An enn 86 lowers its parent's ena[3] once, using
												// its own endie as the guard before it is set
												// unconditionally.
												if (enn==86 && endie==false){ // スケルトン
													endie = true;
													enp.GetComponent<Game_EnemyCtrl>().ena[3]--;
												}
                                                
												endie = true;
												DestroyEnemy();
											}
										}
									}
									// enn 58 with ena[1] 1 jumps when hit while encvy is 0: encvx
									// keeps its sign at speed 1, and encvy is set to 2*3.3125 =
									// 6.625.
									if (enn==58 && ena[1]==1 && encvy==0){ // カイザー・ベア
										encvx = Mathf.Sign(encvx) * 1;
										encvy = 2*3.3125f;
									}
                                    
									// Weapons 62–64 and 69 are used up by any hit here, including
									// hits during enmutd.
									if ( (62<=col.gameObject.GetComponent<Game_EnemyCtrl>().enn && col.gameObject.GetComponent<Game_EnemyCtrl>().enn<65) || 
                                         col.gameObject.GetComponent<Game_EnemyCtrl>().enn==69
                                    ){ 
									    // バット＆ガーゴイル＆モスマン
                                        // コウモリ = 69
										col.gameObject.GetComponent<Game_EnemyCtrl>().DestroyEnemy();
									}
                                    
									// Passes the value 16 to the weapon's ena[0], which the first
									// block checks so the player can break it.
									if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==66 && enn==86){ // スケルトン
										col.gameObject.GetComponent<Game_EnemyCtrl>().ena[0] = 16; // お宝は引き継がれる
									}
                                    
									// When enn 86 consumes an enn 71, myatcn drops once. For any
									// other enemy the 71 is only stopped.
									if (col.gameObject.GetComponent<Game_EnemyCtrl>().enn==71){ 
										if (enn==86){
											col.gameObject.GetComponent<Game_EnemyCtrl>().DestroyEnemy();
											
                                            if (col.gameObject.GetComponent<Game_EnemyCtrl>().endie==false){ 
                                                col.gameObject.GetComponent<Game_EnemyCtrl>().endie = true; 
                                                Game_MyCtrl.myatcn--; 
                                            }
										} else { 
   										   col.gameObject.GetComponent<Game_EnemyCtrl>().SetCVec(Vector3.zero); // モーリー
   									    }
									} // モーリー
								}
							}
						}
					}
				}
			}
		}
	}
    
	/// <summary>
	/// i is kept at 0 for the platform offset below. It is reset there before it is read, though.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		int i=0;
		
		if (col.gameObject == null){ return; }
        
        // The first contact goes through the Stay logic only when the ent of the relevant object
        // is positive: the other enemy's ent for Enemy contacts and this object's ent for
        // everything else.
        if (col.gameObject.tag=="Enemy"){
            if (col.gameObject.GetComponent<Game_EnemyCtrl>().ent>0){
    			OnTriggerStay2D(col);
            }
        } else {
            if (ent>0){
    			OnTriggerStay2D(col);
            }
        }
		
		// The lift and platform checks are repeated here even after forwarding, so the player can
		// be attached or pushed out on the contact frame itself.
		if (Game_WarpJudge.gamef==1){
			px = (int)enBC.offset.x;
			py = (int)enBC.offset.y;
			w = (int)enBC.size.x;
			h = (int)enBC.size.y;
			if (transform.localScale.x != 0.01f){ w = (int)(w * transform.localScale.x * 100); }
			if (transform.localScale.y != 0.01f){ h = (int)(h * transform.localScale.y * 100); }
            
			if (Game_WarpJudge.pausef==false && Game_WarpJudge.iboxf==false){
				if (enhitt[0]==2){
					if (Game_MyCtrl.mylift == null ){
						// !mylift uses Unity's object truth test, which treats a destroyed lift
						// the same as null.
						if (Game_WarpJudge.missf == false && !Game_MyCtrl.mylift &&
						    col.gameObject.tag=="LiftCol" && Game_MyCtrl.myvy <= envy){
							Game_MyCtrl.myy = eny + 18;
							Game_MyCtrl.mylift = this.gameObject;
							myOB.transform.position = new Vector3((Game_MyCtrl.myx-Game_FieldScrl.scrx-200)*0.01f,
							                                      (Game_MyCtrl.myy-Game_FieldScrl.scry-120)*0.01f,
							                                      0);
						}
					}
					
				} else if (enhitt[0]==3){
					if (Game_WarpJudge.missf == false) {
						// The platform push-out is the same as in the Stay handler. The margins
						// are 7 sideways and 7 below (shifted by 8 when mys is true) and 15 on
						// top.
						if (!Game_MyCtrl.mylift && col.gameObject.tag=="My"){
							if (Game_MyCtrl.mys==true) {
								i = 1;
							} else {
								i = 0;
							}

							if (-w/2-7 <= Game_MyCtrl.myx-Game_MyCtrl.myvx-enx && Game_MyCtrl.myx-Game_MyCtrl.myvx-enx <= w/2+7){
								if (Game_MyCtrl.myy-Game_MyCtrl.myvy-eny <= -h/2-7+i*8 && Game_MyCtrl.myvy >= envy){
									Game_MyCtrl.myy = eny-h/2-7-1+i*8;
									Game_MyCtrl.mycvy = 0;
								}
								// Landing from above sets mylift, so later Stay frames move the
								// player's y with this platform through the attached branch.
								if (Game_MyCtrl.myy-Game_MyCtrl.myvy-eny >= h/2+15 && Game_MyCtrl.myvy <= envy){
									Game_MyCtrl.myy = eny+h/2+15+1;
									if (Game_MyCtrl.myj!=0){
										soundM.sePlay(6, 0.75f);
									}
									Game_MyCtrl.myj = 0;
									Game_MyCtrl.mydj = 0;
									Game_MyCtrl.myfg = false;
									
									Game_MyCtrl.mylift = this.gameObject;
								}
							}
							if (-h/2-7+i*8 <= Game_MyCtrl.myy-Game_MyCtrl.myvy-eny && Game_MyCtrl.myy-Game_MyCtrl.myvy-eny <= h/2+15){
								if (Game_MyCtrl.myx-Game_MyCtrl.myvx-enx <= -w/2-7 && Game_MyCtrl.myvx >= envx){
									Game_MyCtrl.myx = enx-w/2-7-1;
									Game_MyCtrl.mycvx = 0;
								}
								if (Game_MyCtrl.myx-Game_MyCtrl.myvx-enx >= w/2+7 && Game_MyCtrl.myvx <= envx){
									Game_MyCtrl.myx = enx+w/2+7+1;
									Game_MyCtrl.mycvx = 0;
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Detaching is done here only. Without it the player would stay bound to a lift or platform
	/// after leaving its LiftCol contact.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject == null){ return; }
        
		if (Game_WarpJudge.gamef==1){
			px = (int)enBC.offset.x;
			py = (int)enBC.offset.y;
			w = (int)enBC.size.x;
			h = (int)enBC.size.y;
			if (transform.localScale.x != 0.01f){ w = (int)(w * transform.localScale.x * 100); }
			if (transform.localScale.y != 0.01f){ h = (int)(h * transform.localScale.y * 100); }
            
			if (Game_WarpJudge.pausef==false && Game_WarpJudge.iboxf==false){
				if (enhitt[0]==2){
					// The lift is released only if this object is the current lift and no miss is
					// in progress, so leaving some other object's trigger does not unbind the
					// player.
					if (Game_WarpJudge.missf==false && Game_MyCtrl.mylift==this.gameObject && col.gameObject.tag=="LiftCol"){
						Game_MyCtrl.mylift = null;
					}
				} else if (enhitt[0]==3){
					// Solid platforms release the player the same way when the LiftCol collider
					// leaves this trigger.
					if (Game_WarpJudge.missf==false && Game_MyCtrl.mylift==this.gameObject && col.gameObject.tag=="LiftCol"){
						Game_MyCtrl.mylift = null;
					}
				}
			}
		}
	}
}
