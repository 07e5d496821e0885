// Scenes Choose1 (the choose screen) and Loading, and the prefabs they spawn.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		static void RegisterChoosePrefabs() { }
		static void Choose() { }
		static void LoadingScene() { }
	}
}
