// Stand-in for the Unity player's scene files: the story scenes storyd_0 .. storyd_5.
using UnityEngine;

namespace UnityPlayer
{
	public static partial class Scenes
	{
		// The objects StoryD_ButtonCtrl finds in each scene, then the talk box of CharaTalk, then the controller.
		static void StoryD(string name)
		{
			int n = name[name.Length - 1] - '0';
			if (n == 0)
			{
				Spr("backg", 0, 0);	// shaken between y = 0 and 0.08 at the fourth line
			}
			else if (n <= 4)
			{
				// Both fields from the same corner; the main field's two ground rows end at y = -0.29,
				// under the feet of the 32-pixel characters standing at y = -0.13.
				Obj("BGParent_Back", -2, -0.61f).AddComponent<BGParent>();
				Obj("BGParent_Main", -2, -0.61f).AddComponent<BGParent>();
			}
			switch (n)
			{
				case 1:
					// Ci, Giko and Mona face right; Moraler walks in from the right, 41 steps of 0.03 to x = 0.97.
					Spr("Ci", -0.5f, -0.13f);
					Spr("Giko", -0.1f, -0.13f);
					Spr("Mona", 0.3f, -0.13f);
					Spr("Moraler", 2.2f, -0.13f);
					break;
				case 2:
					Spr("Mona", -0.3f, -0.13f);
					Spr("Fusa", 0.3f, -0.13f);
					break;
				case 3:
					// Mona walks 24 steps of 0.03 to the right; Cookle floats at x = 1.44.
					Spr("Mona", -1.6f, -0.13f);
					Spr("Cookle", 1.44f, 0.1f);
					break;
				case 4:
					// The four walk in from the right, 75 steps of 0.03, and stop beside Fusa.
					Spr("Fusa", -0.6f, -0.13f);
					Spr("Mona", 2.2f, -0.13f);
					Spr("Giko", 2.5f, -0.13f);
					Spr("Moraler", 2.8f, -0.13f);
					Spr("Ci", 3.1f, -0.13f);
					break;
			}
			TalkBox(0, -0.9f, 1.8f);
			Ctrl<StoryD_ButtonCtrl>();
		}
	}
}
