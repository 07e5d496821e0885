// The game scenes (Scene11..Scene41; SceneRace is scene 1 plus the race) and their prefabs. The fish swim
// around world (100, 0) (PublicData's fish limits); the net's parent, the UI and the coins' target sit there.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		static readonly Vector3 Sea = new Vector3(100, 0, 0);

		static void RegisterGamePrefabs()
		{
			EngineHost.RegisterPrefab("Load/ExpMgr", () => Obj<ExpMgr>("ExpMgr").gameObject);
			EngineHost.RegisterPrefab("gold", () => { GameObject g = Obj<gold>("gold").gameObject; g.AddComponent<BoxCollider>(); Obj("jinbi", g); return g; });
			EngineHost.RegisterPrefab("goldLabel", () => { GameObject g = Obj<goldLabel>("goldLabel").gameObject; Label("goldL", g); return g; });
			EngineHost.RegisterPrefab("daojuAdd", () => { GameObject g = Obj<DaojuAdd>("daojuAdd").gameObject; Label("daojuL", g, "+1"); Sprite("daojuS", g); return g; });
			foreach (string n in new[] { "xing", "buff", "shuibo", "cha", "jinbi", "fish15_chuxian" }) EngineHost.RegisterPrefab(n, () => new GameObject(n));
			foreach (int t in new[] { 0, 1, 2, 3, 4, 5, 6, 11, 12 }) EngineHost.RegisterPrefab("FishSG/fish" + t + "SG1", () => Tide("fish" + t + "SG1", t));
			int[][] tides = { new[] { 1, 2, 3, 4 }, new[] { 1, 2, 3, 11 }, new[] { 2, 3, 11, 12 } };
			for (int s = 1; s <= 3; s++)
			{
				int[] types = tides[s - 1];
				EngineHost.RegisterPrefab("FishSG/fishAllSG1_scene" + s, () => Tide("fishAllSG1", types));
				EngineHost.RegisterPrefab("FishSG/fishAllSG2_scene" + s, () => Tide("fishAllSG2", types[3], types[2], 5, 6));
			}
		}

		static void GameScene(int sceneTyp, bool race)
		{
			EngineHost.RegisterPrefab("Load/GameLoad", GameLoadPrefab);
			Obj<FirstLoad>("FirstLoad").LoadPfd = "ExpMgr";
			GameObject gc = Obj("GameControl");
			SceneControl sc = gc.AddComponent<SceneControl>();
			sc.sceneTyp = sceneTyp;
			Set(sc, "GameCamera", Obj<Camera>("GameCamera").gameObject);
			Set(sc, "renyuShows", Sound("renyuShows", gc));
			FishPrefabs(sc);
			GameObject points = Obj("StartPoints");
			string[] sides = { "TL", "Top", "TR", "Right", "BR", "Bottom", "BL", "Left" };
			for (int i = 0; i < 8; i++)
			{
				float a = 135 - 45 * i;
				Transform t = Obj("startPoint_" + sides[i], points).transform;
				t.position = Sea + new Vector3(2.5f * Mathf.Cos(a * Mathf.Deg2Rad), 1.5f * Mathf.Sin(a * Mathf.Deg2Rad), 0);
				t.rotation = Quaternion.Euler(0, 0, a);
				Set(sc, "startPoint_" + sides[i], t);
			}

			// The net moves in its parent's x-y plane: its own z (the tilt's forward axis) is the parent's y.
			GameObject netRoot = Obj("NetRoot");
			netRoot.transform.localPosition = Sea;
			netRoot.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
			Obj("LeftLimt", netRoot, -5.6f, 0);
			Obj("RightLimt", netRoot, 5.6f, 0);
			Obj("TopLimt", netRoot, 0, 3.6f);
			Obj("BottomLimt", netRoot, 0, -3.6f);
			netControl net = Obj<netControl>("wang", netRoot);
			net.transform.localRotation = Quaternion.Euler(90, 0, 0);
			for (int i = 1; i <= 8; i++)
			{
				GameObject pai = Obj("pai_" + i, net.gameObject);
				Obj("pai", pai);
				GameObject co = Obj("paicollider", pai);
				co.layer = 11;
				co.AddComponent<BoxCollider>().enabled = false;
			}
			Set(net, "wT", Obj("wT", net.gameObject).transform);
			Set(net, "paiMa", new Material());
			Set(net, "texture1", new Texture { name = "net" });
			Set(net, "texture2", new Texture { name = "net_broken" });
			Set(net, "gameControl", gc);
			Set(sc, "wang", net.gameObject);
			Set(sc, "_nC", net);

			GameObject ui = Obj("UI");
			ui.transform.localPosition = Sea;
			GameObject status = Obj("StatusRight", ui, 1.2f, 0.8f);
			GameObject target = CoinTarget(status, Label("GoldL", status));
			Set(net, "_gR", status.GetComponent<goldRec>());
			Set(sc, "StatusRight", status);
			Set(sc, "GoldRec", target);

			ExpBar exp = Obj<ExpBar>("ExpBar", ui);
			exp.transform.localPosition = new Vector3(-1.2f, 0.8f, 0);
			UISlider super = Obj<UISlider>("SuperSlider", exp.gameObject);
			super.sliderValue = 0;
			Set(exp, "expSlider", Obj<UISlider>("ExpSlider", exp.gameObject));
			Set(exp, "expLabel", Label("LvL", exp.gameObject).gameObject);
			Set(exp, "superNetSlider", super);
			Set(exp, "ExpPercentLable", Label("ExpPercentL", exp.gameObject));
			Set(net, "superSlider", super);
			Set(net, "leiS", Off(Obj("leiS", ui)));
			Set(sc, "expBar", exp.gameObject);

			UILabel price = Label("PaiPriceL", ui);
			Set(sc, "paiPriceL", price);
			PaiLIst list = Obj<PaiLIst>("PaiList", ui);
			list.gameObject.AddComponent<UIGrid>();
			Obj("pIcon1", list.gameObject);
			for (int i = 2; i <= 7; i++) Set(list, "pIcon" + i, Off(Obj("pIcon" + i, list.gameObject)));
			GameObject shown = Obj("PaiShow", ui);
			for (int i = 1; i <= 8; i++)
			{
				GameObject p = Off(Obj("p" + i, shown));
				Set(list, "p" + i, p);
				if (i < 2 || i > 7) continue;
				NetPower power = p.AddComponent<NetPower>();
				power.EnablePower = true;
				power.mNetPower1 = (FishNetPower)(1 + (i - 2) % 3);
				if (i > 4) power.mNetPower2 = (FishNetPower)(1 + (i - 1) % 3);
				power.AddFishGoldPercent = power.AddFishNumPercent = power.SlowSpeedPercent = 0.125f * (i - 1);
			}
			Set(list, "_netC", net);
			Set(list, "paiPriceL", price);
			Set(list, "huan", Obj<ParticleEmitter>("huan", ui));
			Set(net, "paiList", list.gameObject);
			Button("PaiForward", ui, list.gameObject, "MoveForward");
			Button("PaiBack", ui, list.gameObject, "MoveBack");

			GameObject multi = Button("Multi", ui, gc, "SetMulti");
			MultiMgr mm = multi.AddComponent<MultiMgr>();
			mm.SpriteX1 = Sprite("X1", multi).transform;
			mm.SpriteX2 = Sprite("X2", multi).transform;
			mm.SpriteX4 = Sprite("X4", multi).transform;
			mm.SpriteX8 = Sprite("X8", multi).transform;
			Set(sc, "multiL", multi);
			foreach (string jn in new[] { "Slow", "MoreFish", "MoreGold" })
			{
				GameObject b = Button("JN_" + jn, ui, gc, "JN_" + jn);
				Set(sc, "jn_" + jn.ToLower() + "S", b.AddComponent<UISprite>());
				Set(sc, "jn_" + jn.ToLower() + "Tw", Tween<TweenScale>(b));
				Set(sc, "jn_" + jn.ToLower() + "L", Label("JN_" + jn + "L", b));
			}

			ComboUI combo = Obj<ComboUI>("ComboUI", ui);
			UILabel comboL = Label("ComboL", combo.gameObject);
			Set(combo, "comboL", comboL);
			Set(combo, "comboLabel", comboL.gameObject);
			Set(net, "comboL", comboL);
			Set(net, "comboS", Sprite("ComboS", combo.gameObject));
			Set(net, "comboUI", combo.gameObject);
			Set(sc, "comboUI", combo.gameObject);
			Button("Touchdetect", ui, null, "OnTouch").AddComponent<Touchdetect>();
			LJYSetting setting = Obj<LJYSetting>("Setting", ui);
			foreach (string n in new[] { "Move", "Fish" })
			{
				UISlider slider = Obj<UISlider>(n + "Slider", setting.gameObject);
				slider.eventReceiver = setting.gameObject;
				slider.functionName = n + "SenChange";
				Set(setting, "_" + n.ToLower() + "Slider", slider);
			}

			LoadMgr lm = Obj<LoadMgr>("LoadMgr");
			lm.LoadPfd = "GameLoad";
			lm.transform.localPosition = Sea;
			lm.PauseUiParentNode = Obj("PauseUiParent", lm.gameObject).transform;
			lm.Stretchcam = Obj<Camera>("Stretchcam", lm.gameObject);
			lm.NetViewPortCam = Obj<Camera>("NetViewPortCam", lm.gameObject);
			lm.messageM = Obj("MessageM", lm.gameObject);
			lm.messageTw = Tween<TweenPosition>(lm.messageM);
			lm.messageL = Label("MessageL", lm.messageM);
			lm.messageBack = Sprite("MessageBack", lm.messageM);
			lm.fishIcon = Sprite("FishIcon", lm.messageM);
			lm.fishIconT = lm.fishIcon.transform;
			lm.messageStars = Obj("MessageStars", lm.messageM);

			GamePanels(sceneTyp, race);
			GameStore();
		}

		/// <summary>Resources "Load/GameLoad": LoadScene and the pieces it spawns one a frame; registered by each game
		/// scene, so that its pieces are built while that scene is there.</summary>
		static GameObject GameLoadPrefab()
		{
			LoadScene ls = Obj<LoadScene>("GameLoad");
			ls.UICenterObj = UICenterPrefab();
			ls.FishPathobj = FishPathsPrefab();
			ls.GoldRewardObj = FreeCoinsPrefab();
			ls.NetGiftObj = NetGiftPrefab();
			ls.NetToolsGift = NetToolsGiftPrefab();
			ls.GoldgiftUIObj = GoldGiftPrefab();
			ls.StoreMgrObj = StoreHandlerPrefab();
			ls.GoldHintObj = GoldHintPrefab();
			ls.DailyReward = DailyRewardPrefab();
			ls.PauseUIObj = PausePrefab();
			ls.paoObj = Blank("pao");
			ls.LeveUpObj = EngineHost.Prefab(() =>
			{
				LevelUpHint h = Obj<LevelUpHint>("LevelUpHint");
				h.Lable = Label("LevelUpL", h.gameObject);
				h.Root = h.Lable.transform;
				h.Talpha = Tween<TweenAlpha>(h.Lable.gameObject, 3);
				h.Talpha.to = 0;
				return h.gameObject;
			});
			ls.DiaojuAddObj = AwardPrefab();
			return ls.gameObject;
		}

		/// <summary>UICenterLoad hands its panels to SceneControl when it is spawned; the panels helper adds the achievements.</summary>
		static GameObject UICenterPrefab()
		{
			return EngineHost.Prefab(() =>
			{
				UICenterLoad c = Obj<UICenterLoad>("UICenter");
				GameObject go = c.gameObject;
				c.ObjNotUi = Obj("ObjNotUi", go).transform;
				c.mUIStretch = go.AddComponent<UIStretch>();
				c.yuChaoL = Off(Label("YuChaoL", go, "鱼潮来袭").gameObject);
				c.pauseBack = Off(Obj("PauseBack", go));
				c.grayBack = Off(Obj("GrayBack", go));
				go.AddComponent<AssiginCam>().mLocalViewPort = new[] { Obj<UIViewport>("NetViewport", go) };
				UICenterPanels(go, c);
				return go;
			});
		}

		/// <summary>The three treasure boxes (Award, Baohe), hidden by netControl until fish 15 is caught.</summary>
		static GameObject AwardPrefab()
		{
			return EngineHost.Prefab(() =>
			{
				Award a = Obj<Award>("Award");
				GameObject go = a.gameObject;
				go.transform.localPosition = Sea;
				for (int i = 1; i <= 3; i++)
				{
					GameObject box = Button("Baohe" + i, go, go, "Baohe" + i);
					box.transform.localPosition = new Vector3(0.5f * (i - 2), 0, 0);
					Baohe b = box.AddComponent<Baohe>();
					Set(b, "closeS", Tween<TweenAlpha>(Obj("close", box)));
					Set(b, "openS", Tween<TweenAlpha>(Obj("open", box)));
					Set(a, "bh" + i, box);
				}
				GameObject hint = Obj("AwardHint", go);
				Set(a, "hintM", hint);
				Set(a, "hintTw", Tween<TweenScale>(hint));
				Set(a, "grayback", Off(Obj("GrayBack", go)));
				Set(a, "xing", Blank("xing"));
				Set(a, "aws", Sound("aws", go));
				return go;
			});
		}

		/// <summary>A fish: its collider (layer 9, PathPoint's), the "fish" and "fish_y" sprites, its script.</summary>
		static T Fish<T>(string name, GameObject parent = null) where T : Component, new()
		{
			GameObject f = Obj(name, parent);
			f.layer = 9;
			f.AddComponent<BoxCollider>();
			Obj<tk2dAnimatedSprite>("fish", f);
			Obj<tk2dAnimatedSprite>("fish_y", f);
			return f.AddComponent<T>();
		}

		static GameObject One<T>(string name) where T : Component, new() { return EngineHost.Prefab(() => Fish<T>(name).gameObject); }

		/// <summary>SceneControl's spawn slots: fishG groups of one kind on pathfishK_111 or 1pathfishK_111, fishG2
		/// groups of fish 11 or 14 on their numbered paths, and the single roaming and special fish.</summary>
		static void FishPrefabs(SceneControl sc)
		{
			foreach (string slot in new[] { "f1G10", "f1G11", "f1G20", "f1G21", "f2G10", "f2G11", "f2G12", "f2G20", "f2G21", "f3G10", "f3G11", "f3G12",
				"f4G10", "f4G11", "f5_110", "f5_111", "f6_110", "f6_111", "f7_110", "f7_111", "f8G10", "f8G11", "f9_110", "f9_111" })
			{
				int typ = slot[1] - '0', n = typ >= 8 ? 1 : slot.EndsWith("0") ? 2 : 3;
				Set(sc, slot, EngineHost.Prefab(() =>
				{
					GameObject g = Obj(slot);
					g.AddComponent<fishG>();
					for (int i = 0; i < n; i++)
					{
						fish f = Fish<fish>("fish" + typ, g);
						f.fishTyp = typ;
						f.delayTime = 0.6f * i;
					}
					return g;
				}));
			}
			for (int k = 1; k <= 3; k++)
			{
				Set(sc, "f11G" + k, PathGroup<fish11>("f11G" + k, k));
				Set(sc, "f14G" + k, PathGroup<fish14>("f14G" + k, k));
			}
			Set(sc, "jinyu_110", One<fish>("jinyu"));
			Set(sc, "jinyu_111", One<fish>("jinyu"));
			Set(sc, "f10", One<fish10>("fish10"));
			Set(sc, "f12", One<fish12>("fish12"));
			Set(sc, "f13", One<fish13>("fish13"));
			Set(sc, "f15", One<fish15>("fish15"));
		}

		static GameObject PathGroup<T>(string name, int n) where T : Component, new()
		{
			return EngineHost.Prefab(() =>
			{
				GameObject g = Obj(name);
				g.AddComponent<fishG2>().Range = 2;
				for (int i = 0; i < n; i++) Set(Fish<T>(typeof(T).Name, g), "delayTime", 0.6f * i);
				return g;
			});
		}

		/// <summary>A tide formation (fishSGAll): a line (fishSG) of four fishS per kind.</summary>
		static GameObject Tide(string name, params int[] types)
		{
			GameObject all = Obj(name);
			all.AddComponent<fishSGAll>();
			for (int l = 0; l < types.Length; l++)
			{
				fishSG line = Obj<fishSG>("line" + l, all);
				line.transform.localPosition = new Vector3(0, 0.3f * (l - (types.Length - 1) / 2f), 0);
				line.distance = 0.5f;
				for (int i = 0; i < 4; i++)
				{
					fishS f = Fish<fishS>("fishS" + types[l], line.gameObject);
					f.fishTyp = types[l];
					f.transform.localPosition = new Vector3(0.25f * i, 0, 0);
				}
			}
			return all;
		}

		/// <summary>The paths the fish find by name, each a FishPath through its points, crossing the sea.</summary>
		static GameObject FishPathsPrefab()
		{
			return EngineHost.Prefab(() =>
			{
				GameObject root = Obj("FishPaths");
				for (int k = 1; k <= 9; k++)
				{
					float y = 0.18f * (k - 5);
					Path(root, "pathfish" + k + "_111", -2.4f, y, 0, -0.5f * y, 2.4f, y);
					Path(root, "1pathfish" + k + "_111", 2.4f, -y, 0, 0.5f * y, -2.4f, -y);
				}
				for (int i = 1; i <= 10; i++) Path(root, "pathfish10_" + i, -2.4f, 0.9f - 0.18f * i, 2.4f, 0.18f * i - 0.9f);
				for (int i = 1; i <= 2; i++)
				{
					float s = i == 1 ? 1 : -1;
					Path(root, "pathfish11_1_" + i, -2.4f * s, 0.4f, 0, 0.6f, 2.4f * s, 0.4f);
					Path(root, "pathfish14_1_" + i, 2.4f * s, -0.5f, 0, -0.2f, -2.4f * s, -0.5f);
				}
				for (int i = 1; i <= 5; i++) Path(root, "pathfish15_" + i, -2.4f, 0.3f * (i - 3), 0, 0, 2.4f, 0.3f * (3 - i));
				return root;
			});
		}

		static void Path(GameObject parent, string name, params float[] xy)
		{
			FishPath p = Obj<FishPath>(name, parent);
			p.path = new Transform[xy.Length / 2];
			for (int i = 0; i < p.path.Length; i++)
				p.path[i] = Obj("p" + i, p.gameObject, Sea.x + xy[2 * i], xy[2 * i + 1]).transform;
		}
	}
}
