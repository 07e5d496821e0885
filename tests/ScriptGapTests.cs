using Example;
using UnityEngine;
using Xunit;
using static Example.Build;

public class ScriptGapTests
{
	// A fresh install, moved on to the first splash screen, which stays for 5 s: room for the objects built here.
	static Player Fresh()
	{
		Player p = Player.Launch();
		p.Wait(0.1f);
		return p;
	}

	// The choose screen at the top level: ChooseScene.Start shows the daily bonus and SetUnlock calls it again.
	static GameObject ChooseScreen()
	{
		Obj<ExpMgr>("ExpMgr");
		DataBinding.SetInt("exp", BuildCfg.LevelExp[BuildCfg.LevelExp.Count] + 1000);
		GameObject ui = Off(Obj("UI Root"));
		ChooseScene cs = ui.AddComponent<ChooseScene>();
		DailyBonusMger db = ui.AddComponent<DailyBonusMger>();
		cs.DailyGiftUITs = Obj("DailyGift", ui).transform;
		foreach (string n in new[] { "LockInfo2", "LockInfo3", "LockInfo4" }) Set(cs, n, Obj(n, ui));
		GameObject panel = Off(Obj("DailyBonus", ui));
		db.mRootTs = panel.transform;
		db.Ts = Tween<TweenScale>(panel);
		db.QuitTs = Button("Quit", panel, ui, "HideDailyBonusUi").transform;
		db.Titile2 = Obj("Titile2", panel).transform;
		db.RandomItems = new[] { Obj("Item1", panel).transform, Obj("Item2", panel).transform };
		ui.SetActive(true);
		return ui;
	}

	static bool Active(string path) { return Player.Find(path) != null; }

	[Fact]
	public void DailyBonusOpensOncePerRunWithItsQuitButtonAfterOneAndAHalfSeconds()
	{
		Player p = Fresh();
		GameObject ui = ChooseScreen();
		p.Wait(1.4f);
		Assert.True(Active("DailyBonus"));
		Assert.NotEqual(Active("Item1"), Active("Item2"));
		Assert.False(Active("DailyBonus/Quit"));
		Assert.Null(Player.Find("LockInfo4"));
		p.Wait(0.2f);
		Assert.Null(p.Press("DailyBonus/Quit"));
		Assert.False(Active("DailyBonus"));

		Object.Destroy(ui);
		ChooseScreen();
		p.Wait(0.5f);
		Assert.False(Active("DailyBonus"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void NetGiftPanelFromTheNetListPausesShowsQuitAfterTwoSecondsAndQiutResumes()
	{
		Player p = Fresh();
		GameObject ui = Off(Obj("UI Root"));
		NetGiftMgr gift = ui.AddComponent<NetGiftMgr>();
		GameObject panel = Off(Obj("NetGift", ui));
		Set(gift, "mRoot", panel.transform);
		Set(gift, "Tws", Tween<TweenScale>(panel));
		Set(gift, "QuitTs", Button("Quit", panel, ui, "Qiut").transform);
		netControl net = Obj<netControl>("net", ui);
		net.enabled = false;
		GameObject pai1 = Obj("pai_1", net.gameObject);
		Obj("pai", pai1); Obj("paicollider", pai1);
		Set(net, "paiMa", new Material());
		GameObject list = Obj("PaiList", ui);
		list.AddComponent<UIGrid>();
		PaiLIst pl = list.AddComponent<PaiLIst>();
		for (int i = 1; i <= 8; i++) Set(pl, "p" + i, Obj("p" + i, list));
		Set(pl, "_netC", net);
		Set(pl, "paiPriceL", Label("price", ui));
		Button("Back", ui, list, "MoveBack");
		ui.SetActive(true);
		p.Wait(0.1f);

		Assert.Null(p.Press("Back"));
		Assert.True(Active("NetGift"));
		Assert.True(PublicData.isGameSus);
		p.Wait(1.8f);
		Assert.False(Active("NetGift/Quit"));
		p.Wait(0.2f);
		Assert.Null(p.Press("NetGift/Quit"));
		Assert.False(Active("NetGift"));
		Assert.False(PublicData.isGameSus);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void OfflineGoldPanelShowsTheOfflineNodeAndItsQuitPaysAHundredAndResumes()
	{
		Player p = Fresh();
		DataBinding.SetInt("isInfo", 1);
		DataBinding.SetInt("gold", 500);
		GameObject ui = Off(Obj("UI Root"));
		FreeCoins fc = ui.AddComponent<FreeCoins>();
		ui.AddComponent<OfflineReward>();
		GameObject panel = Off(Obj("GoldReward", ui));
		Set(fc, "mRoot", panel.transform);
		Set(fc, "Tws", Tween<TweenScale>(panel));
		fc.NetGold = Obj("NetGold", panel).transform;
		fc.OfflineGold = Obj("OfflineGold", panel).transform;
		Button("Quit", fc.OfflineGold.gameObject, ui, "QuitOfflineGold");
		ui.SetActive(true);
		p.Wait(0.1f);

		Assert.True(Active("GoldReward/OfflineGold"));
		Assert.False(Active("GoldReward/NetGold"));
		Assert.True(PublicData.isGameSus);
		Assert.Null(p.Press("OfflineGold/Quit"));
		Assert.Equal(600, DataBinding.GetInt("gold"));
		Assert.False(PublicData.isGameSus);
		Assert.False(Active("GoldReward"));
	}

	[Fact]
	public void RaceLabelCountsDownFromTenMinutesAndStopsWhilePaused()
	{
		Player p = Fresh();
		GameObject race = Off(Obj("RaceManager"));
		UILabel label = Label("RaceTime", race);
		Set(race.AddComponent<RaceManager>(), "RaceTimeLabel", label);
		race.SetActive(true);
		Assert.Equal("10:00", label.text);
		p.Wait(1.5f);
		Assert.Equal("9:58", label.text);
		PublicData.isGameSus = true;
		p.Wait(2f);
		Assert.Equal("9:58", label.text);
	}

	[Fact]
	public void FindLeveGivesTheTopLevelAtAndPastTheLastThreshold()
	{
		Player.Launch();
		new GameObject("ExpMgr").AddComponent<ExpMgr>();
		int top = BuildCfg.LevelExp.Count, last = BuildCfg.LevelExp[top];
		Assert.Equal(top, BuildCfg.FindLeve(last - 1));
		Assert.Equal(top, BuildCfg.FindLeve(last));
		Assert.Equal(top, BuildCfg.FindLeve(last + 100000));
	}

	[Fact]
	public void GameSceneStartsTheRoundForTheHookStationsAndSpawnsTheDailyRewardBeforeLoadFinished()
	{
		Player p = Fresh();
		DataBinding.SetInt("isInfo", 1);
		Application.LoadLevel("Scene11");
		p.Wait(0.2f);
		Assert.True(PublicData.isIni);
		Assert.False(DailyReward.Instance);
		p.Wait(1f);
		Assert.True(LoadMgr.Instance.LoadFinished);
		Assert.True(DailyReward.Instance);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TemplateMenuRestartReloadsTheLevelThatIsLoaded()
	{
		Player p = Fresh();
		Button("Restart", null, Obj<menumain>("menu").gameObject, "restart");
		Assert.Null(p.Press("Restart"));
		p.Wait(0.1f);
		Assert.Equal("SpalshScreen", Application.loadedLevelName);
		Assert.Null(Player.Find("menu"));
		Assert.NotNull(Player.Find("SpalshScreen"));
	}
}
