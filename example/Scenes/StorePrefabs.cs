// The stores, the billing handler, the gift panels and the rewards, on the choose screen and in game.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>The store handler (AndroidStoreMgr, sample_pay_mm), renamed PayWrapper_mm_Handler by its loaders.</summary>
		static GameObject StoreHandlerPrefab() { return Blank("StoreMgr"); }
		/// <summary>The gold hint (GoldHintMgr).</summary>
		static GameObject GoldHintPrefab() { return Blank("GoldHint"); }
		/// <summary>The choose screen's store UI (StoreControl2 tagged Store, StoreItems, ShopManager on "Shop", StoreSuccessHint).</summary>
		static GameObject ChooseStorePrefab() { return Blank("StoreUI"); }
		/// <summary>LoadScene's slots: GoldRewardObj (FreeCoins), NetGiftObj, NetToolsGift, GoldgiftUIObj, DailyReward.</summary>
		static GameObject FreeCoinsPrefab() { return Blank("GoldReward"); }
		static GameObject NetGiftPrefab() { return Blank("NetGift"); }
		static GameObject NetToolsGiftPrefab() { return Blank("NetToolsGift"); }
		static GameObject GoldGiftPrefab() { return Blank("GoldGift"); }
		static GameObject DailyRewardPrefab() { return Blank("DailyReward"); }

		/// <summary>Called at the end of GameScene: the in-game store (StoreControl on "StoreControl").</summary>
		static void GameStore(int sceneTyp) { }
	}
}
