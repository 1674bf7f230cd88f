/*
 * Builds a w by h grid of BGChip tiles as children and keeps them row-major in chipGO, then
 * retiles, tints, reorders or scrolls them. ChangeScr must run first, because the other methods
 * index with bgw and bgh, which stay zero until it sets them.
 */
using UnityEngine;

public class BGParent : MonoBehaviour {
	int bgw, bgh;

	/// <summary>
	/// Fixed capacity: w * h given to ChangeScr must not exceed 16383, since tile (x, y) is stored
	/// at y * w + x.
	/// </summary>
	GameObject[] chipGO = new GameObject[16383];

	public void ChangeScr(int w, int h) {
		GameObject chip = null;

		// Runs while bgw and bgh still hold the old size, so it destroys the previous grid; on the
		// first call both are zero and nothing happens.
		ClrBG();

		for(int y = 0; y < h; y++) {
			for(int x = 0; x < w; x++) {
				GameObject obj = Resources.Load("Prefabs/BGChip") as GameObject;
				// Tiles are 16 units apart at 0.01 scale, so tile (2, 1) sits at local (0.32,
				// 0.16).
				Vector3 pos = new Vector3(x * 0.01f * 16, y * 0.01f * 16, 0);

				chip = (GameObject)Instantiate(obj);
				chip.name = "BGChip_" + y + "_" + x;
				chip.transform.parent = this.transform;
				chip.transform.localPosition = pos;
				chip.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

				chipGO[y * w + x] = chip;
			}
		}

		bgw = w;
		bgh = h;
	}

	public void SetChip(int x, int y, int num, float tr = 1, float tg = 1, float tb = 1) {
		chipGO[y * bgw + x].GetComponent<BGChip>().SetChip(num);

		chipGO[y * bgw + x].GetComponent<SpriteRenderer>().color = new Color(tr, tg, tb, 1);
	}

	/// <summary>
	/// Both corners are inclusive: sx = 0, ex = 1, sy = ey = 0 sets two tiles.
	/// </summary>
	public void FillChip(int sx, int sy, int ex, int ey, int num, float tr, float tg, float tb) {
		for(int y = sy; y <= ey; y++) {
			for(int x = sx; x <= ex; x++) {
				SetChip(x, y, num, tr, tg, tb);
			}
		}
	}

	public void ClrBG() {
		for(int y = 0; y < bgh; y++) {
			for(int x = 0; x < bgw; x++) {
				chipGO[y * bgw + x].SetActive(false);
				Destroy(chipGO[y * bgw + x]);
			}
		}
	}

	/// <summary>
	/// Moves the grid to pos, then re-checks visibility only when the position in hundredths
	/// changes its remainder modulo 16. A tile whose origin leaves x in [-2.16, 2.0) or y in
	/// [-1.36, 1.2) is hidden, and one that enters is shown. For example, at x = -2.2, tile 0 is
	/// hidden and tile 1, at -2.04, is shown.
	/// </summary>
	public void OfsBG(Vector3 pos) {
		float oldX = this.transform.position.x;
		float oldY = this.transform.position.y;

		this.transform.position = pos;

		if((int)Mathf.Floor(oldX * 100) % 16 != (int)Mathf.Floor(pos.x * 100) % 16 ||
			(int)Mathf.Floor(oldY * 100) % 16 != (int)Mathf.Floor(pos.y * 100) % 16) {
			for(int y = 0; y < bgh; y++) {
				for(int x = 0; x < bgw; x++) {
					float chipX = this.transform.position.x + x * 0.16f;
					float chipY = this.transform.position.y + y * 0.16f;

					if(chipGO[y * bgw + x].activeSelf) {
						if(chipX < -2.16f || 2.0f <= chipX ||
							chipY < -1.36f || 1.2f <= chipY) {
							chipGO[y * bgw + x].SetActive(false);
						}
					} else {
						if(-2.16f <= chipX && chipX < 2.0f &&
							-1.36f <= chipY && chipY < 1.2f) {
							chipGO[y * bgw + x].SetActive(true);
						}
					}
				}
			}
		}
	}

	public void PrioBG(int prio) {
		for(int y = 0; y < bgh; y++) {
			for(int x = 0; x < bgw; x++) {
				Renderer rend = chipGO[y * bgw + x].GetComponent<SpriteRenderer>();

				rend.sortingOrder = prio;
			}
		}
	}
};
