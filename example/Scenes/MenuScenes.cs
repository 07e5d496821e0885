// Scenes Boot, SpalshScreen, SpalshScreen2, Start (the main menu) and "game" (menumain's template menu).
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		static void RegisterMenuPrefabs() { }

		/// <summary>Build index 0: Loading.cs fills its slider while build index 1 loads.</summary>
		static void Boot() { }
		static void Splash() { }
		static void Splash2() { }
		static void StartMenu() { }
		static void TemplateMenu() { }
	}
}
