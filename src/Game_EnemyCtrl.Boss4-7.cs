/*
 * Runs four bosses as small state machines, one method each, on the shared enemy controller. When
 * ent is 0, each method sets life to 30, registers the boss through bgWJ.OnBoss and enters state 0
 * with ena[2] at 30. A first switch on the state in ena[1] then picks the sprite and facing from
 * the values left by the previous call. A second switch advances the state, using ena[2] as a call
 * or landing counter. While alive, gravity of 0.25 per call with a fall cap of 6.625 is added, and
 * Game_SpHitBG resolves the move; once endie is set, the boss falls without that check.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {
	
	/// <summary>
	/// Boss4 waits, then chases by hopping or by a straight dash, then does one of two kick attacks
	/// and returns to standby.
	/// </summary>
	void Boss4(){
		if(ent==0){
			enlife = 30.0f;
			bgWJ.OnBoss(3,gameObject,30.0f);
			encvx = 0.0f;
			encvy = 0.0f;
			ena[1] = 0.0f;
			ena[2] = 30.0f;
		}
		// envx and envy restart at zero every call, so the displacement handed to the hit check
		// equals this call's velocity.
		envx = 0.0f;
		envy = 0.0f;
		
		if(!endie){
			switch((int)ena[1]){
				case 0:
					anic = 0;
					enSR.sprite = Boss4_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 1:
					anic = 4;
					enSR.sprite = Boss4_Chr[anic];
					if(encvx >= 0.0f){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 2:
					// anit runs 0 to 23, giving frames 1, 2, 3, 2 for six calls each while
					// dashing.
					anit = (anit+1) % 24;
					if(anit < 6){
						anic = 1;
					}
					else if(anit < 12){
						anic = 2;
					}
					else if(anit < 18){
						anic = 3;
					}
					else{
						anic = 2;
					}
					enSR.sprite = Boss4_Chr[anic];
					if(encvx >= 0.0f){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 3:
					// Each kick spans 27 counts of ena[2]: counts 27k+26 to 27k+18 give frame 5,
					// 27k+17 to 27k+9 give frame 6 and the rest give frame 7, so the kick spawn
					// falls at the end of frame 6.
					if(Mathf.FloorToInt(ena[2]/9.0f)%3 == 2){
						anic = 5;
					}
					else if(Mathf.FloorToInt(ena[2]/9.0f)%3 == 1){
						anic = 6;
					}
					else if(Mathf.FloorToInt(ena[2]/9.0f)%3 == 0){
						anic = 7;
					}
					enSR.sprite = Boss4_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 4:
					if(ena[2] > 30.0f){
						anic = 5;
					}
					else if(ena[2] > 15.0f){
						anic = 6;
					}
					else{
						anic = 7;
					}
					enSR.sprite = Boss4_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
			}
		}
		else{
			// Dead sprite; its flip is the reverse of the alive rule for the same sign of encvx.
			anic = 8;
			enSR.sprite = Boss4_Chr[anic];
			if(encvx >= 0.0f){
				enSR.flipX = true;
				enSR.flipY = false;
			}
			else{
				enSR.flipX = false;
				enSR.flipY = false;
			}
		}
		
		if(!endie){
			switch((int)ena[1]){
				case 0: // Standby
					// This standby counts down only on calls where encvy is exactly 0, the same
					// test the hop state uses to detect a landing.
					if(encvy == 0.0f){
						ena[2]--;
						if(ena[2] == 0.0f){
							if(Random.value < 0.5f){ // Jump
								soundM.sePlay(5,0.75f);
								ena[1] = 1.0f;
								// 1 to 5 hops, since Random.Range with int bounds excludes the
								// upper bound.
								ena[2] = Random.Range(0,5) + 1;
								// On level ground a 5.625 launch stays airborne 44 calls, because
								// speeds 5.375 down to -5.375 in steps of 0.25 sum to zero.
								// Dividing the gap by 44 therefore lands on the player's x; an
								// 88-unit gap gives 2.0 per call.
								encvx = Mathf.Min((Game_MyCtrl.myx - enx)/44.0f, 16.0f);
								encvy = 5.625f;
							}
							else{
								ena[1] = 2.0f;
								ena[2] = 0.0f;
								if(enx <= Game_MyCtrl.myx){
									encvx = 4.5f;
								}
								else{
									encvx = -4.5f;
								}
								encvy = 0.0f;
							}
						}
					}
					break;
				case 1: // Jump
					if(encvy == 0.0f){
						// Each landing uses one hop. The velocity is still set when the count
						// reaches 0, but the check below then zeroes it and picks an attack.
						ena[2]--;
						if(ena[2] > 0.0f){
							soundM.sePlay(5,0.75f);
						}
						encvx = Mathf.Min((Game_MyCtrl.myx - enx)/44.0f, 16.0f);
						encvy = 5.625f;
					}
					if(ena[2] == 0.0f){
						if(Random.value < 0.5f){
							ena[1] = 3.0f;
							// 3 to 10 kicks of 27 calls each, so 81 to 270 calls.
							ena[2] = (Random.Range(0,8) + 3) * 27;
							encvx = 0.0f;
							encvy = 0.0f;
						}
						else{
							ena[1] = 4.0f;
							ena[2] = 45.0f;
							encvx = 0.0f;
							encvy = 0.0f;
						}
					}
					break;
				case 2:
					// The dash ends once the boss has passed the player by more than 32 units in
					// its direction of travel, or when the hit check has left horizontal speed at
					// 0.
					if( (encvx > 0.0f && Game_MyCtrl.myx - enx <= -32.0f) || (encvx < 0.0f && Game_MyCtrl.myx - enx > 32.0f) || encvx == 0.0f){
						if(Random.value < 0.5f){
							ena[1] = 3.0f;
							ena[2] = (Random.Range(0,8) + 3) * 27;
							encvx = 0.0f;
							encvy = 0.0f;
						}
						else{
							ena[1] = 4.0f;
							ena[2] = 45.0f;
							encvx = 0.0f;
							encvy = 0.0f;
						}
					}
					break;
				case 3: // Kick
					ena[2]--;
					// Counting down from 81, this fires at 63, 36 and 9, once per kick.
					if(ena[2] % 27.0f == 9.0f){
						soundM.sePlay(7,0.75f);
						if(enx <= Game_MyCtrl.myx){
							// The sixth argument is 0 when the player is to the right and 1 when
							// to the left; the other one-way spawns in this class follow the same
							// pattern.
							enpEB.EnemyBorn(-1,62,enx+12.0f,eny-3.0f,false,0.0f,0.0f,null);
						}
						else{
							enpEB.EnemyBorn(-1,62,enx-12.0f,eny-3.0f,false,1.0f,0.0f,null);
						}
					}
					else if(ena[2] == 0.0f){
						ena[1] = 0.0f;
						ena[2] = 60.0f;
						encvx = 0.0f;
						encvy = 0.0f;
					}
					break;
				case 4: // Spin Kick
					ena[2]--;
					// The spin kick lasts 45 calls and fires once at 15, as the sprite moves from
					// frame 6 to frame 7.
					if(ena[2] == 15.0f){
						soundM.sePlay(8,0.75f);
						if(enx <= Game_MyCtrl.myx){
							enpEB.EnemyBorn(-1,65,enx+18.0f,eny-3.0f,false,0.0f,0.0f,null);
						}
						else{
							enpEB.EnemyBorn(-1,65,enx-18.0f,eny-3.0f,false,1.0f,0.0f,null);
						}
					}
					else if(ena[2] == 0.0f){
						ena[1] = 0.0f;
						ena[2] = 60.0f;
						encvx = 0.0f;
						encvy = 0.0f;
					}
					break;
			}
			
			// Gravity runs after the state logic, so a launch speed set above loses 0.25 before
			// its first move.
			encvy -= 0.25f;
			if(encvy < -6.625f){
				encvy = -6.625f;
			}
			envx += encvx;
			envy += encvy;
			// The returned vector carries position in x and y and velocity in z and w, which
			// overwrite the boss's own values.
			shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
		else{			
			// Dying: spins 12 degrees per call opposite the sign of encvx, with gravity of 0.125,
			// no fall cap and no hit check.
			transform.Rotate(new Vector3(0.0f,0.0f,12.0f*-Mathf.Sign(encvx)));
			encvy -= 0.125f;
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
	
	/// <summary>
	/// Boss5 picks between an overshooting leap with a landing attack, a run of hops with spawns at
	/// each apex, and a dash-and-jump combo.
	/// </summary>
	void Boss5(){
		if(ent==0){
			enlife = 30.0f;
			bgWJ.OnBoss(4,gameObject,30.0f);
			encvx = 0.0f;
			encvy = 0.0f;
			ena[1] = 0.0f;
			ena[2] = 30.0f;
		}
		envx = 0.0f;
		envy = 0.0f;
		
		float rn;
		if(!endie){
			switch((int)ena[1]){
				case 0:
					anic = 0;
					enSR.sprite = Boss5_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 1:
					if(encvy == 0.0f){
						// Grounded after the leap, ena[2] counts down from 9: frame 4 above 6,
						// frame 5 from 4 to 6, and frame 6 below that.
						if(ena[2] > 6.0f){
							anic = 4;
						}
						else if(ena[2] > 3.0f){
							anic = 5;
						}
						else{
							anic = 6;
						}
						enSR.sprite = Boss5_Chr[anic];
						if(enx <= Game_MyCtrl.myx){
							enSR.flipX = false;
							enSR.flipY = false;
						}
						else{
							enSR.flipX = true;
							enSR.flipY = false;
						}
					}
					else{
						anic = 7;
						enSR.sprite = Boss5_Chr[anic];
						if(encvx >= 0.0f){
							enSR.flipX = false;
							enSR.flipY = false;
						}
						else{
							enSR.flipX = true;
							enSR.flipY = false;
						}
					}
					break;
				case 2:
					// Frames 8 and 9 show only near the top of the arc, when encvy lies between
					// -1.375 and 2.375; other speeds use frame 7.
					if(encvy > 2.375f || encvy <= -1.375f){
						anic = 7;
					}
					else if(encvy > 1.125f){
						anic = 8;
					}
					else{
						anic = 9;
					}
					enSR.sprite = Boss5_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 3:
					anic = 7;
					enSR.sprite = Boss5_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 4:
					// An even ena[2] means dashing along the ground and an odd one means the jump
					// between dashes, as driven by state 4 below.
					if(ena[2] % 2.0f == 0.0f){
						// During the dash anit runs 0 to 7, two calls each for frames 1, 2, 3, 2.
						anit = (anit+1) % 8;
						if(anit < 2){
							anic = 1;
						}
						else if(anit < 4){
							anic = 2;
						}
						else if(anit < 6){
							anic = 3;
						}
						else{
							anic = 2;
						}
						enSR.sprite = Boss5_Chr[anic];
						if(encvx >= 0.0f){
							enSR.flipX = false;
							enSR.flipY = false;
						}
						else{
							enSR.flipX = true;
							enSR.flipY = false;
						}
					}
					else{
						if(encvy > 2.375f || encvy <= -1.375f){
							anic = 7;
						}
						else if(encvy > 1.125f){
							anic = 8;
						}
						else{
							anic = 9;
						}
						enSR.sprite = Boss5_Chr[anic];
						if(enx <= Game_MyCtrl.myx){
							enSR.flipX = false;
							enSR.flipY = false;
						}
						else{
							enSR.flipX = true;
							enSR.flipY = false;
						}
					}
					break;
			}
		}
		else{
			anic = 10;
			enSR.sprite = Boss5_Chr[anic];
			if(encvx >= 0.0f){
				enSR.flipX = true;
				enSR.flipY = false;
			}
			else{
				enSR.flipX = false;
				enSR.flipY = false;
			}
		}
		
		if(!endie){
			switch((int)ena[1]){
				case 0: // Standby
					// Unlike Boss4, this standby counts down every call, grounded or not.
					ena[2]--;
					if(ena[2] == 0.0f){
						soundM.sePlay(5,0.75f);
						rn = Random.value;
						// 40% leap, 30% hop run, 30% dash-and-jump.
						if(rn < 0.4f){ // Jump
							ena[1] = 1.0f;
							ena[2] = 9.0f;
							// The extra 20 units past the player make the leap overshoot; a
							// 100-unit gap gives 120/44, about 2.73 per call.
							encvx = Mathf.Min((Game_MyCtrl.myx - enx + Mathf.Sign(Game_MyCtrl.myx - enx)*20.0f)/44.0f, 16.0f);
							encvy = 5.625f;
						}
						else if(rn < 0.7f){
							ena[1] = 2.0f;
							ena[2] = 3.0f;
							if(enx <= Game_MyCtrl.myx){
								encvx = 1.75f;
							}
							else{
								encvx = -1.75f;
							}
							encvy = 5.625f;
						}
						else{
							ena[1] = 3.0f;
							ena[2] = 0.0f;
							encvx = 0.0f;
							encvy = 4.625f;
						}
					}
					break;
				case 1: // Jump
					if(encvy == 0.0f){
						// After landing, the boss stands for 9 grounded calls: a sound on the
						// first, the spawn at count 3 and a return to standby at 0.
						if(ena[2] == 9.0f){
							soundM.sePlay(6,0.75f);
						}
						ena[2]--;
						encvx = 0.0f;
						encvy = 0.0f;
						if(ena[2] == 3.0f){
							soundM.sePlay(10,0.75f);
							if(enx <= Game_MyCtrl.myx){
								enpEB.EnemyBorn(-1,68,enx+22.0f,eny,false,0.0f,0.0f,null);
							}
							else{
								enpEB.EnemyBorn(-1,68,enx-22.0f,eny,false,1.0f,0.0f,null);
							}
						}
						else if(ena[2] == 0.0f){
							ena[1] = 0.0f;
							ena[2] = 30.0f;
							encvx = 0.0f;
							encvy = 0.0f;
						}
					}
					break;
				case 2: // Dash and Bite
					if(encvy == 0.0f){
						// The hop from standby and the hop after the first landing are small. At
						// count 1 the tall 8.625 hop at 3.25 follows, and the next landing reaches
						// 0 and ends the state.
						ena[2]--;
						if(ena[2] > 0.0f){
							soundM.sePlay(5,0.75f);
						}
						if(ena[2] == 1.0f){
							if(enx <= Game_MyCtrl.myx){
								encvx = 3.25f;
							}
							else{
								encvx = -3.25f;
							}
							encvy = 8.625f;
						}
						else{
							if(enx <= Game_MyCtrl.myx){
								encvx = 1.75f;
							}
							else{
								encvx = -1.75f;
							}
							encvy = 5.625f;
						}
					}
					else if(encvy == -0.125f){
						soundM.sePlay(9,0.75f);
						enpEB.EnemyBorn(-1,81,enx,eny-4.0f,false,4.0f,0.0f,null);
						if(ena[2] == 1.0f){
							enpEB.EnemyBorn(-1,81,enx,eny-4.0f,false,3.0f,0.0f,null);
							enpEB.EnemyBorn(-1,81,enx,eny-4.0f,false,5.0f,0.0f,null);
						}
					}
					if(ena[2] == 0.0f){
						ena[1] = 0.0f;
						ena[2] = 30.0f;
						encvx = 0.0f;
						encvy = 0.0f;
					}
					break;
				case 3: // Dash
					if(encvy == 0.0f){
						soundM.sePlay(6,0.75f);
						ena[1] = 4.0f;
						// 6, 8 or 10, always even, so state 4 starts dashing and runs n/2
						// dash-and-jump pairs; 6 gives three.
						ena[2] = (Random.Range(0,3) + 3) * 2;
						if(enx <= Game_MyCtrl.myx){
							encvx = 7.5f;
						}
						else{
							encvx = -7.5f;
						}
						encvy = 0.0f;
					}
					break;
				case 4: // Dash and Jump
					if(ena[2] % 2.0f == 0.0f){
						// encvx is not changed elsewhere in this state, so only the hit check can
						// bring it to 0 and end the dash; the boss then jumps straight up.
						if(encvx == 0.0f){
							soundM.sePlay(5,0.75f);
							ena[2]--;
							encvx = 0.0f;
							encvy = 8.625f;
						}
					}
					else{
						// Odd count: the landing lowers it to an even count and starts the next
						// dash toward the player. The landing that reaches 0 is cut short by the
						// reset below.
						if(encvy == 0.0f){
							soundM.sePlay(6,0.75f);
							ena[2]--;
							if(enx <= Game_MyCtrl.myx){
								encvx = 7.5f;
							}
							else{
								encvx = -7.5f;
							}
							encvy = 0.0f;
						}
						else if(encvy == -0.125f){
							soundM.sePlay(9,0.75f);
							enpEB.EnemyBorn(-1,81,enx,eny-4.0f,false,3.0f,0.0f,null);
							enpEB.EnemyBorn(-1,81,enx,eny-4.0f,false,4.0f,0.0f,null);
							enpEB.EnemyBorn(-1,81,enx,eny-4.0f,false,5.0f,0.0f,null);
						}
					}
					if(ena[2] == 0.0f){
						ena[1] = 0.0f;
						ena[2] = 30.0f;
						encvx = 0.0f;
						encvy = 0.0f;
					}
					break;
			}
			
			encvy -= 0.25f;
			if(encvy < -6.625f){
				encvy = -6.625f;
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
		else{			
			transform.Rotate(new Vector3(0.0f,0.0f,12.0f*-Mathf.Sign(encvx)));
			encvy -= 0.125f;
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
	
	/// <summary>
	/// Boss6 alternates a homing run or repeated high leaps with either a double attack or a shot,
	/// chosen by ena[3].
	/// </summary>
	void Boss6(){
		if(ent==0){
			enlife = 30.0f;
			bgWJ.OnBoss(5,gameObject,30.0f);
			encvx = 0.0f;
			encvy = 0.0f;
			ena[1] = 0.0f;
			ena[2] = 30.0f;
		}
		envx = 0.0f;
		envy = 0.0f;
		
		if(!endie){
			switch((int)ena[1]){
				case 0:
					anic = 0;
					enSR.sprite = Boss6_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 1:
					anit = (anit+1) % 16;
					if(anit < 8){
						anic = 1;
					}
					else{
						anic = 0;
					}
					enSR.sprite = Boss6_Chr[anic];
					if(encvx >= 0.0f){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 2:
					anic = 3;
					enSR.sprite = Boss6_Chr[anic];
					if(encvx >= 0.0f){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 3:
					anic = 2;
					enSR.sprite = Boss6_Chr[anic];
					enSR.flipX = false;
					enSR.flipY = false;
					break;
				case 4:
					anic = 2;
					enSR.sprite = Boss6_Chr[anic];
					enSR.flipX = true;
					enSR.flipY = false;
					break;
				case 5:
					anic = 2;
					enSR.sprite = Boss6_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
			}
		}
		else{
			anic = 4;
			enSR.sprite = Boss6_Chr[anic];
			if(encvx >= 0.0f){
				enSR.flipX = true;
				enSR.flipY = false;
			}
			else{
				enSR.flipX = false;
				enSR.flipY = false;
			}
		}
		
		if(!endie){
			switch((int)ena[1]){
				case 0: // Standby
					ena[2]--;
					if(ena[2] == 0){
						if(Random.value < 0.5f){
							ena[1] = 1.0f;
							// 60 to 150 calls in steps of 5.
							ena[2] = Random.Range(0,19) * 5 + 60;
							encvx = 0.0f;
							encvy = 0.0f;
						}
						else{
							soundM.sePlay(27,0.75f);
							ena[1] = 2.0f;
							ena[2] = Random.Range(0,4) + 1;
							// Taller 8.625 leaps divide by 68 in place of 44. The 6.625 fall cap
							// stretches a level-ground flight to about 70 calls, so the boss lands
							// slightly past the target.
							encvx = Mathf.Min((Game_MyCtrl.myx - enx)/68.0f, 16.0f);
							encvy = 8.625f;
						}
					}
					break;
				case 1: // Dash
					ena[2]--;
					// Accelerates 0.125 per call toward the player, clamped to ±3.5, so a full
					// reversal takes 56 calls.
					encvx = Mathf.Min(Mathf.Max(-3.5f, encvx + Mathf.Sign(Game_MyCtrl.myx - enx) * 0.125f), 3.5f);
					if(ena[2] == 0.0f){
						// ena[3] rises by one per double-attack spawn and is not lowered in this
						// method. While it is above 0, the boss shoots in place of the double
						// attack.
						if(ena[3] <= 0.0f){
							if(enx <= Game_MyCtrl.myx){
								ena[1] = 3.0f;
							}
							else{
								ena[1] = 4.0f;
							}
							ena[2] = 75.0f;
							encvx = 0.0f;
							encvy = 0.0f;
						}
						else{
							ena[1] = 5.0f;
							ena[2] = 36.0f;
							encvx = 0.0f;
							encvy = 0.0f;
						}
					}
					break;
				case 2: // Jump
					if(encvy == 0.0f){
						ena[2]--;
						if(ena[2] > 0.0f){
							soundM.sePlay(27,0.75f);
						}
						encvx = Mathf.Min((Game_MyCtrl.myx - enx)/68.0f, 16.0f);
						encvy = 8.625f;
					}
					if(ena[2] == 0.0f){
						if(ena[3] <= 0.0f){
							if(enx <= Game_MyCtrl.myx){
								ena[1] = 3.0f;
							}
							else{
								ena[1] = 4.0f;
							}
							ena[2] = 75.0f;
							encvx = 0.0f;
							encvy = 0.0f;
						}
						else{
							ena[1] = 5.0f;
							ena[2] = 36.0f;
							encvx = 0.0f;
							encvy = 0.0f;
						}
					}
					break;
				case 3: // Double Attack To Right
				case 4: // Double Attack To Left
					ena[2]--;
					// Counting 74 down to 0, counts 71, 62, 53, 44, 35, 26, 17 and 8 match, so
					// eight objects spawn, each given this boss's gameObject.
					if(ena[2] % 9.0f == 8.0f){
						soundM.sePlay(20,0.5f);
						ena[3]++;
						if(ena[1] == 3.0f){
							enpEB.EnemyBorn(-1,86,enx+32.0f,eny-4.0f,false,0.0f,0.0f,gameObject);
						}
						else{
							// The last float argument is 0 for state 3 and 1 for state 4.
							enpEB.EnemyBorn(-1,86,enx+32.0f,eny-4.0f,false,0.0f,1.0f,gameObject);
						}
					}
					else if(ena[2] == 0.0f){
						ena[1] = 0.0f;
						ena[2] = 30.0f;
						encvx = 0.0f;
						encvy = 0.0f;
					}
					break;
				case 5: // Shooting
					ena[2]--;
					// Fires once, 20 calls into the 36-call shot.
					if(ena[2] == 16.0f){
						soundM.sePlay(21,0.75f);
						if(enx <= Game_MyCtrl.myx){
							enpEB.EnemyBorn(-1,73,enx+1.0f,eny-2.0f,false,0.0f,0.0f,null);
						}
						else{
							enpEB.EnemyBorn(-1,73,enx-1.0f,eny-2.0f,false,1.0f,0.0f,null);
						}
					}
					else if(ena[2] == 0.0f){
						ena[1] = 0.0f;
						ena[2] = 30.0f;
						encvx = 0.0f;
						encvy = 0.0f;
					}
					break;
			}
			
			encvy -= 0.25f;
			if(encvy < -6.625f){
				encvy = -6.625f;
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
		else{			
			// Dying: no spin, and a gentler gravity of 0.0625 per call.
			encvy -= 0.0625f;
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
	
	/// <summary>
	/// Boss7 either walks toward the player or vanishes and reappears elsewhere, then either shoots
	/// or hops while spawning spreads.
	/// </summary>
	void Boss7(){
		if(ent==0){
			enlife = 30.0f;
			bgWJ.OnBoss(6,gameObject,30.0f);
			encvx = 0.0f;
			encvy = 0.0f;
			ena[1] = 0.0f;
			ena[2] = 30.0f;
		}
		envx = 0.0f;
		envy = 0.0f;
		
		if(!endie){
			switch((int)ena[1]){
				case 0:
					anic = 0;
					enSR.sprite = Boss7_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 1:
					if(encvy == 0.0f){
						anit = (anit+1) % 24;
						if(anit < 6){
							anic = 1;
						}
						else if(anit < 12){
							anic = 2;
						}
						else if(anit < 18){
							anic = 3;
						}
						else{
							anic = 2;
						}
						enSR.sprite = Boss7_Chr[anic];
						if(encvx >= 0.0f){
							enSR.flipX = false;
							enSR.flipY = false;
						}
						else{
							enSR.flipX = true;
							enSR.flipY = false;
						}
					}
					else{
						if(encvy > 2.375f || encvy <= -1.375f){
							anic = 7;
						}
						else if(encvy > 1.125f){
							anic = 8;
						}
						else{
							anic = 9;
						}
						enSR.sprite = Boss7_Chr[anic];
						if(enx <= Game_MyCtrl.myx){
							enSR.flipX = false;
							enSR.flipY = false;
						}
						else{
							enSR.flipX = true;
							enSR.flipY = false;
						}
					}
					break;
				case 2:
					anic = 7;
					enSR.sprite = Boss7_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 3:
					// Frame 6 covers counts 4 and 5, including the wait at 4 in the shooting
					// state; counts above 15 give frame 4.
					if(ena[2] <= 5.0f && ena[2] > 3.0f){
						anic = 6;
					}
					else if(ena[2] > 15.0f){
						anic = 4;
					}
					else{
						anic = 5;
					}
					enSR.sprite = Boss7_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
				case 4:
					// Frames 8 and 9 cover the speed bands around ±4.625, where state 4 spawns its
					// volleys; the rest of the hop uses frame 7.
					if(encvy <= 5.875f && encvy > 4.625f || encvy <= -3.375f && encvy > -4.625f){
						anic = 8;
					}
					else if(encvy <= 4.625f && encvy > 3.375f || encvy <= -4.625f && encvy > -5.875f){
						anic = 9;
					}
					else{
						anic = 7;
					}
					enSR.sprite = Boss7_Chr[anic];
					if(enx <= Game_MyCtrl.myx){
						enSR.flipX = false;
						enSR.flipY = false;
					}
					else{
						enSR.flipX = true;
						enSR.flipY = false;
					}
					break;
			}
		}
		else{
			anic = 10;
			enSR.sprite = Boss7_Chr[anic];
			if(encvx >= 0.0f){
				enSR.flipX = true;
				enSR.flipY = false;
			}
			else{
				enSR.flipX = false;
				enSR.flipY = false;
			}
		}
		
		if(!endie){
			switch((int)ena[1]){
				case 0: // Standby
					ena[2]--;
					if(ena[2] == 0.0f){
						if(Random.value < 0.5f){
							ena[1] = 1.0f;
							// 60 to 150 calls of walking, counted only while grounded.
							ena[2] = Random.Range(0,19) * 5 + 60;
							if(enx <= Game_MyCtrl.myx){
								encvx = 2.5f;
							}
							else{
								encvx = -2.5f;
							}
							encvy = 0.0f;
						}
						else{
							ena[1] = 2.0f;
							ena[2] = 44.0f;
							encvx = 0.0f;
							encvy = 0.0f;
						}
					}
					break;
				case 1: // Walk and Spout
					if(encvy == 0.0f){
						ena[2]--;
						// Beyond 64 units the boss turns toward the player; within that range it
						// keeps its direction. Because Mathf.Sign(0) is 1, a speed zeroed by the
						// hit check resumes rightward.
						if(Game_MyCtrl.myx - enx <= -64.0f){
							encvx = -2.5f;
						}
						else if(Game_MyCtrl.myx - enx > 64.0f){
							encvx = 2.5f;
						}
						else{
							encvx = Mathf.Sign(encvx) * 2.5f;
						}
						if(ena[2] == 0.0f){
							if(Random.value < 0.5f){
								ena[1] = 3.0f;
								ena[2] = 25.0f;
								encvx = 0.0f;
								encvy = 0.0f;
							}
							else{
								soundM.sePlay(5,0.75f);
								ena[1] = 4.0f;
								ena[2] = 0.0f;
								encvx = 0.0f;
								encvy = 7.625f;
							}
						}
					}
					else if(encvy == -0.125f){
						soundM.sePlay(9,0.75f);
						enpEB.EnemyBorn(-1,81,enx,eny-4.0f,false,7.0f,0.0f,null);
					}
					break;
				case 2:
					// 44-call vanish: sounds at 43 and 22, shrinks while above 22, moves at 22,
					// regrows below that and restores at 0.
					ena[2]--;
					if(ena[2] == 22.0f || ena[2] == 43.0f){
						soundM.sePlay(26,0.75f);
					}
					if(ena[2] > 22.0f){
						// Each call lowers the y scale by 0.01/22. Starting from 0.01, counts 43
						// to 23 bring it to 0.01/22, and counts 22 to 1 raise it to 0.01×23/22
						// before the reset at 0 sets it to exactly 0.01.
						transform.localScale = new Vector3(0.01f,(transform.localScale.y * 22 - 0.01f)/22.0f,transform.localScale.z);
					}
					else if(ena[2] > 0.0f){
						if(ena[2] == 22.0f){
							// The new x is a multiple of 8 chosen from 43 columns offset by
							// Game_StageInit.fldsh[0,0]; with that value at 0, it lies between 32
							// and 368.
							enx = (Random.Range(0,43) + (Game_StageInit.fldsh[0,0]*2 + 4)) * 8;
						}
						transform.localScale = new Vector3(0.01f,(transform.localScale.y * 22 + 0.01f)/22.0f,transform.localScale.z);
					}
					else if(ena[2] == 0.0f){
						transform.localScale = new Vector3(0.01f,0.01f,transform.localScale.z);
						if(Random.value < 0.5f){
							ena[1] = 3.0f;
							ena[2] = 25.0f;
							encvx = 0.0f;
							encvy = 0.0f;
						}
						else{
							soundM.sePlay(5,0.75f);
							ena[1] = 4.0f;
							ena[2] = 0.0f;
							encvx = 0.0f;
							encvy = 7.625f;
						}
					}
					break;
				case 3: // Shooting
					// The count runs down from 25 and spawns at 5, an object linked to this boss,
					// while raising ena[3]. It then holds at 4 until ena[3] is 0 or below, a value
					// this method never lowers.
					if(ena[2] == 4.0f){
						if(ena[3] <= 0.0f){
							ena[2]--;
						}
					}
					else{
						ena[2]--;
						if(ena[2] == 5.0f){
							ena[3]++;
							if(enx <= Game_MyCtrl.myx){
								enpEB.EnemyBorn(-1,87,enx,eny+7.0f,false,0.0f,0.0f,gameObject);
							}
							else{
								enpEB.EnemyBorn(-1,87,enx,eny+7.0f,false,0.0f,1.0f,gameObject);
							}
						}
						else if(ena[2] == 0.0f){
							ena[1] = 0.0f;
							ena[2] = 60.0f;
							encvx = 0.0f;
							encvy = 0.0f;
						}
					}
					break;
				case 4:
					// Landing from the 7.625 hop ends the state and returns to standby for 30
					// calls.
					if(encvy == 0.0f){
						soundM.sePlay(6,0.75f);
						ena[1] = 0.0f;
						ena[2] = 30.0f;
						encvx = 0.0f;
						encvy = 0.0f;
					}
					else if(encvy == 4.625f || encvy == -4.625f){
						soundM.sePlay(9,0.75f);
						enpEB.EnemyBorn(-1,81,enx,eny-4.0f,false,6.0f,0.0f,null);
						enpEB.EnemyBorn(-1,81,enx,eny-4.0f,false,7.0f,0.0f,null);
						enpEB.EnemyBorn(-1,81,enx,eny-4.0f,false,8.0f,0.0f,null);
					}
					break;
			}
			
			// No gravity during the vanish, so the boss hangs in place while its scale changes.
			// The test reads the state after the switch, so the call that leaves state 2 already
			// falls.
			if(ena[1] != 2.0f){
				encvy -= 0.25f;
				if(encvy < -6.625f){
					encvy = -6.625f;
				}
			}
			envx += encvx;
			envy += encvy;
			shb = new Game_SpHitBG().SpHitBG(enn,enx,eny,px,py,w,h,envx,envy,encvx,encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
		else{			
			// Dying as Boss4 does: spin, gravity of 0.125 and no hit check.
			transform.Rotate(new Vector3(0.0f,0.0f,12.0f*-Mathf.Sign(encvx)));
			encvy -= 0.125f;
			envx += encvx;
			envy += encvy;
			enx += envx;
			eny += envy;
		}
	}
}
