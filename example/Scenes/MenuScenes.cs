// Scenes Boot, SpalshScreen, SpalshScreen2, Start (the main menu) and "game" (menumain's template menu).
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		static void RegisterMenuPrefabs()
		{
			EngineHost.RegisterPrefab("Load/sounds", SoundsPrefab);
		}

		/// <summary>SoundManager's "Load/sounds", hung under "SoundMgr" in every scene: the AudioSources that
		/// the scripts find by name, and SoundData's.</summary>
		static GameObject SoundsPrefab()
		{
			GameObject root = new GameObject("sounds");
			foreach (string n in new[] { "BGM", "shengjis", "bombs", "golds", "awards", "error_taps", "taps", "jinengs" }) Sound(n, root);
			SoundData d = root.AddComponent<SoundData>();
			d.Waters = Sound("waterouts", root);
			d.Waters2 = Sound("waterouts2", root);
			d.Waters22 = Sound("waterouts22", root);
			d.PaiShow = Sound("paishow", root);
			return root;
		}

		/// <summary>Build index 0: Loading.cs fills its slider while build index 1 loads.</summary>
		static void Boot()
		{
			Set(Obj<Loading>("Loading"), "loadS", Obj<UISlider>("LoadSlider"));
		}

		static void Splash() { Obj<SpalshScreen>("SpalshScreen").logo = Obj("logo"); }
		static void Splash2() { Obj<SpalshScreen2>("SpalshScreen2").logo = Obj("logo"); }

		/// <summary>The main menu: MainMenu's buttons and switch sprites, AboutGame's panels, the back key.</summary>
		static void StartMenu()
		{
			GameObject ui = Obj("UI Root");
			MainMenu menu = ui.AddComponent<MainMenu>();
			AboutGame about = ui.AddComponent<AboutGame>();
			ui.AddComponent<CompassJNI>();
			Camera loadCam = Obj<Camera>("LoadingCamera", ui);
			loadCam.enabled = false;
			Set(menu, "LoadCamera", loadCam);
			about.LoadingCam = loadCam;
			Button("Start", ui, ui, "StartGame");
			foreach (string n in new[] { "Music", "Sound", "Shake" })
			{
				GameObject b = Button(n, ui, ui, n);
				Set(menu, n + "Sp", Sprite("On", b));
				Set(menu, n + "SpGray", Sprite("Off", b));
			}

			GameObject buttons = Obj("AboutButtons", ui);
			Button("About", buttons, ui, "ShowAdoutUI");
			Button("Help", buttons, ui, "ShowHelpUI");
			Button("Credits", buttons, ui, "ShowZhizuoqunUI");
			Button("MoreGames", buttons, ui, "OpenMoreGame");
			GameObject panel = Off(Obj("AboutPanel", ui));
			TweenScale tw = Hidden(panel);
			Button("Qiut", panel, ui, "Qiut");
			Set(about, "mRoot", panel.transform);
			Set(about, "Tws", tw);
			Set(about, "AdoutandHelpRootTs", buttons.transform);
			Set(about, "AboutTs", Obj("AboutPage", panel).transform);
			Set(about, "HelpTs", Obj("HelpPage", panel).transform);
			Set(about, "zhizuoqunTs", Obj("CreditsPage", panel).transform);
			about.DXLogoShow = Button("DXLogo", ui, ui, "DestoryDXLogo").transform;
		}

		/// <summary>"game": menumain's three buttons.</summary>
		static void TemplateMenu()
		{
			GameObject m = Obj<menumain>("menumain").gameObject;
			foreach (string fn in new[] { "startGame", "exitGame", "restart" }) Button(fn, m, m, fn);
		}
	}
}
