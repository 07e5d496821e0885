// Scenes Choose1 (the choose screen) and Loading, and the prefabs they spawn.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		static void RegisterChoosePrefabs()
		{
			EngineHost.RegisterPrefab("Load/ChooseLoadUI", () => { UILabel ui = Label("ChooseLoadUI", null, "loading"); ui.tag = "ChoseLoadUI"; return ui.gameObject; });
		}

		/// <summary>LoadAnim shows the loader UI, LoadChooseScene spawns the pieces one a frame. ExpMgr reads
		/// the level table that ChooseScene unlocks by.</summary>
		static void Choose()
		{
			Obj<ExpMgr>("ExpMgr");
			Obj<LoadAnim>("LoadAnim");
			LoadChooseScene load = Obj<LoadChooseScene>("LoadChooseScene");
			load.ChooseMainObj = EngineHost.Prefab(ChooseMain);
			load.StoreMgrObj = StoreHandlerPrefab();
			load.DailyBonusObj = Blank("DailyBonusUI");
			load.StoreUIObj = ChooseStorePrefab();
			load.GoldHintObj = GoldHintPrefab();
			load.goldsSound = EngineHost.Prefab(() => Sound("golds", null).gameObject);
		}

		/// <summary>The choose screen: scene buttons with lock overlays (each with its unlock button), the
		/// scene hints, the gold, and the daily bonus panel. The panel holds the one DailyBonusMger:
		/// ChooseScene.Start shows the bonus through DailyBonusMger.Instance in its first frame, and
		/// UnlockScene shows its prompt in the same panel, hiding the bonus items through the
		/// DailyBonusMger on its own object.</summary>
		static GameObject ChooseMain()
		{
			GameObject root = Obj("ChooseMain");
			ChooseScene choose = root.AddComponent<ChooseScene>();
			GameObject ui = Obj("ChooseUI", root);
			GameObject bonus = DailyBonusPanel(root);
			foreach (string fn in new[] { "EnterScene1", "EnterScene2", "EnterScene3", "EnterScene4", "EnterIntoFinshingRace", "Back" })
				Button(fn, ui, root, fn);
			for (int i = 2; i <= 4; i++)
			{
				GameObject lockInfo = Obj("LockInfo" + i, ui);
				Button("BuySence" + i, lockInfo, bonus, "BuySence" + i);
				Set(choose, "LockInfo" + i, lockInfo);
			}
			Set(choose, "ChooseUI", ui);
			choose.DailyGiftUITs = Obj("DailyGift", ui).transform;
			GameObject status = Obj("StatusRight", ui);
			CoinTarget(status, Label("GoldLabel", status));
			choose.mGRc = status.GetComponent<goldRec>();

			ChooseSceneStoreNode node = root.AddComponent<ChooseSceneStoreNode>();
			GameObject hint = Obj("SceneHint", root);
			Hidden(hint);
			Button("CloseHint", hint, root, "DestroyInfo");
			node.SceneHint = hint.transform;
			node.Info1 = Off(Label("Info1", hint, "hint: scene 1").gameObject).transform;
			node.Info2 = Off(Label("Info2", hint, "hint: scene 2 open").gameObject).transform;
			node.Info3 = Off(Label("Info3", hint, "hint: scene 3 open").gameObject).transform;
			node.Info4 = Off(Label("Info4", hint, "hint: scene 4 open").gameObject).transform;
			node.Grayback = Off(Obj("GrayBack", root)).transform;
			return root;
		}

		/// <summary>DailyBonusMger and UnlockScene on one object, sharing one panel: the bonus shows its
		/// title and a random item, the unlock prompt its title and SceneUnlockCheck's notice.</summary>
		static GameObject DailyBonusPanel(GameObject parent)
		{
			GameObject go = Obj("DailyBonus", parent);
			DailyBonusMger bonus = go.AddComponent<DailyBonusMger>();
			UnlockScene unlock = go.AddComponent<UnlockScene>();
			GameObject panel = Off(Obj("Panel", go));
			TweenScale tween = Hidden(panel);
			bonus.mRootTs = unlock.SceneRoot = panel.transform;
			bonus.Ts = unlock.AnimTw = tween;
			bonus.Titile2 = Off(Obj("BonusTitle", panel)).transform;
			unlock.Title = Off(Obj("UnlockTitle", panel)).transform;
			bonus.RandomItems = new Transform[4];
			for (int i = 0; i < 4; i++) bonus.RandomItems[i] = Off(Label("Item" + i, panel, "bonus item " + i).gameObject).transform;
			bonus.QuitTs = unlock.QuitTs = Off(Button("QuitBonus", panel, go, "HideDailyBonusUi")).transform;
			unlock.UnlockScene2 = Off(Obj("UnlockScene2", panel)).transform;
			unlock.UnlockScene3 = Off(Obj("UnlockScene3", panel)).transform;
			unlock.UnlockScene4 = Off(Obj("UnlockScene4", panel)).transform;
			SceneUnlockCheck check = Obj<SceneUnlockCheck>("UnlockSceneNtf", panel);
			check.Dao3 = Obj("Dao3", check.gameObject).transform;
			check.Dao4 = Obj("Dao4", check.gameObject).transform;
			check.hint = Label("Hint", check.gameObject);
			unlock.UnlockSceneNtf = Off(check.gameObject).transform;
			return go;
		}

		/// <summary>SceneLoading loads PublicData.loadName beside it, then removes itself and LoadUI.</summary>
		static void LoadingScene()
		{
			GameObject ui = Obj("LoadUI");
			SceneLoading loading = Obj<SceneLoading>("SceneLoading");
			Set(loading, "LoadUI", ui);
			Set(loading, "dotL", Label("Dots", ui));
		}
	}
}
