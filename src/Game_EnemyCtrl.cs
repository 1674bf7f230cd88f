/*
 * Runs every enemy, item, platform, boss and projectile from one component. Update reads the
 * collider into px, py, w and h, then calls a behaviour method by the type number enn. It also
 * removes objects that leave their range, maps pixels to the transform, and ticks ent and the
 * blink timer enmutd. The behaviour methods keep their state in the shared fields: ent 0 marks
 * setup, ena holds per-type modes and timers, encvx/encvy are velocity, envx/envy this frame's
 * step, and anit/anic the animation. Walkers pass their step through Game_SpHitBG; fliers add it
 * straight to enx and eny.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour
{
    private int       enid;
    private int       enn;
    private float     enx;
    private float     eny;
    private float     envx;
    private float     envy;
    private float     encvx;
    private float     encvy;
    private bool      endie;
    /// <summary>
    /// Counts frames the behaviour has run. The methods treat 0 as setup, and Update raises it only
    /// on frames the behaviour ran.
    /// </summary>
    private int       ent;
    private bool      eng;
    private float     enlife;
    /// <summary>
    /// While above 15, behaviour is frozen for non-bosses. While above 0, it counts down and the
    /// sprite blinks.
    /// </summary>
    private int       enmutd;
    /// <summary>
    /// Read by Update for enn 72, 83, 86, 87 and 88: without a parent they skip everything after
    /// the behaviour call, and they despawn once its GetDie() is true.
    /// </summary>
    private GameObject enp;
    private int[]      enhitt = new int[2];
    /// <summary>
    /// The methods here use index 1 as a mode and 2 as a frame timer; Boss8 and Boss9 also use 3.
    /// </summary>
    private float[]    ena    = new float[5];

    public Sprite[] Kocchi_Chr;
    public Sprite[] Slidem_Chr;
    public Sprite[] Nullcopop_Chr;
    public Sprite[] JienU_Chr;
    public Sprite[] Scarcinov_Chr;
    public Sprite[] Niraimu_Chr;
    public Sprite[] Okotowari_Chr;
    public Sprite[] Dekiruo_Chr;
    public Sprite[] Ragi_Chr;
    public Sprite[] Horizun_Chr;
    public Sprite[] SaitamaR_Chr;
    public Sprite[] SaitamaL_Chr;
    public Sprite[] NiraWife_Chr;
    public Sprite[] SaitamaS_Chr;
    public Sprite[] NyusoKun_Chr;
    public Sprite[] Mothler_Chr;
    public Sprite[] SyobonDama_Chr;
    public Sprite[] Collins_Chr;
    public Sprite[] TaruA_Chr;
    public Sprite[] Shrimpman_Chr;
    public Sprite[] Fujisan_Chr;
    public Sprite[] Hoverm_Chr;
    public Sprite[] Tsukuruyo_Chr;
    public Sprite[] Shiraneyo_Chr;
    public Sprite[] Fan_Chr;
    public Sprite[] LandMine_Chr;
    public Sprite[] Burner_Chr;
    public Sprite[] Lift_Chr;
    public Sprite[] Wall_Chr;
    public Sprite[] Coin_Chr;
    public Sprite[] Drink_Chr;
    public Sprite[] OneUp_Chr;
    public Sprite[] DataChip_Chr;
    public Sprite[] Boss1_Chr;
    public Sprite[] Boss2_Chr;
    public Sprite[] Boss3_Chr;
    public Sprite[] Boss4_Chr;
    public Sprite[] Boss5_Chr;
    public Sprite[] Boss6_Chr;
    public Sprite[] Boss7_Chr;
    public Sprite[] Boss8_Chr;
    public Sprite[] Boss9_Chr;
    public Sprite[] Boss10_Chr;
    public Sprite[] Shot0_Chr;
    public Sprite[] CopyRay_Chr;
    public Sprite[] YoyoS_Chr;
    public Sprite[] YoyoL_Chr;
    public Sprite[] SwordS_Chr;
    public Sprite[] SwordF_Chr;
    public Sprite[] Grenade_Chr;
    public Sprite[] Teal_Chr;
    public Sprite[] Laser_Chr;
    public Sprite[] ShockW_Chr;
    public Sprite[] Missile_Chr;
    public Sprite[] Spark_Chr;
    public Sprite[] Club_Chr;
    public Sprite[] Clash_Chr;

    /// <summary>
    /// Collider offset and size in pixels, refreshed from enBC each Update and passed to
    /// Game_SpHitBG.
    /// </summary>
    int px, py;
    int w, h;

    /// <summary>
    /// Game_SpHitBG result: position in x,y, velocity in z,w.
    /// </summary>
    Vector4 shb;

    GameObject     myOB;
    SpriteRenderer enSR;
    BoxCollider2D  enBC;

    Game_EnemyBorn enpEB;

    BGParent        mainBGP;
    Game_WarpJudge  bgWJ;
    SoundManager    soundM;

    int anit;
    int anic;

    void Update()
    {
        if (Game_WarpJudge.gamef == 1)
        {
            px = (int)enBC.offset.x;
            py = (int)enBC.offset.y;
            w = (int)enBC.size.x;
            h = (int)enBC.size.y;
            // A scale of 0.01 leaves w and h unchanged. Any other scale multiplies them by
            // scale*100, so 0.02 doubles them.
            if (transform.localScale.x != 0.01f)
                w = (int)(w * transform.localScale.x * 100.0f);
            if (transform.localScale.y != 0.01f)
                h = (int)(h * transform.localScale.y * 100.0f);

            // Nothing below runs while paused or while iboxf is set.
            if (!Game_WarpJudge.pausef && !Game_WarpJudge.iboxf)
            {
                // Bosses (52 to 61) act even while enmutd is above 15.
                if (enmutd <= 15 || (52 <= enn && enn < 62))
                {
                    switch (enn)
                    {
                        default: break;

                        case  0: Kocchi();         break;
                        case  1: Slidem();         break;
                        case  2: Nullcopop();      break;
                        case  3: JienU();          break;
                        case  4: Scarcinov();      break;
                        case  5: Niraimu();        break;
                        case  6: Okotowari();      break;
                        case  7: Dekiruo();        break;
                        case  8: Ragi();           break;
                        case  9: Horizun();        break;
                        case 10: SaitamaR();       break;
                        case 11: SaitamaL();       break;
                        case 12: NiraWife();       break;
                        case 13: case 14: 
                                 SaitamaS();       break;
                        case 15: NyusoKun();       break;
                        case 16: Mothler();        break;
                        case 17: SyobonDama();     break;
                        case 18: Collins();        break;
                        case 19: TaruA();          break;
                        case 20: Shrimpman();      break;
                        case 21: Fujisan();        break;
                        case 22: Hoverm();         break;
                        case 23: Tsukuruyo();      break;
                        case 24: Shiraneyo();      break;
                        case 25: Fan();            break;
                        case 26: LandMine();       break;
                        case 27: Burner0();        break;
                        case 28: Buttery();        break;
                        case 29: case 30: case 31: case 32: 
                        case 33: case 34: case 35: case 36:
                                 LiftL();          break;
                        case 37: case 38: case 39: case 40:
                                 LiftC();          break;
                        case 41: LiftF();          break;
                        case 42: case 43: case 44: case 45:
                                 Wall();           break;
                        case 46: case 47: Coin();  break;
                        case 48: case 49: Drink(); break;
                        case 50: OneUp();          break;
                        case 51: DataChip();       break;
                        case 52: Boss1();          break;
                        case 53: Boss2();          break;
                        case 54: Boss3();          break;
                        case 55: Boss4();          break;
                        case 56: Boss5();          break;
                        case 57: Boss6();          break;
                        case 58: Boss7();          break;
                        case 59: Boss8();          break;
                        case 60: Boss9();          break;
                        case 61: Boss10();         break;
                        case 62: case 63: case 64: Shot0();
                                                   break;
                        case 65: CopyRay();        break;
                        case 66: case 67: Yoyo();  break;
                        case 68: SwordS();         break;
                        case 69: SwordW();         break;
                        case 70: SwordF();         break;
                        case 71: Grenade0();       break;
                        case 72: Teal();           break;
                        case 73: Laser0();         break;
                        case 74: Shot1();          break;
                        case 75: ShockW();         break;
                        case 76: Missile0();       break;
                        case 77: Shot2();          break;
                        case 78: FlameB();         break;
                        case 79: Shot3();          break;
                        case 80: Missile1();       break;
                        case 81: Spark0();         break;
                        case 82: Spark1();         break;
                        case 83: Club();           break;
                        case 84: Grenade1();       break;
                        case 85: Grenade2();       break;
                        case 86: Shield();         break;
                        case 87: Sickle();         break;
                        case 88: Hammer();         break;
                        case 89: Shot4();          break;
                        case 90: Shot5();          break;
                        case 91: Spark2();         break;
                        case 92: Grenade3();       break;
                        case 93: Shot6();          break;
                        case 94: Shot7();          break;
                        case 95: Laser1();         break;
                        
                        // 96 and 97 have no behaviour method and run Clash instead.
                        case 96: case 97: break;
                    }
                    if (96 <= enn && enn < 98)
                        Clash();
                }

                // Without a parent, these five types return here, so positioning, ent and blinking
                // stop too.
                if (enn == 72 || enn == 83 || enn == 86 || enn == 87 || enn == 88)
                    if (enp == null)
                        return;

                // The first group is walkers 0–28, 42–50, dead bosses, and parented types whose
                // parent is dead. They are removed when more than 192 px outside the 400x240 view;
                // with scrx 0, x from -192 to 592 stays.
                if (enn < 29 || 
                (42 <= enn && enn < 51 || 
                (52 <= enn && enn < 62 && endie)) || 
                ((enn == 72 || enn == 83 || enn == 86 || enn == 87 || enn == 88) && enp.GetComponent<Game_EnemyCtrl>().GetDie()))
                {
                    if (enx - Game_FieldScrl.scrx < -192 || 592 < enx - Game_FieldScrl.scrx ||
                        eny - Game_FieldScrl.scry < -192 || 432 < eny - Game_FieldScrl.scry) DestroyEnemy();
                }
                else if (enn == 41)
                {
                    // LiftF is destroyed with Destroy, not DestroyEnemy, once below y -16, and
                    // returns before positioning.
                    if (-16 > eny)
                    {
                        Destroy(gameObject);
                        return;
                    }
                }
                else if (62 <= enn && enn < 66 || 
                        (68 <= enn && enn < 97 && enn != 72 && 
                        enn != 83 && enn != 86 && enn != 87 && enn != 88))
                {
                    // Projectiles choose their range by ena[1]: 0 keeps the field plus one 16 px
                    // tile, 1 keeps 48 px around the view. Types 29–40, 51, 66, 67, 97 and living
                    // bosses match none of these checks.
                    if (ena[1] == 0.0f)
                    {
                        if (enx < -16 || (Game_StageInit.fldw + 1) * 16 < enx ||
                            eny < -16 || (Game_StageInit.fldh + 1) * 16 < eny)
                        {
                            // Grenade0 is marked dead before removal, so the endie test lets
                            // myatcn drop only once.
                            if (enn == 71 && !endie)
                            {
                                endie = true;
                                Game_MyCtrl.myatcn--;
                            }

                            DestroyEnemy();
                        }
                    }
                    else if (ena[1] == 1.0f)
                    {
                        if (enx - Game_FieldScrl.scrx < -48 || 448 < enx - Game_FieldScrl.scrx ||
                            eny - Game_FieldScrl.scry < -48 || 288 < eny - Game_FieldScrl.scry)
                        {
                            if (enn == 71 && !endie)
                            {
                                endie = true;
                                Game_MyCtrl.myatcn--;
                            }
                            
                            DestroyEnemy();
                        }
                    }
                }

                // Converts at 0.01 units per pixel, with scroll point + (200,120), the centre of a
                // 400x240 view, at the origin.
                transform.position = new Vector3((enx - Game_FieldScrl.scrx - 200.0f) * 0.01f, 
                                                 (eny - Game_FieldScrl.scry - 120.0f) * 0.01f, 0.0f);
                
                if (enmutd <= 15 || (52 <= enn && enn < 62))
                    ent++;

                if (enmutd > 0)
                {
                    enmutd--;

                    // Even values show the sprite and odd values hide it. Starting at 30, a
                    // non-boss freezes for 15 frames, then blinks until 0, where it ends visible.
                    if (Mathf.Abs(enmutd) % 2 == 0)
                        enSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                    else
                        enSR.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                }
            }
        }
    }


    /// <summary>
    /// Walker with 0.75 life, moving 1.25 px a frame toward where the player was at spawn.
    /// Afterwards it keeps whatever speed Game_SpHitBG returns.
    /// </summary>
    void Kocchi()
    {
        if (ent == 0)
        {
            enlife = 0.75f;

            if (enx <= Game_MyCtrl.myx)
            {
                encvx = 1.25f;
                encvy = 0.0f;
            }
            else
            {
                encvx = -1.25f;
                encvy = 0.0f;
            }
        }

        envx = 0.0f;
        envy = 0.0f;

        // A 30-frame loop of two sprites, 15 frames each.
        anit = (anit + 1) % 30;

        if (anit < 15) anic = 0;
        else anic = 1;

        enSR.sprite = Kocchi_Chr[anic];

        // Facing is set before moving, from last frame's velocity.
        if (0.0f <= encvx)
        {
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            enSR.flipX = true;
            enSR.flipY = false;
        }

        if (!endie)
        {
            // Gravity is 0.25 a frame with a 6.5 fall cap; Slidem, Nullcopop, Niraimu, Okotowari,
            // Dekiruo and Ragi repeat this step.
            encvy -= 0.25f;
            if (encvy < -6.5f) encvy = -6.5f;
            envx += encvx;
            envy += encvy;
            shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
            enx = shb.x;
            eny = shb.y;
            encvx = shb.z;
            encvy = shb.w;
        }
    }


    void Slidem()
    {
        if (ent == 0)
        {
            enlife = 1.0f;

            if (enx <= Game_MyCtrl.myx)
            {
                encvx = 0.75f;
                encvy = 0.0f;
            }
            else
            {
                encvx = -0.75f;
                encvy = 0.0f;
            }
        }

        envx = 0.0f;
        envy = 0.0f;

        anit = (anit + 1) % 10;

        if (anit < 5) anic = 0;
        else anic = 1;

        enSR.sprite = Slidem_Chr[anic];

        if (0.0f <= encvx)
        {
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            enSR.flipX = true;
            enSR.flipY = false;
        }

        if (!endie)
        {
            // Within 1 px of the player's y minus 12 it runs at 2.75, otherwise 0.75, keeping its
            // direction. Mathf.Sign gives 1 for 0, so a stopped Slidem restarts rightward.
            if (Mathf.Abs(Game_MyCtrl.myy - 12.0f - eny) < 1.0f) encvx = Mathf.Sign(encvx) * 2.75f;
            else encvx = Mathf.Sign(encvx) * 0.75f;

            encvy -= 0.25f;
            if (encvy < -6.5f) encvy = -6.5f;

            envx += encvx;
            envy += encvy;
            shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
            enx = shb.x;
            eny = shb.y;
            encvx = shb.z;
            encvy = shb.w;
        }
    }


    /// <summary>
    /// Kocchi's walker with 2.5 life, speed 2.75 and a 10-frame animation.
    /// </summary>
    void Nullcopop()
    {
        if (ent == 0)
        {
            enlife = 2.5f;

            if (enx <= Game_MyCtrl.myx)
            {
                encvx = 2.75f;
                encvy = 0.0f;
            }
            else
            {
                encvx = -2.75f;
                encvy = 0.0f;
            }
        }
        
        envx = 0.0f;
        envy = 0.0f;

        anit = (anit + 1) % 10;

        if (anit < 5) anic = 0;
        else anic = 1;

        enSR.sprite = Nullcopop_Chr[anic];
 
        if (0.0f <= encvx)
        {
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            enSR.flipX = true;
            enSR.flipY = false;
        }

        if (!endie)
        {
            encvy -= 0.25f;
            if (encvy < -6.5f) encvy = -6.5f;
            envx += encvx;
            envy += encvy;
            shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
            enx = shb.x;
            eny = shb.y;
            encvx = shb.z;
            encvy = shb.w;
        }
    }


    /// <summary>
    /// A flier with no background collision. Vertical speed swings between -3 and +3 while
    /// horizontal speed homes on the player.
    /// </summary>
    void JienU()
    {
        if (ent == 0)
        {
            enlife = 3.0f;

            if (enx <= Game_MyCtrl.myx)
            {
                encvx =  1.25f;
                encvy = -3.0f;
            }
            else
            {
                encvx = -1.25f;
                encvy = -3.0f;
            }

            ena[1] = 0.0f;
            ena[2] = 48.0f;
        }
        
        envx = 0.0f;
        envy = 0.0f;

        anit = (anit + 1) % 20;

        // anit/4 is integer division, giving sprites 0 to 4 over the 20-frame loop.
        anic = Mathf.FloorToInt(anit / 4);

        enSR.sprite = JienU_Chr[anic];

        if (0.0f <= encvx)
        {
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            enSR.flipX = true;
            enSR.flipY = false;
        }

        if (!endie)
        {
            ena[2]--;

            // Phase 0 adds 0.125 for 48 frames, taking encvy from -3 to +3, and phase 1 takes it
            // back: a 96-frame wave.
            if (ena[1] == 0.0f)
            {
                encvy += 0.125f;

                if (ena[2] == 0.0f)
                {
                    ena[1] = 1.0f;
                    ena[2] = 48.0f;
                }
            }
            else if (ena[1] == 1.0f)
            {
                encvy -= 0.125f;

                if (ena[2] == 0.0f)
                {
                    ena[1] = 0.0f;
                    ena[2] = 48.0f;
                }
            }

            // Steers 1/32 px a frame toward the player's x, clamped to ±1.25.
            encvx = Mathf.Min(Mathf.Max(-1.25f, encvx + Mathf.Sign(Game_MyCtrl.myx - enx) * 0.03125f), 1.25f);
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
    }


    /// <summary>
    /// A charger. It slides at the player, brakes to a stop, then leaps straight up if the player
    /// is within 48 px, or charges again.
    /// </summary>
    void Scarcinov()
    {
        if (ent == 0)
        {
            enlife = 4.25f;

            if (enx <= Game_MyCtrl.myx)
            {
                encvx = 3.0f;
                encvy = 0.0f;
            }
            else
            {
                encvx = -3.0f;
                encvy = 0.0f;
            }

            ena[1] = 0.0f;
            ena[2] = 45.0f;
        }
        
        envx = 0.0f;
        envy = 0.0f;

        switch ((int)ena[1])
        {
            case 0:
                anic = 0;
                enSR.sprite = Scarcinov_Chr[anic];

                // While stopped it faces the player; otherwise it faces its motion.
                if      (encvx == 0.0f)
                {
                    if (enx <= Game_MyCtrl.myx)
                    {
                        enSR.flipX = false;
                        enSR.flipY = false;
                    }
                    else
                    {
                        enSR.flipX = true;
                        enSR.flipY = false;
                    }
                }
                else if (0.0f <  encvx)
                {
                    enSR.flipX = false;
                    enSR.flipY = false;
                }
                else
                {
                    enSR.flipX = true;
                    enSR.flipY = false;
                }
                break;

            case 1:
                anic = 1;
                enSR.sprite = Scarcinov_Chr[anic];

                if (enx <= Game_MyCtrl.myx)
                {
                    enSR.flipX = false;
                    enSR.flipY = false;
                }
                else
                {
                    enSR.flipX = true;
                    enSR.flipY = false;
                }
                break;
        }

        if (!endie)
        {
            switch ((int)ena[1])
            {
                case 0:
                    // 3 is a multiple of 0.0625, so braking reaches exactly 0 after 48 frames and
                    // the equality below is hit.
                    encvx -= Mathf.Sign(encvx) * 0.0625f;

                    if (encvx == 0.0f)
                    {
                        if (Mathf.Abs(Game_MyCtrl.myx - enx) < 48.0f)
                        {
                            ena[1] = 1.0f;
                            encvy = 9.5f;
                        }
                        else
                        {
                            encvx = Mathf.Sign(Game_MyCtrl.myx - enx) * 3.0f;
                        }
                    }


                    break;

                case 1:
                    // The leap has no collision. From 9.5 it drops 0.25 a frame and ends below
                    // -9.5, after 77 frames, then charges.
                    encvy -= 0.25f;

                    if (encvy < -9.5f)
                    {
                        ena[1] = 0.0f;
                        encvx = Mathf.Sign(Game_MyCtrl.myx - enx) * 3.0f;
                        encvy = 0.0f;
                    }
                    break;
            }

            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
    }


    /// <summary>
    /// A stationary shooter: 45 idle frames, then a 30-frame attack. At its 15th frame it spawns
    /// type 72 on the player's side, 24 px out and 4 px up, and passes itself as the last argument.
    /// </summary>
    void Niraimu()
    {
        if (ent == 0)
        {
            enlife = 3.5f;

            encvx = 0.0f;
            encvy = 0.0f;

            ena[1] = 0.0f;
            ena[2] = 45.0f;
        }
        
        envx = 0.0f;
        envy = 0.0f;

        switch ((int)ena[1])
        {
            case 0: anic = 0; break;

            case 1:
                // The attack sprite is 1 while ena[2] is above 15, then 2.
                if (ena[2] > 15.0f) anic = 1;
                else anic = 2;
                break;
        }

        enSR.sprite = Niraimu_Chr[anic];
 
        if (enx <= Game_MyCtrl.myx)
        {
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            enSR.flipX = true;
            enSR.flipY = false;
        }

        if (!endie)
        {
            ena[2]--;

            switch ((int)ena[1])
            {
                case 0:
                    if (ena[2] == 0.0f)
                    {
                        ena[1] = 1.0f;
                        ena[2] = 30.0f;
                    }

                    break;
 
                case 1:
                    if      (ena[2] == 15.0f)
                    {
                        soundM.sePlay(9, 0.75f);

                        if (enx <= Game_MyCtrl.myx)
                            enpEB.EnemyBorn(-1, 72, enx + 24, eny + 4, false, 0, 0, gameObject);
                        else
                            enpEB.EnemyBorn(-1, 72, enx - 24, eny + 4, false, 0, 0, gameObject);
                    }
                    else if (ena[2] == 0.0f)
                    {
                        ena[1] = 0.0f;
                        ena[2] = 45.0f;
                    }

                    break;
            }

            encvy -= 0.25f;
            if (encvy < -6.5f) encvy = -6.5f;

            envx += encvx;
            envy += encvy;
            shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
            enx = shb.x;
            eny = shb.y;
            encvx = shb.z;
            encvy = shb.w;
        }
    }


    /// <summary>
    /// Roller. It accelerates toward the player by 1/16 a frame up to 4.5, but only on frames that
    /// start with encvy 0. Other frames keep their speed and show sprite 3.
    /// </summary>
    void Okotowari()
    {
        if (ent == 0)
        {
            enlife = 6.0f;

            if (enx <= Game_MyCtrl.myx)
            {
                encvx = 0.25f;
                encvy = 0.0f;
            }
            else
            {
                encvx = -0.25f;
                encvy = 0.0f;
            }
        }
        
        envx = 0.0f;
        envy = 0.0f;
        
        if (encvy == 0.0f)
        {
            // An 8-frame loop of sprites 0, 1, 2, 1.
            anit = (anit + 1) % 8;
            if      (anit < 2) anic = 0;
            else if (anit < 4) anic = 1;
            else if (anit < 6) anic = 2;
            else               anic = 1;
        }
        else
            anic = 3;

        enSR.sprite = Okotowari_Chr[anic];
        
        if (0.0f <= encvx)
        {
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            enSR.flipX = true;
            enSR.flipY = false;
        }

        if (!endie)
        {
            if (encvy == 0.0f)
                encvx = Mathf.Min(Mathf.Max(-4.5f, encvx + Mathf.Sign(Game_MyCtrl.myx - enx) * 0.0625f), 4.5f);

            encvy -= 0.25f;
            if (encvy < -6.5f) encvy = -6.5f;

            envx += encvx;
            envy += encvy;
            shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
            enx = shb.x;
            eny = shb.y;
            encvx = shb.z;
            encvy = shb.w;
        }
    }


    /// <summary>
    /// Four 120-frame phases. Phases 0 and 2 fire type 73 at timer 100 and 55; phases 1 and 3 fire
    /// nothing.
    /// </summary>
    void Dekiruo()
    {
        if (ent == 0)
        {
            enlife = 8.75f;

            encvx = 0.0f;
            encvy = 0.0f;

            ena[1] =   0.0f;
            ena[2] = 120.0f;
        }
        
        envx = 0.0f;
        envy = 0.0f;

        switch ((int)ena[1])
        {
            case  0: anic = 0; break;

            case  2: anic = 1; break;

            case  1:
            case  3: anic = 2; break;
        }

        enSR.sprite = Dekiruo_Chr[anic];
        
        if (enx <= Game_MyCtrl.myx)
        {
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            enSR.flipX = true;
            enSR.flipY = false;
        }

        if (!endie)
        {
            ena[2]--;

            switch ((int)ena[1])
            {
                case 0:
                case 2:
                    if (ena[2] == 55.0f || ena[2] == 100.0f)
                    {
                        soundM.sePlay(21, 0.75f);

                        // The y offset 5 - ena[1]*4 gives 5 px up in phase 0 and 3 down in phase
                        // 2. The sixth argument is 0 firing right, 1 left.
                        if (enx <= Game_MyCtrl.myx)
                            enpEB.EnemyBorn(-1, 73, enx + 14.0f, eny + 5.0f - ena[1] * 4.0f, false, 0.0f, 0.0f, null);
                        else
                            enpEB.EnemyBorn(-1, 73, enx - 14.0f, eny + 5.0f - ena[1] * 4.0f, false, 1.0f, 0.0f, null);
                    }

                    if (ena[2] == 0.0f)
                    {
                        ena[1] = (ena[1] + 1.0f) % 4.0f;
                        ena[2] = 120;
                        // eng is set when entering phases 1 and 3 and cleared when entering 0 and
                        // 2.
                        eng    = true;
                    }

                    break;

                case 1:
                case 3:
                    if (ena[2] == 0.0f)
                    {
                        ena[1] = (ena[1] + 1.0f) % 4.0f;
                        ena[2] = 120.0f;
                        eng = false;
                    }

                    break;
            }

            encvy -= 0.25f;
            if (encvy < -6.5f) encvy = -6.5f;

            envx += encvx;
            envy += encvy;
            shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
            enx = shb.x;
            eny = shb.y;
            encvx = shb.z;
            encvy = shb.w;
        }
    }


    /// <summary>
    /// Alternates a 70-frame attack and a 60-frame rest.
    /// </summary>
    void Ragi()
    {
        if (ent == 0)
        {
            enlife = 7.5f;

            encvx = 0.0f;
            encvy = 0.0f;

            ena[1] =  0.0f;
            ena[2] = 70.0f;
        }
        
        envx = 0.0f;
        envy = 0.0f;

        switch ((int)ena[1])
        {
            case 0:
                // The sprite is picked before the timer drops. Above 10 it alternates 1 and 2
                // every 5 frames, from 10 to 6 it shows 3, and from 5 down it shows 4.
                if      (ena[2] > 10.0f)
                {
                    anit = (anit + 1) % 10;
                    anic = Mathf.FloorToInt(anit / 5) + 1;
                }
                else if (ena[2] >  5.0f)
                {
                    anic = 3;
                }
                else
                {
                    anic = 4;
                }
                break;

            case 1:
                anic = 0;
                break;
        }

        enSR.sprite = Ragi_Chr[anic];
        
        if (enx <= Game_MyCtrl.myx)
        {
            enSR.flipX = false;
            enSR.flipY = false;
        }
        else
        {
            enSR.flipX = true;
            enSR.flipY = false;
        }

        if (!endie)
        {
            ena[2]--;

            switch ((int)ena[1])
            {
                case 0:
                    // 69 is the first attack frame. At 5 it spawns type 74, 12 px to the player's
                    // side and 3 px down.
                    if      (ena[2] == 69.0f)
                    {
                        soundM.sePlay(22, 0.75f);
                    }
                    else if (ena[2] ==  5.0f)
                    {
                        soundM.sePlay(23, 0.75f);

                        if (enx <= Game_MyCtrl.myx)
                           enpEB.EnemyBorn(-1, 74, enx + 12.0f, eny - 3.0f, false, 0.0f, 0.0f, null);
                        else
                            enpEB.EnemyBorn(-1, 74, enx - 12.0f, eny - 3.0f, false, 1.0f, 0.0f, null);
                    }
                    else if (ena[2] ==  0.0f)
                    {
                        ena[1] =  1.0f;
                        ena[2] = 60.0f;
                    }
                    break;

                case 1:
                    if      (ena[2] ==  0.0f)
                    {
                        ena[1] =  0.0f;
                        ena[2] = 70.0f;
                    }
                    break;
            }

            encvy -= 0.25f;
            if (encvy < -6.5f) encvy = -6.5f;

            envx += encvx;
            envy += encvy;
            shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
            enx = shb.x;
            eny = shb.y;
            encvx = shb.z;
            encvy = shb.w;
        }
    }


    /// <summary>
    /// A flier without background collision. It homes on the player for 180 frames, backs off, then
    /// lunges.
    /// </summary>
    void Horizun()
    {
        if (ent == 0)
        {
            enlife = 3.75f;

            encvx = 0.0f;
            encvy = 0.0f;

            ena[1] =   0.0f;
            ena[2] = 180.0f;
        }
        
        envx = 0.0f;
        envy = 0.0f;

        switch ((int)ena[1])
        {
            case 0:
                anit = (anit + 1) % 10;
                if (anit < 5) anic = 0;
                else          anic = 1;

                enSR.sprite = Horizun_Chr[anic];
                
                enSR.flipX = false;
                enSR.flipY = false;
                break;

            case 1:
                anic = 2;

                enSR.sprite = Horizun_Chr[anic];
                
                // While backing off (timer above 45) it faces against its motion; during the lunge
                // it faces with it.
                if (ena[2] > 45.0f)
                {
                    if (0.0f <= encvx)
                    {
                        enSR.flipX =  true;
                        enSR.flipY = false;
                    }
                    else
                    {
                        enSR.flipX = false;
                        enSR.flipY = false;
                    }
                }
                else
                {
                    if (0.0f <= encvx)
                    {
                        enSR.flipX = false;
                        enSR.flipY = false;
                    }
                    else
                    {
                        enSR.flipX =  true;
                        enSR.flipY = false;
                    }
                }
                break;
        }

        if (!endie)
        {
            ena[2]--;

            switch ((int)ena[1])
            {
                case 0:
                    // Each frame it re-aims at 1.5 px along the angle to the player; Atan2 takes y
                    // first.
                    float d = Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);

                    encvx = Mathf.Cos(d) * 1.5f;
                    encvy = Mathf.Sin(d) * 1.5f;

                    if (ena[2] == 0.0f)
                    {
                        // It backs away at 2 px a frame along the last angle for 15 frames, 30 px
                        // in all.
                        ena[1] =   1.0f;
                        ena[2] =  60.0f;
                        encvx  = -Mathf.Cos(d) * 2.0f;
                        encvy  = -Mathf.Sin(d) * 2.0f;
                    }
                    break;

                case 1:
                    if      (ena[2] == 45.0f)
                    {
                        soundM.sePlay(23, 0.75f);
                        
                        // Reversed and tripled, this gives 6 px a frame toward the player's old
                        // bearing for 45 frames, 270 px. Then it stops and homes again.
                        encvx = -encvx * 3.0f;
                        encvy = -encvy * 3.0f;
                    }
                    else if (ena[2] ==  0.0f)
                    {
                        encvx =    0.0f;
                        encvy =    0.0f;

                        ena[1] =   0.0f;
                        ena[2] = 180.0f;
                    }
                    break;
            }

            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
        }
    }
}
