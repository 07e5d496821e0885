/*
 * Drives the game through Player commands from launch to the choose screen or into Scene11, then
 * checks store purchases paid in gold, carrier orders sent to AndroidMM and granted only through
 * OnBillingResult answers, the daily reward streak, free coins, gift panels and share rewards. The
 * constructor points DailyRewardUrl at this test's own login server and Dispose puts the earlier
 * URL back. A null result from Player.Do means the command succeeded. Every test ends by checking
 * that the engine raised no exception.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static Read;

/// <summary>Each test has its own login server, so its game loads start a new streak.</summary>
public class StoreTests : IDisposable
{
	readonly LoginServer login = new LoginServer();
	/// <summary>
	/// Keeps the URL in force before this test so Dispose can restore it.
	/// </summary>
	readonly string shared = BuildCfg.DailyRewardUrl;

	public StoreTests() { BuildCfg.DailyRewardUrl = login.Url; }
	/// <summary>
	/// Restores the URL before disposing this server, so later tests reach the run-wide one again.
	/// </summary>
	public void Dispose() { BuildCfg.DailyRewardUrl = shared; login.Dispose(); }

	/// <summary>
	/// Gold is saved before Start, so the choose screen opens with that amount; 6500 covers every
	/// gold price these tests pay.
	/// </summary>
	static Player Choose(int gold = 6500)
	{
		Player p = Player.Launch();
		p.Wait(10.5f);
		DataBinding.SetInt("gold", gold);
		Assert.Null(p.Do("press Start"));
		p.Wait(1);
		Assert.Null(p.Do("press CloseHint"));
		Assert.Equal("Choose1", Application.loadedLevelName);
		return p;
	}

	/// <summary>Scene 1 entered from the choose screen, the tutorial done before.</summary>
	static Player Game()
	{
		Player p = Choose();
		// Marking the tutorial done lets EnterScene1 land in Scene11 after three seconds.
		DataBinding.SetInt("isInfo", 1);
		Assert.Null(p.Do("press EnterScene1"));
		p.Wait(3);
		Assert.Equal("Scene11", Application.loadedLevelName);
		return p;
	}

	/// <summary>
	/// Leaves through pause and home, then enters scene 1 again, so the scene asks the login server
	/// for the daily reward once more.
	/// </summary>
	static void Reenter(Player p)
	{
		Assert.Null(p.Do("press PauseB"));
		Assert.Null(p.Do("press HomeB"));
		p.Wait(1);
		Assert.Null(p.Do("press EnterScene1"));
		p.Wait(3);
	}

	static bool Shown(string path) { return Player.Find(path) != null; }
	/// <summary>
	/// Sends a billing answer as the SDK callback would; the tests write the order code, a bar and
	/// 1 to grant it.
	/// </summary>
	static void Pay(string answer) { GameObject.Find("PayWrapper_mm_Handler").SendMessage("OnBillingResult", answer); }
	/// <summary>
	/// Joins every saved count a purchase could change into one string, so a single equality shows
	/// that none of them moved.
	/// </summary>
	static string Counts() { return string.Join(",", new[] { "gold", "jn_slow", "jn_morefish", "jn_moregold", "pai2", "pai3", "pai7", "UnlockedScene" }.Select(DataBinding.GetInt)); }

	[Fact]
	public void GameStoreOpensPausedSellsPowerUpsAndNetsAndResumesAfterClosing()
	{
		Player p = Game();
		// Entering the scene opens the offline-gold panel paused; closing it first lets the store
		// open from a running game.
		p.Do("press QuitOfflineGold");
		int gold = Gold;
		Assert.Null(p.Do("press StoreB"));
		p.Wait(0.5f);
		Assert.True(PublicData.isGameSus);
		Assert.Equal(1, Alpha("Cato1/T"));
		Assert.Null(p.Do("press Cato2"));
		Assert.Equal(1, Alpha("Cato2/T"));
		Assert.Equal(0, Alpha("Cato1/T"));
		Assert.Equal(1, Player.Find("Items2").transform.localScale.x);
		p.Do("press Cato1");
		foreach (string b in new[] { "BuySlow", "BuyMoreFish", "BuyMoreGold" }) Assert.Null(p.Do("press " + b));
		// The three power-ups cost 2500 together and take each count from 1 to 2.
		Assert.Equal(gold - 2500, Gold);
		Assert.Equal(new[] { 2, 2, 2 }, new[] { "jn_slow", "jn_morefish", "jn_moregold" }.Select(DataBinding.GetInt));
		Assert.Equal("x2", Text("JnNum3"));
		Assert.Equal("x2", Text("JN_MoreGoldL"));
		Assert.Equal("1000", Text("Net2/Buy/PriceL"));
		Assert.Null(p.Do("press Net2/Buy"));
		// The net costs 1000, so gold falls 2500 + 1000 = 3500 in all.
		Assert.Equal(gold - 3500, Gold);
		Assert.Equal(1, DataBinding.GetInt("pai2"));
		Assert.True(Shown("Net2/BuyedInfo") && !Shown("Net2/Buy"));
		Assert.True(Shown("PaiList/pIcon2"));
		// Net 7 costs more than the gold left, so the gold hint opens; GotoStore closes it and
		// leaves the second tab selected.
		Assert.Null(p.Do("press Net7/Buy"));
		Assert.True(Shown("GoldHintRoot"));
		Assert.Null(p.Do("press GotoStore"));
		Assert.False(Shown("GoldHintRoot"));
		Assert.Equal(1, Alpha("Cato2/T"));
		Assert.Null(p.Do("press StoreClose"));
		// Closing runs in steps: at 0.3 s the store still shows and the game stays paused, by 0.5
		// s both are over.
		p.Wait(0.3f);
		Assert.True(PublicData.isGameSus && Shown("StoreM"));
		p.Wait(0.2f);
		Assert.False(PublicData.isGameSus || Shown("StoreM"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void PurchaseWithTooLittleGoldChangesNoCountAndOffersGold()
	{
		// 400 gold is below every price tried, so each press opens the gold hint and GoldHintNo
		// closes it without a purchase.
		Player p = Choose(400);
		Assert.Null(p.Do("press StoreB"));
		Assert.Equal("400", Text("StoreGoldL"));
		string counts = Counts();
		foreach (string b in new[] { "BuySlow", "BuyMoreFish", "BuyMoreGold", "Net2/Buy" })
		{
			Assert.Null(p.Do("press " + b));
			Assert.True(Shown("GoldHintRoot"));
			Assert.Null(p.Do("press GoldHintNo"));
		}
		Assert.Equal(counts, Counts());
		Assert.Equal("x1", Text("JnNum1"));
		// With 600 gold the slow power-up sells and 100 remains, so it costs 500.
		DataBinding.SetInt("gold", 600);
		Assert.Null(p.Do("press BuySlow"));
		Assert.Equal("100", Text("StoreGoldL"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void CarrierOrdersGoToTheBillingSdkAndOnlyAPaidAnswerGrants()
	{
		Player p = Choose();
		Assert.Contains("mEpay.checkWhatsTheSIMType()", EngineHost.AndroidCalls);
		// Launch asks the SIM type; answering it sets up the store for YDMM and fills its product
		// table.
		Assert.Null(p.Do("sim 1"));
		Assert.True(BuildCfg.HasInitStore);
		Assert.Equal(SIMTYPE.YDMM, BuildCfg.mPayType);
		Assert.NotEmpty(BuildCfg.mYDMMDict);
		Assert.Null(p.Do("press StoreB"));
		string counts = Counts();
		// A carrier product only places an order; counts stay unchanged until a paid answer
		// arrives.
		Assert.Null(p.Do("press DaojuBag"));
		Assert.Equal("009", AndroidMM.Orders.Last());
		Assert.Equal(counts, Counts());
		Pay("009|1");
		// The bag adds 5 to each of the three power-ups, taking them from 1 to 6.
		Assert.Equal(new[] { 6, 6, 6 }, new[] { "jn_slow", "jn_morefish", "jn_moregold" }.Select(DataBinding.GetInt));
		Assert.Equal("获得：5*沙漏 5*金鱼像 5*祝福", Text("SuccessL"));
		Assert.Equal("x6", Text("JnNum1"));
		Assert.Null(p.Do("press SuccessOk"));

		int gold = Gold;
		// This gold pack completes through its two confirm steps with no billing answer and adds
		// 24000.
		Assert.Null(p.Do("press Gold4000"));
		Assert.Null(p.Do("press BuyObjNext"));
		Assert.Null(p.Do("press InpNext"));
		Assert.Equal(gold + 24000, Gold);
		Assert.Equal("获得：24000金币", Text("SuccessL"));

		// The shop stops time; buying places order 003, resumes time and hides the shop, yet gold
		// only rises by 6000 when Shop receives the paid answer.
		Assert.Null(p.Do("press ShopB"));
		Assert.Equal(0, Time.timeScale);
		Assert.Null(p.Do("press ShopBuy3"));
		Assert.Equal("003", AndroidMM.Orders.Last());
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("ShopObj"));
		Assert.Equal(gold + 24000, Gold);
		GameObject.Find("Shop").SendMessage("OnBillingResult", "003|1");
		Assert.Equal(gold + 30000, Gold);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void UnpaidAnswersGrantNothing()
	{
		Player p = Game();
		p.Do("press QuitOfflineGold");
		Assert.Null(p.Do("press StoreB"));
		string counts = Counts();
		string[] buttons = { "Gold4000", "Gold6000", "Gold8000", "Gold15000", "Gold80", "DaojuBag", "BuyuBag", "ChaozhiBag", "HuanleBag", "NetBag" };
		foreach (string b in buttons) Assert.Null(p.Do("press " + b));
		// Order codes come in the same order as the buttons; with no answer sent, nothing is
		// granted and no success panel shows.
		Assert.Equal(new[] { "003", "004", "005", "006", "011", "009", "001", "008", "007", "002" }, AndroidMM.Orders);
		Assert.Equal(counts, Counts());
		Assert.False(Shown("SuccessRoot"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void NetGiftGrantsTheFirstNetNotOwnedAndNoneOnceAllAre()
	{
		Player p = Game();
		DataBinding.SetInt("pai2", 1);
		// With net 2 owned, the gift grants net 3, the first one not owned; once nets 2 to 7 are
		// all owned, another answer changes nothing.
		Pay("002|1");
		Assert.Equal(new[] { 1, 1, 0 }, new[] { "pai2", "pai3", "pai4" }.Select(DataBinding.GetInt));
		Assert.Equal("获得：宝石网一只", Text("SuccessL"));
		Assert.True(Shown("PaiList/pIcon3"));
		for (int i = 4; i <= 7; i++) DataBinding.SetInt("pai" + i, 1);
		string counts = Counts();
		Pay("002|1");
		Assert.Equal(counts, Counts());
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void UnlockProductRaisesTheUnlockedScenesUpToFour()
	{
		Player p = Choose();
		Assert.True(Shown("LockInfo2") && Shown("LockInfo4"));
		// Four paid unlocks take UnlockedScene to 2, 3, 4 and then keep it at 4, while gold still
		// ends 4000 higher.
		foreach (int expected in new[] { 2, 3, 4, 4 })
		{
			Pay("010|1");
			p.Wait(Player.Frame);
			Assert.Equal(expected, DataBinding.GetInt("UnlockedScene"));
		}
		Assert.False(Shown("LockInfo2") || Shown("LockInfo3") || Shown("LockInfo4"));
		Assert.Equal(6500 + 4000, Gold);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void DailyRewardIsPaidOnceADayAndNotWithoutTheServer()
	{
		Player p = Choose();
		int gold = Gold;
		DataBinding.SetInt("isInfo", 1);
		Assert.Null(p.Do("press EnterScene1"));
		p.Wait(3);
		// The first day pays 100 gold and marks only the first check.
		Assert.Equal(gold + 100, Gold);
		Assert.True(Shown("DailyRewardRoot/Check1") && !Shown("Check2"));
		Reenter(p);
		Assert.Equal(gold + 100, Gold);
		Assert.False(Shown("DailyRewardRoot"));
		// With the server address refusing connections, a day later no reward is paid and the
		// refused connection is logged as an error.
		BuildCfg.DailyRewardUrl = "http://127.0.0.1:1/";
		login.Now = () => DateTime.Now.AddDays(1);
		Reenter(p);
		Assert.Equal(gold + 100, Gold);
		Assert.False(Shown("DailyRewardRoot"));
		Assert.Contains(EngineHost.Logs, l => l.StartsWith("[Error]") && l.Contains("refused"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void EachDayOfTheStreakPaysItsReward()
	{
		// Index n holds day n's reward; day index 7 starts a new week and pays the first reward,
		// 100 gold, again.
		string[] keys = { "gold", "gold", "jn_slow", "jn_morefish", "gold", "jn_moregold", "gold", "gold" };
		int[] pays = { 100, 300, 1, 5, 500, 5, 1500, 100 };
		DateTime first = DateTime.Now;
		Player p = Choose();
		DataBinding.SetInt("isInfo", 1);
		for (int day = 0; day < 8; day++)
		{
			login.Now = () => first.AddDays(day);
			int before = DataBinding.GetInt(keys[day]);
			if (day == 0) { Assert.Null(p.Do("press EnterScene1")); p.Wait(3); } else Reenter(p);
			Assert.Equal(before + pays[day], DataBinding.GetInt(keys[day]));
			// Checks 1 to day % 7 + 1 show: on day index 3, checks 1 to 4; on index 7, only check
			// 1.
			for (int i = 1; i <= 7; i++) Assert.Equal(i <= day % 7 + 1, Shown("DailyRewardRoot/Check" + i));
		}
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void OfflineCoinsPanelPaysAndResumes()
	{
		Player p = Game();
		// Entering the scene opens the offline-gold panel paused; it pays 100, and the net-gold
		// panel then pays 200 more, 300 in all.
		Assert.True(Shown("FreeCoinsRoot/OfflineGold") && !Shown("NetGold"));
		Assert.True(PublicData.isGameSus);
		int gold = Gold;
		Assert.Null(p.Do("press QuitOfflineGold"));
		Assert.Equal(gold + 100, Gold);
		Assert.False(PublicData.isGameSus || Shown("FreeCoinsRoot"));
		Assert.Null(p.Do("press FreeCoinsB"));
		Assert.True(Shown("FreeCoinsRoot/NetGold") && !Shown("OfflineGold") && PublicData.isGameSus);
		Assert.Null(p.Do("press QiutNetGold"));
		Assert.Equal(gold + 300, Gold);
		Assert.False(PublicData.isGameSus || Shown("FreeCoinsRoot"));
		// With gold set to 10000, entering the scene again opens no free-coins panel.
		DataBinding.SetInt("gold", 10000);
		Reenter(p);
		Assert.False(Shown("FreeCoinsRoot"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void GiftPanelsShowPausedWithTheirQuitButtonAfterTwoSeconds()
	{
		Player p = Game();
		p.Do("press QuitOfflineGold");
		// With no slow power-up left, pressing JN_Slow opens the tools gift panel.
		DataBinding.SetInt("jn_slow", 0);
		var panels = new (string name, Action open)[]
		{
			("NetGift", () => Assert.Null(p.Do("press PaiForward"))),
			("NetToolsGift", () => Assert.Null(p.Do("press JN_Slow"))),
			("GoldGift", () => Assert.Null(p.Do("press GoldGiftB"))),
		};
		foreach (var (name, open) in panels)
		{
			open();
			Assert.True(Shown(name + "Root") && PublicData.isGameSus);
			// Each quit button is still hidden at 1.8 s and can be pressed by 2.1 s.
			p.Wait(1.8f);
			Assert.False(Shown(name + "Quit"));
			p.Wait(0.3f);
			Assert.Null(p.Do("press " + name + "Quit"));
			Assert.False(Shown(name + "Root") || PublicData.isGameSus);
		}
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ShareCallbackPays500WhileSharesAreLeft()
	{
		foreach (bool inGame in new[] { true, false })
		{
			Player p = inGame ? Game() : Choose();
			p.Do(inGame ? "press QuitOfflineGold" : "wait 0.1");
			int gold = Gold;
			Assert.Equal(3, DataBinding.GetInt("share"));
			// Four callbacks against three shares pay 500 for each of the three, 1500 in all, and
			// leave share at 0.
			for (int i = 0; i < 4; i++) GameObject.Find("StoreControl").SendMessage("ShareSucess", "ok");
			p.Wait(2);
			Assert.Equal(gold + 1500, Gold);
			Assert.Equal(0, DataBinding.GetInt("share"));
			Assert.Empty(EngineHost.Exceptions);
		}
	}
}
