// The game scenes' panels: missions, the free-coin meter, achievements, pause, info, tutorial, the race
// timer and the hook stations.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>LoadScene's PauseUIObj: the pause interface that LoadScene parents under LoadMgr.</summary>
		static GameObject PausePrefab() { return EngineHost.Prefab(() => { GameObject p = new GameObject("PauseUI"); Tween<TweenScale>(Obj("Resume", p)); return p; }); }

		/// <summary>Called at the end of GameScene.</summary>
		static void GamePanels(int sceneTyp, bool race) { }
	}
}
