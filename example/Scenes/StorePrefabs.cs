// The stores, the billing handler, the gift panels and the rewards, on the choose screen and in game.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>The store handler (AndroidStoreMgr, sample_pay_mm), renamed PayWrapper_mm_Handler by its loaders.</summary>
		static GameObject StoreHandlerPrefab()
		{
			return EngineHost.Prefab(() =>
			{
				GameObject go = Obj("StoreMgr");
				go.AddComponent<AndroidStoreMgr>();
				go.AddComponent<sample_pay_mm>();
				return go;
			});
		}
		/// <summary>The gold hint (GoldHintMgr): its go-to-store button is aimed at the store by GoldHintMgr.Start.</summary>
		static GameObject GoldHintPrefab()
		{
			return EngineHost.Prefab(() =>
			{
				GoldHintMgr g = Obj<GoldHintMgr>("GoldHint");
				GameObject root = Off(Obj("GoldHintRoot", g.gameObject));
				g.Root = root.transform;
				g.Ts = Tween<TweenScale>(root);
				g.GotoStoreBevt = Button("GotoStore", root, null, "YesGoldHint").GetComponent<UIButtonMessage>();
				Button("GoldHintNo", root, g.gameObject, "Quit");
				return g.gameObject;
			});
		}

		/// <summary>The choose screen's store UI (StoreControl2 on "StoreControl" tagged Store, StoreItems, ShopManager on "Shop", StoreSuccessHint).</summary>
		static GameObject ChooseStorePrefab()
		{
			return EngineHost.Prefab(() =>
			{
				GameObject ui = Obj("StoreUI");
				StoreControl2 store = Obj<StoreControl2>("StoreControl", ui);
				store.gameObject.tag = "Store";
				GameObject m = StorePanel(store);
				store.GoldLabel = Label("StoreGoldL", m);
				Set(store, "grayBack", Off(Obj("StoreGray", store.gameObject)));
				ShopPanel(ui);
				SuccessHint(ui);
				return ui;
			});
		}

		/// <summary>The store's open button, its panel, tabs, power-ups, nets (StoreItem) and purchase buttons,
		/// wired into StoreControl or StoreControl2 (same field names); returns the panel.</summary>
		static GameObject StorePanel(MonoBehaviour store)
		{
			GameObject go = store.gameObject;
			Button("StoreB", go, go, "OpenStore");
			Set(store, "back", Off(Obj("StoreBack", go)));
			GameObject m = Obj("StoreM", go);
			Set(store, "storeM", m);
			Set(store, "storeTw", Tween<TweenScale>(m));
			Button("StoreClose", m, go, "CloseStore");
			for (int i = 1; i <= 3; i++)
			{
				GameObject tab = Button("Cato" + i, m, go, "OpenCato" + i);
				Set(store, "cato" + i + "S_t", Sprite("T", tab));
				Set(store, "cato" + i + "S_f", Sprite("F", tab));
			}
			GameObject items1 = Obj("Items1", m), items2 = Obj("Items2", m), items3 = Obj("Items3", m);
			Set(store, "Items1", items1);
			Set(store, "Items2", items2);
			Set(store, "Items3", items3);
			Set(store, "item2Grid", items2.AddComponent<UIGrid>());
			string[] daoju = { "BuySlow", "BuyMoreFish", "BuyMoreGold" };
			for (int i = 1; i <= 3; i++)
			{
				Button(daoju[i - 1], items1, go, "BuyDaoju" + i);
				Set(store, "jnNumL" + i, Label("JnNum" + i, items1));
			}
			GameObject wangpai = Obj("Wangpai", items1);
			Set(store, "wangpaiS", wangpai);
			int[] prices = { 1000, 2000, 5000, 10000, 20000, 50000 };
			for (int typ = 2; typ <= 7; typ++)
			{
				StoreItem item = Obj<StoreItem>("Net" + typ, wangpai);
				item.typ = typ;
				item.price = prices[typ - 2];
				GameObject buy = Button("Buy", item.gameObject, item.gameObject, "Buy");
				Set(item, "priceL", Label("PriceL", buy));
				Set(item, "BuyInfo", buy);
				Set(item, "BuyedInfo", Off(Obj("BuyedInfo", item.gameObject)));
			}
			foreach (string g in new[] { "Gold4000", "Gold6000", "Gold8000", "Gold15000", "Gold80" }) Button(g, items2, go, "PurchaseProduct_" + g);
			foreach (string b in new[] { "Daoju", "Buyu", "Chaozhi", "Huanle", "Net" }) Button(b + "Bag", items3, go, "PurchaseProduct_" + b);
			return m;
		}

		/// <summary>ShopManager on "Shop": its shop panel (buy1..buy13, closed by closeshop) opened by "ShopB", and the
		/// buy-object flow (BuyObj -> BuyObjNext -> InpNext).</summary>
		static void ShopPanel(GameObject parent)
		{
			ShopManager shop = Obj<ShopManager>("Shop", parent);
			GameObject go = shop.gameObject;
			Button("ShopB", go, go, "Buy");
			shop.buyBtn = Obj("BuyBtn", go);
			shop.shopObj = Obj("ShopObj", go);
			for (int i = 1; i <= 13; i++)
			{
				Button("ShopBuy" + i, shop.shopObj, go, "buy" + i);
				Set(shop, "fobj" + i, 2000f * i);
			}
			Button("ShopClose", shop.shopObj, go, "closeshop");
			shop.buyObj = Off(Obj("BuyObj", go));
			Button("BuyObjNext", shop.buyObj, go, "BuyObjNext");
			Button("BuyObjClose", shop.buyObj, go, "CloseObj");
			shop.inpObj = Off(Obj("InpObj", go));
			Button("InpNext", shop.inpObj, go, "InpNext");
			Button("InpClose", shop.inpObj, go, "CloseObj");
		}

		/// <summary>StoreSuccessHint: the label of what was got, closed by its button.</summary>
		static void SuccessHint(GameObject parent)
		{
			StoreSuccessHint h = Obj<StoreSuccessHint>("StoreSuccessHint", parent);
			GameObject root = Off(Obj("SuccessRoot", h.gameObject));
			Set(h, "mRoot", root.transform);
			Set(h, "mtw", Tween<TweenScale>(root));
			Set(h, "mInfolabel", Label("SuccessL", root));
			Button("SuccessOk", root, h.gameObject, "HideSelf");
		}

		/// <summary>LoadScene's GoldRewardObj: FreeCoins with OfflineReward, the net-gold and offline-gold nodes and the
		/// button "FreeCoinsB" that opens the net-gold half.</summary>
		static GameObject FreeCoinsPrefab()
		{
			return EngineHost.Prefab(() =>
			{
				FreeCoins f = Obj<FreeCoins>("GoldReward");
				f.gameObject.AddComponent<OfflineReward>();
				GameObject root = Off(Obj("FreeCoinsRoot", f.gameObject));
				Set(f, "mRoot", root.transform);
				Set(f, "Tws", Tween<TweenScale>(root));
				f.NetGold = Obj("NetGold", root).transform;
				Button("QiutNetGold", f.NetGold.gameObject, f.gameObject, "QiutNetGold");
				f.OfflineGold = Obj("OfflineGold", root).transform;
				Button("QuitOfflineGold", f.OfflineGold.gameObject, f.gameObject, "QuitOfflineGold");
				Button("FreeCoinsB", f.gameObject, f.gameObject, "ShowFreeCoinUi");
				return f.gameObject;
			});
		}

		static GameObject NetGiftPrefab() { return GiftPrefab<NetGiftMgr>("NetGift"); }
		static GameObject NetToolsGiftPrefab() { return GiftPrefab<NetToolsMgr>("NetToolsGift"); }
		static GameObject GoldGiftPrefab() { return GiftPrefab<GoldGitf>("GoldGift", "ShowGoldGiftUi"); }

		/// <summary>A gift panel (NetGiftMgr, NetToolsMgr, GoldGitf): its root, tween, quit button "NameQuit" (Qiut) and,
		/// where the UI opens it, the button "NameB" sending open.</summary>
		static GameObject GiftPrefab<T>(string name, string open = null) where T : MonoBehaviour, new()
		{
			return EngineHost.Prefab(() =>
			{
				T mgr = Obj<T>(name);
				GameObject root = Off(Obj(name + "Root", mgr.gameObject));
				Set(mgr, "mRoot", root.transform);
				Set(mgr, "Tws", Tween<TweenScale>(root));
				Set(mgr, "QuitTs", Off(Button(name + "Quit", root, mgr.gameObject, "Qiut")).transform);
				if (open != null) Button(name + "B", mgr.gameObject, mgr.gameObject, open);
				return mgr.gameObject;
			});
		}

		/// <summary>LoadScene's DailyReward: the panel, its seven day boxes and its close button.</summary>
		static GameObject DailyRewardPrefab()
		{
			return EngineHost.Prefab(() =>
			{
				DailyReward d = Obj<DailyReward>("DailyReward");
				GameObject root = Off(Obj("DailyRewardRoot", d.gameObject));
				d.DailyRewardRoot = root.transform;
				d.DailyRewardTw = Tween<TweenScale>(root);
				d.Check = new Transform[7];
				for (int i = 0; i < 7; i++) d.Check[i] = Label("Check" + (i + 1), root, "day " + (i + 1) + " ticked").transform;
				Button("DailyRewardOk", root, d.gameObject, "quit");
				return d.gameObject;
			});
		}

		/// <summary>Called at the end of GameScene: the in-game store (StoreControl on "StoreControl", under "UI") and
		/// its success hint.</summary>
		static void GameStore()
		{
			GameObject ui = GameObject.Find("UI");
			StorePanel(Obj<StoreControl>("StoreControl", ui));
			SuccessHint(ui);
		}
	}
}
