// The game's scenes in build order, and the Resources prefabs the scripts load by path.
using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// Maps each scene name to its builder in build order, so "Boot" is build index 0 and
		/// "SpalshScreen" is the index 1 it loads.
		/// </summary>
		public static void Register()
		{
			EngineHost.RegisterScene("Boot", Boot);
			EngineHost.RegisterScene("SpalshScreen", Splash);
			EngineHost.RegisterScene("SpalshScreen2", Splash2);
			EngineHost.RegisterScene("Start", StartMenu);
			EngineHost.RegisterScene("Choose1", Choose);
			EngineHost.RegisterScene("Loading", LoadingScene);
			// The four level scenes share GameScene and differ only in the number 1 to 4;
			// SceneRace reuses 1 with the flag true.
			EngineHost.RegisterScene("Scene11", () => GameScene(1, false));
			EngineHost.RegisterScene("Scene21", () => GameScene(2, false));
			EngineHost.RegisterScene("Scene31", () => GameScene(3, false));
			EngineHost.RegisterScene("Scene41", () => GameScene(4, false));
			EngineHost.RegisterScene("SceneRace", () => GameScene(1, true));
			EngineHost.RegisterScene("game", TemplateMenu);
			// Registers the prefabs loaded by path, such as "Load/sounds".
			RegisterMenuPrefabs();
			RegisterChoosePrefabs();
			RegisterGamePrefabs();
		}
	}
}
