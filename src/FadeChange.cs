/*
 * Starts fully black. While the static isFadeIn or isFadeOut flag is set, each frame moves alpha
 * 0.04 toward 0 or 1, and the flag is cleared when alpha arrives there.
 */
using UnityEngine;

// 画面全体を覆うスプライトの濃さを変えてフェードイン・フェードアウトする
public class FadeChange : MonoBehaviour {
	public static bool isFadeIn = false;
	public static bool isFadeOut = false;

	private float alfa;
	private SpriteRenderer fadeSR;

	void Awake () {
		fadeSR = GetComponent<SpriteRenderer> ();
		alfa = 1f;
		fadeSR.color = new Color (0f, 0f, 0f, alfa);
	}

	void Update () {
		// isFadeIn wins if both flags are set.
		if (isFadeIn) {
			alfa -= 0.04f;
			if (alfa <= 0f) {
				alfa = 0f;
				isFadeIn = false;
			}
			fadeSR.color = new Color (0f, 0f, 0f, alfa);
		} else if (isFadeOut) {
			alfa += 0.04f;
			if (alfa >= 1f) {
				alfa = 1f;
				isFadeOut = false;
			}
			fadeSR.color = new Color (0f, 0f, 0f, alfa);
		}
	}
}
