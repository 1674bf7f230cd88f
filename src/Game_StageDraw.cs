/*
 * Shows a STAGE label, built from zero-based stage and area plus one, through CharParent, then
 * clears it 150 Update frames later.
 */
using UnityEngine;

public class Game_StageDraw : MonoBehaviour {
	private int		drawt;
	private CharParent	charSt;

	// Use this for initialization
	void Start () {
		charSt = GetComponent<CharParent> ();
		drawt = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(drawt > 0){
			drawt--;

			if(drawt == 0){
				charSt.ClrText ();
			}
		}
	}

	public void StartSV(int stage, int area){
		string s;

		s = "STAGE"+(stage+1).ToString("")+"_"+(area+1).ToString ("");
		// Shifts left 0.08 per character after the first.
		transform.position = new Vector3 ((s.Length-1)*(-0.08f), transform.position.y, transform.position.z);
		charSt.SetText (s, 0.75f, 0.75f, 0f);
		drawt = 150;
	}
}
