/*
 * Spawns and sets up one enemy or stage object from a kind number, and gives other code access to
 * its state. EBorn must run first: it finds the scene objects the enemy works with, sets the box
 * collider and a two-slot hit table for the kind, nudges the spawn point, places the transform and
 * resets all per-enemy motion and action state. The setters and getters then read and write that
 * stored state. DestroyEnemy clears the boss and field-slot links that refer to this enemy, then
 * removes its GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour {

    /// <summary>
    /// Takes a spawn point in pixel units (x, y) and two action values (act0, act1), and may change
    /// all four before storing them. GameObject.Find runs on every call, so objects named My,
    /// EnemyParent, BGParent_Main and SoundManager must exist in the scene, or the following
    /// GetComponent calls throw. The id is kept for DestroyEnemy, and -1 means no field slot is
    /// tied to this enemy.
    /// </summary>
    public void EBorn(int id , int num , float x , float y , bool die , float act0 , float act1 , GameObject parent) {
        myOB = GameObject.Find("My");
        enSR = this.GetComponent<SpriteRenderer>();
        enBC = this.GetComponent<BoxCollider2D>();
        enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Each kind gets its collider box and its two enhitt codes, and several kinds shift the
        // spawn point. Every value from 0 to 97 has a case. For a num outside that range, x and y
        // stay as passed and the collider and enhitt keep whatever values they already held.
        switch (num) {
            //ちびもの
            case 0:
                // A negative offset moves the box below the sprite's pivot. The y shift moves the
                // stored position, so with y = 100 this kind is stored at 104.
                enBC.offset = new Vector2(0f, -2f);
                enBC.size = new Vector2(14f, 18f);
                y = y + 4f;
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            case 1:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 6f);
                y = y - 4f;
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //並てき
            case 2:
            case 5:
            case 6:
            case 7:
            case 8:
            case 11:
            case 12:
            case 23:
            case 52:
            case 53:
            case 54:
            case 55:
            case 56:
            case 58:
            case 59:
                enBC.offset = new Vector2(0f, -4f);
                enBC.size = new Vector2(14f, 22f);
                // These kinds share one 14 by 22 box set 4 below the pivot, and are raised 8 to
                // make up for it.
                y = y + 8f;
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //提灯
            case 3:
            case 4:
            case 21:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 14f);
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //骨
            case 9:
            case 10:
            case 16:
                enBC.offset = new Vector2(0f,0f);
                enBC.size = new Vector2(14f,22f);
                enhitt[0] = 1;enhitt[1] = 1;
                break;
            //巨大骨
            case 13:
            case 14:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(22f, 22f);
                // The large 22 by 22 box is centred on a shifted point: for example, (x, y) = (32,
                // 64) is stored as (40, 56).
                x = x + 8f;
                y = y - 8f;
                enhitt[0] = 1; enhitt[1] = 2;
                break;
            //エイリアン子
            case 15:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 22f);
                y = y + 4f;
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //エイリアン大
            case 17:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(22f, 22f);
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //エイリアン親
            case 18:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 22f);
                y = y + 4f;
                enhitt[0] = 1; enhitt[1] = 2;
                break;
            //ロケット
            case 19:
            case 20:
                enBC.offset = new Vector2(0f, -4f);
                enBC.size = new Vector2(14f, 14f);
                y = y + 4f;
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //ポコポコ
            case 22:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 10f);
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //よろい大将
            case 24:
                enBC.offset = new Vector2(0f, -2f);
                enBC.size = new Vector2(30f, 26f);
                y = y + 8f;
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //キノコ
            case 25:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(16f, 32f);
                y = y - 8f;
                enhitt[0] = 3; enhitt[1] = 2;
                break;
            //キノコ大将
            case 26:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(0f, 0f);
                y = y - 8f;
                enhitt[0] = 0; enhitt[1] = 0;
                break;
            //アクション用 上下に動く
            case 27:
                // Reads the tile under the unadjusted spawn point from the flat field array,
                // indexed row times width plus column. For example, with x = 40, y = 70 and fldw =
                // 100 the index is 4 * 100 + 2 = 402. Tile 12 gives a box that hangs down and sets
                // act0 to 1; any other tile gives a box that reaches up and sets act0 to 0.
                if (Game_StageInit.fld[(Mathf.FloorToInt(y / 16f)) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16f)] == 12) {
                    enBC.offset = new Vector2(0f, -24f);
                    enBC.size = new Vector2(10f, 46f);
                    y = y - 4f;
                    act0 = 1;
                }
                else {
                    enBC.offset = new Vector2(0f, 24f);
                    enBC.size = new Vector2(10f, 46f);
                    y = y + 4f;
                    act0 = 0;
                }
                // The Y scale is zero, so at spawn the object has no height on screen, whatever
                // the collider size.
                this.transform.localScale = new Vector3(0.01f, 0f, this.transform.localScale.z);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //アクション用ひし形
            case 28:
                // Same tile lookup as kind 27; only act0 depends on it, set to 1 on tile 13 and to
                // 0 otherwise.
                if (Game_StageInit.fld[(Mathf.FloorToInt(y / 16f)) * Game_StageInit.fldw + Mathf.FloorToInt(x / 16f)] == 13) {
                    act0 = 1f;
                }
                else {
                    act0 = 0f;
                }
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(0f, 0f);
                enhitt[0] = 0; enhitt[1] = 0;
                break;
            //アクション用　踏める足場（大きいの
            case 29:
            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
            case 35:
            case 36:
            case 37:
            case 38:
            case 39:
            case 40:
            case 41:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(48f, 8f);
                // The 48-wide platform is shifted 16 right, so a spawn at x = 32 is stored at x =
                // 48.
                x = x + 16f;
                y = y + 4f;
                enhitt[0] = 2; enhitt[1] = 0;
                break;
            //ボタン
            case 42:
            case 43:
            case 44:
            case 45:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(16f, 32f);
                y = y - 8f;
                enhitt[0] = 3; enhitt[1] = 1;
                break;
            //ばね
            case 46:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(6f, 6f);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //透明ブロック
            case 47:
            case 50:
            case 51:
                // Only kind 51 with act1 equal to 1 is drawn at half alpha; kinds 47 and 50 keep
                // the sprite's current colour.
                if (num == 51 & act1 == 1) {
                    enSR.color = new Color(1, 1, 1, 0.5f);
                }
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 14f);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            case 48:
            case 49:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(6f, 14f);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //よろい骨
            case 57:
                enBC.offset = new Vector2(0f, -4f);
                enBC.size = new Vector2(22f, 22f);
                y = y + 8f;
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //へんてこキラー
            case 60:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 22f);
                // This kind is stored 368 pixels above its given y, for example 100 becomes 468.
                y = y + 368f;
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //よろい親
            case 61:
                enBC.offset = new Vector2(0f, -2f);
                enBC.size = new Vector2(22f, 42f);
                y = y + 16f;
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //ビーム
            case 62:
            case 63:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(10f, 6f);
                // For kinds 62 to 71, act1 chooses the hit codes: act1 of 0 gives the nonzero
                // pair, and any other value gives 0, 0. Kinds 62 to 70 and 97 use this test.
                if (act1 == 0) {
                    enhitt[0] = 1; enhitt[1] = 0;
                }
                else {
                    enhitt[0] = 0; enhitt[1] = 0;
                }
                break;
            case 64:
            case 65:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(22f, 10f);
                if (act1 == 0) {
                    enhitt[0] = 1; enhitt[1] = 0;
                }
                else {
                    enhitt[0] = 0; enhitt[1] = 0;
                }
                break;
            case 66:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(6f, 6f);
                if (act1 == 0) {
                    enhitt[0] = 1; enhitt[1] = 0;
                }
                else {
                    enhitt[0] = 0; enhitt[1] = 0;
                }
                break;
            //魔王用ビーム
            case 67:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(22f, 22f);
                if (act1 == 0) {
                    enhitt[0] = 1; enhitt[1] = 2;
                }
                else {
                    enhitt[0] = 0; enhitt[1] = 0;
                }
                break;
            case 68:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(30f, 22f);
                if (act1 == 0) {
                    enhitt[0] = 1; enhitt[1] = 0;
                }
                else {
                    enhitt[0] = 0; enhitt[1] = 0;
                }
                break;
            case 69:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(30f, 22f);
                // Kind 69 starts at half the 0.01 scale used by kinds 27, 78 and 95.
                this.transform.localScale = new Vector3(0.005f, 0.005f, this.transform.localScale.z);
                if (act1 == 0) {
                    enhitt[0] = 1; enhitt[1] = 0;
                }
                else {
                    enhitt[0] = 0; enhitt[1] = 0;
                }
                break;
            //魔王用棒
            case 70:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(30f, 46f);
                if (act1 == 0) {
                    enhitt[0] = 1; enhitt[1] = 2;
                }
                else {
                    enhitt[0] = 0; enhitt[1] = 0;
                }
                break;
            //魔王用ビーム発射するやつ
            case 71:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(6f, 6f);
                if (act1 == 0) {
                    enhitt[0] = 1; enhitt[1] = 1;
                }
                else {
                    enhitt[0] = 0; enhitt[1] = 0;
                }
                break;
            //魔王用プラットフォーム
            case 72:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(30f, 12f);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //魔王用レーザー
            case 73:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(4f, 2f);
                // The X scale is zero, so the object starts with no width on screen.
                this.transform.localScale = new Vector3(0f, 0.01f, this.transform.localScale.z);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //半魔王
            case 74:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(10f, 10f);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //魔王用プラットフォーム　長い版
            case 75:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(22f, 14f);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //小魔王
            case 76:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(6f, 6f);
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //真魔王用玉
            case 77:
            case 86:
            case 90:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(10f, 10f);
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //魔王用射撃の予兆
            case 78:
                // Same upward box and flat starting scale as the else branch of kind 27, but with
                // no tile check and no change to y or act0.
                enBC.offset = new Vector2(0f, 24f);
                enBC.size = new Vector2(10f, 46f);
                this.transform.localScale = new Vector3(0.01f, 0f, this.transform.localScale.z);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //真魔王レーザー発射用
            case 79:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(6f, 6f);
                enhitt[0] = 1; enhitt[1] = 2;
                break;
            case 80:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 6f);
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //小魔王棘付き
            case 81:
            case 82:
            case 91:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 14f);
                enhitt[0] = 1; enhitt[1] = 1;
                break;
            //遠魔王用の予兆レーザー
            case 83:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(62f, 12f);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //すり抜けるだけのブロック
            case 84:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 14f);
                enhitt[0] = 0; enhitt[1] = 0;
                break;
            //真魔王用玉発射装置
            case 85:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(6f, 6f);
                enhitt[0] = 0; enhitt[1] = 0;
                break;
            //小真魔王
            case 87:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(40f, 40f);
                enhitt[0] = 1; enhitt[1] = 2;
                break;
            //ぼいん
            case 88:
            case 92:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(14f, 14f);
                enhitt[0] = 1; enhitt[1] = 2;
                break;
            //つらら
            case 89:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(10f, 22f);
                // Turns the object 90 degrees about Z, which also turns its box collider.
                this.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //ボイン
            case 93:
            case 94:
                enBC.offset = new Vector2(0f, 0f);
                enBC.size = new Vector2(10f, 10f);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //つららの予兆
            case 95:
                enBC.offset = new Vector2(0f, -2f);
                enBC.size = new Vector2(2f, 4f);
                this.transform.localScale = new Vector3(0.01f, 0.4f, this.transform.localScale.z);
                enhitt[0] = 1; enhitt[1] = 0;
                break;
            //ハエ用ブロック
            case 96:
            case 97:
                enBC.offset = new Vector2(0f, 0f);
                // Kind 96 has a zero-size box and hit codes 0, 0. Kind 97 has a 30 by 30 box whose
                // hit codes follow the act1 test used for the beam kinds.
                if (num == 96) {
                    enBC.size = new Vector2(0f, 0f);
                    enhitt[0] = 0;enhitt[1] = 0;
                }
                else {
                    enBC.size = new Vector2(30f, 30f);
                    if (act1 == 0) {
                        enhitt[0] = 1; enhitt[1] = 0;
                     }
                     else {
                        enhitt[0] = 0; enhitt[1] = 0;
                     }
                }
                // The scale grows with act0: act0 = 2 gives 0.03 on both axes, and act0 = 0 gives
                // 0.01.
                this.transform.localScale = new Vector3((act0 + 1) * 0.01f, (act0 + 1) * 0.01f, this.transform.localScale.z);
                break;
        }
        // Converts pixel coordinates, relative to the field scroll, into world units at 100 pixels
        // per unit. For example, x = 320 with scrx = 160 gives 1.6. The adjusted x and y are used
        // here.
        this.transform.position = new Vector3((x - Game_FieldScrl.scrx) * 0.01f, (y - Game_FieldScrl.scry) * 0.01f, 0f);
        // Stores the kind, the adjusted position and the possibly changed act0. Velocities, the
        // counter, the guard flag and the extra action slots are reset, so no state carries over
        // from an earlier use of this component.
        enid = id;
        enn = num;
        enx = x;
        eny = y;
        envx = 0f;
        envy = 0f;
        encvx = 0f;
        encvy = 0f;
        ent = 0;
        endie = die;
        // ena needs at least five slots. Slots 0 and 1 keep the spawn action values and slots 2 to
        // 4 start at zero.
        ena[0] = act0;
        ena[1] = act1;
        ena[2] = 0f;
        ena[3] = 0f;
        ena[4] = 0f;
        eng = false;
        enmutd = 0;
        enp = parent;

    }

    //座標
    public void SetPos(Vector3 pos) {
        // Copies only x and y; z is ignored. Only the stored fields change, and the transform is
        // not moved here.
        enx = pos.x;
        eny = pos.y;
    }

    //Vecvl
    public void SetVec(Vector3 vec) {
        // Stores the velocity's x and y and ignores z.
        envx = vec.x;
        envy = vec.y;
    }

    //Controlvalue
    public void SetCVec(Vector3 cvec) {
        // Stores the control values' x and y in encvx and encvy, separate from the velocity, and
        // ignores z.
        encvx = cvec.x;
        encvy = cvec.y;
    }

    //座標getter
    public Vector3 GetPos() {
        // Returns the stored pixel position, with z always 0, not the transform's world position.
        return new Vector3(enx, eny, 0f);
    }

    //Vecvlgetter
    public Vector3 GetVec() {
        // Returns the stored velocity with z set to 0.
        return new Vector3(envx, envy, 0f);
    }

    //Colctrl
    public int GetCol(int bnum) {
        // Selects one of four stored ints: 0 gives px, 1 gives py, 2 gives w, and any other value,
        // including negatives, gives h.
        if (bnum == 0) {
            return px;
        }
        else if (bnum == 1) {
            return py;
        }
        else if (bnum == 2) {
            return w;
        }
        else{
            return h;
        }
    }

    //Lifecheck
    public float GetLife() {
        return enlife;
    }

    //Diecheck
    public bool GetDie() {
        return endie;
    }
    //ActC
    public float GetAct(int n) {
        // n must be from 0 to the length of ena minus one, or the array index throws. EBorn sets
        // slots 0 to 4.
        return ena[n];
    }
    //GuardC
    public bool GetGuard() {
        return eng;
    }

    //HitC
    public int GetHitT(int n) {
        // Returns one of the two codes chosen per kind in EBorn; only indexes 0 and 1 are set
        // there.
        return enhitt[n];
    }

    //やられた
    public void DestroyEnemy() {
        // Clears the static boss reference when it points at this enemy, so it does not go on
        // referring to a destroyed object.
        if (Game_WarpJudge.bossob == this.gameObject) { Game_WarpJudge.bossob = null; }

        // Clears this enemy's flag in the field's enemy array. An id of -1 skips this step, so
        // spawns that are not tied to a field slot leave the array unchanged.
        if (enid != -1) { Game_StageInit.fldenf[enid] = false; }
        // Unity destroys the GameObject at the end of the current frame, so the object still
        // exists for the rest of this frame.
        Destroy(this.gameObject);
    }

}
