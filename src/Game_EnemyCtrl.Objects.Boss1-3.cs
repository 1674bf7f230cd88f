/*
 * Per-frame behaviour for many enemy, pickup, lift and boss kinds, all working on the shared
 * fields of Game_EnemyCtrl. Many routines share one shape: setup when ent is 0, a reset of
 * envx/envy, sprite and flip choice from a state in ena[1] and a countdown in ena[2], then, only
 * while endie is false, state changes, gravity and movement. Shiraneyo and the three bosses pass
 * their intended motion to Game_SpHitBG.SpHitBG and take back position from x/y and velocity from
 * z/w, while lifts add velocity to position directly. Spawns go through enpEB.EnemyBorn, sounds
 * through soundM.sePlay, and bosses register with bgWJ.OnBoss during setup.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {
  /// <summary>
  /// シラネーヨ
  /// </summary>
  void Shiraneyo(){
    // Setup when ent is 0: sets life, starts a 0.75 walk toward the player's side, and clears the
    // state (ena[1]) and timer (ena[2]).
    if (ent == 0) {
      enlife = 8.75f;
      if (enx <= Game_MyCtrl.myx) {
        encvx =  0.75f;
        encvy =   0.00f;
      }else{
        encvx = -0.75f;
        encvy =   0.00f;
      }
      ena[1] = 0;
      ena[2] = 0;
    }
    // envx/envy are this frame's displacement and are rebuilt from zero on every call, while
    // encvx/encvy keep velocity across frames.
    envx = 0;
    envy = 0;
    // Sprite by state. State 0 walks on a 30-tick cycle (frame 0 for 20 ticks, frame 1 for 10) and
    // faces its velocity; states 1 and 2 face the player instead.
    switch ((int)ena[1]) {
      case 0:
        anit = (anit + 1) % 30;
        if (anit < 20) {
          anic = 0;
        }else{
          anic = 1;
        }
        enSR.sprite = Shiraneyo_Chr[anic];
        if (0 <= encvx) {
          enSR.flipX = false;
          enSR.flipY = false;
        }else{
          enSR.flipX = true;
          enSR.flipY = false;
        }
        break;
        
      case 1:
        // Shows frame 2 while the countdown in ena[2] is above 20, otherwise frame 0.
        if (20 < ena[2]) {
          anic = 2;
        }else{
          anic = 0;
        }
        enSR.sprite = Shiraneyo_Chr[anic];
        if (enx <= Game_MyCtrl.myx) {
          enSR.flipX = false;
          enSR.flipY = false;
        }else{
          enSR.flipX = true;
          enSR.flipY = false;
        }
        break;
        
      case 2:
        anic = 3;
        enSR.sprite = Shiraneyo_Chr[anic];
        if (enx <= Game_MyCtrl.myx) {
          enSR.flipX = false;
          enSR.flipY = false;
        }else{
          enSR.flipX = true;
          enSR.flipY = false;
        }
        break;
    }
    // The logic runs only while alive; once endie is set, position and velocity are no longer
    // updated here.
    if (endie == false) {
      switch ((int)ena[1]) {
        case 0:
          // Jumps when the player is higher (myy above eny) and within 22 horizontally: state 2
          // with upward speed 6.625 and no horizontal speed.
          if (eny < Game_MyCtrl.myy &&
              Mathf.Abs(enx - Game_MyCtrl.myx) < (4 + 18)) {
            soundM.sePlay(27, 0.75f);
            ena[1] = 2;
            ena[2] = 0;
            encvx = 0.00f;
            encvy = 6.625f;
          }
          break;
        
        case 1:
          // Pre-decrement: the shot (kind 74, 20 to the player's side) spawns on the tick ena[2]
          // reaches 29, and walking toward the player resumes at 0. The sixth argument is 0 for a
          // right-side spawn and 1 for a left-side one.
          if (--ena[2] == 29) {
            soundM.sePlay(23, 0.75f);
            if (enx <= Game_MyCtrl.myx) {
              enpEB.EnemyBorn(-1, 74, enx + 16 + 4, eny + 6 + 1, false, 0.00f, 0.00f, null);
            }else{
              enpEB.EnemyBorn(-1, 74, enx - 16 - 4, eny + 6 + 1, false, 1.00f, 0.00f, null);
            }
          }else if (ena[2] == 0) {
            ena[1] = 0;
            ena[2] = 0;
            if (enx <= Game_MyCtrl.myx) {
              encvx =  0.75f;
            }else{
              encvx = -0.75f;
            }
            encvy = 0.00f;
          }
          break;
        
        case 2:
          // Landing is read from encvy being exactly 0. Starting at 6.625, steps of 0.25 only
          // reach values like 0.125 and -0.125, never 0, so only the write-back from SpHitBG ends
          // the jump.
          if (encvy == 0.00f) {
            soundM.sePlay(6, 0.75f);
            ena[1] = 0;
            ena[2] = 0;
            if (enx <= Game_MyCtrl.myx) {
              encvx =  0.75f;
            }else{
              encvx = -0.75f;
            }
            encvy = 0.00f;
          }
          break;
      }
      // Gravity of 0.25 per frame, with the fall speed capped at 6.5.
      encvy -= 0.125f + 0.125f;
      if (encvy <= -6.5f) {
        encvy = -6.5f;
      }
      envx += encvx;
      envy += encvy;
      // SpHitBG gets the intended displacement and velocities; its x/y replace the position and
      // z/w replace the velocities, which is the write-back the state-2 landing test depends on.
      shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
      enx = shb.x;
      eny = shb.y;
      encvx = shb.z;
      encvy = shb.w;
    }
  }
  /// <summary>
  /// ファン
  /// </summary>
  void Fan(){
    // The facing is chosen once during setup: ena[0] is 0 when spawned left of or level with the
    // player, 1 otherwise, and Fan never changes it afterwards.
    if (ent == 0) {
      encvx =  0.00f;
      encvy =  0.00f;
      if (enx <= Game_MyCtrl.myx) {
        ena[0] = 0;
      }else{
        ena[0] = 1;
      }
    }
    envx = 0;
    envy = 0;
    // 10-tick animation: frame 0 for 5 ticks, frame 1 for 5.
    anit = (anit + 1) % 10;
    if (anit < 5) {
      anic = 0;
    }else{
      anic = 1;
    }
    enSR.sprite = Fan_Chr[anic];
    if (ena[0] == 0) {
      enSR.flipX = false;
      enSR.flipY = false;
    }else{
      enSR.flipX = true;
      enSR.flipY = false;
    }
    if (endie == false) {
      int ins;
      // ins is 1 when Game_MyCtrl.mys is true, which raises the lower edge of the band below by 8.
      if (Game_MyCtrl.mys == false) {
        ins = 0;
      }else{
        ins = 1;
      }
      // The vertical band is myy - eny from -22 (or -14 when ins is 1) up to but not including 30.
      // For example, a player 10 above the fan gives 10, which is inside.
      if ((-22 + (ins * 8)) <= (Game_MyCtrl.myy - eny) && 
          (Game_MyCtrl.myy - eny) < (4 + 22 + 4)) {
        // Only a player on the side the fan faces is affected: mysenp gains 1 per frame for a
        // right-facing fan (ena[0] 0) and loses 1 for a left-facing one.
        if (ena[0] == 0) {
          if (enx <= Game_MyCtrl.myx) {
            Game_MyCtrl.mysenp += 1;
          }
        }else{
          if (Game_MyCtrl.myx < enx) {
            Game_MyCtrl.mysenp -= 1;
          }
        }
      }
    }
  }
  /// <summary>
  /// 地雷
  /// </summary>
  void LandMine(){
    // Starts unarmed (state 0) with velocity and timer cleared.
    if (ent == 0) {
      encvx =  0.00f;
      encvy =  0.00f;
      ena[1] = 0;
      ena[2] = 0;
    }
    envx = 0;
    envy = 0;
    // The blink runs on a 20-tick cycle while idle and a 4-tick cycle once armed.
    switch ((int)ena[1]) {
      case 0:
        anit = (anit + 1) % 20;
        if (anit < 10) {
          anic = 0;
        }else{
          anic = 1;
        }
        break;
        
      case 1:
        anit = (anit + 1) % 4;
        if (anit < 2) {
          anic = 0;
        }else{
          anic = 1;
        }
        break;
    }
    enSR.sprite = LandMine_Chr[anic];
    enSR.flipX = false;
    enSR.flipY = false;
    if (endie == false) {
      switch ((int)ena[1]) {
        case 0:
          // Arms when both myy + 12 and myx are within 48 of the mine, starting a 60-frame fuse in
          // ena[2].
          if (Mathf.Abs(Game_MyCtrl.myy + 12 - eny) < (16 + 16 + 16) &&
              Mathf.Abs(Game_MyCtrl.myx       - enx) < (16 + 16 + 16)) {
            ena[1] = 1;
            ena[2] = 60;
          }
          break;
        
        case 1:
          // The fuse ticks down each frame, and being within 8 on both axes drops it to 0 at once.
          --ena[2];
          if (Mathf.Abs(Game_MyCtrl.myy + 12 - eny) < (      4 + 4) &&
              Mathf.Abs(Game_MyCtrl.myx       - enx) < (      4 + 4)) {
            ena[2] = 0;
          }
          // Explodes: plays sound 13, spawns kind 97 at (enx + px, eny + py), calls DestroyEnemy
          // and returns.
          if (ena[2] == 0) {
            soundM.sePlay(13, 0.75f);
            enpEB.EnemyBorn(-1, 97, enx + px, eny + py, false, 2.00f, 0.00f, null);
            DestroyEnemy();
            return;
          }
          break;
      }
    }
  }
  /// <summary>
  /// バーナー
  /// </summary>
  void Burner0(){
    // Starts idle (state 0) with a 20-frame countdown before the first flame.
    if (ent == 0) {
      encvx =  0.00f;
      encvy =  0.00f;
      ena[1] =   0;
      ena[2] =  20;
    }
    envx = 0;
    envy = 0;
    // The single sprite flickers by toggling flipX every 5 ticks.
    anit = (anit + 1) % 10;
    enSR.sprite = Burner_Chr[0];
    if (anit < 5) {
      enSR.flipX =  false;
    }else{
      enSR.flipX =  true;
    }
    // ena[0] is read but not set in this routine; any nonzero value flips the sprite vertically.
    if (ena[0] == 0) {
      enSR.flipY = false;
    }else{
      enSR.flipY =  true;
    }
    if (endie == false) {
      // One countdown shared by both states, decremented before the state checks.
      --ena[2];
      switch ((int)ena[1]) {
        case 0:
          // Idle ends, and the flame phase starts with 180 frames.
          if (ena[2] == 0) {
            ena[1] =  1;
            ena[2] = 180;
          }
          break;
        
        case 1:
          // The Y scale ramps up and down as 0.02 * step / 5. Examples: ena[2] 179 gives 0.004,
          // 175 gives 0.02, which holds until 6; then 5 gives 0.016, shrinking to 0 at 1, so the
          // scale stays 0 through the following idle phase.
          if (ena[2] > 180 - 6) {
            transform.localScale = new Vector3(0.01f, -(ena[2] - 180) * 4 * 0.005f / 5, 1);
          }else if (ena[2] > 5) {
            transform.localScale = new Vector3(0.01f, 4 * 0.005f, 1);
          }else if (ena[2] > 0) {
            transform.localScale = new Vector3(0.01f, (ena[2] - 1) * 4 * 0.005f / 5, 1);
          }else if (ena[2] == 0) {
            ena[1] =   0;
            // The next idle gap is 40 to 115 frames in steps of 5, since Random.Range(0, 16)
            // yields 0 to 15.
            ena[2] = Random.Range(0, 16) * 5 + 40;
          }
          break;
      }
    }
  }
  /// <summary>
  /// バーナー
  /// </summary>
  void Buttery(){
    if (ent == 0) {
      encvx =  0.00f;
      encvy =  0.00f;
      ena[1] =   0;
      ena[2] =  20;
      // The renderer is turned off, so this emitter is never drawn; its first shot comes after 20
      // frames.
      enSR.enabled = false;
    }
    envx = 0;
    envy = 0;
    if (endie == false) {
      --ena[2];
      // Fires kind 80 at half the usual volume, 16 to the right when ena[0] is 0 and 16 to the
      // left otherwise.
      if (ena[2] == 0) {
        soundM.sePlay(20, 0.75f * 0.50f);
        if (ena[0] == 0) {
          enpEB.EnemyBorn(-1, 80, enx + 16, eny + 0, false, 0.00f, 0.00f, null);
        }else{
          enpEB.EnemyBorn(-1, 80, enx - 16, eny + 0, false, 1.00f, 0.00f, null);
        }
        // Waits 60 to 114 frames in steps of 6 (Random.Range(0, 10) gives 0 to 9).
        ena[2] = Random.Range(0, 10) * 6 + 60;
      }
    }
  }
  /// <summary>
  /// 横移動リフト
  /// </summary>
  void LiftL(){
    if (ent == 0) {
      // ena[0] holds the travel sign (+1 or -1), recomputed every frame below.
      ena[0] = 1;
      enSR.sprite = Lift_Chr[0];
      enSR.flipX = false;
      enSR.flipY = false;
    }
    envx = 0;
    envy = 0;
    if (endie == false) {
      // The sign follows ent % 300: values 75 to 224 give -1 and the rest +1. Over the 300 values
      // that is 150 of each, so the speeds sum to zero over a full cycle.
      if (75 <= ent % 300 && ent % 300 < 225) {
        ena[0] = -1;
      }else{
        ena[0] = 1;
      }
      // enn 29 to 36 pick eight directions 45 degrees apart, turning clockwise: 29 is +y, 31 is
      // +x, 33 is -y and 35 is -x. Diagonals move 1 on each axis.
      switch (enn) {
        case 29:
          encvx = 0f             ;
          encvy = ena[0];
          break;
        
        case 30:
          encvx =     ena[0];
          encvy =     ena[0];
          break;
        
        case 31:
          encvx =     ena[0];
          encvy = 0f             ;
          break;
        
        case 32:
          encvx =     ena[0];
          encvy =   - ena[0];
          break;
        
        case 33:
          encvx = 0f             ;
          encvy =   - ena[0];
          break;
        
        case 34:
          encvx =   - ena[0];
          encvy =   - ena[0];
          break;
        
        case 35:
          encvx =   - ena[0];
          encvy = 0f             ;
          break;
        
        case 36:
          encvx =   - ena[0];
          encvy =     ena[0];
          break;
      }
      // Lifts move straight to their new position without going through SpHitBG.
      envx += encvx;
      envy += encvy;
      enx += envx;
      eny += envy;
    }
  }
  /// <summary>
  /// 円移動リフト
  /// </summary>
  void LiftC(){
    if (ent == 0) {
      // The circle centre goes in ena[0]/ena[1] and the angle in ena[2]. For 37 and 38 the centre
      // is 80 below at angle 270, otherwise 80 above at angle 90, so the start point lies on the
      // circle (for example, 270 gives ry = eny - 80 + 80 = eny).
      if (enn == 37 || enn == 38) {
        ena[0] = enx;
        ena[1] = eny - 80;
        ena[2] = 270;
      }else{
        ena[0] = enx;
        ena[1] = eny + 80;
        ena[2] =  90;
      }
      enSR.sprite = Lift_Chr[0];
      enSR.flipX = false;
      enSR.flipY = false;
    }
    envx = 0;
    envy = 0;
    if (endie == false) {
      // 37 and 39 add one degree per frame and the others subtract one, so a full turn takes 360
      // frames. Because of the minus on the sine, an increasing angle moves clockwise.
      if (enn == 37 || enn == 39) {
        ++ena[2];
      }else{
        --ena[2];
      }
      // Keeps the angle within [0, 360).
      if (ena[2] <  0  ) {
        ena[2] += 360;
      }
      if (360 <= ena[2]) {
        ena[2] -= 360;
      }
      float rx = ena[0] + Mathf.Cos(ena[2] * Mathf.Deg2Rad) * 80;
      float ry = ena[1] - Mathf.Sin(ena[2] * Mathf.Deg2Rad) * 80;
      // Velocity is the change from last frame's position: along the 80-radius circle this is
      // about 80 * π / 180 ≈ 1.4 per frame.
      encvx = rx - enx;
      encvy = ry - eny;
      envx = encvx;
      envy = encvy;
      enx = rx;
      eny = ry;
    }
  }
  /// <summary>
  /// 自由落下リフト
  /// </summary>
  void LiftF(){
    if (ent == 0) {
      encvx =  0.00f;
      encvy =  0.00f;
      enSR.sprite = Lift_Chr[0];
      enSR.flipX = false;
      enSR.flipY = false;
    }
    envx = 0;
    envy = 0;
    if (endie == false) {
      encvx = 0;
      // Falls at 3 per frame only while Game_MyCtrl.mylift is this lift's GameObject, and stands
      // still otherwise.
      if (Game_MyCtrl.mylift == this.gameObject) {
        encvy = -3;
      }else{
        encvy = 0;
      }
      envx += encvx;
      envy += encvy;
      enx += envx;
      eny += envy;
    }
  }
  /// <summary>
  /// 壁
  /// </summary>
  void Wall(){
    if (ent == 0) {
      enlife = 0.5f;
      // The sprite comes from enn - 42, so enn 42 uses Wall_Chr[0].
      enSR.sprite = Wall_Chr[(enn - 42)];
      enSR.flipX = false;
      enSR.flipY = false;
    }
  }
  /// <summary>
  /// コイン
  /// </summary>
  void Coin(){
    anit = (anit + 1) % 10;
    if (anit < 5) {
      // Each coin kind owns two frames that alternate every 5 ticks: enn 46 uses Coin_Chr 0 and 1,
      // enn 47 uses 2 and 3.
      anic = (enn - 46) * 2 + 0;
    }else{
      anic = (enn - 46) * 2 + 1;
    }
    enSR.sprite = Coin_Chr[anic];
    enSR.flipX = false;
    enSR.flipY = false;
  }
  /// <summary>
  /// ドリンク
  /// </summary>
  void Drink(){
    if (ent == 0) {
      // The sprite is set once from enn - 48, so enn 48 uses Drink_Chr[0].
      enSR.sprite = Drink_Chr[enn - 48];
      enSR.flipX = false;
      enSR.flipY = false;
    }
  }
  /// <summary>
  /// １ＵＰ
  /// </summary>
  void OneUp(){
    // Two frames alternating every 5 ticks.
    anit = (anit + 1) % 10;
    if (anit < 5) {
      anic = 0;
    }else{
      anic = 1;
    }
    enSR.sprite = OneUp_Chr[anic];
    enSR.flipX = false;
    enSR.flipY = false;
  }
  /// <summary>
  /// データチップ
  /// </summary>
  void DataChip(){
    anit = (anit + 1) % 10;
    if (anit < 5) {
      anic = 0;
    }else{
      anic = 1;
    }
    enSR.sprite = DataChip_Chr[anic];
    enSR.flipX = false;
    enSR.flipY = false;
  }
  /// <summary>
  /// BOSS1
  /// </summary>
  void Boss1(){
    // Registers as boss 0 with 30 life and waits 45 frames in state 0.
    if (ent == 0) {
      enlife = 30f;
      bgWJ.OnBoss(0, this.gameObject, enlife);
      encvx =  0.00f;
      encvy =  0.00f;
      ena[1] =   0;
      ena[2] =  45;
    }
    envx = 0;
    envy = 0;
    if (endie == false) {
      switch ((int)ena[1]) {
        case 0:
          anic = 0;
          enSR.sprite = Boss1_Chr[anic];
          if (enx <= Game_MyCtrl.myx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
        
        case 1:
          // 24-tick walk cycle showing frames 1, 2, 3, 2 for 6 ticks each.
          anit = (anit + 1) % 24;
          if (anit < 6) {
            anic = 1;
          }else if (anit < 12) {
            anic = 2;
          }else if (anit < 18) {
            anic = 3;
          }else{
            anic = 2;
          }
          enSR.sprite = Boss1_Chr[anic];
          if (0 <= encvx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
        
        case 2:
        case 3:
          // This display runs before the decrement, so it sees 60 down to 1: frame 4 for 60 to 54,
          // 5 for 53 to 47, 6 for 46 to 40, then 0. The shot fires in the logic of the frame that
          // showed 40.
          if (53 < ena[2]) {
            anic = 4;
          }else if (46 < ena[2]) {
            anic = 5;
          }else if (39 < ena[2]) {
            anic = 6;
          }else{
            anic = 0;
          }
          enSR.sprite = Boss1_Chr[anic];
          if (enx <= Game_MyCtrl.myx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
      }
    }else{
      // Dead: frame 7, with flipX the reverse of the walking rule.
      anic = 7;
      enSR.sprite = Boss1_Chr[anic];
      if (0 <= encvx) {
        enSR.flipX = true;
        enSR.flipY = false;
      }else{
        enSR.flipX = false;
        enSR.flipY = false;
      }
    }
    if (endie == false) {
      switch ((int)ena[1]) {
        case 0:
          // When the wait ends: a 40% chance of attacking (40% of those go to state 2 and the rest
          // to state 3, so 16% and 24% overall); otherwise a walk at 3, 4 or 5 toward the player.
          --ena[2];
          if (ena[2] == 0) {
            if (Random.value < 0.40f) {
              if (Random.value < 0.40f) {
                ena[1] =  2;
              }else{
                ena[1] =  3;
              }
              ena[2] = 60;
              encvx =  0.00f;
              encvy =  0.00f;
            }else{
              ena[1] =  1;
              ena[2] =  0;
              if (enx <= Game_MyCtrl.myx) {
                encvx = Random.Range(0, 3) + 3;
              }else{
                encvx = -(Random.Range(0, 3) + 3);
              }
              encvy =  0.00f;
            }
          }
          break;
        
        case 1:
          // The walk ends once the boss has passed the player by 80 in its direction of travel, or
          // when encvx has become 0; it then waits 45 frames.
          if ( 0     < encvx && Game_MyCtrl.myx - enx <= -80) {
            encvx = 0;
            encvy = 0;
            ena[1] = 0;
            ena[2] = 45;
          }else if (0     > encvx && Game_MyCtrl.myx - enx >   80) {
            encvx = 0;
            encvy = 0;
            ena[1] = 0;
            ena[2] = 45;
          }else if (encvx == 0) {
            encvx = 0;
            encvy = 0;
            ena[1] = 0;
            ena[2] = 45;
          }
          break;
        
        case 2:
        case 3:
          --ena[2];
          // State 2 spawns kind 81 at (enx, eny - 4); state 3 spawns kind 82 14 to the player's
          // side. After the countdown, the boss walks again.
          if (ena[2] == 39) {
            soundM.sePlay(25, 0.75f);
            if (ena[1] == 2) {
              enpEB.EnemyBorn(-1, 81, enx + 0, eny - 4, false, 1.00f, 0.00f, null);
            }else{
              if (enx <= Game_MyCtrl.myx) {
                enpEB.EnemyBorn(-1, 82, enx + 14, eny - 6, false, 0.00f, 0.00f, null);
              }else{
                enpEB.EnemyBorn(-1, 82, enx - 14, eny - 6, false, 1.00f, 0.00f, null);
              }
            }
          }else if (ena[2] == 0) {
            ena[1] = 1;
            ena[2] = 0;
            if (enx <= Game_MyCtrl.myx) {
              encvx = Random.Range(0, 3) + 3;
            }else{
              encvx = -(Random.Range(0, 3) + 3);
            }
            encvy =  0.00f;
          }
          break;
      }
      // Same gravity as Shiraneyo, with the fall speed capped at 6.625.
      encvy -= 0.125f + 0.125f;
      if (encvy < -6.625f) {
        encvy = -6.625f;
      }
      envx += encvx;
      envy += encvy;
      shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
      enx = shb.x;
      eny = shb.y;
      encvx = shb.z;
      encvy = shb.w;
    }else{
      // Death fall: rotates 12 degrees per frame opposite to the sign of encvx (Mathf.Sign gives 1
      // for 0), uses half gravity and moves without SpHitBG.
      transform.Rotate(new Vector3(0, 0, -12 * Mathf.Sign(encvx)));
      encvy -= 0.125f;
      envx += encvx;
      envy += encvy;
      enx += envx;
      eny += envy;
    }
  }
  /// <summary>
  /// BOSS2
  /// </summary>
  void Boss2(){
    // Registers as boss 1 with 30 life and waits 30 frames.
    if (ent == 0) {
      enlife = 30f;
      bgWJ.OnBoss(1, this.gameObject, enlife);
      encvx =  0.00f;
      encvy =  0.00f;
      ena[1] =   0;
      ena[2] =  30;
    }
    envx = 0;
    envy = 0;
    if (endie == false) {
      switch ((int)ena[1]) {
        case 0:
          anic = 0;
          enSR.sprite = Boss2_Chr[anic];
          if (enx <= Game_MyCtrl.myx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
        
        case 1:
          anit = (anit + 1) % 24;
          if (anit < 6) {
            anic = 1;
          }else if (anit < 12) {
            anic = 2;
          }else if (anit < 18) {
            anic = 3;
          }else{
            anic = 2;
          }
          enSR.sprite = Boss2_Chr[anic];
          if (0 <= encvx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
        
        case 2:
          // During the jump, frame 4 shows while rising and frame 5 while falling.
          if (encvy > 0) {
            anic = 4;
          }else{
            anic = 5;
          }
          enSR.sprite = Boss2_Chr[anic];
          if (0 <= encvx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
        
        case 3:
          // State 3 starts at 29: frame 6 for 29 to 23, 7 for 22 to 16, 8 below that. Its spawn
          // happens when the timer reaches 7.
          if (22 < ena[2]) {
            anic = 6;
          }else if (15 < ena[2]) {
            anic = 7;
          }else{
            anic = 8;
          }
          enSR.sprite = Boss2_Chr[anic];
          if (enx <= Game_MyCtrl.myx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
        
        case 4:
          // State 4 starts at 120: frame 9 above 60 and frame 10 from 60 on, which is when the
          // spawns appear.
          if (ena[2] > 60) {
            anic = 9;
          }else{
            anic = 10;
          }
          enSR.sprite = Boss2_Chr[anic];
          if (enx <= Game_MyCtrl.myx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
      }
    }else{
      anic = 11;
      enSR.sprite = Boss2_Chr[anic];
      if (0 <= encvx) {
        enSR.flipX = true;
        enSR.flipY = false;
      }else{
        enSR.flipX = false;
        enSR.flipY = false;
      }
    }
    if (endie == false) {
      switch ((int)ena[1]) {
        case 0:
          --ena[2];
          if (ena[2] == 0) {
            ena[1] =  1;
            // Walks for 60 to 150 frames in steps of 5 (Random.Range(0, 19) gives 0 to 18) at
            // speed 3.
            ena[2] = Random.Range(0, 19) * 5 + 60;
            if (enx <= Game_MyCtrl.myx) {
              encvx =  3.00f;
            }else{
              encvx = -3.00f;
            }
            encvy =  0.00f;
          }
          break;
        
        case 1:
          --ena[2];
          // Turns back toward the player once the gap exceeds 96 (4 + 56 + 12 + 24).
          if (Game_MyCtrl.myx - enx <= -(4 + 56 + 12 + 24)) {
            encvx = -3.00f;
          }else if (Game_MyCtrl.myx - enx >  (4 + 56 + 12 + 24)) {
            encvx =  3.00f;
          }
          if (ena[2] == 0) {
            // 30% jump; otherwise Random.value is drawn again, so states 3 and 4 each get 35%
            // overall.
            if (Random.value < 0.30f) {
              soundM.sePlay(5, 0.75f);
              ena[1] = 2;
              ena[2] = 0;
              // The jump aims 40 beyond the player: (gap + 40 toward the player) / 56, with
              // Mathf.Min keeping it at most 16. For a player 120 to the right this gives 160 / 56
              // ≈ 2.86. The upward speed of 7.125 under 0.25 gravity stays up about 57 frames.
              encvx = Mathf.Min((Game_MyCtrl.myx - enx + Mathf.Sign(Game_MyCtrl.myx - enx) * 40) / 56, 16f);
              encvy = 6.625f + 0.50f;
            }else if (Random.value < 0.50f) {
              ena[1] = 3;
              ena[2] = 29;
              encvx =  0.00f;
              encvy =  0.00f;
            }else{
              soundM.sePlay(22, 0.75f);
              ena[1] = 4;
              ena[2] = 120;
              encvx =  0.00f;
              encvy =  0.00f;
            }
          }
          break;
        
        case 2:
          // On landing, 50% state 3 and 50% state 4; sound 22 plays only for state 4.
          if (encvy == 0.00f) {
            soundM.sePlay(6, 0.75f);
            if (Random.value < 0.50f) {
              ena[1] = 3;
              ena[2] = 29;
              encvx =  0.00f;
              encvy =  0.00f;
            }else{
              soundM.sePlay(22, 0.75f);
              ena[1] = 4;
              ena[2] = 120;
              encvx =  0.00f;
              encvy =  0.00f;
            }
          }
          break;
        
        case 3:
          --ena[2];
          // Spawns kind 83 40 to the player's side and passes this boss's GameObject as the last
          // argument.
          if (ena[2] == 7) {
            soundM.sePlay(10, 0.75f);
            if (enx <= Game_MyCtrl.myx) {
              enpEB.EnemyBorn(-1, 83, enx + 40, eny - 1, false, 0.00f, 0.00f, this.gameObject);
            }else{
              enpEB.EnemyBorn(-1, 83, enx - 40, eny - 1, false, 0.00f, 0.00f, this.gameObject);
            }
          }else if (ena[2] == 0) {
            ena[1] =   0;
            ena[2] =  30;
            encvx =  0.00f;
            encvy =  0.00f;
          }
          break;
        
        case 4:
          --ena[2];
          if (ena[2] == 60) {
            soundM.sePlay(23, 0.75f);
            // Up to four kind-78 spawns at i = 1, 3, 5, 7 (offset i * 48 + 7). For a player on the
            // right with enx 100 they land at 155, 251, 347 and 443. The loop stops at the first
            // one beyond the field edge, which is computed from Game_StageInit.fldsh[0, 0] in
            // 16-unit cells.
            for (int i = 1; i < 8; i += 2) {
              if (enx <= Game_MyCtrl.myx) {
                if ((Game_StageInit.fldsh[0, 0] + 24) * 16 + 8 <= enx + i * 48 + 3 + 4) {
                  break;
                }
                enpEB.EnemyBorn(-1, 78, enx + i * 48 + 3 + 4, eny - 14, false, 0.00f, 0.00f, null);
              }else{
                if (Game_StageInit.fldsh[0, 0] * 16 + 8 > enx - i * 48 + 3 + 4) {
                  break;
                }
                enpEB.EnemyBorn(-1, 78, enx - i * 48 + 3 + 4, eny - 14, false, 0.00f, 0.00f, null);
              }
            }
          }else if (ena[2] == 0) {
            // Both attacks return to a 30-frame wait.
            ena[1] =   0;
            ena[2] =  30;
            encvx =  0.00f;
            encvy =  0.00f;
          }
          break;
      }
      encvy -= 0.125f + 0.125f;
      if (encvy < -6.625f) {
        encvy = -6.625f;
      }
      envx += encvx;
      envy += encvy;
      shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
      enx = shb.x;
      eny = shb.y;
      encvx = shb.z;
      encvy = shb.w;
    }else{
      transform.Rotate(new Vector3(0, 0, -12 * Mathf.Sign(encvx)));
      encvy -= 0.125f;
      envx += encvx;
      envy += encvy;
      enx += envx;
      eny += envy;
    }
  }
  /// <summary>
  /// BOSS3
  /// </summary>
  void Boss3(){
    // Registers as boss 2 with 30 life and waits 30 frames.
    if (ent == 0) {
      enlife = 30f;
      bgWJ.OnBoss(2, this.gameObject, enlife);
      encvx =  0.00f;
      encvy =  0.00f;
      ena[1] =   0;
      ena[2] =  30;
    }
    envx = 0;
    envy = 0;
    if (endie == false) {
      switch ((int)ena[1]) {
        case 0:
          anic = 0;
          enSR.sprite = Boss3_Chr[anic];
          if (enx <= Game_MyCtrl.myx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
        
        case 1:
          // 32-tick walk cycle showing frames 1, 2, 3, 2 for 8 ticks each.
          anit = (anit + 1) % 32;
          if (anit < 8) {
            anic = 1;
          }else if (anit < 16) {
            anic = 2;
          }else if (anit < 24) {
            anic = 3;
          }else{
            anic = 2;
          }
          enSR.sprite = Boss3_Chr[anic];
          if (0 <= encvx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
        
        case 2:
          // State 2 starts at 24: frame 4 for 24 to 17, 5 for 16 to 9, then 7. The shot comes in
          // the logic of the frame that showed 9.
          if (16 < ena[2]) {
            anic = 4;
          }else if (8 < ena[2]) {
            anic = 5;
          }else{
            anic = 7;
          }
          enSR.sprite = Boss3_Chr[anic];
          if (enx <= Game_MyCtrl.myx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
        case 3:
          // ena[2] / 7 is floored, then taken mod 3. For a start of 42, the first frame shows 6,
          // then 41 to 35 show frame 4, 34 to 28 frame 5 and 27 to 21 frame 6, repeating every 21.
          if (Mathf.FloorToInt(ena[2] / 7) % 3 == 2) {
            anic = 4;
          }else if (Mathf.FloorToInt(ena[2] / 7) % 3 == 1) {
            anic = 5;
          }else if (Mathf.FloorToInt(ena[2] / 7) % 3 == 0) {
            anic = 6;
          }
          enSR.sprite = Boss3_Chr[anic];
          if (enx <= Game_MyCtrl.myx) {
            enSR.flipX = false;
            enSR.flipY = false;
          }else{
            enSR.flipX = true;
            enSR.flipY = false;
          }
          break;
      }
    }else{
      anic = 8;
      enSR.sprite = Boss3_Chr[anic];
      if (0 <= encvx) {
        enSR.flipX = true;
        enSR.flipY = false;
      }else{
        enSR.flipX = false;
        enSR.flipY = false;
      }
    }
    if (endie == false) {
      switch ((int)ena[1]) {
        case 0:
          --ena[2];
          if (ena[2] == 0) {
            // 20% walk for 60 to 120 frames at speed 1.5; otherwise a fresh draw sends 70% of the
            // rest (56% overall) to state 2 and 24% to state 3.
            if (Random.value < 0.20f) {
              ena[1] =  1;
              ena[2] = Random.Range(0, 13) * 5 + 60;
              if (enx <= Game_MyCtrl.myx) {
                encvx =  1.5f;
              }else{
                encvx = -1.5f;
              }
              encvy =  0.00f;
            }else if (Random.value < 0.70f) {
              ena[1] = 2;
              ena[2] = 8 * 3;
              encvx =  0.00f;
              encvy =  0.00f;
            }else{
              ena[1] = 3;
              ena[2] = (Random.Range(0, 3) + 2) * 7 * 3;
              encvx =  0.00f;
              encvy =  0.00f;
            }
          }
          break;
        
        case 1:
          --ena[2];
          // Turns back toward the player once the gap exceeds 64 (4 + 36 + 8 + 16).
          if (Game_MyCtrl.myx - enx <= -(4 + 36 + 8 + 16)) {
            encvx = -1.5f;
          }else if (Game_MyCtrl.myx - enx >  (4 + 36 + 8 + 16)) {
            encvx =  1.5f;
          }
          if (ena[2] == 0) {
            // Same 70/30 split between the two attacks as in the idle choice.
            if (Random.value < 0.70f) {
              ena[1] = 2;
              ena[2] = 8 * 3;
              encvx =  0.00f;
              encvy =  0.00f;
            }else{
              ena[1] = 3;
              ena[2] = (Random.Range(0, 3) + 2) * 7 * 3;
              encvx =  0.00f;
              encvy =  0.00f;
            }
          }
          break;
        
        case 2:
          --ena[2];
          // A single kind-84 shot 14 to the player's side and 11 up, followed by a 60-frame wait.
          if (ena[2] == 8) {
            soundM.sePlay(7, 0.75f);
            if (enx <= Game_MyCtrl.myx) {
              enpEB.EnemyBorn(-1, 84, enx + 14, eny + 11, false, 0.00f, 0.00f, null);
            }else{
              enpEB.EnemyBorn(-1, 84, enx - 14, eny + 11, false, 1.00f, 0.00f, null);
            }
          }else if (ena[2] == 0) {
            ena[1] =  0;
            ena[2] = 60;
            encvx =  0.00f;
            encvy =  0.00f;
          }
          break;
        
        case 3:
          --ena[2];
          // Fires kind 80 each time the remaining count is 7 mod 21. Starts of 42, 63 or 84
          // therefore give 2, 3 or 4 shots (for 42: at 28 and 7).
          if (ena[2] % (7 * 3) == 7) {
            soundM.sePlay(7, 0.75f);
            if (enx <= Game_MyCtrl.myx) {
              enpEB.EnemyBorn(-1, 80, enx + 14, eny - 4, false, 0.00f, 0.00f, null);
            }else{
              enpEB.EnemyBorn(-1, 80, enx - 14, eny - 4, false, 1.00f, 0.00f, null);
            }
          }else if (ena[2] == 0) {
            ena[1] =  0;
            ena[2] = 60;
            encvx =  0.00f;
            encvy =  0.00f;
          }
          break;
      }
      encvy -= 0.125f + 0.125f;
      if (encvy < -6.625f) {
        encvy = -6.625f;
      }
      envx += encvx;
      envy += encvy;
      shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
      enx = shb.x;
      eny = shb.y;
      encvx = shb.z;
      encvy = shb.w;
    }else{
      // The death fall is the same as for the other bosses: spin, half gravity, no SpHitBG.
      transform.Rotate(new Vector3(0, 0, -12 * Mathf.Sign(encvx)));
      encvy -= 0.125f;
      envx += encvx;
      envy += encvy;
      enx += envx;
      eny += envy;
    }
  }
}
