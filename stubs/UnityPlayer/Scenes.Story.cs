// Stand-in for the Unity player's scene files: the story scenes storyd_0 .. storyd_5.
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
	public static partial class Scenes
	{
		static void StoryD(string name) { }
	}
}
