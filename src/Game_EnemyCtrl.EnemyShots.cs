/*
 * Per-update movement routines for shots, grenades and helper pieces that enemies spawn; most set
 * their velocity, sprite and flips in an ent == 0 branch, clear the per-update step envx/envy, and
 * then move the object. Free-flying shots add velocity into envx/envy and pass it to
 * Game_SpHitBG.SpHitBG, which returns the new position in x/y and the new velocity in z/w; a
 * velocity of exactly ±100 (or 0) coming back is read as a contact marker and turned into a turn,
 * an explosion or removal. Pieces tied to a parent enp read its state through GetPos, GetVec,
 * GetAct and GetDie, and Shield, Sickle and Hammer decrement the parent's ena[3] when they go
 * away. Explosions and fragments are spawned through enpEB.EnemyBorn.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Game_EnemyCtrl : MonoBehaviour
{
	void Spark0() // 射撃（3点バースト間隔狭い）
	{
		if (ent == 0)
		{
			enlife = 0.5f;
			float d = Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);
			// ena[0] % 3 picks the lane of a three-way spread: 0 turns the aim 30° (π/6 rad) one
			// way, 2 turns it the other way, 1 fires straight at the player. For example, ena[0] =
			// 4 fires straight and uses sprite group 1.
			if (ena[0] % 3 == 0) d -= 0.523598775f;
			if (ena[0] % 3 == 2) d += 0.523598775f;
			encvx = Mathf.Cos(d) * 5.0f;
			encvy = Mathf.Sin(d) * 5.0f;

			if (0 <= encvx)
			{
				// Both branches set the same sprite and differ only in flipX. The group index is
				// floor(ena[0] / 3), so ena[0] = 7 gives Spark_Chr[2], which also spins at 24° per
				// update instead of 12°.
				enSR.sprite = Spark_Chr[Mathf.FloorToInt(ena[0] / 3)];
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				enSR.sprite = Spark_Chr[Mathf.FloorToInt(ena[0] / 3)];
				enSR.flipX = true;
				enSR.flipY = false;
			}
		}
		envx = 0;
		envy = 0;

		if (0 <= encvx)
		{
			if (Mathf.FloorToInt(ena[0] / 3) == 2)
				transform.Rotate(new Vector3(0, 0, 24f));
			else
				transform.Rotate(new Vector3(0, 0, 12f));
		}
		else
		{
			if (Mathf.FloorToInt(ena[0] / 3) == 2)
				transform.Rotate(new Vector3(0, 0, -24f));
			else
				transform.Rotate(new Vector3(0, 0, -12f));
		}

		if (endie == false)
		{
			envx = envx + encvx;
			envy = envy + encvy;

			// マップ地形取得
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;

			// SpHitBG reports leaving the area as encvx == 100. The object is removed before the
			// marker could ever be added into a later step.
			if (encvx == 100.0f) // 画面外
			{
				DestroyEnemy();
				return;
			}
		}
	}
	void Spark1() // レールに沿って移動する
	{
		if (ent == 0)
		{
			enlife = 0.5f;
			if (ena[0] == 0) // 右上・左下
			{
				encvx = 4.0f;
				encvy = 0.0f;
				enSR.sprite = Spark_Chr[0];
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else // 左上・右下
			{
				encvx = -4.0f;
				encvy = 0.0f;
				enSR.sprite = Spark_Chr[0];
				enSR.flipX = true;
				enSR.flipY = false;
			}
		}
		envx = 0;
		envy = 0;
		if (0 <= encvx)
			transform.Rotate(new Vector3(0, 0, 12f));
		else
			transform.Rotate(new Vector3(0, 0, -12f));

		if (endie == false)
		{
			// The contact markers are swapped for a 4-unit velocity along the next side of the
			// rail before envx/envy are built. Without this, the ±100 marker would be applied as a
			// 100-unit step. ena[0] picks the direction of travel, so the two values circle in
			// opposite senses.
			if (encvy == -100.0f) // 上端に接触
			{
				encvy = 0;
				if (ena[0] == 0)
				{
					encvx = -4.0f;
				}
				else
				{
					encvx = 4.0f;
				}
			}
			else if (encvy == 100.0f) // 下端に接触
			{
				encvy = 0;
				if (ena[0] == 0)
				{
					encvx = 4.0f;
				}
				else
				{
					encvx = -4.0f;
				}
			}
			else if (encvx == 100.0f) // 左端に接触
			{
				encvx = 0;
				if (ena[0] == 0)
				{
					encvy = -4.0f;
				}
				else
				{
					encvy = 4.0f;
				}
			}
			else if (encvx == -100.0f) // 右端に接触
			{
				encvx = 0;
				if (ena[0] == 0)
				{
					encvy = 4.0f;
				}
				else
				{
					encvy = -4.0f;
				}
			}

			envx = envx + encvx;
			envy = envy + encvy;

			// マップ地形取得
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;
		}
	}
	void Club() // クラッシュバットの当たり判定棒
	{
		envx = 0;
		envy = 0;

		// The parent must be checked before GetComponent, because a missing parent would otherwise
		// throw; the bar goes away with it.
		if (enp == null)
		{
			DestroyEnemy();
			return;
		}
		Vector3 enpp = enp.GetComponent<Game_EnemyCtrl>().GetPos();

		enSR.sprite = Club_Chr[0];
		// Only x follows the parent: the bar sits 40 units from the parent on the player's side
		// and is flipped to match.
		if (enpp.x <= Game_MyCtrl.myx)
		{
			enx = enpp.x + 40;
			enSR.flipX = false;
			enSR.flipY = false;
		}
		else
		{
			enx = enpp.x - 40;
			enSR.flipX = true;
			enSR.flipY = false;
		}

		if (enp.GetComponent<Game_EnemyCtrl>().GetAct(1) != 3) // クラッシュバットが消滅した
		{
			DestroyEnemy();
			return;
		}
	}
	void Grenade1() // 擲弾・自機を狙う
	{
		if (ent == 0)
		{
			// Aims to land 40 units past the player. The vertical arc starts at 6.125 and loses
			// 0.25 before the first step, so it returns to launch height after 48 updates
			// (48×5.875 − 0.125×48×47 = 0), the same count as the divisor. With dx = 200, encvx =
			// 240/48 = 5.
			encvx = (Game_MyCtrl.myx - enx + Mathf.Sign(Game_MyCtrl.myx - enx) * 40f) / 48.0f;
			encvy = 6.125f;
			enSR.sprite = Grenade_Chr[1];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		if (endie == false)
		{
			encvy = encvy - 0.25f;
			if (encvy < -6.5f) encvy = -6.5f;
			envx = envx + encvx;
			envy = envy + encvy;

			// マップ地形取得
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;

			// The face that was hit selects the value passed to the three type-85 fragments:
			// bottom 3–5, top 0–2, right 6–8, left 9–11. Together these cover the same 0–11 range
			// that Grenade2 switches on.
			if (encvy == -100.0f) // 爆発（円形）_下面
			{
				soundM.sePlay((int)eSE.ORIGINAL_35, 0.75f);
				enpEB.EnemyBorn(-1, 97, (enx + px), (eny + py), false, 0, 0, null);
				for (int e = 0; e < 3; e++)
				{
					enpEB.EnemyBorn(-1, 85, (enx + px), (eny + py), false, 3 + e, 0, null);
				}
				DestroyEnemy();
			}
			else if (encvy == 100.0f) // 爆発（円形）_上面
			{
				soundM.sePlay((int)eSE.ORIGINAL_35, 0.75f);
				enpEB.EnemyBorn(-1, 97, (enx + px), (eny + py), false, 0, 0, null);
				for (int e = 0; e < 3; e++)
				{
					enpEB.EnemyBorn(-1, 85, (enx + px), (eny + py), false, 0 + e, 0, null);
				}
				DestroyEnemy();
			}
			else if (encvx == 100.0f) // 爆発（円形）_右面
			{
				soundM.sePlay((int)eSE.ORIGINAL_35, 0.75f);
				enpEB.EnemyBorn(-1, 97, (enx + px), (eny + py), false, 0, 0, null);
				for (int e = 0; e < 3; e++)
				{
					enpEB.EnemyBorn(-1, 85, (enx + px), (eny + py), false, 6 + e, 0, null);
				}
				DestroyEnemy();
			}
			else if (encvx == -100.0f) // 爆発（円形）_左面
			{
				soundM.sePlay((int)eSE.ORIGINAL_35, 0.75f);
				enpEB.EnemyBorn(-1, 97, (enx + px), (eny + py), false, 0, 0, null);
				for (int e = 0; e < 3; e++)
				{
					enpEB.EnemyBorn(-1, 85, (enx + px), (eny + py), false, 9 + e, 0, null);
				}
				DestroyEnemy();
			}
		}
	}
	void Grenade2() // 擲弾・包囲
	{
		if (ent == 0)
		{
			// Cases 0–2 lob high with a small sideways drift, 3–5 start with no lift, 6–8 fan
			// right and 9–11 fan left at 1.5, 3 and 4.5. Any other value leaves encvx/encvy as
			// they were.
			switch ((int)ena[0])
			{
				case 0:
					encvx = 1.5f;
					encvy = 6.125f;
					break;
				case 1:
					encvx = 0.0f;
					encvy = 6.125f;
					break;
				case 2:
					encvx = -1.5f;
					encvy = 6.125f;
					break;
				case 3:
					encvx = 1.5f;
					encvy = 0.0f;
					break;
				case 4:
					encvx = 0.0f;
					encvy = 0.0f;
					break;
				case 5:
					encvx = -1.5f;
					encvy = 0.0f;
					break;
				case 6:
					encvx = 1.5f;
					encvy = 4.125f;
					break;
				case 7:
					encvx = 3.0f;
					encvy = 4.125f;
					break;
				case 8:
					encvx = 4.5f;
					encvy = 4.125f;
					break;
				case 9:
					encvx = -1.5f;
					encvy = 4.125f;
					break;
				case 10:
					encvx = -3.0f;
					encvy = 4.125f;
					break;
				case 11:
					encvx = -4.5f;
					encvy = 4.125f;
					break;
			}
			enSR.sprite = Grenade_Chr[0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		if (endie == false)
		{
			encvy = encvy - 0.25f;
			if (encvy < -6.5f) encvy = -6.5f;
			envx = envx + encvx;
			envy = envy + encvy;

			// マップ地形取得
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;

			// Only the encvx == 100 marker explodes this grenade, at a lower volume than Grenade1;
			// the other contact markers are left in the velocity.
			if (encvx == 100.0f) // 爆発（円形）
			{
				soundM.sePlay((int)eSE.ORIGINAL_35, 0.5f);
				enpEB.EnemyBorn(-1, 97, (enx + px), (eny + py), false, 0, 0, null);
				DestroyEnemy();
			}
		}
	}
	void Shield() // クラッシュバットのシールド
	{
		// The parent is checked first because the orbit below reads its position each update.
		if (enp == null)
		{
			DestroyEnemy();
			return;
		}

		if (ent == 0)
		{
			enlife = 0.5f;
			encvx = 0f;
			encvy = 0f;
			// ena[1] chooses the start angle, 0° or 180°, so two shields sit on opposite sides of
			// the parent.
			if (ena[1] == 0)
			{
				ena[2] = 0;
			}
			else
			{
				ena[2] = 180;
			}
			enSR.sprite = Burner_Chr[1];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		if (endie == false)
		{
			// The angle advances 5° per update and is wrapped into [0, 360), so one full orbit
			// takes 72 updates.
			ena[2] = ena[2] + 5f;
			if (ena[2] < 0.0f) ena[2] = ena[2] + 360f;
			if (ena[2] >= 360.0f) ena[2] = ena[2] - 360f;

			// 周回座標
			Vector3 enpp = enp.GetComponent<Game_EnemyCtrl>().GetPos();
			float wx = enpp.x + (Mathf.Cos(ena[2] * Mathf.Deg2Rad) * 32);
			// The radius is 32, centred 4 units below the parent's y. Sin is multiplied by −32,
			// which reverses the vertical sense of the orbit.
			float wy = (enpp.y - 4.0f) + (Mathf.Sin(ena[2] * Mathf.Deg2Rad) * -32);

			// The position is set directly, and the velocity is recomputed as the actual
			// displacement so encvx/encvy reflect the real motion.
			encvx = wx - enx;
			encvy = wy - eny;
			envx = encvx;
			envy = encvy;
			enx = wx;
			eny = wy;

			if (enp.GetComponent<Game_EnemyCtrl>().GetDie() == true) // クラッシュバットが消滅したらシールドも消滅
			{
				if (endie == false)
				{
					// endie is set before the parent's ena[3] is decremented.
					endie = true;
					enp.GetComponent<Game_EnemyCtrl>().ena[3]--;
				}
				DestroyEnemy();
				return;
			}
		}
	}
	void Sickle() // サイズボムのサイズ
	{
		if (ent == 0)
		{
			if (ena[1] == 0)
			{
				encvx = 7.0f;
				encvy = 0.0f;
				enSR.sprite = Spark_Chr[3];
				enSR.flipX = false;
				enSR.flipY = false;
			}
			else
			{
				encvx = -7.0f;
				encvy = 0.0f;
				enSR.sprite = Spark_Chr[3];
				enSR.flipX = true;
				enSR.flipY = false;
			}
		}
		envx = 0;
		envy = 0;

		if (ena[1] == 0)
			transform.Rotate(new Vector3(0, 0, 24f));
		else
			transform.Rotate(new Vector3(0, 0, -24f));

		if (endie == false)
		{
			// The throw sound plays whenever ent is a multiple of 5.
			if (ent % 5 == 0)
			{
				soundM.sePlay((int)eSE.ORIGINAL_09, 0.75f);
			}

			encvy = encvy - 0.25f;
			if (encvy < -6.5f) encvy = -6.5f;
			envx = envx + encvx;
			envy = envy + encvy;

			// マップ地形取得
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;

			// サイズボムと相殺して消滅
			Vector3 enpp = enp.GetComponent<Game_EnemyCtrl>().GetPos();
			// The sickle cancels when the parent dies, or when it comes back within 26 units on
			// both axes. The ent >= 15 guard stops it from cancelling at once, since it starts at
			// the parent.
			if (enp.GetComponent<Game_EnemyCtrl>().GetDie() == true ||
				(Mathf.Abs(enx - enpp.x) < 26 && Mathf.Abs(eny - enpp.y) < 26 && ent >= 15))
			{
				enp.GetComponent<Game_EnemyCtrl>().ena[3]--;
				DestroyEnemy();
				return;
			}
		}
	}
	void Hammer() // クラッシュバットのハンマー
	{
		if (ent == 0)
		{
			// ena[1] is the phase: 0–2 is a spread shot (same 30° lanes as Spark0, speed 6), 3–5
			// is a lob, and 6 or more is the burst and return phase.
			if (ena[1] < 3) // 放射状に狙い撃ち
			{
				float a = Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);
				if (ena[1] % 3 == 0) a -= 0.523598775f;
				if (ena[1] % 3 == 2) a += 0.523598775f;

				encvx = Mathf.Cos(a) * 6;
				encvy = Mathf.Sin(a) * 6;
			}
			else if (ena[1] < 6) // 横方向に山なりに進む
			{
				// (ena[1] − 4) × 72 puts the landing point 72 units short of the player, at the
				// player, or 72 units beyond. The vertical start of 5.125 returns to launch height
				// after 40 updates (40×4.875 − 0.125×40×39 = 0), matching the divisor. With dx =
				// 160 and ena[1] = 5, encvx = 232/40 = 5.8.
				encvx = (Game_MyCtrl.myx - enx + Mathf.Sign(Game_MyCtrl.myx - enx) * (ena[1] - 4) * 72f) / 40.0f;
				encvy = 5.125f;
			}
			enSR.sprite = Grenade_Chr[1];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		if (endie == false)
		{
			// 対象座標
			Vector3 enpp = enp.GetComponent<Game_EnemyCtrl>().GetPos();

			if (ena[1] < 3) // 放射状に狙い撃ち
			{
				// The spread phase moves without a terrain check and switches to phase 6 once ent
				// reaches 30.
				if(ent >= 30) // 3WAYを一回のみ
				{
					ena[1] = 6; // 全方位爆風
				}
				envx = envx + encvx;
				envy = envy + encvy;
				enx = enx + envx;
				eny = eny + envy;
			}
			else if(ena[1] < 6) // 横方向に山なりに進む
			{
				// Horizontal motion stops outside 13 tiles of 16 units either side of the field
				// centre. For fldw = 40, that means below x = 112 or at or above x = 528.
				if(enx < (Game_StageInit.fldw / 2 - 13) * 16 ||
					(Game_StageInit.fldw / 2 + 13) * 16 <= enx)
				{
					encvx = 0;
				}

				encvy = encvy - 0.25f;
				if (encvy < -6.5f) encvy = -6.5f;
				envx = envx + encvx;
				envy = envy + encvy;

				// マップ地形取得
				shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
				enx = shb.x;
				eny = shb.y;
				encvx = shb.z;
				encvy = shb.w;

				// Any contact marker ends the lob: two type-75 pieces are spawned and the hammer
				// stops in phase 6.
				if (encvy == -100.0f || encvy == 100.0f || // 着弾・爆発（リニア）
					encvx == -100.0f || encvx == 100.0f)
				{
					soundM.sePlay((int)eSE.ORIGINAL_13, 0.75f);
					enpEB.EnemyBorn(-1, 75, enx, eny, false, 0, 0, null);
					enpEB.EnemyBorn(-1, 75, enx, eny, false, 1, 0, null);
					ena[1] = 6; // 全方位爆風
					encvx = 0;
					encvy = 0;
				}
			}
			else // 全方位爆風（円形に拡大）
			{
				// From ent 45 onward, the velocity is re-aimed at the parent at speed 6 on every
				// update, so it homes back. Before that, it keeps its current velocity, which is
				// zero after a landing.
				if (ent >= 45) // 時間切れ
				{
					float a = Mathf.Atan2(enpp.y - eny, enpp.x - enx);
					encvx = Mathf.Cos(a) * 6;
					encvy = Mathf.Sin(a) * 6;
				}
				envx = envx + encvx;
				envy = envy + encvy;
				enx = enx + envx;
				eny = eny + envy;
			}

			// クラッシュバットと相殺して消滅
			if (enp.GetComponent<Game_EnemyCtrl>().GetDie() == true ||
				(Mathf.Abs(enx - enpp.x) < 26 && Mathf.Abs(eny - enpp.y) < 26 && ent >= 45))
			{
				enp.GetComponent<Game_EnemyCtrl>().ena[3]--;
				DestroyEnemy();
				return;
			}
		}
	}
	void Shot4() // 射撃（4・真っ直ぐ下）
	{
		if (ent == 0)
		{
			encvx = 0f;
			encvy = -3.25f;
			enSR.sprite = Shot0_Chr[2];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		if (endie == false)
		{
			// The velocity starts at −3.25, gains 0.25 per update and is capped at 6.5, so it
			// reaches 0 after 13 updates. There is no terrain check.
			encvy = encvy + 0.25f;
			if (encvy > 6.5f) encvy = 6.5f;
			envx = envx + encvx;
			envy = envy + encvy;
			enx = enx + envx;
			eny = eny + envy;
		}
	}
	void Shot5() // 地上を這うように滑空（爆発的増加する・自機を狙う）
	{
		if (ent == 0)
		{
			enlife = 0.5f;
			if (ena[0] == 0)
			{
				// Horizontal speed is 1/26 of the distance to the player, but never below 1;
				// ena[0] picks the sign. A distance of 130 gives 5.
				encvx = Mathf.Max(Mathf.Abs(Game_MyCtrl.myx - enx) / 26, 1f);
			}
			else
			{
				encvx = -Mathf.Max(Mathf.Abs(Game_MyCtrl.myx - enx) / 26, 1f);
			}
			encvy = -0.125f;
			enSR.sprite = Burner_Chr[1];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		if (endie == false)
		{
			encvy = encvy - 0.25f;
			if (encvy < -6.5f) encvy = -6.5f;
			envx = envx + encvx;
			envy = envy + encvy;

			// マップ地形取得
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;

			// The glide ends either after 234 updates or when SpHitBG returns encvx == 0, which
			// means it was stopped sideways.
			if (ent >= 234 || encvx == 0) // 爆発（円形_二段階）
			{
				enpEB.EnemyBorn(-1, 96, (enx + px), (eny + py), false, 0, 0, null);
				DestroyEnemy();
			}
		}
	}
	void Spark2() // 開けた場所で射撃（自機を狙う）
	{
		if (ent == 0)
		{
			enlife = 0.5f;
			encvx = 0;
			encvy = 0;
			enSR.sprite = Spark_Chr[0];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		transform.Rotate(new Vector3(0, 0, 12f));

		if (endie == false)
		{
			// The spark hangs still until ent is exactly 20, then aims once at the player at speed
			// 5.
			if (ent == 20)
			{
				float d = Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx);
				encvx = Mathf.Cos(d) * 5.0f;
				encvy = Mathf.Sin(d) * 5.0f;
			}
			envx = envx + encvx;
			envy = envy + encvy;
			enx = enx + envx;
			eny = eny + envy;
		}
	}
	void Grenade3() // 擲弾・自機を囲む
	{
		if (ent == 0)
		{
			encvx = 0;
			encvy = 3.125f;
			enSR.sprite = Grenade_Chr[1];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		if (endie == false)
		{
			encvy = encvy - 0.25f;
			if (encvy < -6.5f) encvy = -6.5f;
			envx = envx + encvx;
			envy = envy + encvy;

			// マップ地形取得
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;

			// Gravity steps from 3.125 in units of 0.25 never land exactly on 0, so a zero here
			// comes from SpHitBG. Six type-97 objects are placed every 4 tiles from 10 tiles left
			// of centre at y = 32. For fldw = 40, x runs from 160 to 480 in steps of 64.
			if (encvy == 0) // 地上に達した
			{
				soundM.sePlay((int)eSE.ORIGINAL_13, 0.75f);
				for (int e = 0; e < 6; e++)
				{
					enpEB.EnemyBorn(-1, 97, (e * 4 + (Game_StageInit.fldw / 2 - 10)) * 16, 2 * 16, false, 1, 0, null);
				}
				DestroyEnemy();
			}
		}
	}
	void Shot6() // 狙い撃ち
	{
		if (ent == 0)
		{
			float a;
			// 360 is a marker value meaning "aim at the player"; any other ena[0] is a fixed angle
			// in degrees. The speed is 3.5 either way.
			if (ena[0] == 360.0f)
			{
				a = Mathf.Atan2(Game_MyCtrl.myy - eny, Game_MyCtrl.myx - enx); // 自機狙い
			}
			else
			{
				a = (ena[0] * Mathf.Deg2Rad); // 固定角
			}

			encvx = Mathf.Cos(a) * 3.5f;
			encvy = Mathf.Sin(a) * 3.5f;
			enSR.sprite = Shot0_Chr[2];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		// The sprite is rotated to face its velocity on every update.
		transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(encvy, encvx) * 180.0f / Mathf.PI);

		if (endie == false)
		{
			envx = envx + encvx;
			envy = envy + encvy;

			// マップ地形取得
			shb = new Game_SpHitBG().SpHitBG(enn, enx, eny, px, py, w, h, envx, envy, encvx, encvy);
			enx = shb.x;
			eny = shb.y;
			encvx = shb.z;
			encvy = shb.w;

			if (encvx == 100.0f) // 画面外
			{
				DestroyEnemy();
				return;
			}
		}
	}
	void Shot7() // 狙い撃ち
	{
		if (ent == 0)
		{
			// ena[0] == 6 aims at the player; other values target x = (ena[0]×8 + 5)×8, so 2 gives
			// 168. In both cases the x distance is covered in 64 updates. The vertical start of
			// 4.5 returns to launch height after 35 updates and keeps falling after that.
			if (ena[0] == 6)
			{
				encvx = (Game_MyCtrl.myx - enx) / 64.0f; // 自機狙い
			}
			else 
			{
				// 角度を指定する
				encvx = ((ena[0] * 8 + 5) * 8 - enx) / 64.0f;
			}
			encvy = 4.5f;
			enSR.sprite = Shot0_Chr[2];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(encvy, encvx) * 180.0f / Mathf.PI);

		if (endie == false)
		{
			encvy = encvy - 0.25f;
			if (encvy < -6.5f) encvy = -6.5f;
			envx = envx + encvx;
			envy = envy + encvy;
			enx = enx + envx;
			eny = eny + envy;
		}
	}
	void Laser1() // レーザー照射
	{
		if (ent == 0)
		{
			// A sorting order of 202 decides where the laser is drawn relative to other sprites.
			enSR.sortingOrder = 202;
			enSR.sprite = Laser_Chr[1];
			enSR.flipX = false;
			enSR.flipY = false;
		}
		envx = 0;
		envy = 0;

		if (enp == null)
		{
			DestroyEnemy();
			return;
		}

		Vector3 enpp = enp.GetComponent<Game_EnemyCtrl>().GetPos();
		Vector3 enpv = enp.GetComponent<Game_EnemyCtrl>().GetVec();
		// Only x follows the parent, offset 3 units against the direction of the parent's
		// velocity.
		if (0 <= enpv.x)
			enx = enpp.x - 3f;
		else
			enx = enpp.x + 3f;

		// The beam lasts only while the parent reports GetAct(1) == 6 and GetAct(2) == 1 and is
		// not dead.
		if (enp.GetComponent<Game_EnemyCtrl>().GetAct(1) != 6 ||
			enp.GetComponent<Game_EnemyCtrl>().GetAct(2) != 1 ||
			enp.GetComponent<Game_EnemyCtrl>().GetDie())
		{
			DestroyEnemy();
			return;
		}
	}
	void Clash()  // クラッシュバットの突進で向きを入れ替え
	{
		switch (ent)
		{
			case 0:
				enSR.sortingOrder = 203;
				// Each enn from 96 upward owns four consecutive frames; enn = 97 uses indices 4–7.
				// Frames change at ent 0, 4, 8 and 12, other values keep the current frame, and
				// the object is removed at 16.
				enSR.sprite = Clash_Chr[(enn - 96) * 4 + 0];
				break;
			case 4:
				enSR.sprite = Clash_Chr[(enn - 96) * 4 + 1];
				break;
			case 8:
				enSR.sprite = Clash_Chr[(enn - 96) * 4 + 2];
				break;
			case 12:
				enSR.sprite = Clash_Chr[(enn - 96) * 4 + 3];
				break;
			case 16:
				DestroyEnemy();
				return;
		}
	}
}
