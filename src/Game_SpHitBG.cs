/*
 * Moves a box one step against the 16-unit tile grid in Game_StageInit and returns where it ends
 * up. It tests the box's moved edges against fldhit, snaps the position to a tile boundary on
 * contact, and changes velocity according to num. When num is -1 it also reads fld tile values to
 * change Game_MyCtrl and Game_WarpJudge statics and to play sounds; those effects are damage,
 * springs, myconv, myice, chains and falling out. The caller passes position, offset, size and
 * velocities, and gets back the moved position in its own frame as x, y, with the updated cvx, cvy
 * as z, w.
 */
using UnityEngine;

public class Game_SpHitBG : MonoBehaviour {
	public	float		x1, y1;
	public	float		cvx1, cvy1;

	//special hit判定
	public	Vector4 SpHitBG(int num, float x, float y, int px, int py, int w, int h, float vx, float vy, float cvx, float cvy){
		// Both lookups run on every call and need scene objects with exactly these names; if one
		// is missing, Find returns null and GetComponent throws.
		Game_WarpJudge bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
		SoundManager soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		float	mx, my;
		int	fmx0, fmy0, fmx1, fmy1, fmx2, fmy2, fmx3, fmy3, fmx4, fmy4;
		int	tmx, tmy;
		float	wx, wy, wwx, wwy, tx, ty, nx, ny, nnx, nny;
		float	edge;
		bool[]	chkhit = new bool[]{false,false,false,false};
		bool[]	onhit  = new bool[]{false,false};

		//座標変数に入力位置を加算
		mx = x+px;
		my = y+py;

		// Edges use integer halves: with w = 16, wx = mx - 8 and wwx = mx + 7; an odd w = 15 gives
		// mx - 7 and mx + 6.
		wx = mx - w/2;		//座標から幅の分マイナスした x位置
		wy = my - h/2;		//座標から高さの分マイナスした y位置
		wwx = mx + w/2 - 1;	//座標から幅の分プラスした x位置
		wwy = my + h/2 - 1;	//座標から高さの分プラスした y位置

		//中心位置から入力位置に移動した場合の位置
		tx  = mx + vx;
		ty  = my + vy;
		nx  = wx + vx;
		ny  = wy + vy;
		nnx = wwx + vx;
		nny = wwy + vy;

		//現位置->Base
		fmx0 = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (mx/16f)), Game_StageInit.fldw-1);	//座標
		// Each edge becomes a cell index by flooring /16 and clamping to the field, so positions
		// outside read border cells: mx = -5 gives floor(-0.3125) = -1, clamped to 0.
		fmy0 = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (my/16f)), Game_StageInit.fldh-1);	//座標
		fmx1 = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (wx/16f)), Game_StageInit.fldw-1);	//座標から幅の分マイナスした x位置
		fmy1 = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (wy/16f)), Game_StageInit.fldh-1);	//座標から高さの分マイナスした y位置
		fmx2 = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (wwx/16f)), Game_StageInit.fldw-1);	//座標から幅の分プラスした x位置
		fmy2 = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (wwy/16f)), Game_StageInit.fldh-1);	//座標から高さの分プラスした y位置

		//中心位置から入力位置に移動した場合の位置
		tmx = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (tx/16f)), Game_StageInit.fldw-1);	//新位置 中心X
		tmy = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (ty/16f)), Game_StageInit.fldh-1);	//新位置 中心Y
		fmx3 = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (nx /16f)), Game_StageInit.fldw-1);	//新位置 WX
		fmy3 = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (ny /16f)), Game_StageInit.fldh-1);	//新位置 WY
		fmx4 = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (nnx/16f)), Game_StageInit.fldw-1);	//新位置 WWX
		fmy4 = (int)Mathf.Min (Mathf.Max (0, Mathf.Floor (nny/16f)), Game_StageInit.fldh-1);	//新位置 WWY


		// chkhit uses fldhit == 1 on three cells per side. [0] and [1] check the rows of the moved
		// bottom and top edges across the current left, centre and right columns. [2] and [3]
		// check the columns of the moved left and right edges across the current bottom, centre
		// and top rows. Mixing moved and current coordinates tests each axis on its own.
		if(Game_StageInit.fldhit [fmy3*Game_StageInit.fldw+fmx1] == 1 ||
		   Game_StageInit.fldhit [fmy3*Game_StageInit.fldw+fmx0] == 1 ||
		   Game_StageInit.fldhit [fmy3*Game_StageInit.fldw+fmx2] == 1){
			chkhit [0] = true;
		}
		if(Game_StageInit.fldhit [fmy4*Game_StageInit.fldw+fmx1] == 1 ||
		   Game_StageInit.fldhit [fmy4*Game_StageInit.fldw+fmx0] == 1 ||
		   Game_StageInit.fldhit [fmy4*Game_StageInit.fldw+fmx2] == 1){
			chkhit [1] = true;
		}
		if(Game_StageInit.fldhit [fmy2*Game_StageInit.fldw+fmx3] == 1 ||
		   Game_StageInit.fldhit [fmy0*Game_StageInit.fldw+fmx3] == 1 ||
		   Game_StageInit.fldhit [fmy1*Game_StageInit.fldw+fmx3] == 1){
			chkhit [2] = true;
		}
		if(Game_StageInit.fldhit [fmy2*Game_StageInit.fldw+fmx4] == 1 ||
		   Game_StageInit.fldhit [fmy0*Game_StageInit.fldw+fmx4] == 1 ||
		   Game_StageInit.fldhit [fmy1*Game_StageInit.fldw+fmx4] == 1){
			chkhit [3] = true;
		}

		// onhit[0] marks fldhit == 2 under the moved bottom edge; it only takes effect through the
		// row-crossing test further down.
		if(Game_StageInit.fldhit [fmy3*Game_StageInit.fldw+fmx1] == 2 ||
		   Game_StageInit.fldhit [fmy3*Game_StageInit.fldw+fmx0] == 2 ||
		   Game_StageInit.fldhit [fmy3*Game_StageInit.fldw+fmx2] == 2){
			onhit [0] = true;
		}

		// A bottom edge more than one cell below the field matters only for num -1. With fallg
		// above zero and myfg clear, the box is relaunched with cvy 10, fallg is spent and myfg
		// set; a second fall before landing clears myfg takes the else branch, zeroing life and
		// raising missf.
		if(wy < -16f)
		{
			if(num == -1){
				if((Game_WarpJudge.fallg > 0 && !(Game_MyCtrl.myfg))){
					soundM.sePlay (17, 0.75f);

					wy = 0;
					cvy = 10;
					vy = cvy;

					Game_MyCtrl.myj = 1;
					Game_MyCtrl.mydj = 1;
					Game_MyCtrl.mylift = null;
					Game_MyCtrl.myfg = true;
					Game_MyCtrl.mymutd = 180;
					Game_WarpJudge.fallg--;
				}
				else{
					soundM.sePlay (15, 0.75f);
					soundM.bgmStop ();

					Game_MyCtrl.mylife = 0;
					Game_MyCtrl.myatn = 0;
					Game_MyCtrl.myatt = 0;
					Game_MyCtrl.mylift = null;
					Game_WarpJudge.missf = true;
					Game_WarpJudge.missc = 180;
				}
			}
		}


		//画面上端にめり込まない
		if((Game_StageInit.fldh* 16) < ((wwy)))
		{
			// Field borders block like solid cells but are tested on the current edges, not the
			// moved ones: top above fldh*16 counts as a ceiling, left below 0 or right beyond
			// fldw*16 as a wall.
			chkhit [1] = true;
		}
		//画面左端にめり込まない
		if((wx) < 0){
			chkhit [2] = true;
		}
		//画面右端にめり込まない
		if((Game_StageInit.fldw*16) < ((wwx))){
			chkhit [3] = true;
		}


		//ブロック上衝突判定
		if(chkhit[0] && !chkhit[1])
		{
			// Landing is resolved only when the floor is blocked and the ceiling is not; with both
			// set there is no vertical snap, and [2] and [3] exclude each other the same way. For
			// num -1 the landing row's fld value picks the effect: 1 hurts, 7 and 8 move myconv by
			// one per call, 9 launches with cvy 9, and 27 sets myice unless mylake, any other
			// floor clearing it.
			if(num == -1){
				//新位置->Base
				if(Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx0] == 1 ||
				   Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx1] == 1 ||
				   Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx2] == 1){
					// Damage is skipped while mymutd is positive or a miss is running; a hit sets
					// mymutd to 120 and knocks upward with cvy 5.5, or, if life drops to 0 or
					// below, stops music and starts missc at 180.
					if(Game_MyCtrl.mymutd <= 0 && !Game_WarpJudge.missf){
						soundM.sePlay (14, 0.75f);

						Game_MyCtrl.mylife--;
						bgWJ.DrawGuage (0);

						//剣消し、スパジャンを戻す
						Game_MyCtrl.myatn = 0;
						Game_MyCtrl.myatt = 0;						
						if(Game_MyCtrl.myj == 2){
							Game_MyCtrl.myj = 1;
						}

						if(0<Game_MyCtrl.mylife){
							cvy = 5.5f;
							vy = cvy;
							Game_MyCtrl.mydam = 24;
							Game_MyCtrl.mymutd = 120;
						}else{
							soundM.sePlay (15, 0.75f);
							soundM.bgmStop ();
							Game_MyCtrl.mylift = null;
							Game_WarpJudge.missf = true;
							Game_WarpJudge.missc = 180;
						}
					}
				}
				if(Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx0] == 7 ||
				   Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx1] == 7 ||
				   Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx2] == 7){
					Game_MyCtrl.myconv--;
				}
				if(Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx0] == 8 ||
				   Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx1] == 8 ||
				   Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx2] == 8){
					Game_MyCtrl.myconv++;
				}
				if(Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx0] == 9 ||
				   Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx1] == 9 ||
				   Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx2] == 9){
					soundM.sePlay (5, 0.75f);
					cvy = 9f;
					vy = cvy;
					Game_MyCtrl.myj = 1;
					Game_MyCtrl.mydj = 1;
				}
				if((Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx0] == 27 ||
				    Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx1] == 27 ||
				    Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx2] == 27) && !(Game_MyCtrl.mylake)){
					Game_MyCtrl.myice = true;
				}else{
					Game_MyCtrl.myice = false;
				}
			}


			//敵弾
			if(num==1 ||
			   num==11 ||
			   num==20 ||
			   num==24)
			{
				//右下に未確認なら方向転換
				if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx4] == 0){
					// The below-right and below-left cells are taken from the moved bottom row at
					// the moved right and left columns; Abs forces the new direction, so a box
					// already heading away from the gap keeps going.
					cvx = -Mathf.Abs (cvx);
					vx = cvx;
				}
				//左下に未確認なら方向転換
				else if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx3] == 0){
					cvx = Mathf.Abs (cvx);
					vx = cvx;
				}
			}

			//敵跳躍
			if(num == 6)
			{
				//右下に未確認なら方向転換
				if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx4] == 0){
					// num 6 hops only when heading toward the gap, at fixed speed 2 with upward
					// 5.125; heading away leaves velocity unchanged.
					if(0 < cvx){
						cvx = 2f;
						vx = cvx;
						cvy = 5.125f;
						vy = cvy;
					}
				}
				//左下に未確認なら方向転換
				else if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx3] == 0){
					if(0 > cvx){
						cvx = -2f;
						vx = cvx;
						cvy = 5.125f;
						vy = cvy;
					}
				}
			}

			//回転ボール
			if(num == 75){
				//右下に未確認ならHit
				if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx4] == 0){
					cvx = 0;
					vx = 0;
				}
				//左下に未確認ならHit
				else if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx3] == 0){
					cvx = 0;
					vx = 0;
				}
			}

			// Snap so the bottom edge rests on the row it entered: my = 45, h = 16, vy = -6 gives
			// ny = 31 and edge = ceil(1.94)*16 + 8 = 40, so my becomes 40 and the bottom sits at
			// 32. my only ever decreases here.
			edge = Mathf.Ceil ((ny)/16f)*16f + h/2;
			if(my > edge){
				my = edge;
			}

			// A falling player that lands clears myj, mydj, myfg and mylift; the landing sound
			// plays only if myj was 1.
			if(vy < 0 && num == -1){
				if(Game_MyCtrl.myj == 1)soundM.sePlay (6, 0.75f);
				Game_MyCtrl.myj = 0;
				Game_MyCtrl.mydj = 0;
				Game_MyCtrl.myfg = false;
				Game_MyCtrl.mylift = null;
			}
		}
		//ブロック下衝突判定
		if(chkhit[1] && !chkhit[0])
		{
			// Ceiling contact: fld value 3 in the moved top row hurts, with knockback reversed to
			// -5.5.
			if(num == -1){
				//新位置->Base
				if(Game_StageInit.fld [fmy4*Game_StageInit.fldw+fmx0] == 3 ||
				   Game_StageInit.fld [fmy4*Game_StageInit.fldw+fmx1] == 3 ||
				   Game_StageInit.fld [fmy4*Game_StageInit.fldw+fmx2] == 3){
					if(Game_MyCtrl.mymutd <= 0 && !Game_WarpJudge.missf){
						soundM.sePlay (14, 0.75f);

						Game_MyCtrl.mylife--;
						bgWJ.DrawGuage (0);

						//剣消し、スパジャンを戻す
						Game_MyCtrl.myatn = 0;
						Game_MyCtrl.myatt = 0;						
						if(Game_MyCtrl.myj == 2){
							Game_MyCtrl.myj = 1;
						}

						if(0<Game_MyCtrl.mylife){
							cvy = -5.5f;
							vy = cvy;
							Game_MyCtrl.mydam = 24;
							Game_MyCtrl.mymutd = 120;
						}else{
							soundM.sePlay (15, 0.75f);
							soundM.bgmStop ();
							Game_MyCtrl.mylift = null;
							Game_WarpJudge.missf = true;
							Game_WarpJudge.missc = 180;
						}
					}
				}

			}

			// edge places the top edge on the last unit below the reached row: with h = 16, nny =
			// 40 gives edge = 32 - 8 = 24, where wwy would be 31; my is changed only when it is
			// below edge.
			edge = Mathf.Floor ((nny)/16f)*16f - h/2;
			if(my < edge){
				my = edge;
			}
		}
		//ブロック右衝突判定
		if(chkhit[2] && !chkhit[3])
		{
			// Left side: fld 2 in the moved left column hurts, setting myh to -1 instead of a
			// vertical knockback.
			if(num == -1){
				//新位置->Base
				if(Game_StageInit.fld [fmy0*Game_StageInit.fldw+fmx3] == 2 ||
				   Game_StageInit.fld [fmy1*Game_StageInit.fldw+fmx3] == 2 ||
				   Game_StageInit.fld [fmy2*Game_StageInit.fldw+fmx3] == 2){
					if(Game_MyCtrl.mymutd <= 0 && !Game_WarpJudge.missf){
						soundM.sePlay (14, 0.75f);

						Game_MyCtrl.mylife--;
						bgWJ.DrawGuage (0);

						//剣消し、スパジャンを戻す
						Game_MyCtrl.myatn = 0;
						Game_MyCtrl.myatt = 0;						
						if(Game_MyCtrl.myj == 2){
							Game_MyCtrl.myj = 1;
						}

						if(0<Game_MyCtrl.mylife){
							Game_MyCtrl.myh = -1;
							Game_MyCtrl.mydam = 24;
							Game_MyCtrl.mymutd = 120;
						}else{
							soundM.sePlay (15, 0.75f);
							soundM.bgmStop ();
							Game_MyCtrl.mylift = null;
							Game_WarpJudge.missf = true;
							Game_WarpJudge.missc = 180;
						}
					}
				}
			}

			// Mirrors the landing snap on x: the left edge is placed on the next cell boundary at
			// or right of nx, and mx only decreases.
			edge = Mathf.Ceil ((nx)/16f)*16f + w/2;
			if(mx > edge){
				mx = edge;
			}
		}
		//ブロック左衝突判定
		if(chkhit[3] && !chkhit[2])
		{
			// Right side: fld 4 in the moved right column hurts, with myh 1.
			if(num == -1){
				//新位置->Base
				if(Game_StageInit.fld [fmy0*Game_StageInit.fldw+fmx4] == 4 ||
				   Game_StageInit.fld [fmy1*Game_StageInit.fldw+fmx4] == 4 ||
				   Game_StageInit.fld [fmy2*Game_StageInit.fldw+fmx4] == 4){
					if(Game_MyCtrl.mymutd <= 0 && !Game_WarpJudge.missf){
						soundM.sePlay (14, 0.75f);

						Game_MyCtrl.mylife--;
						bgWJ.DrawGuage (0);

						//剣消し、スパジャンを戻す
						Game_MyCtrl.myatn = 0;
						Game_MyCtrl.myatt = 0;						
						if(Game_MyCtrl.myj == 2){
							Game_MyCtrl.myj = 1;
						}

						if(0<Game_MyCtrl.mylife){
							Game_MyCtrl.myh = 1;
							Game_MyCtrl.mydam = 24;
							Game_MyCtrl.mymutd = 120;
						}else{
							soundM.sePlay (15, 0.75f);
							soundM.bgmStop ();
							Game_MyCtrl.mylift = null;
							Game_WarpJudge.missf = true;
							Game_WarpJudge.missc = 180;
						}
					}
				}
			}

			// Mirrors the ceiling snap on x, placing the right edge on the last unit before the
			// column reached; mx only increases.
			edge = Mathf.Floor ((nnx)/16f)*16f - w/2;
			if(mx < edge){
				mx = edge;
			}
		}


		// fldhit 2 counts only when the moved bottom edge reaches a lower row than the current
		// one, e.g. wy = 33 (row 2) and ny = 30 (row 1); a box already in that row or moving up
		// passes through. It repeats the landing handling with tile 76 deciding myice, and sets
		// onhit[1] so later code treats it as floor.
		if(onhit[0] && (Mathf.Floor((ny)/16f)*16f<Mathf.Floor((wy)/16f)*16f))
		{
			if(num == -1){
				//新位置->Base
				if(Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx0] == 76 ||
				   Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx1] == 76 ||
				   Game_StageInit.fld [fmy3*Game_StageInit.fldw+fmx2] == 76){
					Game_MyCtrl.myice = true;
				}else{
					Game_MyCtrl.myice = false;
				}
			}

			//敵弾
			if(num==1 ||
			   num==11 ||
			   num==20 ||
			   num==24)
			{
				//右下に未確認なら方向転換
				if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx4] == 0){
					cvx = -Mathf.Abs (cvx);
					vx = cvx;
				}
				//左下に未確認なら方向転換
				else if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx3] == 0){
					cvx = Mathf.Abs (cvx);
					vx = cvx;
				}
			}

			//敵跳躍
			if(num == 6)
			{
				//右下に未確認なら方向転換
				if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx4] == 0){
					if(0 < cvx){
						cvx = 2f;
						vx = cvx;
						cvy = 5.125f;
						vy = cvy;
					}
				}
				//左下に未確認なら方向転換
				else if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx3] == 0){
					if(0 > cvx){
						cvx = -2f;
						vx = cvx;
						cvy = 5.125f;
						vy = cvy;
					}
				}
			}

			//回転ボール
			if(num == 75){
				//右下に未確認ならHit
				if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx4] == 0){
					cvx = 0;
					vx = 0;
				}
				//左下に未確認ならHit
				else if(Game_StageInit.fldhit[fmy3*Game_StageInit.fldw+fmx3] == 0){
					cvx = 0;
					vx = 0;
				}
			}

			edge = Mathf.Ceil ((ny)/16f)*16f + h/2;
			if(my > edge){
				my = edge;
			}

			if(vy < 0 && num == -1){
				if(Game_MyCtrl.myj == 1)soundM.sePlay (6, 0.75f);
				Game_MyCtrl.myj = 0;
				Game_MyCtrl.mydj = 0;
				Game_MyCtrl.myfg = false;
				Game_MyCtrl.mylift = null;
			}
			onhit[1] = true;
		}

		//鎖
		if(num == -1){
			// mylad gets bit 1, 2 or 4 when the moved centre column holds fld 65 or 97 at the
			// moved top, centre or bottom row; with no bit and myj 2, cvy drops to 0 and myj
			// becomes 1.
			Game_MyCtrl.mylad = 0;
			if(Game_StageInit.fld[fmy4*Game_StageInit.fldw+tmx] == 65 || 
			   Game_StageInit.fld[fmy4*Game_StageInit.fldw+tmx] == 97)
			{Game_MyCtrl.mylad |= 1;}
			if(Game_StageInit.fld[tmy*Game_StageInit.fldw+tmx] == 65 || 
			   Game_StageInit.fld[tmy*Game_StageInit.fldw+tmx] == 97)
			{Game_MyCtrl.mylad |= 2;}
			if(Game_StageInit.fld[fmy3*Game_StageInit.fldw+tmx] == 65 || 
			   Game_StageInit.fld[fmy3*Game_StageInit.fldw+tmx] == 97)
			{Game_MyCtrl.mylad |= 4;}

			//当たらない
			if(Game_MyCtrl.mylad==0 && Game_MyCtrl.myj == 2){
				cvy = 0;
				Game_MyCtrl.myj = 1;
				Game_MyCtrl.mylift = null;
			}

			// A grounded player with no floor, platform or lift under it becomes airborne (myj 1),
			// and any nonzero myj clears myice.
			if(Game_MyCtrl.myj == 0 && !chkhit[0] && !onhit[1] && Game_MyCtrl.mylift == null){
				Game_MyCtrl.myj = 1;
			}
			if(Game_MyCtrl.myj != 0){
				Game_MyCtrl.myice = false;
			}
		}


		//上下マップチップ判定
		if(num==-1)//プレーヤー座標
		{
			//上下判定
			if(chkhit[0] || onhit[1])
			{
				//下に移動
				if(vy < 0)
				{
					//上下の移動を無くす
					cvy = 0;
					vy = 0;
				}
			}

			//上に移動
			if(chkhit[1] && !chkhit[0]){
				//新位置->Base
				if(vy > 0)
				{
					//上下の移動を無くす
					cvy = 0;
					vy = 0;
				}
			}

			//左
			if(chkhit[2] && !chkhit[3]){
				// As for floor and ceiling, only a velocity pointing into the blocked side is
				// zeroed, so moving away from a wall is kept.
				if(vx < 0)
				{
					//左右の移動を無くす
					cvx = 0;
					vx = 0;
				}
			}
			if(chkhit[3] && !chkhit[2]){
				if(vx > 0)
				{
					//左右の移動を無くす
					cvx = 0;
					vx = 0;
				}
			}
		}else if(num<13
			|| num==19
			|| num==20
			|| num==21
			|| num==23
			|| num==24 || (53<=num && num<60 && num != 56)){//当たり判定
			//左右を前回の移動方向へ

			//下
			if(chkhit[0] || onhit[1]){
				// In this group a ceiling hit turns upward speed into a slight fall of -0.125 and
				// a wall hit reverses cvx; num < 13 covers every value below 13 except -1, already
				// taken above.
				if(vy < 0)
				{
					//上下の移動を無くす
					cvy = 0;
					vy = 0;
				}
			}
			if(chkhit[1] && !chkhit[0]){
				if(vy > 0)
				{
					//上下の移動を無くす
					cvy = -0.125f;
					vy = -0.125f;
				}
			}
			if(chkhit[2] && !chkhit[3]){
				if(vx < 0)
				{
					//左右反転
					cvx = -cvx;
					vx = cvx;
				}
			}
			if(chkhit[3] && !chkhit[2]){
				if(vx > 0)
				{
					//左右反転
					cvx = -cvx;
					vx = cvx;
				}
			}
		}else if(num==15||num==18){//不死鳥
			//上下のみ
			//下
			if(chkhit[0] || onhit[1]){
				if(vy < 0)
				{
					//上下の移動を無くす
					cvy = 0;
					vy = 0;
				}
			}
			if(chkhit[1] && !chkhit[0]){
				if(vy > 0)
				{
					//上下の移動を無くす
					cvy = 0;
					vy = 0;
				}
			}
		}else if(num==17){//ファイアプッシュ
			//全方向反転
			//下
			if(chkhit[0] || onhit[1]){
				// Each axis is reversed only while moving into the blocked side, keeping its
				// speed.
				if(vy < 0)
				{
					//上下反転
					cvy = -cvy;
					vy = cvy;
				}
			}
			//上
			if(chkhit[1] && !chkhit[0]){
				if(vy > 0)
				{
					//上下反転
					cvy = -cvy;
					vy = cvy;
				}
			}
			//左
			if(chkhit[2] && !chkhit[3]){
				if(vx < 0)
				{
					//左右反転
					cvx = -cvx;
					vx = cvx;
				}
			}
			if(chkhit[3] && !chkhit[2]){
				if(vx > 0)
				{
					//左右反転
					cvx = -cvx;
					vx = cvx;
				}
			}
		}else if(num==52 || num==56
			 ||  num==61){//ジャンプ床
			//下
			if(chkhit[0] || onhit[1]){
				if(vy < 0)
				{
					//上下の移動を無くす
					cvy = 0;
					vy = 0;
				}
			}
			if(chkhit[1] && !chkhit[0]){
				if(vy > 0)
				{
					//上下の移動を無くす
					cvy = -0.125f;
					vy = -0.125f;
				}
			}
			//左
			if(chkhit[2] && !chkhit[3]){
				if(vx < 0)
				{
					//左右の移動を無くす
					cvx = 0;
					vx = 0;
				}
			}
			if(chkhit[3] && !chkhit[2]){
				if(vx > 0)
				{
					//左右の移動を無くす
					cvx = 0;
					vx = 0;
				}
			}
		}else if(num==62||num==63||
			   num==64||num==65||
			   num==69||num==71||
			   num==75||num==77||
			   num==80||num==92){//自由空間
			if(chkhit[0] || onhit[1]){
				if(vy < 0)
				{
					//上下の移動を無くす
					cvy = 0;
					vy = 0;
				}
			}
			// The left wall stops x motion in either direction, while the right wall stops it only
			// when vx is nonzero; there is no ceiling response.
			if(chkhit[2] || (chkhit[3] && vx != 0)){
				//左右の移動を無くす
				cvx = 0;
				vx = 0;
			}
		}else if(num==76||
			   num==81 ||
			   num==93){//自由空間・反射
			//上下判定
			if(chkhit[0] || (chkhit[1] && vy != 0))
			{
				//上下の移動を無くす
				cvx = 100f;
				vy = 0;
			}
			// This and the vertical test above write 100 into cvx, returned as z, and zero only
			// the blocked velocity component; cvy is returned as passed.
			if(chkhit[2] || (chkhit[3] && vx != 0))
			{
				//左右の移動を無くす
				cvx = 100f;
				vx = 0;
			}
		}else if(num==82||num==84||
			  num==88){//反射(正面)
			//正面位置反射
			//下
			if(chkhit[0] || onhit[1]){
				// Each face writes 100 or -100 into the returned velocity of its own axis, signed
				// by which face was hit, and zeroes both vx and vy.
				if(vy < 0)
				{
					cvy = 100f;
					vy = 0;
					cvx = 0;
					vx = 0;
				}
			}
			if(chkhit[1] && !chkhit[0]){
				if(vy > 0)
				{
					cvy = -100f;
					vy = 0;
					cvx = 0;
					vx = 0;
				}
			}
			//左
			if(chkhit[2] && !chkhit[3]){
				if(vx < 0)
				{
					cvy = 0;
					vy = 0;
					cvx = 100f;
					vx = 0;
				}
			}
			if(chkhit[3] && !chkhit[2]){
				if(vx > 0)
				{
					cvy = 0;
					vy = 0;
					cvx = -100f;
					vx = 0;
				}
			}
		}
		else if(num==85){//反射(斜め)
			//斜め反射
			if(chkhit[0] || chkhit[1] || onhit[1]){
				// Any vertical contact with nonzero vy (floor, ceiling or platform) writes 100
				// into cvx.
				if(vy != 0)
				{
					cvx = 100f;
					vy = 0;
				}
			}
			if(chkhit[2] || (chkhit[3] && vx != 0))
			{
				//左右の移動を無くす
				cvx = 100f;
				vx = 0;
			}
		}
		else if(num==87){//壁ずり
			//下
			if(chkhit[0] || onhit[1]){
				if(vy < 0)
				{
					// Landing sets horizontal speed to 7 with cvx's sign (Mathf.Sign gives 1 for
					// 0, so a still box goes right); walls kick back at 0.75 with upward 6.625.
					cvx = Mathf.Sign (cvx)*7f;
					vx = cvx;
					cvy = 0;
					vy = 0;
				}
			}
			if(chkhit[1] && !chkhit[0]){
				if(vy > 0)
				{
					//上下の移動を無くす
					cvy = -0.25f;
					vy = -0.25f;
				}
			}
			if(chkhit[2] && !chkhit[3]){
				if(vx < 0)
				{
					cvx = 0.75f;
					vx = cvx;
					cvy = 6.625f;
					vy = cvy;
				}
			}
			if(chkhit[3] && !chkhit[2]){
				if(vx > 0)
				{
					cvx = -0.75f;
					vx = cvx;
					cvy = 6.625f;
					vy = cvy;
				}
			}
		}
		else if(num==90){//ブロック
			if(chkhit[0] || onhit[1]){
				if(vy < 0)
				{
					// Floor contact reverses cvy; walls stop x motion as in the 62-92 group.
					cvy = -cvy;
					vy = cvy;
				}
			}
			if(chkhit[2] || (chkhit[3] && vx != 0)){
				//左右の移動を無くす
				cvx = 0;
				vx = 0;
			}
		}

		// Velocity is added after snapping, so a zeroed component leaves the snapped coordinate as
		// is, while a kept or reversed one moves from it.
		mx = mx + vx;
		my = my + vy;

		// px and py are removed so x, y return in the caller's frame; vx and vy are not returned,
		// only cvx and cvy.
		return new Vector4(mx-px, my-py, cvx, cvy);
	}
}
