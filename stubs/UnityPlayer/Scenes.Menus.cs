// Stand-in for the Unity player's scene files: the menu scenes (ssel, ishop, datab, clear, over, staffr).
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
	public static partial class Scenes
	{
		static void MenuPrefabs() { }
		static void SSel() { }
		static void IShop() { }
		static void DataB() { }
		static void Clear() { }
		static void Over() { }
		static void StaffR() { }
	}
}
