/*
 * Renders a string as a row of CharChip children, one per character, with each glyph chosen by
 * that character's index in _decode.
 */
using UnityEngine;

public class CharParent : MonoBehaviour {
	const string _decode = " !\"#$%&'()*+,-./0123456789:;<=>?" +
						   "@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_" +
						   "`｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺ" +
						   "ｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗ" +
						   "ﾘﾙﾚﾛﾜﾝﾞﾟ";

	public void SetText(string text, float tr, float tg, float tb) {
		int charLen = 0;
		foreach(char charr in text) {
			GameObject charGO = null;
			// Existing children are reused in order; only extra characters get new chips, placed
			// 0.08 apart.
			if(charLen < this.transform.childCount) {
				charGO = this.transform.GetChild(charLen).gameObject;
			} else {
				GameObject obj = Resources.Load("Prefabs/CharChip") as GameObject;
				Vector3 pos = new Vector3(charLen * 0.01f * 8, 0, 0);

				charGO = (GameObject)Instantiate(obj);
				charGO.transform.parent = this.transform;
				charGO.transform.localPosition = pos;
				charGO.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			}

			// A character missing from _decode gives -1.
			int c = _decode.IndexOf(charr);

			charGO.GetComponent<CharChip>().SetChar(c);

			charGO.GetComponent<SpriteRenderer>().color = new Color(tr, tg, tb, 1);

			charLen++;
		}
		// Destroy is deferred to the end of the frame, so childCount stays fixed here and every
		// chip left over from a longer earlier text is removed.
		for(int i = charLen; i < this.transform.childCount; i++) {
			Destroy(this.transform.GetChild(i).gameObject);
		}
	}

	public void ClrText() {
		foreach(Transform child in gameObject.transform) {
			Destroy(child.gameObject);
		}
	}
};
