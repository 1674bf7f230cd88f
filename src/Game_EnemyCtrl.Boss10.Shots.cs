/*
 * Runs one tick of behaviour for a boss and for many projectile kinds, each routine reading and
 * writing the shared fields of this controller. Most routines do their setup when ent is 0. They
 * then zero the per-tick displacement envx/envy and add the carried velocity encvx/encvy to it.
 * After that they either move enx/eny directly or pass everything to Game_SpHitBG.SpHitBG, copying
 * back x,y as position and z,w as velocity. ena[0] is read as a direction or variant, while ena[1]
 * and ena[2] serve as state and countdown; new objects come from enpEB.EnemyBorn and removal goes
 * through DestroyEnemy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour {

    // アクション
    void Boss10() {
        // boss
        float rn;
        // First tick: 75 life, this object and its life handed to bgWJ.OnBoss, and state 0 with a
        // 30-tick wait before the first attack is picked.
        if (ent == 0) {
            enlife = 75f;
            bgWJ.OnBoss(9, gameObject, 75f);
            encvx = 0;
            encvy = 0;
            ena[1] = 0f;
            ena[2] = 30f; // nextact
        }
        // Displacement is rebuilt from velocity on every call, so anything added to envx/envy
        // lasts only for this tick.
        envx = 0;
        envy = 0;
        if (!endie) {
            // Sprite pass: the frame is chosen from the state as it stands before the action pass
            // below changes it. Most states face the player by comparing enx with Game_MyCtrl.myx.
            switch ((int)ena[1]) {
            case 0 :
                anic = 0;
                enSR.sprite = Boss10_Chr[anic];
                if (enx <= Game_MyCtrl.myx) {
                    // right
                    enSR.flipX = false;
                    enSR.flipY = false;
                } else {
                    // left
                    enSR.flipX =true;
                    enSR.flipY = false;
                }
                break;
            case 1 :
                anic = 6;
                enSR.sprite = Boss10_Chr[anic];
                if (enx <= Game_MyCtrl.myx) {
                    // right
                    enSR.flipX = false;
                    enSR.flipY = false;
                } else {
                    // left
                    enSR.flipX =true;
                    enSR.flipY = false;
                }
                break;
            case 2 :
                // State 2 starts its timer at 55; frame 1 shows until the timer reaches 10, the
                // tick the attack fires, and frame 2 after that.
                if (ena[2] > 10f) {
                    anic = 1;
                } else {
                    anic = 2;
                }
                enSR.sprite = Boss10_Chr[anic];
                if (enx <= Game_MyCtrl.myx) {
                    // right
                    enSR.flipX = false;
                    enSR.flipY = false;
                } else {
                    // left
                    enSR.flipX =true;
                    enSR.flipY = false;
                }
                break;
            case 3 :
                anic = 7;
                enSR.sprite = Boss10_Chr[anic];
                // While stopped between dashes, facing comes from which side of x = fldw*8 the
                // boss is on; while moving, it comes from the sign of encvx.
                if (encvx == 0) {
                    if (enx > Game_StageInit.fldw * 8) {
                        enSR.flipX = false;
                        enSR.flipY = false;
                    } else {
                        enSR.flipX =true;
                        enSR.flipY = false;
                    }
                } else {
                    if (encvx >= 0) {
                        enSR.flipX = false;
                        enSR.flipY = false;
                    } else {
                        enSR.flipX =true;
                        enSR.flipY = false;
                    }
                }
                break;
            case 4 :
                // Frame 3 covers the hover window 1..120 of state 4; frame 5 is used for the
                // rising jump at 121 and for the fall and landing at 0.
                if (1f <= ena[2] && ena[2] < 121f) {
                    anic = 3;
                } else {
                    anic = 5;
                }
                enSR.sprite = Boss10_Chr[anic];
                if (enx <= Game_MyCtrl.myx) {
                    // right
                    enSR.flipX = false;
                    enSR.flipY = false;
                } else {
                    // left
                    enSR.flipX =true;
                    enSR.flipY = false;
                }
                break;
            case 5 :
                // Frame 6 covers the hover window 1..30 of state 5; frame 5 is used while jumping
                // up or landing.
                if (1f <= ena[2] && ena[2] < 31f) {
                    anic = 6;
                } else {
                    anic = 5;
                }
                enSR.sprite = Boss10_Chr[anic];
                if (enx <= Game_MyCtrl.myx) {
                    // right
                    enSR.flipX = false;
                    enSR.flipY = false;
                } else {
                    // left
                    enSR.flipX = true;
                    enSR.flipY = false;
                }
                break;
            case 6 :
                // Frame 4 shows only during the horizontal flight at timer 1. Facing follows encvx
                // here, which is why state 6 keeps a tiny signed encvx instead of 0.
                if (ena[2] == 1f) {
                    anic = 4;
                } else {
                    anic = 5;
                }
                enSR.sprite = Boss10_Chr[anic];
                if (encvx >= 0) {
                    // right
                    enSR.flipX = false;
                    enSR.flipY = false;
                } else {
                    // left
                    enSR.flipX = true;
                    enSR.flipY = false;
                }
                break;
            }
        } else {
            // While dying, frame 8 is set only on the tick the timer equals 480, and the sprite is
            // then left as is during the countdown.
            if (ena[2] == 480f) {
                anic = 8;
                enSR.sprite = Boss10_Chr[anic];
                if (enx <= Game_MyCtrl.myx) {
                    // right
                    enSR.flipX = false;
                    enSR.flipY = false;
                } else {
                    // left
                    enSR.flipX =true;
                    enSR.flipY = false;
                }
            }
        }
        // act
        if (!endie) {
            switch ((int)ena[1]) {
            case 0 :
                ena[2]--;
                // When the idle wait ends, Random.value in [0,1) is split into five bands of 0.2,
                // each starting one attack state with its own timer and velocity.
                if (ena[2] == 0) {
                    rn = Random.value;
                    if (rn < 0.2f) {
                        // act type 1
                        ena[1] = 1f;
                        ena[2] = 50f;
                        encvx = 0;
                        encvy = 0;
                    } else if (rn < 0.4f) {
                        // act type 2
                        soundM.sePlay(12, 0.75f);
                        ena[1] = 2f;
                        ena[2] = 55f;
                        encvx = 0;
                        encvy = 0;
                    } else if (rn < 0.6f) {
                        // act type 3
                        soundM.sePlay(23, 0.75f);
                        ena[1] = 3f;
                        // Random.Range(0, 3) gives 0, 1 or 2, so the timer is 44, 59 or 74. Each
                        // is one less than a multiple of 15, and each block of 15 holds one dash,
                        // giving three to five dashes (see state 3).
                        ena[2] = (Random.Range(0, 3) + 3) * 15 - 1; // 3-5
                        if (enx <= Game_MyCtrl.myx) {
                            // right
                            encvx = 6.25f;
                        } else {
                            // left
                            encvx = -6.25f;
                        }
                        encvy = 0;
                    } else if (rn < 0.8f) {
                        // act type 4
                        soundM.sePlay(27, 0.75f);
                        ena[1] = 4f;
                        ena[2] = 121;
                        encvx = 0;
                        encvy = 8.125f;
                    } else {
                        // act type 5
                        soundM.sePlay(27, 0.75f);
                        ena[1] = 5f;
                        ena[2] = 31;
                        // Horizontal speed scales with the distance to x = fldw*8, so the 33
                        // rising ticks roughly cover it. With fldw*8 = 200 and enx = 40, the speed
                        // is 160/32 = 5 and the rise moves about 165. Mathf.Min caps only
                        // rightward speed, at 16.
                        encvx = Mathf.Min((Game_StageInit.fldw * 8 - enx) / 32f, 16f);
                        encvy = 8.125f;
                    }
                }
                break;
            case 1 :
                ena[2]--;
                // Fires 10 ticks after entry (timer 50 to 40). Below a quarter of the starting
                // life (18.75 of 75), nine objects get 0, 22, 45, 68, 90, 112, 135, 158 and 180,
                // because Mathf.Round sends halves to the even integer. Otherwise five get 0, 45,
                // 90, 135 and 180.
                if (ena[2] == 40f) {
                    soundM.sePlay(13, 0.75f);
                    if (enlife <= 18.75f) {
                        for (int i = 0; i < 9; i++) {
                            enpEB.EnemyBorn(-1, 93, enx, eny - 16f, false, Mathf.Round(i * 22.5f) % 360, 0, null);
                        }
                    } else {
                        for (int i = 0; i < 5; i++) {
                            enpEB.EnemyBorn(-1, 93, enx, eny - 16f, false, Mathf.Round(i * 45) % 360, 0, null);
                        }
                    }
                } else if (ena[2] == 0) {
                    // nextact
                    ena[1] = 0;
                    ena[2] = 30f;
                    encvx = 0;
                    encvy = 0;
                }
                break;
            case 2 :
                ena[2]--;
                // On timer 10 the boss steps 16 toward the player, then spawns four objects in an
                // arc ahead of its new x, passing 0 for rightward and 1 for leftward.
                if (ena[2] == 10f) {
                    soundM.sePlay(8, 0.75f);
                    if (enx <= Game_MyCtrl.myx) {
                        // right
                        enx += 16;
                        enpEB.EnemyBorn(-1, 65, enx + 10, eny - 18, false, 0, 0, null);
                        enpEB.EnemyBorn(-1, 65, enx + 18, eny - 6, false, 0, 0, null);
                        enpEB.EnemyBorn(-1, 65, enx + 18, eny + 6, false, 0, 0, null);
                        enpEB.EnemyBorn(-1, 65, enx + 10, eny + 18, false, 0, 0, null);
                    } else {
                        // left
                        enx -= 16;
                        enpEB.EnemyBorn(-1, 65, enx - 10, eny - 18, false, 1, 0, null);
                        enpEB.EnemyBorn(-1, 65, enx - 18, eny - 6, false, 1, 0, null);
                        enpEB.EnemyBorn(-1, 65, enx - 18, eny + 6, false, 1, 0, null);
                        enpEB.EnemyBorn(-1, 65, enx - 10, eny + 18, false, 1, 0, null);
                    }
                } else if (ena[2] == 0) {
                    // nextact
                    ena[1] = 0;
                    ena[2] = 40f;
                    encvx = 0;
                    encvy = 0;
                }
                break;
            case 3 :
                // The timer pauses on each value that is 14 mod 15 and is only decremented once
                // the collision step has returned encvx 0. Trace from 44: it holds while dashing,
                // counts 43..30 at rest, then at 29 a new dash starts and holds, and so on down to
                // 14, then 13..0.
                if (ena[2] % 15 == 14) {
                    if (encvx == 0) {
                        soundM.sePlay(20, 0.75f);
                        // On the last stop (timer 14) there is a 40% chance to switch to state 6.
                        // The jump's encvx of ±0.0001 barely moves the boss but records the
                        // direction toward x = fldw*8, since only its sign is read later.
                        if (ena[2] == 14 && Random.value < 0.4f) {
                            // jumpdamage
                            soundM.sePlay(27, 0.75f);
                            ena[1] = 6f;
                            ena[2] = 2f; // jump
                            if (enx <= Game_StageInit.fldw*8) {
                                encvx = 0.0001f;
                            } else {
                                encvx = -0.0001f;
                            }
                            encvy = 8.125f;
                        } else {
                            ena[2]--;
                        }
                    }
                } else {
                    ena[2]--;
                    // Reaching the next value that is 14 mod 15 after a rest starts a new dash
                    // toward the player's current side.
                    if (ena[2] % 15 == 14) {
                        soundM.sePlay(23, 0.75f);
                        if (enx <= Game_MyCtrl.myx) {
                            // right
                            encvx = 6.25f;
                        } else {
                            // left
                            encvx = -6.25f;
                        }
                    }
                }
                if (ena[2] == 0) {
                    // nextact
                    ena[1] = 0;
                    ena[2] = 30f;
                    encvx = 0;
                    encvy = 0;
                }
                break;
            case 4 :
                // Timer 121 marks the rising jump with gravity on. 8.125 minus 0.25 per tick is
                // exactly -0.125 after 33 ticks, the first tick past the apex. There the boss
                // freezes and the 120-tick hover begins.
                if (ena[2] > 120f) {
                    if (encvy == -0.125f) {
                        ena[2] = 120;
                        encvx = 0;
                        encvy = 0;
                    }
                } else if (ena[2] > 0) {
                    // While hovering, gravity is skipped and x jumps each tick to a random
                    // multiple of 8 from 32 to 368. A sound plays on odd ticks, its volume falling
                    // from about 0.74 at 119 toward 0.
                    ena[2]--;
                    if (ena[2] % 2f == 1f) {
                        soundM.sePlay(3, ena[2] / 120f * 0.75f); // bazooka0
                    }
                    enx = (Random.Range(0, 43) + 4) * 8;
                    // On the tick the timer drops to 1, the fall starts at the 6.625 speed cap;
                    // gravity is still skipped for that tick because 1 is inside the hover window.
                    if (ena[2] == 1f) {
                        encvx = 0;
                        encvy = -6.625f;
                    }
                } else if (ena[2] == 0 && encvy == 0f) {
                    soundM.sePlay(13, 0.75f);
                    // bazooka
                    enpEB.EnemyBorn(-1, 75, enx, eny - 16, false, 0, 0, null);
                    enpEB.EnemyBorn(-1, 75, enx, eny - 16, false, 1, 0, null);
                    if (enlife <= 18.75f) {
                        enpEB.EnemyBorn(-1, 75, enx, eny - 16, false, 2, 0, null);
                        enpEB.EnemyBorn(-1, 75, enx, eny - 16, false, 3, 0, null);
                    }
                    // nextact
                    ena[1] = 0;
                    ena[2] = 30f;
                    encvx = 0;
                    encvy = 0;
                }
                break;
            case 5 :
                // Same apex test as state 4. encvx keeps only its sign, as ±0.0001, so the
                // direction survives the 30-tick hover.
                if (ena[2] > 30f) {
                    if (encvy == -0.125f) {
                        ena[2] = 30f;
                        encvx = Mathf.Sign(encvx) * 0.0001f;
                        encvy = 0;
                    }
                } else if (ena[2] > 0) {
                    ena[2]--;
                    // Fires on the first hover tick (30 to 29): seven objects below a quarter
                    // life, else six, each given its loop index as a variant.
                    if (ena[2] == 29f) {
                        soundM.sePlay(13, 0.75f);
                        // ShockWaveD
                        if (enlife <= 18.75f) {
                            //1, 2, 3, 4, 6, 7, 9
                            for (int i = 0; i < 7; i++) {
                                enpEB.EnemyBorn(-1, 94, enx, eny + 27, false, i, 0, null);
                            }
                        } else {
                            //1, 3, 4, 6, 8, 9
                            for (int i = 0; i < 6; i++) {
                                enpEB.EnemyBorn(-1, 94, enx, eny + 27, false, i, 0, null);
                            }
                        }
                    }
                    // On the last hover tick the boss drifts off at 4 in the stored direction.
                    // encvy is set just below zero, so the fall resumes from almost a standstill.
                    if (ena[2] == 1f) {
                        encvx = Mathf.Sign(encvx) * 4;
                        encvy = -0.125f;
                    }
                } else if (ena[2] == 0 && encvy == 0f) {
                    // nextact
                    ena[1] = 0f;
                    // The idle wait after this attack is 45 ticks, against 30 after most attacks
                    // and 40 after state 2.
                    ena[2] = 45f;
                    encvx = 0;
                    encvy = 0;
                }
                break;
            case 6 :
                // On the first tick past the jump's peak the boss flies sideways at 3.25, or 4
                // below a quarter life. It also spawns one object with this boss as its parent, 3
                // away from the player's side.
                if (ena[2] == 2f) {
                    if (encvy == -0.125) {
                        soundM.sePlay(28, 0.75f);
                        ena[2] = 1f; // move
                        if (enlife <= 18.75f) {
                            encvx = Mathf.Sign(encvx) * 4f;
                        } else {
                            encvx = Mathf.Sign(encvx) * 3.25f;
                        }
                        encvy = 0;
                        if (enx <= Game_MyCtrl.myx) {
                            // right
                            enpEB.EnemyBorn(-1, 95, enx - 3, eny - 8, false, 0, 0, gameObject);
                        } else {
                            // left
                            enpEB.EnemyBorn(-1, 95, enx + 3, eny - 8, false, 0, 0, gameObject);
                        }
                    }
                } else if (ena[2] == 1f) {
                    // The flight at timer 1 has gravity off and lasts until x reaches 360 going
                    // right or drops under 40 going left. The boss then falls, and it returns to
                    // state 0 once the vertical speed comes back 0.
                    if ((encvx > 0 && enx >= 360) || (encvx < 0 && enx < 40)) {
                        // end
                        ena[2] = 0f;
                        encvx = 0;
                        encvy = -0.125f;
                    }
                } else if (ena[2] == 0 && encvy == 0f) {
                    // nextact
                    ena[1] = 0f;
                    ena[2] = 30f;
                    encvx = 0;
                    encvy = 0;
                }
                break;
            }
            // Gravity of 0.25 per tick, capped at a fall speed of 6.625, applies except in the
            // hover windows of states 4 and 5 and the flight of state 6.
            if (!(ena[1] == 4 && (1f <= ena[2] && ena[2] < 121f))) {
                if (!(ena[1] == 5 && (1f <= ena[2] && ena[2] < 31f))) {
                    if (!(ena[1] == 6 && ena[2] == 1f)) {
                        encvy -= 0.25f;
                        if (encvy < -6.625) encvy = -6.625f;
                    }
                }
            }
            envx += encvx;
            envy += encvy;
            // The zero-speed tests in the states above read the values copied back here on the
            // following tick.
            shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
            enx = shb.x;
            eny = shb.y;
            encvx = shb.z;
            encvy = shb.w;
        } else {
            // Death countdown: at 0 it starts the fade-out and sets Game_WarpJudge.gamef to 2.
            // While the timer is 180 or more, alpha is (timer - 180)/255 capped at 1, so 435 and
            // above is opaque and 300 gives about 0.47. Every fourth tick also spawns an object up
            // to ±12 in x and ±17 in y from the sprite's offset position.
            ena[2]--;
            if (ena[2] == 0) {
                FadeChange.isFadeOut = true;
                Game_WarpJudge.gamef = 2; // clear
            } else if (ena[2] >= 180) {
                enSR.color = new Color(1f, 1f, 1f, Mathf.Min(1f, (ena[2] - 180f) / 255f));
                if ((int)ena[2] % 4 == 0) {
                    enpEB.EnemyBorn(-1, 96 , enx + px + Random.Range(-12, 13), eny + py + Random.Range(-17, 18), false, 0, 0, null);
                }
            }
            // No collision step while dying: position simply integrates velocity, and no gravity
            // is added.
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
    }
void Shot0() {
    // short-range bullet
    if (ent == 0) {
        if (ena[0] == 0) {
            // Speed depends on the kind: enn 62, 63 and 64 give 4.5, 5 and 5.5. The same offset
            // enn - 62 indexes Shot0_Chr, so enn must keep it inside that array.
            encvx = (enn - 62) * 0.5f + 4.5f;
            encvy = 0;
            enSR.sprite = Shot0_Chr[enn - 62];
            enSR.flipX = false;
            enSR.flipY = false;
        } else {
            encvx = -((enn - 62) * 0.5f + 4.5f);
            encvy = 0;
            enSR.sprite = Shot0_Chr[enn - 62];
            enSR.flipX = true;
            enSR.flipY = false;
        }
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        envx += encvx;
        envy += encvy;
        // A returned horizontal speed of 0 ends the shot. CopyRay, ShockW and Missile1 end the
        // same way.
        shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy,encvx, encvy);
        enx = shb.x;
        eny = shb.y;
        encvx = shb.z;
        encvy = shb.w;
        // destroy
        if (encvx == 0) DestroyEnemy();
    }
}
void CopyRay() {
    // short-range bullet
    if (ent == 0) {
        // Fixed speed 6 in either direction; unlike Shot0, the sprite is not flipped for leftward
        // shots.
        if (ena[0] == 0) {
            encvx = 6f;
            encvy = 0;
        } else {
            encvx = -6f;
            encvy = 0;
        }
        enSR.sprite = CopyRay_Chr[0];
        enSR.flipX = false;
        enSR.flipY = false;
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        envx += encvx;
        envy += encvy;
        shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy,encvx, encvy);
        enx = shb.x;
        eny = shb.y;
        encvx = shb.z;
        encvy = shb.w;
        // destroy
        if (encvx == 0) DestroyEnemy();
    }
}
void Yoyo() {
    // YoyoS, YoyoL
    if (ent == 0) {
        // ena[0] 0..14 picks one of fifteen unnormalised directions, from (0.5,-1) through (1,0),
        // (0,1) and (-1,0) to (-0.5,-1), with no straight-down entry. Diagonals are longer: (1,1)
        // times 6 moves about 8.49 per tick against 6 along an axis. Values outside 0..14 leave
        // the velocity as it was.
        switch ((int)ena[0]) {
        case 0 : encvx = 0.50f; encvy = -1f;   break;
        case 1 : encvx = 1.00f; encvy = -1f;   break;
        case 2 : encvx = 1f;    encvy = -0.50f;break;
        case 3 : encvx = 1f;    encvy = 0f;    break;
        case 4 : encvx = 1f;    encvy = 0.50f; break;
        case 5 : encvx = 1f;    encvy = 1f;    break;
        case 6 : encvx = 0.50f; encvy = 1f;    break;
        case 7 : encvx = 0f;    encvy = 1f;    break;
        case 8 : encvx = -0.50f;encvy = 1f;    break;
        case 9 : encvx = -1f;   encvy = 1f;    break;
        case 10: encvx = -1f;   encvy = 0.50f; break;
        case 11: encvx = -1f;   encvy = 0f;    break;
        case 12: encvx = -1f;   encvy = -0.50f;break;
        case 13: encvx = -1f;   encvy = -1f;   break;
        case 14: encvx = -0.50f;encvy = -1f;   break;
        }
        // enn 66 scales the direction by 6; any other kind scales it by 9.
        if (enn == 66) {
            encvx *= 6;
            encvy *= 6;
            enSR.sprite = YoyoS_Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        } else {
            encvx *= 9;
            encvy *= 9;
            enSR.sprite = YoyoL_Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        // Homing starts at ent (enn-66)*5+10, which is 10 for enn 66 and 15 for enn 67, or at once
        // when ena[0] is 16. From then on, each tick re-aims at 3 below the player's y at the
        // kind's fixed speed.
        if (ent >= (enn - 66) * 5 + 10 || ena[0] == 16f) {
            // homing
            float k = Mathf.Atan2(Game_MyCtrl.myy - 3f - eny, Game_MyCtrl.myx - enx);
            if (enn == 66) {
                encvx = Mathf.Cos(k) * 6f;
                encvy = Mathf.Sin(k) * 6f;
            } else {
                encvx = Mathf.Cos(k) * 9f;
                encvy = Mathf.Sin(k) * 9f;
            }
        }
        // Moves without the collision step, so walls never stop it and nothing in this routine
        // removes it.
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }
}

void SwordS() {
    // Slash
    if (ent == 0) {
        enSR.color = new Color(1f, 1f, 1f, 1f);
        if (ena[0] == 0) {
            enSR.sprite = SwordS_Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        } else {
            enSR.sprite = SwordS_Chr[0];
            enSR.flipX = true;
            enSR.flipY = false;
        }
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        // Lives 10 ticks and never moves, fading linearly: alpha is 1 - ent/10, so ent 5 draws at
        // half opacity.
        if (ent >= 10) {
            DestroyEnemy();
            return;
        }
        enSR.color = new Color(1f, 1f, 1f, 1f - (ent / 10f));
    }
}
void SwordW() {
    // Slash fly
    if (ent == 0) {
        if (ena[0] == 0) {
            encvx = 6f;
            encvy = 0;
            enSR.sprite = SwordS_Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        } else {
            encvx = -6f;
            encvy = 0;
            enSR.sprite = SwordS_Chr[0];
            enSR.flipX = true;
            enSR.flipY = false;
        }
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        envx += encvx;
        envy += encvy;
        shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy,encvx, encvy);
        enx = shb.x;
        eny = shb.y;
        encvx = shb.z;
        encvy = shb.w;
        // Removed after 15 ticks or when the collision step returns zero horizontal speed.
        if (ent >= 15 || encvx == 0) DestroyEnemy();
    }
}
void SwordF() {
    // Slash flash
    if (ent == 0) {
        encvx = 0;
        // Moves down 8 per tick with no collision step, and is kept only while Game_MyCtrl.myj is
        // nonzero.
        encvy = -8f;
        enSR.color = new Color(1f, 1f, 1f, 0.75f);
        if (ena[0] == 0) {
            enSR.sprite = SwordF_Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        } else {
            enSR.sprite = SwordF_Chr[0];
            enSR.flipX = true;
            enSR.flipY = false;
        }
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
        if (Game_MyCtrl.myj == 0) DestroyEnemy();
    }
}

void Grenade0() {
    // Grenade0 downfall
    if (ent == 0) {
        // Lobbed at ±1.25 sideways and 3.5 up; gravity of 0.25 per tick, capped at 6.5 down, turns
        // this into an arc.
        if (ena[0] == 0) {
            encvx = 1.25f;
            encvy = 3.5f;
        } else {
            encvx = -1.25f;
            encvy = 3.5f;
        }
        enSR.sprite = Grenade_Chr[0];
        enSR.flipX = false;
        enSR.flipY = false;
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        encvy -= 0.25f;
        if (encvy < -6.5f) encvy = -6.5f;
        envx += encvx;
        envy += encvy;
        shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy,encvx, encvy);
        enx = shb.x;
        eny = shb.y;
        encvx = shb.z;
        encvy = shb.w;
        // destroy
        if (encvx == 0 || ent >= 120) {
            // Ends when stopped sideways or after 120 ticks. endie is set before
            // Game_MyCtrl.myatcn is lowered, so it is lowered once for this grenade; another
            // object then spawns at the sprite's offset position.
            soundM.sePlay(20, 0.75f);
            if (!endie) {
                endie = true;
                Game_MyCtrl.myatcn--;
            }
            enpEB.EnemyBorn(-1, 97 , enx + px, eny + py, false, 0, 1, null);
            DestroyEnemy();
        }
    }
}
void Teal() {
    // Teal
    envx = 0;
    envy = 0;
    // enp is a Unity object, so == null is also true once it has been destroyed, which ends this
    // object together with its parent.
    if (enp == null) {
        DestroyEnemy();
    } else {
        Vector3 enpp = enp.GetComponent<Game_EnemyCtrl>().GetPos();
        enSR.sprite = Teal_Chr[0];
        // Each tick it sits 24 to the player's side of the parent at its own y, and it ends as
        // soon as the parent's GetAct(1) is anything but 1.
        if (enpp.x <= Game_MyCtrl.myx) {
            enx = enpp.x + 24f;
            enSR.flipX = false;
            enSR.flipY = false;
        } else {
            enx = enpp.x - 24f;
            enSR.flipX = true;
            enSR.flipY = false;
        }
        if (enp.GetComponent<Game_EnemyCtrl>().GetAct(1) != 1f) {
            DestroyEnemy();
        }
    }
}

void Laser0() {
    // laser
    if (ent == 0) {
        // During the charge it drifts at ±3; once charged it flies at ±6.
        if (ena[0] == 0) {
            encvx = 3f;
            encvy = 0;
            enSR.sprite = Laser_Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        } else {
            encvx = -3f;
            encvy = 0; 
            enSR.sprite = Laser_Chr[0];
            enSR.flipX = true;
            enSR.flipY = false;
        }
        ena[1] = 0f; // 0:charge 1:shot
        ena[2] = 16f; // charge
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        if (ena[1] == 0f) {
            ena[2]--;
            // The charge grows the x scale by 0.015 per tick: 0.015 at timer 15, up to 16 × 0.015
            // = 0.24 at 0, the full width set below.
            transform.localScale = new Vector3((16f - ena[2]) * 0.375f * 4 * 0.01f, 0.01f, 1);
            if (ena[2] == 0) {
                // end charge
                transform.localScale = new Vector3(0.24f, 0.01f, 1);
                ena[1] = 1f; // shot
                ena[2] = 0f;
                if (ena[0] == 0) {
                    encvx = 6f;
                } else {
                    encvx = -6f;
                }
                encvy = 0f;
            }
        }
            
        // No collision step: the laser is never stopped or removed in this routine.
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }
}
void Shot1() {
    // burner0
    if (ent == 0) {
        if (ena[0] == 0) {
            encvx = 5f;
            encvy = 0;
        } else {
            encvx = -5f;
            encvy = 0;
        }
        enSR.sprite = Burner_Chr[1];
        enSR.flipX = false;
        enSR.flipY = false;
    }
    envx = 0;
    envy = 0;
    // Blinks between full colour and dark grey every two ticks (ent % 4 of 0,1 versus 2,3). It
    // flies straight at ±5 with no collision step.
    if (ent % 4 < 2) {
        enSR.color = new Color(1f, 1f, 1f, 1f);
    } else {
        enSR.color = new Color(0.25f, 0.25f, 0.25f, 1f);
    }
    if (!endie) {
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }
}
void ShockW() {
    // air blast shot
    if (ent == 0) {
        // Three speed pairs, 5, 3.5 and 2, with even ena[0] going right and odd going left. All
        // start level and fall under gravity until the collision step stops them sideways.
        switch ((int)ena[0]) {
        case 0 : encvx = 5;    encvy = 0; enSR.flipX = false; enSR.flipY = false; break;
        case 1 : encvx = -5;   encvy = 0; enSR.flipX = true; enSR.flipY = false; break;
        case 2 : encvx = 3.5f; encvy = 0; enSR.flipX = false; enSR.flipY = false; break;
        case 3 : encvx = -3.5f;encvy = 0; enSR.flipX = true; enSR.flipY = false; break;
        case 4 : encvx = 2;    encvy = 0; enSR.flipX = false; enSR.flipY = false; break;
        case 5 : encvx = -2;   encvy = 0; enSR.flipX = true; enSR.flipY = false; break;
        }
        enSR.sprite = ShockW_Chr[0];
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        encvy -= 0.25f;
        if (encvy < -6.5f) encvy = -6.5f;
        envx += encvx;
        envy += encvy;
        shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy,encvx, encvy);
        enx = shb.x;
        eny = shb.y;
        encvx = shb.z;
        encvy = shb.w;
        // destroy
        if (encvx == 0) DestroyEnemy();
    }
}

void Missile0() {
    // lock on missile
    if (ent == 0) {
        // Has half a point of life. Its velocity is aimed once, at the player's position when it
        // spawns, at speed 3.5, and it does not steer afterwards.
        enlife = 0.5f;
        float k = Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);
        encvx = Mathf.Cos(k) * 3.5f;
        encvy = Mathf.Sin(k) * 3.5f;
    }
    envx = 0;
    envy = 0;
    // anit cycles 0..3, flipping the sprite vertically for two of every four ticks.
    anit = (anit + 1) % 4;
    enSR.sprite = Missile_Chr[0];
    if (anit < 2) {
        // frame0 frame1
        enSR.flipX = false;
        enSR.flipY = false;
    } else {
        // frame2 frame3
        enSR.flipX = false;
        enSR.flipY = true;
    }
    // Turns the sprite to the direction of travel by converting the Atan2 result from radians to
    // degrees about the z axis.
    transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(encvy, encvx) * 180f / Mathf.PI);
    if (!endie) {
        envx += encvx;
        envy += encvy;
        shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy,encvx, encvy);
        enx = shb.x;
        eny = shb.y;
        encvx = shb.z;
        encvy = shb.w;
        // destroy
        if (encvx == 100f) DestroyEnemy();
    }
}
void Shot2() {
    // burner1
    if (ent == 0) {
        // Starts with a tiny upward speed of 64/1024 = 0.0625, so after the first 0.125 of gravity
        // it is already -0.0625 and falling. Gravity is half that of the grenades and caps at
        // 6.5625.
        enlife = 0.5f;
        encvx = 0;
        encvy = 64f / 1024f;
        enSR.sprite = Burner_Chr[1];
        enSR.flipX = false;
        enSR.flipY = false;
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        encvy -= 0.125f;
        if (encvy < -6.5625f) encvy = -6.5625f;
        envx += encvx;
        envy += encvy;
        shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy,encvx, encvy);
        enx = shb.x;
        eny = shb.y;
        encvx = shb.z;
        encvy = shb.w;
        // replace
        if (encvy == 0) {
            // Once the returned vertical speed is 0, it replaces itself with another object placed
            // 5 below its offset position.
            enpEB.EnemyBorn(-1, 78 , enx + px, eny + py - 5, false, 0, 0, null);
            DestroyEnemy(); 
        }
    }
}
void FlameB() {
    // flame burner
    if (ent == 0) {
        encvx = 0;
        encvy = 0;
        ena[1] = 0f;
        // The timer of 60 drives a grow, hold and shrink cycle in y scale: 59..55 grows by 0.004
        // per tick to 0.02, 54..6 holds 0.02, 5..1 shrinks from 0.016 to 0, and 0 removes it.
        ena[2] = 60f; // t2
    }
    envx = 0;
    envy = 0;
    // The horizontal flip toggles every 5 ticks as anit cycles 0..9; ena[0] sets the vertical
    // flip, so 1 turns the flame upside down.
    anit = (anit + 1) % 10;
    enSR.sprite = Burner_Chr[0];
    if (anit < 5) {
        enSR.flipX = false;
    } else {
        enSR.flipX = true;
    }
    if (ena[0] == 0) {
        enSR.flipY = false;
    } else {
        enSR.flipY = true;
    }
    if (!endie) {
        ena[2]--; // t2 decrement
        if (ena[2] > 54f) {
            // 0.02 4 px frame (5 frame)
            transform.localScale = new Vector3(0.01f, -(ena[2] - 60f) * 0.02f / 5, 1);
        } else if (ena[2] > 5) {
            // 2.4 px 5 frame
            transform.localScale = new Vector3(0.01f, 0.02f, 1);
        } else if (ena[2] > 0) {
            // 0.02 4 px frame (5 frame)
            transform.localScale = new Vector3(0.01f, (ena[2] - 1f) * 0.02f / 5, 1);
        } else if (ena[2] == 0) {
            // destroy
            DestroyEnemy();
        }
    }
}

void Shot3() {
    // Grenade1 downfall
    if (ent == 0) {
        // Nine launch variants share an upward speed of 4.5: 0..3 go left in steps of 0.75 up to
        // 3, 4..7 go right the same way, and 8 goes straight up.
        switch ((int)ena[0]) {
        case 0 : encvx = -0.75f;encvy = 4.5f; break;
        case 1 : encvx = -1.5f; encvy = 4.5f; break;
        case 2 : encvx = -2.25f;encvy = 4.5f; break;
        case 3 : encvx = -3f;   encvy = 4.5f; break;
        case 4 : encvx = 0.75f; encvy = 4.5f; break;
        case 5 : encvx = 1.5f;  encvy = 4.5f; break;
        case 6 : encvx = 2.25f; encvy = 4.5f; break;
        case 7 : encvx = 3f;    encvy = 4.5f; break;
        case 8 : encvx = 0;     encvy = 4.5f; break;
        }
        enSR.sprite = Grenade_Chr[0];
        enSR.flipX = false;
        enSR.flipY = false;
    }
    envx = 0;
    envy = 0;
    if (!endie) {
        encvy -= 0.25f;
        if (encvy < -6.5f) encvy = -6.5f;
        envx += encvx;
        envy += encvy;
        // Moves without the collision step, and nothing in this routine removes it.
        enx += envx;
        eny += envy;
    }
}
void Missile1() {
    // lock on missile1
    if (ent == 0) {
        enlife = 0.5f;
        // Starts at 0.25 and gains 0.0625 per tick in its facing direction, so after 12 ticks it
        // moves at 1.0. Only a zero horizontal speed returned by the collision step removes it.
        if (ena[0] == 0) {
            encvx = 0.25f;
            encvy = 0;
            enSR.sprite = Missile_Chr[0];
            enSR.flipX = false;
            enSR.flipY = false;
        } else {
            encvx = -0.25f;
            encvy = 0;
            enSR.sprite = Missile_Chr[0];
            enSR.flipX = true;
            enSR.flipY = false;
        }
    }
    envx = 0;
    envy = 0;
    anit = (anit + 1) % 4;
    enSR.sprite = Missile_Chr[0];
    if (anit < 2) {
        // frame0 frame1
        enSR.flipY = false;
    } else {
        // frame2 frame3
        enSR.flipY = true;
    }
    // Facing is set again every tick from ena[0], because the animation step above changes only
    // flipY.
    if (ena[0] == 0) {
        enSR.flipX = false;
    } else {
        enSR.flipX = true;
    }
    if (!endie) {
        if (ena[0] == 0) {
            encvx += 0.0625f;
        } else {
            encvx -= 0.0625f;
        }
        envx += encvx;
        envy += encvy;
        shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy,encvx, encvy);
        enx = shb.x;
        eny = shb.y;
        encvx = shb.z;
        encvy = shb.w;
        // destroy
        if (encvx == 0) DestroyEnemy();
    }
}

}
