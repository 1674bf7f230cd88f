/*
 * Spawns Enemy prefabs under this object and records each spawn with its num in two parallel
 * lists, pruning entries whose objects are gone before each add. ClashEnemys uses those lists to
 * replace every live spawn whose num is below 29 or from 72 to 95 with a num-96 spawn at its
 * position.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game_EnemyBorn : MonoBehaviour {
	private List<GameObject> enOB = new List<GameObject>();
	private List<int> enN = new List<int>();

	public GameObject EnemyBorn(int id, int num, float x, float y, bool die = false, float act0 = 0f, float act1 = 0f, GameObject parent = null) {
		int i;
		if (id >= 0) {
			act0 = Game_StageInit.flden[id,3];
			act1 = Game_StageInit.flden[id,4];
			if (num == 51) {
				if (Game_WarpJudge.aadataf[(int)act0]) act1 = 1f; else act1 = 0f;
			}
		}
		GameObject enemyO = (GameObject)Instantiate(Resources.Load("Prefabs/Enemy"));
		enemyO.transform.parent = transform;
		enemyO.GetComponent<Game_EnemyCtrl>().EBorn(id, num, x, y, die, act0, act1, parent);
		for (i=enOB.Count-1; i>=0; i--) {
			if (enOB[i] == null) { enOB.RemoveAt(i); enN.RemoveAt(i); }
		}
		enOB.Add(enemyO);
		enN.Add(num);
		return enemyO;
	}

	// ファイアの必殺: 敵(0-28)と敵弾(72-95)を煙に
	public void ClashEnemys() {
		int i;
		Vector3 p;
		// The loop walks copies because EnemyBorn, called inside it, adds to and prunes the lists.
		GameObject[] eo = enOB.ToArray();
		int[] en = enN.ToArray();
		for (i=0; i<eo.Length; i++) {
			if (eo[i] != null && (en[i] < 29 || (72 <= en[i] && en[i] < 96))) {
				p = eo[i].GetComponent<Game_EnemyCtrl>().GetPos();
				EnemyBorn(-1, 96, p.x, p.y);
				eo[i].GetComponent<Game_EnemyCtrl>().DestroyEnemy();
			}
		}
	}
}
