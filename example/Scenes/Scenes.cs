// The game's scenes in build order, and the Resources prefabs the scripts load by path.
using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		public static void Register()
		{
			EngineHost.RegisterScene("Boot", Boot);
		}

		/// <summary>Build index 0: Loading.cs fills its slider while build index 1 loads.</summary>
		static void Boot()
		{
		}
	}
}
