/*
 * Runs two bosses as state machines, one call per frame, on the shared Game_EnemyCtrl fields. Each
 * call first picks a sprite and facing from the current state, then advances the state, then moves
 * the body. ena[1] holds the state number and ena[2] its timer or counter. Boss8 uses ena[3] as a
 * spawn counter; Boss9 uses it as the chosen column. Boss8 falls under gravity and checks each
 * step against the background through Game_SpHitBG, while Boss9 adds its velocity straight to its
 * position and rewrites background tiles at its column.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {

	/// <summary>
	/// Called for enn 59. State 0 waits and then chooses, 1 repeats hop attacks, 2 paces near the
	/// player and 3 does short hops. States 2 and 3 end in a coin flip between 4 and 5, and 4 and 5
	/// return to 0 with a 15-frame wait.
	/// </summary>
	void Boss8(){

//初期設定
		if(ent==0){
			enlife=50;
			bgWJ.OnBoss(7,gameObject,50);
			encvx=0;
			encvy=0;
			
			ena[1]=0;//行動パターン
			ena[2]=30;//行動開始
		}
		// Cleared every frame, so envx and envy only ever hold this frame's step, which equals
		// encvx and encvy after the adds below.
		envx=0;
		envy=0;

		if(endie==false){
//行動
			switch((int)ena[1]){
			case 0:
				anic=0;
				enSR.sprite=Boss8_Chr[anic];
				if(enx<=Game_MyCtrl.myx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 1:
				// In state 1, an even ena[2] marks the rising half of a hop (frame 4, facing its
				// motion). An odd one marks the dive and landing (frame 12, facing the player).
				if(ena[2]%2==0){
					anic=4;
					enSR.sprite=Boss8_Chr[anic];
					if(0<=encvx){
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
				}else{
					anic=12;
					enSR.sprite=Boss8_Chr[anic];
					if(enx<=Game_MyCtrl.myx){
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
				}
				break;
			case 2:
				anit=(anit+1)%24;
				if(anit<6){
					anic=1;
				}else if(anit<12){
					anic=2;
				}else if(anit<18){
					anic=3;
				}else{
					anic=2;
				}
				enSR.sprite=Boss8_Chr[anic];
				if(0<=encvx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 3:
				anit=(anit+1)%8;
				anic=Mathf.FloorToInt(anit/2)+8;
				enSR.sprite=Boss8_Chr[anic];
				if(encvx==0){
					if(enx<=Game_MyCtrl.myx){
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
				}else if(0<encvx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			case 4:
			case 5:
				// With the 25-frame timer, frame 5 shows above 15, frame 7 at 4 and 5 (the throw
				// and the hold), and frame 6 otherwise.
				if(3<ena[2] && ena[2]<=5){
					anic=7;
				}else if(15<ena[2]){
					anic=5;
				}else{
					anic=6;
				}
				enSR.sprite=Boss8_Chr[anic];
				if(enx<=Game_MyCtrl.myx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
				break;
			}
		}else{
			// The dead frame flips the opposite way to the living rule for the same encvx sign.
			anic=13;
			enSR.sprite=Boss8_Chr[anic];
			if(0<=encvx){
				enSR.flipX=true;
				enSR.flipY=false;
			}else{
				enSR.flipX=false;
				enSR.flipY=false;
			}
		}
		
//行動
		if(endie==false){

			switch((int)ena[1]){

//戦闘開始
			case 0:
				ena[2]--;
				if(ena[2]==0){
//選択
					float rn=Random.value;
					
					// Random.value lies in [0,1]: 20% hop attack, 40% pacing, 40% short hops.
					if(rn<0.2f){
//体当たり
						
						ena[1]=1;
						// ena[2] is an even number from 2 to 10, and each hop uses two counts
						// (apex and landing), so 6 means three hops.
						ena[2]=(Random.Range(0,5)+1)*2;
						// The hop rises about 34 frames (8.625 at 0.25 gravity), so dividing the
						// gap by 34 lands near the player: a gap of 170 px gives 5 px a frame.
						// Mathf.Min caps only rightward speed, at 16.
						encvx=Mathf.Min((Game_MyCtrl.myx-enx)/34,16);
						encvy=8.625f;
						
					}else if(rn<0.6f){
//飛びながら移動
						
						ena[1]=2;
						ena[2]=Random.Range(0,19)*5+60;
						if(enx<=Game_MyCtrl.myx){
							encvx=3;
						}else{
							encvx=-3;
						}
						encvy=0;
						
					}else{
//威嚇ジャンプ
						
						soundM.sePlay(5,0.75f);
						ena[1]=3;
						ena[2]=Random.Range(0,6)+3;
						if(enx<=Game_MyCtrl.myx){
							encvx=2;
						}else{
							encvx=-2;
						}
						encvy=5.625f;
						
					}
				}
				break;

//体当たり
			case 1:
				if(ena[2]%2==0){
					// If nothing stops the rise, 8.625 minus 35 steps of 0.25 is exactly -0.125,
					// the first frame past the apex; every value is a multiple of 0.125, so the
					// equality is exact. The boss then drops straight down at the 6.625 fall cap.
					if(encvy==-0.125f){
						ena[2]--;
						encvx=0;
						encvy=-6.625f;
					}
				}else{
					// Waits for encvy to come back from the background step as exactly 0, taken as
					// the landing.
					if(encvy==0){
						soundM.sePlay(13,0.75f);
						ena[2]--;
						enpEB.EnemyBorn(-1,75,enx,eny-8,false,0,0,null);
						enpEB.EnemyBorn(-1,75,enx,eny-8,false,1,0,null);
						// At or below 12.5, a quarter of the starting 50 life, each landing adds
						// two more spawns.
						if(enlife<=12.5f){
							enpEB.EnemyBorn(-1,75,enx,eny-8,false,2,0,null);
							enpEB.EnemyBorn(-1,75,enx,eny-8,false,3,0,null);
						}
						// After the last landing it returns to state 0; otherwise it hops again at
						// the player's current x.
						if(ena[2]==0){
							ena[1]=0;
							ena[2]=15;
							encvx=0;
							encvy=0;
						}else{
							encvx=Mathf.Min((Game_MyCtrl.myx-enx)/34,16);
							encvy=8.625f;
						}
					}
				}
				break;

//飛びながら移動
			case 2:
				ena[2]--;
				// It reverses only once the player is more than 80 px away, so inside that band it
				// keeps going and paces past the player.
				if(Game_MyCtrl.myx-enx<=-80){
					encvx=-3;
				}else if(80<Game_MyCtrl.myx-enx){
					encvx=3;
				}
				if(ena[2]==0){
//選択
					float rn=Random.value;

					if(rn<0.5f){
//連続こうげき
						
						ena[1]=4;
						ena[2]=25;
						encvx=0;
						encvy=0;
						
					}else{
//ほうがいき
						
						ena[1]=5;
						ena[2]=25;
						encvx=0;
						encvy=0;
						
					}
				}
				break;

//威嚇ジャンプ
			case 3:
				if(encvy==0){
					ena[2]--;
					if(0<ena[2]){
						soundM.sePlay(5,0.75f);
					}
					// Mathf.Sign returns 1 for 0, so a level player sends it right. The sound
					// plays on every landing but the last.
					encvx=Mathf.Sign(Game_MyCtrl.myx-enx)*2;
					encvy=5.625f;
				}
				// Checked after the landing step, so on the frame the count reaches 0 the hop
				// velocity just set is replaced by a standstill.
				if(ena[2]==0){
//選択
					float rn=Random.value;

					if(rn<0.5f){
//連続こうげき
						
						ena[1]=4;
						ena[2]=25;
						encvx=0;
						encvy=0;
						
					}else{
//ほうがいき
						
						ena[1]=5;
						ena[2]=25;
						encvx=0;
						encvy=0;
						
					}
				}
				break;

//連続こうげき
//ほうがいき
			case 4:
			case 5:
				// ena[3] counts the type-88 spawns made below. At timer 4 it holds until ena[3] is
				// 0 or below, and Boss8 itself only raises it.
				if(ena[2]==4){
					if(ena[3]<=0){
						ena[2]--;
					}
				}else{
					ena[2]--;
					if(ena[2]==5){
						soundM.sePlay(10,0.75f);
						ena[3]++;
						// The sixth argument is (state-4)*3 plus 0 to 2: state 4 uses 1 (adding 0
						// and 2 at low life) and state 5 uses 4 (adding 3 and 5).
						enpEB.EnemyBorn(-1,88,enx,eny-4,false,0,(ena[1]-4)*3+(1),gameObject);
						if(enlife<=12.5f){
							ena[3]+=2;
							enpEB.EnemyBorn(-1,88,enx,eny-4,false,0,(ena[1]-4)*3,gameObject);
							enpEB.EnemyBorn(-1,88,enx,eny-4,false,0,(ena[1]-4)*3+(2),gameObject);
						}
					}else if(ena[2]==0){
						ena[1]=0;
						ena[2]=15;
						encvx=0;
						encvy=0;
					}
				}
				break;
			}//end of switch
//左右壁で跳ね返り
			if(enx<(Game_StageInit.fldw/2-13)*16){
				encvx=Mathf.Abs(encvx);
			}
			if((Game_StageInit.fldw/2+13)*16<=enx){
				encvx=-Mathf.Abs(encvx);
			}
		}//end of if(endie==false){体力０以下でなし

		
		if(endie==false){
//落下速度の低下
			encvy-=0.25f;
			if(encvy<-6.625f){
				encvy=-6.625f;
			}
			
			envx+=encvx;
			envy+=encvy;
			
			// Game_SpHitBG returns position in x,y and velocity in z,w, and these replace the
			// stored values.
			shb=new Game_SpHitBG().SpHitBG(enn,
			                               enx,eny,px,py,w,h,
			                               envx,envy,encvx,encvy);
		                       
			enx=shb.x;
			eny=shb.y;
			encvx=shb.z;
			encvy=shb.w;
		}else{
//しぬ
			transform.Rotate(new Vector3(0,0,12*-Mathf.Sign(encvx)));
			encvy-=0.125f;
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}//end of if(endie==false ){せいぞんちぇっく
	}//boss8


	/// <summary>
	/// Called for enn 60. ena[3] picks one of four columns (-1 before the first), plus the block of
	/// seven sprites, the pace speed and the attack. State 0 descends from the column, 1 paces, 2
	/// attacks, 3 and 4 swoop across the centre.
	/// </summary>
	void Boss9(){
		
//初期設定
		if(ent==0){
			enlife=50;
			bgWJ.OnBoss(8,gameObject,50);
			encvx=0;
			encvy=0;
			
			ena[1]=0;//行動パターン
			ena[2]=62;//行動開始
			// -1 draws frame 0 and makes state 0 choose a column as soon as its timer reaches 1.
			ena[3]=-1;
		}
		envx=0;
		envy=0;
		
		if(endie==false){
//行動
			if(ena[3]==-1){
				anic=0;
				enSR.sprite=Boss9_Chr[anic];
				if(enx<=Game_MyCtrl.myx){
					enSR.flipX=false;
					enSR.flipY=false;
				}else{
					enSR.flipX=true;
					enSR.flipY=false;
				}
			}else{
				switch((int)ena[1]){
				case 0:
				case 1:
					anit=(anit+1)%16;
					anic=(int)ena[3]*7+Mathf.FloorToInt(anit/8);
					enSR.sprite=Boss9_Chr[anic];
					if(enx<=Game_MyCtrl.myx){
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				case 2:
					switch((int)ena[3]){
					case 0:
						// Attack poses: column 0 alternates +2 and +3 every 20 timer frames.
						// Column 1 shows +2 for 10 of every 50. Columns 2 and 3 show +2 until the
						// timer reaches 40.
						if(Mathf.FloorToInt(ena[2]/20)%2==1){
							anic=(int)ena[3]*7+2;
						}else{
							anic=(int)ena[3]*7+3;
						}
						break;
					case 1:
						if(Mathf.FloorToInt(ena[2]/10)%5==4){
							anic=(int)ena[3]*7+2;
						}else{
							anic=(int)ena[3]*7+3;
						}
						break;
					case 2:
					case 3:
						if(ena[2]>40){
							anic=(int)ena[3]*7+2;
						}else{
							anic=(int)ena[3]*7+3;
						}
						break;
					}
					enSR.sprite=Boss9_Chr[anic];
					if(enx<=Game_MyCtrl.myx){
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				case 3:
				case 4:
					// Timer 1 is the swoop's dash (+6), the other phases +4. State 3 draws
					// unflipped and state 4 flipped.
					if(ena[2]==1){
						anic=(int)ena[3]*7+6;
					}else{
						anic=(int)ena[3]*7+4;
					}
					enSR.sprite=Boss9_Chr[anic];
					if(ena[1]==3){
						enSR.flipX=false;
						enSR.flipY=false;
					}else{
						enSR.flipX=true;
						enSR.flipY=false;
					}
					break;
				}
			}
		}else{
			anic=(int)ena[3]*7+5;
			enSR.sprite=Boss9_Chr[anic];
			if(0<=encvx){
				enSR.flipX=true;
				enSR.flipY=false;
			}else{
				enSR.flipX=false;
				enSR.flipY=false;
			}
		}
		
//行動
		if(endie==false){
			
			switch((int)ena[1]){
			case 0:
				// At 1 it waits to be back at y 192, or for the first pick, then swaps columns. At
				// 0 it moves until y is 128 or less.
				if(1<ena[2]){
					ena[2]--;
				}else if(ena[2]==1){
					if(192<=eny || ena[3]==-1){
						ena[2]=0;
						
						if(ena[3]!=-1){
							// Restores rows 12 and 11 of the column it leaves: row 12 gets 109
							// plus twice the column and row 11 one more.
							mainBGP.SetChip((int)ena[3]*4+6,12,(int)ena[3]*2+109,1,1,1);
							mainBGP.SetChip((int)ena[3]*4+6,11,(int)ena[3]*2+110,1,1,1);
						}
						
						ena[3]=Random.Range(0,4);
						// Columns are tiles 6, 10, 14 and 18, and the boss goes to the tile
						// centre: column 2 gives 14*16+8 = 232. It starts at y 192 moving down
						// 2.75 a frame, and the two tiles there become chip 0.
						enx=((int)ena[3]*4+6)*16+8;
						eny=192;
						encvx=0;
						encvy=-2.75f;
						
						mainBGP.SetChip((int)ena[3]*4+6,12,0,1,1,1);
						mainBGP.SetChip((int)ena[3]*4+6,11,0,1,1,1);
					}
				}else if(ena[2]==0 && eny<=128){
//行動
					ena[1]=1;
					// Reached after 24 frames from 192 (64/2.75 ≈ 23.3). Pacing lasts 60 to 150
					// frames at 3, 2.75, 3.25 or 2.5 by column, and starts away from the player.
					ena[2]=Random.Range(0,19)*5+60;
					switch((int)ena[3]){
					case 0:
						encvx=3;
						break;
					case 1:
						encvx=2.75f;
						break;
					case 2:
						encvx=3.25f;
						break;
					case 3:
						encvx=2.5f;
						break;
					}
					
					if(enx<=Game_MyCtrl.myx){
						encvx=-encvx;
					}
					encvy=0;
				}
				break;
				
//飛びながら移動
			case 1:
				ena[2]--;
				// It turns toward the player only once more than 96 px away.
				if(Game_MyCtrl.myx-enx<=-96){
					encvx=-Mathf.Abs(encvx);
				}else if(96<Game_MyCtrl.myx-enx){
					encvx=Mathf.Abs(encvx);
				}
				if(ena[2]==0){
//選択
					float rn=Random.value;
					
					// A 70% chance of attack. Length: column 0 is 200 to 400 frames, column 1 is
					// 150 to 350, and columns 2 and 3 are 50.
					if(rn<0.7f){
//攻撃
						
						ena[1]=2;
						switch((int)ena[3]){
						case 0:
							ena[2]=(Random.Range(0,6)+5)*40;
							break;
						case 1:
							ena[2]=(Random.Range(0,5)+3)*50;
							break;
						case 2:
						case 3:
							ena[2]=50;
							break;
						}
						encvx=0;
						encvy=0;
						
					}else{
//移動
						
						if(Game_StageInit.fldw/2*16<=enx){
							ena[1]=4;
							encvx=3.5f;
						}else{
							ena[1]=3;
							encvx=-3.5f;
						}
						ena[2]=3;
						encvy=0;
					}
				}
				break;
				
//攻撃
			case 2:
				{
				ena[2]--;
				switch((int)ena[3]){
				case 0:
					// The timer starts at a multiple of 40, so 39 comes on the first frame and
					// then every 40. Each time, three type-89 spawns go at the player's x -16, +0
					// and +16, at y 24.
					if(ena[2]%40==39){
						soundM.sePlay(8,0.75f);
						for(int i=0;i<3;i++){
							enpEB.EnemyBorn(-1,89,i*16+(Game_MyCtrl.myx-16),24,false,0,0,null);
						}
					}
					break;
				case 1:
					// Starting from a multiple of 50, this fires on the 11th frame and every 50
					// frames after.
					if(ena[2]%50==39){
						soundM.sePlay(9,0.75f);
						enpEB.EnemyBorn(-1,90,enx,eny-4,false,0,0,null);
						enpEB.EnemyBorn(-1,90,enx,eny-4,false,1,0,null);
					}
					break;
				case 2:
					// With the 50-frame timer, columns 2 and 3 act once, on the 10th frame. Column
					// 2 makes four spawns 47 px out on the diagonals; column 3 makes one 14 px
					// above.
					if(ena[2]==40){
						soundM.sePlay(25,0.75f);
						enpEB.EnemyBorn(-1,91,enx-47,eny-47,false,0,0,null);
						enpEB.EnemyBorn(-1,91,enx+47,eny-47,false,0,0,null);
						enpEB.EnemyBorn(-1,91,enx-47,eny+47,false,0,0,null);
						enpEB.EnemyBorn(-1,91,enx+47,eny+47,false,0,0,null);
					}
					break;
				case 3:
					if(ena[2]==40){
						soundM.sePlay(24,0.75f);
						enpEB.EnemyBorn(-1,92,enx,eny+14,false,0,0,null);
					}
					break;
				}
				
				if(ena[2]==0){
					
					if(Random.value<0.5f){
//戻る
						
						ena[1]=0;
						ena[2]=1;
						
						// Half the time it heads back to its column top, covering the gap in 30
						// frames; state 0 with timer 1 then waits for y 192.
						encvx=((int)ena[3]*4+6)*16+8-enx;
						encvy=192-eny;
						
						encvx/=30;
						encvy/=30;
						
					}else{
						ena[1]=1;
						ena[2]=Random.Range(0,19)*5+60;
						switch((int)ena[3]){
						case 0:
							encvx=3;
							break;
						case 1:
							encvx=2.75f;
							break;
						case 2:
							encvx=3.25f;
							break;
						case 3:
							encvx=2.5f;
							break;
						}
						if(enx<=Game_MyCtrl.myx){
							encvx=-encvx;
						}
						encvy=0;
						
					}//end of if(Random.value<0.5f
				}//end of if(ena[2]
				}
				break;
				
//移動
			case 3:
			case 4:
				if(ena[2]==3){
					// Phase 3 keeps moving until 8 tiles past the centre on its side, then starts
					// down at 2.5.
					if((ena[1]==3 && enx<(Game_StageInit.fldw/2-8)*16) ||
					   (ena[1]==4 && (Game_StageInit.fldw/2+8)*16<enx)){
					   	ena[2]=2;
					   	if(ena[1]==3){
					   		encvx=-3.5f;
					   	}else{
					   		encvx=3.5f;
					   	}
					   	encvy=-2.5f;
					}
				}else if(ena[2]==2){
					// Phase 2 swings the speed by 0.25 a frame from -3.5 to 3.5 (28 frames, 70 px
					// down), then dashes at 7.5 with a 30x14 collider. State 4 mirrors this.
					if(ena[1]==3){
						encvx+=0.25f;
						if(3.5f<=encvx){
							soundM.sePlay(23,0.75f);
							
							ena[2]=1;
							encvx=7.5f;
							encvy=0;
						
							// px to h are set along with enBC so the wall check this frame uses
							// the new size; Update rereads them from enBC.
							px=0;
							py=0;
							w=30;
							h=14;
							enBC.offset=new Vector2(px,py);
							enBC.size=new Vector2(w,h);
						}
					}else{
						encvx-=0.25f;
						if(encvx<=-3.5f){
							soundM.sePlay(23,0.75f);
							
							ena[2]=1;
							encvx=-7.5f;
							encvy=0;
							
							px=0;
							py=0;
							w=30;
							h=14;
							enBC.offset=new Vector2(px,py);
							enBC.size=new Vector2(w,h);
						}
					}
				}else if(ena[2]==1){
					// Phase 1 dashes until 8 tiles past the centre on the far side, restores the
					// 14x22 collider and rises at 2.5.
					if(ena[1]==3){
						if((Game_StageInit.fldw/2+8)*16<enx){
							ena[2]=0;
							encvx=3.5f;
							encvy=2.5f;
						
							px=0;
							py=0;
							w=14;
							h=22;
							enBC.offset=new Vector2(px,py);
							enBC.size=new Vector2(w,h);
						}
					}else{
						if(enx<(Game_StageInit.fldw/2-8)*16){
							ena[2]=0;
							encvx=-3.5f;
							encvy=2.5f;
							
							px=0;
							py=0;
							w=14;
							h=22;
							enBC.offset=new Vector2(px,py);
							enBC.size=new Vector2(w,h);
						}
					}
				}else if(ena[2]==0){
					// Over 28 frames it climbs back 70 px to its starting height, then paces
					// toward the centre.
					if(ena[1]==3){
						encvx-=0.25f;
						if(encvx<=-3.5f){
							ena[1]=1;
							ena[2]=Random.Range(0,19)*5+60;
							switch((int)ena[3]){
							case 0:
								encvx=-3;
								break;
							case 1:
								encvx=-2.75f;
								break;
							case 2:
								encvx=-3.25f;
								break;
							case 3:
								encvx=-2.5f;
								break;
							}
							encvy=0;
						}
					}else{
						encvx+=0.25f;
						if(3.5f<=encvx){
							ena[1]=1;
							ena[2]=Random.Range(0,19)*5+60;
							switch((int)ena[3]){
							case 0:
								encvx=3;
								break;
							case 1:
								encvx=2.75f;
								break;
							case 2:
								encvx=3.25f;
								break;
							case 3:
								encvx=2.5f;
								break;
							}
							encvy=0;
						}
					}
				}
				break;
			}//end of switch
//左右壁で跳ね返り
			if(ena[1]!=3 && ena[1]!=4 ){
				if(enx-w/2<16){
					enx=16+w/2;
					encvx=Mathf.Abs(encvx);
				}
				if(enx+w/2>16*24){
					enx=16*24-w/2;
					encvx=-Mathf.Abs(encvx);
				}
			}
			// There is no gravity or background collision: velocity goes straight into position.
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}else{
//しぬ
			transform.Rotate(new Vector3(0,0,12*-Mathf.Sign(encvx)));
			encvy-=0.125f;
			envx+=encvx;
			envy+=encvy;
			enx+=envx;
			eny+=envy;
		}//end of if(endie==false ){せいぞんちぇっく
	}//boss9
}//class
