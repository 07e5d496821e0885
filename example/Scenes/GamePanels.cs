// The game scenes' panels: missions, the free-coin meter, achievements, pause, info, tutorial, the race
// timer and the hook stations.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>NGUI's root scale: 768 units a world unit (a 1536-high screen on an orthographic size of 1).</summary>
		static readonly Vector3 UIScale = new Vector3(1 / 768f, 1 / 768f, 1 / 768f);
		static readonly int[] AchvTypes = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 10, 11, 12, 13, 14, 15 };

		/// <summary>LoadScene's PauseUIObj: the pause interface that LoadScene parents under LoadMgr. Its first TweenScale
		/// ("Resume") is SceneControl's resume menu; PauseMgr on it syncs the switches each time it opens.</summary>
		static GameObject PausePrefab()
		{
			GameObject gc = GameObject.Find("GameControl");
			return EngineHost.Prefab(() =>
			{
				GameObject p = new GameObject("PauseUI");
				GameObject resume = Obj("Resume", p);
				Hidden(resume);
				PauseMgr pm = resume.AddComponent<PauseMgr>();
				pm.MusicOffB = Button("ShakeOffB", resume, resume, "ShakeOff");
				pm.MusicOnB = Button("ShakeOnB", resume, resume, "ShakeOn");
				pm.TouchFinshingOnB = Button("TouchFishingOffB", resume, resume, "TouchFinshingOff");
				pm.TouchFishingOffB = Button("TouchFishingOnB", resume, resume, "TouchFinshingOn");
				Button("ResumeB", resume, gc, "ResumeGame");
				Button("HomeB", resume, gc, "BackToHome");
				return p;
			});
		}

		/// <summary>The achievements panel, in the UICenter prefab (UICenterLoad hands it to SceneControl): AchvsManager stays
		/// active for PublicData's notices, the panel "AchvM" holds one Achv item a fish kind.</summary>
		static void UICenterPanels(GameObject uiCenter, UICenterLoad center)
		{
			AchvManager am = Obj<AchvManager>("AchvsManager", uiCenter);
			center.achvBack = Off(Obj("AchvBack", uiCenter));
			center.achvBackTw = Hidden(center.achvBack);
			center.achvAlphaTw = Tween<TweenAlpha>(center.achvBack);
			Button("AchvClose", center.achvBack, GameObject.Find("GameControl"), "CloseAchv");
			center.achvM = Obj("AchvM", uiCenter);
			center.achvPanel = center.achvM.AddComponent<UIPanel>();
			center.achvsT = Obj("Achvs", center.achvM).transform;
			Set(am, "AchvM", center.achvM);
			foreach (int t in AchvTypes)
			{
				GameObject it = Obj("Achv" + t, center.achvsT.gameObject);
				Achv a = it.AddComponent<Achv>();
				a.achvTyp = t;
				Set(a, "achvStar", Stars(Obj("Stars", it)));
				Set(a, "getButton", Button("GetB", it, it, "GetAward"));
				GameObject awards = Obj("Awards", it);
				Set(a, "awards", awards);
				Set(a, "awardL", Label("AwardL", awards));
				Set(a, "curCountL", Label("CurL", it));
				Set(a, "targetCountL", Label("TargetL", it));
				UISlider s = Obj<UISlider>("Progress", it);
				Set(a, "progress", s);
				Set(a, "progressBar", s.gameObject);
				Set(am, "item" + t, it);
			}
			center.achvM.transform.localScale = UIScale;
		}

		/// <summary>Called at the end of GameScene.</summary>
		static void GamePanels(int sceneTyp, bool race)
		{
			GameObject gc = GameObject.Find("GameControl"), ui = GameObject.Find("UI");
			SceneControl sc = gc.GetComponent<SceneControl>();
			Button("PauseB", ui, gc, "PauseGame");
			Button("AchvB", ui, gc, "OpenAchv");

			GameObject info = Obj("Info", ui);
			Hidden(info);
			Button("InfoClose", info, gc, "InfoClose");
			GameObject ib = Obj("infoB", ui);
			ib.AddComponent<BoxCollider>();
			Set(ib.AddComponent<infoB>(), "info", info);
			Set(sc, "infoB", ib);

			GameObject hint = Obj("HintUI", ui);
			Hidden(hint);
			Button("CloseHint", hint, gc, "CloseHint");
			Button("BuyGold", hint, gc, "BuyGold");
			Set(sc, "hintUI", hint);

			Mission m = Obj<Mission>("Mission", ui);
			Hidden(m.gameObject);
			foreach (string icon in new[] { "jinyuIcon", "fishIcon1", "fishIcon2", "fishIcon3", "fishIcon4", "fishIcon5", "fishIcon6", "fishIcon7",
				"fishIcon8", "fishIcon10", "fishIcon11", "fishIcon12", "fishIcon13", "fishIcon14", "goldIcon" })
				Set(m, icon, Off(Sprite(icon, m.gameObject).gameObject));
			Set(m, "timeL", Label("MissionTimeL", m.gameObject));
			Set(m, "curStepL", Label("MissionCurL", m.gameObject));
			Set(m, "totalStepL", Label("MissionTotalL", m.gameObject));
			Set(sc, "missionB", m.gameObject);

			Lin lin = Obj<Lin>("Lin", ui);
			for (int i = 1; i <= 10; i++) Set(lin, "tiao" + i, Sprite("tiao" + i, lin.gameObject));
			Set(lin, "titleCn", Label("LinTitleCn", lin.gameObject));
			Set(lin, "titleEn", Label("LinTitleEn", lin.gameObject));
			Set(lin, "lableTw", Tween<TweenScale>(Obj("LinFull", lin.gameObject)));
			Set(lin, "TsTweenAlpha", Tween<TweenAlpha>(Sprite("LinTs", lin.gameObject).gameObject));
			Button("LinQu", lin.gameObject, lin.gameObject, "LinQu");

			Stars(GameObject.Find("LoadMgr").GetComponent<LoadMgr>().messageStars);

			GameObject mv = Obj("wangMv", GameObject.Find("wang"));
			mv.layer = 17;
			mv.AddComponent<BoxCollider>();
			Tutorial(ui, gc);
			if (race) Race();
		}

		/// <summary>InfoP's steps: a touch, the net moved into FishTrigger, a fish caught by touch, the net moved again,
		/// a fish caught by a flick, the touch-fishing choice (Con), the pause lesson (TutorialOk), StepOver.</summary>
		static void Tutorial(GameObject ui, GameObject gc)
		{
			InfoP ip = Obj<InfoP>("InfoP", ui);
			GameObject go = ip.gameObject;
			Set(ip, "hintTw", Tween<TweenScale>(Obj("InfoHint", go)));
			Set(ip, "TutorialBack", Off(Obj("TutorialBack", go)).transform);
			string[][] hints = { new[] { "TutorialStart", "触摸屏幕开始" }, new[] { "InfoToMoveNet", "倾斜手机，把鱼网移到小鱼位置" },
				new[] { "InfoToCatchFish", "触摸屏幕捞鱼" }, new[] { "ShakeToCatchFish", "向身前晃动手机捞鱼" } };
			foreach (string[] h in hints) Set(ip, h[0], Off(Label(h[0], go, h[1]).gameObject).transform);
			Set(ip, "InfoFinished", Off(Label("InfoFinished", go).gameObject).transform);
			GameObject trigger = Obj("FishTrigger", go);
			trigger.AddComponent<BoxCollider>();
			trigger.AddComponent<TutorialNetMvTrigger>();
			Set(ip, "FishTrigger", trigger.transform);
			foreach (string name in new[] { "mFish", "mFish2" })
			{
				GameObject f = Obj(name, go);
				f.AddComponent<BoxCollider>();
				Obj<tk2dAnimatedSprite>("fish", f);
				Obj("fish_y", f);
				f.AddComponent<TutorialFish>().fishTyp = 1;
				Set(ip, name, f.transform);
			}
			GameObject con = Button("Con", go, go, "EnterNextStep");
			con.AddComponent<UILabel>().text = "触摸捞鱼：开/关，触摸继续";
			Tween<TweenAlpha>(con);
			Set(ip, "Con", Off(con).transform);
			Set(ip, "TouchFishingOnB", Button("TouchOnB", con, go, "TouchFinshingOff").transform);
			Set(ip, "TouchFishingOffB", Button("TouchOffB", con, go, "TouchFinshingOn").transform);
			GameObject pause = Off(Label("PauseTutorial", go, "暂停按钮可以暂停游戏").gameObject);
			Set(ip, "PauseTutorial", Tween<TweenScale>(pause));
			Button("TryPause", pause, gc, "ShowTutorialPause");
			Button("TutorialOk", pause, go, "TutorialOk");
			GameObject over = Button("StepOver", go, go, "EnterNextStep");
			over.AddComponent<UILabel>().text = "教程完成，触摸开始游戏";
			Set(ip, "StepOver", Off(over).transform);
		}

		/// <summary>SceneRace: the race timer and, beside it, the hook stations (Pan, Pan2, Pan3) and fish bodies one of
		/// each kind, on a UI root (UIScale).</summary>
		static void Race()
		{
			RaceManager rm = Obj<RaceManager>("RaceManager");
			GameObject root = rm.gameObject;
			Set(rm, "RaceTimeLabel", Label("RaceTimeL", root));
			Label("aLabel", root);
			for (int i = 0; i < 2; i++)
			{
				Pan pan = Station<Pan>("Pan_" + (i + 1), root, 640 * (2 * i - 1), -600, true);
				pan.downLimit = 20;
				pan.upLimit = 160;
				pan.isReady = true;
				GameObject s = pan.gameObject;
				Set(pan, "shoots", Sound("shoots", s));
				GameObject hint = Obj("hintLabel", s);
				Label("hintL_en", hint);
				Label("hintL_cn", hint);
				Tween<TweenScale>(Obj("bomb", s));
				Sprite("neipan", s);
				Sprite("waipanM", s.transform.FindChild("waipan").gameObject);
				Obj("waipanGlow", s.transform.FindChild("waipan").gameObject);
				GameObject buffs = Obj("buffs", s);
				Tween<TweenPosition>(buffs);
				foreach (string b in new[] { "double", "dun", "enhance", "speed" }) Set(pan, "buff_" + b, Sprite("buff_" + b, buffs).gameObject);
			}
			Pan2 pan2 = Station<Pan2>("Pan2_1", root, 0, 600, false);
			pan2.downLimit = 200;
			pan2.upLimit = 340;
			Pan3 pan3 = Station<Pan3>("Pan3_1", root, 0, -600, true);
			pan3.downLimit = 20;
			pan3.upLimit = 160;
			for (int t = 0; t <= 9; t++)
			{
				GameObject f = Obj("fish" + t, root, 200 * t - 900, 0);
				GameObject b = Obj("body", f);
				b.AddComponent<BoxCollider>();
				body bd = b.AddComponent<body>();
				bd.fTyp = t;
				bd.sc = t < 5 ? 10 * (t + 1) : 0;
			}
			root.transform.localScale = UIScale;
		}

		/// <summary>A hook station: pressed (collider), its hook "gou" (layer-12 collider) and score label; a full one also has
		/// its dial, start button, glow and line.</summary>
		static T Station<T>(string name, GameObject parent, float x, float y, bool full) where T : MonoBehaviour, new()
		{
			GameObject s = Obj(name, parent, x, y);
			s.AddComponent<BoxCollider>();
			GameObject gou = Obj("gou", s);
			gou.layer = 12;
			gou.AddComponent<BoxCollider>();
			Label("ScoreL", s);
			if (full)
			{
				Tween<TweenPosition>(s);
				Tween<TweenPosition>(Obj("waipan", s));
				GameObject b = Obj("sButton", s);
				Tween<TweenRotation>(b);
				Tween<TweenPosition>(b);
				Obj("glow", s);
				Obj("xuexian", s);
			}
			return s.AddComponent<T>();
		}

		/// <summary>AchvStars: three stars, each a sprite whose scale tween pops it from 1 to 116.</summary>
		static GameObject Stars(GameObject go)
		{
			AchvStars st = go.AddComponent<AchvStars>();
			for (int i = 1; i <= 3; i++)
			{
				UISprite s = Sprite("star" + i, st.gameObject);
				Set(st, "starS" + i, s);
				Set(st, "star" + i, s.gameObject);
				Tween<TweenScale>(s.gameObject).to = new Vector3(116, 116, 1);
			}
			return st.gameObject;
		}
	}
}
