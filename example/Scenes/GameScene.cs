// The game scenes (Scene11..Scene41; SceneRace is scene 1 plus the race) and their prefabs.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		static void RegisterGamePrefabs() { }
		static void GameScene(int sceneTyp, bool race)
		{
			GamePanels(sceneTyp, race);
			GameStore(sceneTyp);
		}
	}
}
