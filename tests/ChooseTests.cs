/*
 * Drives the game's choose screen end to end through the Player harness, asserting on scene names,
 * found objects, saved values and the recorded store traffic. Choose brings each test to that
 * screen: a launch, or a relaunch that keeps the saves, then the splash wait, then the experience
 * and bought-scene counts written over the saves, then Start. The tests then press buttons, wait
 * simulated seconds and read shared static state such as PublicData, DataBinding,
 * AndroidMM.Messages and Orders, and EngineHost.Exceptions. Most of them end by requiring that no
 * script threw.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class ChooseTests
{
	const string NeedScene2 = "开启条件：需解锁\n海盗宝藏", NeedScene3 = "开启条件：需解锁\n海底洞穴";

	/// <summary>The splash screens, the main menu (its first start writes the saves), then Start: the choose screen.</summary>
	static Player Choose(int exp = 0, int unlocked = 1, bool relaunch = false)
	{
		Player p = relaunch ? Player.Relaunch() : Player.Launch();
		p.Wait(10.2f);
		// Written only after the wait, because the main menu's first start writes the saves and
		// would replace values set earlier.
		DataBinding.SetInt("exp", exp);
		DataBinding.SetInt("UnlockedScene", unlocked);
		p.Do("press Start");
		p.Wait(0.2f);
		Assert.Equal("Choose1", Application.loadedLevelName);
		return p;
	}

	static string HintText() { return Player.Find("UnlockSceneNtf/Hint").GetComponent<UILabel>().text; }

	[Fact]
	public void ChooseScreenComesUpPieceByPieceWithTheSceneOneHint()
	{
		Player p = Player.Launch();
		p.Wait(10.2f);
		p.Do("press Start");
		while (Application.loadedLevelName != "Choose1") p.Wait(Player.Frame);
		string[] pieces = { "ChooseMain(Clone)", "PayWrapper_mm_Handler", "DailyBonusUI(Clone)", "StoreUI(Clone)", "GoldHint(Clone)", "golds(Clone)" };
		// Each frame adds exactly one piece, in this order: on frame i piece i exists and piece
		// i+1 does not yet. The object tagged ChoseLoadUI is still there until the last piece,
		// golds(Clone), is up.
		for (int i = 0; i < pieces.Length; i++)
		{
			Assert.NotNull(Player.Find(pieces[i]));
			if (i + 1 < pieces.Length) Assert.Null(Player.Find(pieces[i + 1]));
			Assert.Equal(i + 1 < pieces.Length, GameObject.FindWithTag("ChoseLoadUI") != null);
			p.Wait(Player.Frame);
		}
		Assert.NotNull(GameObject.Find("PayWrapper_mm_Handler").GetComponent<AndroidStoreMgr>());
		p.Wait(0.5f);
		Assert.NotNull(Player.Find("SceneHint/Info1"));
		Assert.Equal(Vector3.one, Player.Find("SceneHint").transform.localScale);
		Assert.NotNull(Player.Find("ChooseMain(Clone)/GrayBack"));
		Assert.Null(Player.Find("DailyBonus/Panel"));
		// The scene-one hint is on screen, yet its saved flag still reads 0 at this point.
		Assert.Equal(0, PlayerPrefs.GetInt("scInfo1"));
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>
	/// Scene 2 opens at 4500 experience, scene 3 at 19000 and scene 4 at 43500, or through
	/// UnlockedScene. The hint shown belongs to the highest scene opened by experience, so 4500
	/// gives hint 2, while UnlockedScene 2 with no experience leaves hint 1. At 4499, scenes 2, 3
	/// and 4 all stay locked.
	/// </summary>
	[Theory]
	[InlineData(4499, 1, "234", 1)]
	[InlineData(4500, 1, "34", 2)]
	[InlineData(19000, 1, "4", 3)]
	[InlineData(43500, 1, "", 4)]
	[InlineData(0, 2, "34", 1)]
	[InlineData(0, 4, "", 1)]
	public void LocksGoByLevelOrBoughtScenesAndEachHintShowsOnce(int exp, int unlocked, string locked, int hint)
	{
		Choose(exp, unlocked);
		for (int i = 2; i <= 4; i++) Assert.Equal(locked.Contains(i.ToString()), Player.Find("LockInfo" + i) != null);
		for (int i = 1; i <= 4; i++) Assert.Equal(i == hint, Player.Find("SceneHint/Info" + i) != null);
		Assert.Null(Player.Find("DailyBonus/Panel"));
		// The relaunch keeps the saves, so no scene hint shows a second time, and the daily bonus
		// panel appears instead.
		Choose(exp, unlocked, relaunch: true);
		for (int i = 1; i <= 4; i++) Assert.Null(Player.Find("SceneHint/Info" + i));
		Assert.NotNull(Player.Find("DailyBonus/Panel"));
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>
	/// Each open scene sets its own gold bonus, 0.05 for each scene past the first (scene 3 gives
	/// 0.1), and the race sets none. Opening a scene by experience or by UnlockedScene gives the
	/// same result.
	/// </summary>
	[Theory]
	[InlineData("EnterScene1", 0, 1, "Scene11", 0f)]
	[InlineData("EnterScene2", 4500, 1, "Scene21", 0.05f)]
	[InlineData("EnterScene2", 0, 2, "Scene21", 0.05f)]
	[InlineData("EnterScene3", 19000, 1, "Scene31", 0.1f)]
	[InlineData("EnterScene3", 0, 3, "Scene31", 0.1f)]
	[InlineData("EnterScene4", 43500, 1, "Scene41", 0.15f)]
	[InlineData("EnterScene4", 0, 4, "Scene41", 0.15f)]
	[InlineData("EnterIntoFinshingRace", 0, 1, "SceneRace", 0f)]
	public void AnOpenSceneSetsItsGoldBonusAndGoesToLoading(string button, int exp, int unlocked, string scene, float bonus)
	{
		Player p = Choose(exp, unlocked);
		// Presetting the bonus makes the 0 rows prove that scene 1 and the race reset it rather
		// than keep it.
		PublicData.Scene_GoldAddtive = 0.15f; // left by an earlier visit to scene 4
		p.Do("press " + button);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(scene, PublicData.loadName);
		Assert.Equal(bonus, PublicData.Scene_GoldAddtive);
	}

	/// <summary>
	/// A store message goes out only when UnlockedScene already reaches the scene just before the
	/// pressed one, as with scene 3 and UnlockedScene 2. Otherwise the notice opens and names that
	/// earlier scene, as with scene 3 at 4500 experience and UnlockedScene 1, where scene 2 is open
	/// by experience alone.
	/// </summary>
	[Theory]
	[InlineData("EnterScene2", 4499, 1, null)]
	[InlineData("EnterScene3", 4500, 2, null)]
	[InlineData("EnterScene4", 0, 3, null)]
	[InlineData("EnterScene3", 4500, 1, NeedScene2)]
	[InlineData("EnterScene4", 19000, 2, NeedScene3)]
	public void ALockedSceneShowsTheUnlockNoticeOrThePreviousScenesHint(string button, int exp, int unlocked, string hint)
	{
		Player p = Choose(exp, unlocked);
		p.Do("press " + button);
		Assert.Equal(hint == null ? 1 : 0, AndroidMM.Messages.Count);
		Assert.Equal(hint != null, Player.Find("UnlockSceneNtf") != null);
		if (hint != null)
		{
			Assert.Equal(hint, HintText());
			Assert.NotNull(Player.Find("UnlockTitle"));
			Assert.Null(Player.Find("QuitBonus"));
			// The notice's QuitBonus button shows only after 1.5 seconds.
			p.Wait(1.5f);
			Assert.NotNull(Player.Find("QuitBonus"));
		}
		p.Wait(0.5f);
		Assert.Equal("Choose1", Application.loadedLevelName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheHintClosesAndBackReturnsToTheMainMenu()
	{
		Player p = Choose();
		p.Do("press CloseHint");
		Assert.Null(Player.Find("SceneHint"));
		Assert.Null(Player.Find("ChooseMain(Clone)/GrayBack"));
		// Back passes through Loading and lands on the Start menu within 0.1 seconds.
		p.Do("press ChooseUI/Back");
		Assert.Equal("Loading", Application.loadedLevelName);
		p.Wait(0.1f);
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void UnlockButtonsOrderTheUnlockProductAndAnUnpaidAnswerUnlocksNothing()
	{
		Player p = Choose();
		p.Do("press CloseHint");
		p.Do("press EnterScene3");
		// With only scene 1 bought, the scene-4 buy button places no order. It switches the notice
		// to the scene-3 text and shows Dao4, not Dao3.
		p.Do("press LockInfo4/BuySence4");
		Assert.Equal(NeedScene3, HintText());
		Assert.NotNull(Player.Find("UnlockSceneNtf/Dao4"));
		Assert.Null(Player.Find("UnlockSceneNtf/Dao3"));
		Assert.Empty(AndroidMM.Orders);
		// The scene-2 and scene-3 buttons each place an order, both under the same product code.
		p.Do("press LockInfo2/BuySence2");
		p.Do("press LockInfo3/BuySence3");
		Assert.Equal(new[] { "010", "010" }, AndroidMM.Orders);
		// The store's answer here is not a payment, so after it arrives UnlockedScene stays 1 and
		// scene 2 stays locked.
		p.Wait(0.1f);
		Assert.Equal(1, DataBinding.GetInt("UnlockedScene"));
		Assert.NotNull(Player.Find("LockInfo2"));

		// A fresh Choose starts with an empty order list, so with scenes up to 3 bought, the
		// scene-4 button adds the only entry.
		p = Choose(0, 3);
		p.Do("press LockInfo4/BuySence4");
		Assert.Equal(new[] { "010" }, AndroidMM.Orders);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void DailyBonusShowsOneRandomItemAndItsQuitButtonOncePerRun()
	{
		Choose();
		Player p = Choose(relaunch: true);
		// The relaunch shows the daily bonus with exactly one of its four items.
		Assert.Single(Enumerable.Range(0, 4), i => Player.Find("Panel/Item" + i) != null);
		Assert.Null(Player.Find("QuitBonus"));
		// After 1.5 seconds the bonus panel has reached full scale.
		p.Wait(1.5f);
		Assert.Equal(Vector3.one, Player.Find("DailyBonus/Panel").transform.localScale);
		p.Do("press QuitBonus");
		Assert.Null(Player.Find("DailyBonus/Panel"));
		// Going back to the menu and choosing again in the same run brings no second bonus.
		p.Do("press ChooseUI/Back");
		p.Wait(0.1f);
		p.Do("press Start");
		p.Wait(0.2f);
		Assert.Equal("Choose1", Application.loadedLevelName);
		Assert.Null(Player.Find("DailyBonus/Panel"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void LoadingLoadsTheChosenSceneBesideItThenRemovesItself()
	{
		Player p = Choose();
		// With a 1.2-second load, the check at 0.6 seconds catches the dots label mid-load. By 1.3
		// seconds the scene is in and the loading objects are gone.
		EngineHost.AsyncLoadSeconds = 1.2f;
		p.Do("press EnterScene1");
		Assert.NotNull(Player.Find("SceneLoading"));
		p.Wait(0.6f);
		Assert.Equal(".", Player.Find("LoadUI/Dots").GetComponent<UILabel>().text);
		p.Wait(0.7f);
		Assert.Equal("Scene11", Application.loadedLevelName);
		Assert.Null(Player.Find("LoadUI"));
		Assert.Null(Player.Find("SceneLoading"));
	}

	[Fact]
	public void BackKeyClosesTheStoreAndTheBonusThenReturnsToTheMainMenu()
	{
		Choose();
		Player p = Choose(relaunch: true);
		p.Do("press StoreB");
		p.Wait(0.5f);
		// One back press closes both the store and the bonus panel. The main menu follows within
		// 0.6 seconds, with PublicData.isGameSus false.
		p.Do("back");
		Assert.Null(Player.Find("DailyBonus/Panel"));
		Assert.Null(Player.Find("StoreGray"));
		p.Wait(0.6f);
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.False(PublicData.isGameSus);
		Assert.Empty(EngineHost.Exceptions);
	}
}
