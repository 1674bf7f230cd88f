/*
 * Counts frames: it fades in on frame 1, starts fading out on frame 200 and loads the title scene
 * on frame 240.
 */
using UnityEngine;

public class RogoTimer : MonoBehaviour
{
	//似非非同期処理カウンター
	private int rogocnt;

	void Start()
	{
		rogocnt = 0;
	}

	void Update()
	{
		rogocnt++;

		if (rogocnt == 1)
		{
			FadeChange.isFadeIn = true;
		}
		else if (rogocnt == 200)
		{
			FadeChange.isFadeOut = true;
		}
		else if (rogocnt == 240)
		{
			Application.LoadLevel("title");
		}
	}
}
