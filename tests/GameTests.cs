/*
 * Drives the fishing scene through a scripted Player and asserts on scene objects, saves and
 * shared PublicData state as simulated time passes. Each test starts from Game, which waits out
 * the menus, sets isInfo so the tutorial is skipped, seeds Unity's random generator with a
 * constant and loads a scene, keeping the load time in loaded for later deadlines. Lift steers the
 * net with tilt commands towards swimming fish, then flicks and catches them. Most catch tests
 * call Lift, wait a set delay, then read the newest pay label through Paid. Charges, Paid and
 * NetTexture are read-only probes over saves, labels and a private net field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static Read;

public class GameTests
{
	/// <summary>
	/// Time.time when Game loaded the scene; deadlines such as the tide at 299.5 s or the slow
	/// power-up's end are measured from it.
	/// </summary>
	static float loaded;

	/// <summary>Through the menus (first-launch saves), tutorial skipped, into the scene; the offline-coin panel closed.</summary>
	static Player Game(string scene = "Scene11", Action before = null)
	{
		Player p = Player.Launch();
		// 10.3 s of simulated time is the same wait MenuTests uses to reach the Start scene.
		p.Wait(10.3f);
		DataBinding.SetInt("isInfo", 1);
		// The hook runs after isInfo is saved and before the scene loads, so saves it writes (exp,
		// pai2, TouchFish) are already in place when the scene starts.
		before?.Invoke();
		// A constant seed before the load makes the spawns repeat from run to run.
		UnityEngine.Random.seed = 1;
		Application.LoadLevel(scene);
		loaded = Time.time;
		p.Wait(1.5f);
		// Game presses the offline-coin button without checking that it exists, unlike
		// PanelTests.Game.
		p.Do("press QuitOfflineGold");
		return p;
	}

	/// <summary>
	/// Sum of the three power-up charge saves; a box that grants a charge raises it by one.
	/// </summary>
	static int Charges { get { return DataBinding.GetInt("jn_slow") + DataBinding.GetInt("jn_morefish") + DataBinding.GetInt("jn_moregold"); } }
	/// <summary>
	/// The last live goldL object is the newest floating pay label, such as "+22" for the second
	/// goldfish of a combo.
	/// </summary>
	static string Paid { get { return EngineHost.Live().Last(g => g.name == "goldL").GetComponent<UILabel>().text; } }
	/// <summary>
	/// Reads the net's private paiMa material by reflection and returns its texture name, which is
	/// net_broken while the net is broken.
	/// </summary>
	static string NetTexture { get { return ((Material)typeof(netControl).GetField("paiMa", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(netControl.Instance)).mainTexture.name; } }
	static IEnumerable<GameObject> Swimming(string name)
	{
		// Only active fish that still have an enabled collider and lie within 1.5 of x = 100
		// count; a caught fish disables its collider and drops out.
		return EngineHost.Live().Where(g => g.name == name && g.activeInHierarchy && g.GetComponent<Collider>().enabled && Mathf.Abs(g.transform.position.x - 100) < 1.5f);
	}

	/// <summary>As a player: tilts the net towards the fish of that name (the middle of the count nearest) until they are
	/// well within its reach, easing the tilt back slowly enough not to lift, then flicks and catches them.</summary>
	static void Lift(Player p, string fish, int count = 1)
	{
		// A first second lets fish spawn before steering starts.
		p.Wait(1);
		// At most 1800 tilt steps; if the fish never come within reach the loop simply ends and
		// the flick and catch asserts fail.
		for (int i = 0; i < 1800; i++)
		{
			Vector3 net = netControl.Instance.transform.position;
			// Offsets from the net in the x-y plane, nearest first, keeping the count closest
			// fish.
			Vector3[] near = Swimming(fish).Select(g => g.transform.position - net).Select(d => new Vector3(d.x, d.y, 0)).OrderBy(d => d.magnitude).Take(count).ToArray();
			// Stops once the wanted number of fish are all within three quarters of NetReach.
			if (near.Length == count && near.All(d => d.magnitude < Player.NetReach * 0.75f)) break;
			// Aims at the mean offset times ten, or at zero when no fish swim. With two fish at
			// (0.2, 0) and (0, 0.1) the sum (0.2, 0.1) times 5 gives (1, 0.5), which is longer
			// than 1 and so is normalised below.
			Vector3 to = near.Length == 0 ? Vector3.zero : near.Aggregate((a, b) => a + b) * (10f / near.Length);
			if (to.magnitude > 1) to = to.normalized;
			// The y tilt can fall at most 0.05 below the current acceleration per step. Invariant
			// culture keeps the decimal point a dot in the command text.
			p.Do(string.Format(CultureInfo.InvariantCulture, "tilt {0} {1}", to.x, Math.Max(to.y, Input.acceleration.y - 0.05f)));
		}
		// A null result from Do is treated as the command being accepted.
		Assert.Null(p.Do("flick"));
		for (int i = 0; i < count; i++) Assert.Null(p.Do("catch " + fish));
	}

	[Fact]
	public void GameSceneAssemblesItsPiecesOneAFrame()
	{
		Player p = Player.Launch();
		p.Wait(10.3f);
		DataBinding.SetInt("isInfo", 1);
		Application.LoadLevel("Scene11");
		// At 0.45 s after the load the loader is still unfinished and has no GameLoad clone; by
		// 0.95 s it has finished and created its UI and pay handler.
		p.Wait(0.45f);
		Assert.False(LoadMgr.Instance.LoadFinished);
		Assert.Null(Player.Find("GameLoad(Clone)"));
		p.Wait(0.5f);
		Assert.True(LoadMgr.Instance.LoadFinished);
		Assert.NotNull(Player.Find("PauseUiParent/UICenter(Clone)"));
		Assert.NotNull(Player.Find("PayWrapper_mm_Handler"));
		// Walks up the parents from the resume menu; t is still non-null only if PauseUiParentNode
		// was reached, so the resume menu must sit under the pause UI.
		Transform t = SceneControl.Instance.ResumeM.transform;
		while (t != null && t != LoadMgr.Instance.PauseUiParentNode) t = t.parent;
		Assert.NotNull(t);
		// The net viewport must render from the loader's stretch camera.
		Assert.Same(LoadMgr.Instance.Stretchcam, Player.Find("NetViewport").GetComponent<UIViewport>().sourceCamera);
		Assert.Equal(300, PublicData.LvExp(2));
		// The engine host must have recorded no exception during the whole run.
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void FishSwimInBatchesWithSpecialFishAndATideAfter300s()
	{
		Player p = Game();
		// seen holds every fish already counted; batches holds the time at which each batch began.
		HashSet<GameObject> seen = new HashSet<GameObject>();
		List<float> batches = new List<float>();
		for (int i = 0; i < 100; i++)
		{
			p.Wait(0.1f);
			// Objects whose names start with f9 are left out. A new fish opens a batch only if
			// more than 1 s has passed since the last batch began, so a burst of fish counts once.
			foreach (GameObject g in EngineHost.Live().Where(g => (g.GetComponent<fishG>() || g.GetComponent<fishG2>()) && !g.name.StartsWith("f9")))
				if (seen.Add(g) && (batches.Count == 0 || Time.time - batches.Last() > 1)) batches.Add(Time.time);
		}
		Assert.True(batches.Count > 2);
		// Over the 10 s sampled, consecutive batches begin 1.4 to 4.6 s apart.
		for (int i = 1; i < batches.Count; i++) Assert.InRange(batches[i] - batches[i - 1], 1.4f, 4.6f);
		// A fish with fishTyp above zero on the swimming line must move within half a second.
		GameObject fish = EngineHost.Live().First(g => g.GetComponent<fish>() && g.GetComponent<fish>().fishTyp > 0 && Mathf.Abs(g.transform.position.x - 100) < 1.5f);
		Vector3 was = fish.transform.position;
		p.Wait(0.5f);
		Assert.NotEqual(was, fish.transform.position);
		Assert.NotEmpty(Swimming("jinyu(Clone)"));
		Assert.NotEmpty(Swimming("fish9"));
		// Runs at 4 frames a second to 299.5 s after load; the tide is not on yet, and 3 s later
		// it is on and its label shows.
		EngineHost.Run(loaded + 299.5f - Time.time, 0.25f);
		Assert.False(PublicData.isYuChao);
		Assert.Null(Player.Find("YuChaoL"));
		p.Wait(3);
		Assert.True(PublicData.isYuChao);
		Assert.NotNull(Player.Find("YuChaoL"));
		p.Wait(6);
		// Six seconds into the tide an object carrying fishSGAll is alive.
		Assert.NotNull(EngineHost.Live().FirstOrDefault(g => g.GetComponent<fishSGAll>()));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void NetMovesWithinItsLimitsAndALiftCostsGoldOrOnlyShowsTheMessage()
	{
		Player p = Game();
		Transform net = netControl.Instance.transform;
		// A full right tilt held for 2 s leaves the net exactly at its limit (5.6, 3.6, 192).
		p.Do("tilt 1 0.5");
		p.Wait(2);
		Assert.True(new Vector3(5.6f, 3.6f, 192) == net.localPosition);
		p.Do("tilt -1 0.5");
		p.Wait(0.3f);
		p.Do("tilt 0 0.5");
		// A short left tilt followed by a stop leaves x within ±5.
		Assert.InRange(net.localPosition.x, -5, 5);
		Vector3 at = net.localPosition;
		int gold = Gold;
		// At the default multiplier a flick costs 50 gold. It enables the net collider for less
		// than 0.1 s, flips for less than 0.5 s and then leaves the net where it was.
		p.Do("flick");
		Assert.Equal(gold - 50, Gold);
		Assert.True(Player.Find("pai_1/paicollider").GetComponent<Collider>().enabled);
		p.Wait(0.1f);
		Assert.False(Player.Find("pai_1/paicollider").GetComponent<Collider>().enabled);
		Assert.True(netControl.Instance.isFlip);
		p.Wait(0.4f);
		Assert.False(netControl.Instance.isFlip);
		Assert.True(at == net.localPosition);
		// With 49 gold, one short of the 50 price, the flick is refused. Gold stays the same, no
		// flip starts and the not-enough-gold message goes out through AndroidMM. The second of
		// waiting first lets the earlier flip finish.
		DataBinding.SetInt("gold", 49);
		p.Wait(1);
		p.Do("flick");
		Assert.Equal(49, Gold);
		Assert.False(netControl.Instance.isFlip);
		Assert.Equal("金币不足，请先购买!", AndroidMM.Messages.Last());
		p.Do("slider MoveSlider 1");
		p.Do("slider FishSlider 0");
		// Move slider at 1 and fish slider at 0 give a speed of 6.5 and a flip limit of 5.5.
		Assert.Equal(6.5f, netControl.Instance.speed);
		Assert.Equal(5.5f, netControl.Instance.flipLimit);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void CaughtFishPaysACoinAndExperienceUpToALevelUp()
	{
		// exp starts at 90, so the 10 exp from one goldfish reaches 100 and the level becomes 2.
		Player p = Game(before: () => DataBinding.SetInt("exp", 90));
		Lift(p, "jinyu(Clone)");
		int gold = Gold;
		// The caught goldfish is the one with its collider off. It plays die, is destroyed between
		// 0.3 and 0.4 s, and a gold coin object appears then.
		GameObject fish = EngineHost.Live().First(g => g.name == "jinyu(Clone)" && !g.GetComponent<Collider>().enabled);
		Assert.Equal("die", fish.transform.Find("fish").GetComponent<tk2dAnimatedSprite>().CurrentClipName);
		p.Wait(0.3f);
		Assert.Null(Player.Find("gold(Clone)"));
		p.Wait(0.1f);
		Assert.False(fish);
		Assert.NotNull(Player.Find("gold(Clone)"));
		Assert.Equal("+20", Text("goldL"));
		Assert.Equal(100, DataBinding.GetInt("exp"));
		Assert.Equal(1, DataBinding.GetInt("fishCount0"));
		Assert.Equal("Lv2", Text("LvL"));
		Assert.Equal("恭喜您升级到2级\n赠送您金币100", Text("LevelUpL"));
		// The level-up's 100 gold is paid at once, while the catch's +20 arrives only after the
		// coin has flown.
		Assert.Equal(gold + 100, Gold);
		p.Wait(2.5f);
		Assert.Null(Player.Find("gold(Clone)"));
		// Once the coin is gone, gold has risen by 124 in all, and goldCount holds the 20 from the
		// catch.
		Assert.Equal(gold + 100 + 20 + 4, Gold);
		Assert.Equal(20, PublicData.goldCount);
		Assert.Equal(Gold.ToString(), Text("GoldL"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void CombosAddTheirCountToEachCatchInAShrinkingWindow()
	{
		Player p = Game();
		Lift(p, "jinyu(Clone)");
		p.Wait(0.1f);
		Assert.Equal(1, PublicData.comboCount);
		Assert.Equal("+1", Text("ComboL"));
		Lift(p, "jinyu(Clone)");
		p.Wait(0.45f);
		Assert.Equal(2, PublicData.comboCount);
		Assert.Equal("+2", Text("ComboL"));
		// The second catch pays 22, the goldfish's 20 plus 2, while the combo count is 2.
		Assert.Equal("+22", Paid);
		// About 7.85 s after the second catch the combo is still on but its label has almost
		// faded. 0.3 s later the combo has ended and the count is back to 0.
		p.Wait(7.4f);
		Assert.True(PublicData.isCombo);
		Assert.InRange(Player.Find("ComboL").GetComponent<UILabel>().alpha, 0.01f, 0.1f);
		p.Wait(0.3f);
		Assert.False(PublicData.isCombo);
		Assert.Equal(0, PublicData.comboCount);
		Assert.Equal(0, Player.Find("ComboL").GetComponent<UILabel>().alpha);
	}

	[Fact]
	public void MultiplierCyclesAndSetsTheLiftPriceWithTheChosenNet()
	{
		// pai2 owns the second net and TouchFish turns on touch lifting, so a flick costs nothing
		// and a press on Touchdetect lifts.
		Player p = Game(before: () => { DataBinding.SetInt("pai2", 1); DataBinding.SetInt("TouchFish", 1); });
		Assert.Equal("50", Text("PaiPriceL"));
		// Multi steps 2 → 4 → 8 → 1 → 2, and the price scales with it: 50 at x2 and 100 at x4 on
		// the first net, 140 at x4 on the second.
		p.Do("press Multi");
		Assert.Equal(4, PublicData.multiplier);
		Assert.NotNull(Player.Find("Multi/X4"));
		Assert.Null(Player.Find("Multi/X2"));
		Assert.Equal("100", Text("PaiPriceL"));
		p.Do("press PaiForward");
		Assert.Equal("140", Text("PaiPriceL"));
		int gold = Gold;
		p.Do("flick");
		Assert.Equal(gold, Gold);
		// The press at screen point (400, 240) lifts and charges the 140.
		p.Do("press Touchdetect 400 240");
		Assert.Equal(gold - 140, Gold);
		string prices = "";
		for (int i = 0; i < 3; i++) { p.Do("press Multi"); prices += PublicData.multiplier + ":" + Text("PaiPriceL") + " "; }
		// The second net costs 35 at x1, so the next three presses give 8:280, 1:35 and 2:70.
		Assert.Equal("8:280 1:35 2:70 ", prices);
	}

	[Fact]
	public void BoughtNetsAreSteppedThroughWithTheirPricesAndBonusesThenTheGiftPanel()
	{
		// pai2 and pai3 own the second and third nets. PaiForward steps curPT through them, and
		// stepping on from the last one pauses the game for the gift panel.
		Player p = Game(before: () => { DataBinding.SetInt("pai2", 1); DataBinding.SetInt("pai3", 1); });
		Assert.NotNull(Player.Find("PaiShow/p1"));
		p.Do("press PaiForward");
		Assert.Equal(1, PublicData.curPT);
		Assert.NotNull(Player.Find("PaiShow/p2"));
		Assert.Null(Player.Find("PaiShow/p1"));
		Assert.Equal(0.125f, PublicData.Jin_AddGoldFactor);
		Lift(p, "jinyu(Clone)");
		p.Wait(0.45f);
		// With the 0.125 gold factor a goldfish pays +21, against +20 on the first net.
		Assert.Equal("+21", Paid);
		p.Wait(1);
		p.Do("press PaiForward");
		// The third net costs 38 a lift (76 at x2) and swaps the gold factor for a 0.25 count
		// factor.
		Assert.Equal(38, PublicData.paiPrice);
		Assert.Equal("76", Text("PaiPriceL"));
		Assert.Equal(0, PublicData.Jin_AddGoldFactor);
		Assert.Equal(0.25f, PublicData.Jin_AddNumFactor);
		Assert.False(PublicData.isGameSus);
		p.Do("press PaiForward");
		Assert.Equal(2, PublicData.curPT);
		Assert.True(PublicData.isGameSus);
		// PaiBack returns to the second net and brings back its gold factor.
		p.Do("press PaiBack");
		Assert.Equal(1, PublicData.curPT);
		Assert.Equal(0.125f, PublicData.Jin_AddGoldFactor);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void BadFishBreaksTheNetAndPaysNothing()
	{
		Player p = Game();
		// fish9 breaks the net. The texture shows net_broken until 0.45 to 0.55 s later, and the
		// catch gives no coin, combo, exp or fishCount9.
		Lift(p, "fish9");
		int gold = Gold, exp = DataBinding.GetInt("exp");
		Assert.True(PublicData.isBroken);
		Assert.Equal("net_broken", NetTexture);
		p.Wait(0.45f);
		Assert.Null(Player.Find("gold(Clone)"));
		Assert.Equal(0, PublicData.comboCount);
		Assert.Equal(gold, Gold);
		Assert.Equal(exp, DataBinding.GetInt("exp"));
		Assert.Equal(0, DataBinding.GetInt("fishCount9"));
		p.Wait(0.1f);
		Assert.False(PublicData.isBroken);
		Assert.Equal("net", NetTexture);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AFullMeterArmsTheSuperNetAndABigLiftBringsFish15WithItsBoxes()
	{
		Player p = Game();
		// Three Multi presses from x2 land on x1.
		for (int i = 0; i < 3; i++) p.Do("press Multi");
		Assert.Equal(1, PublicData.multiplier);
		// 995 plus the 5 from one goldfish at x1 (which pays +10) fills the meter to 1000. That
		// shows leiS, and 0.1 s later arms the super net p8.
		PublicData.superGoldCount = 995;
		Lift(p, "jinyu(Clone)");
		p.Wait(0.45f);
		Assert.Equal("+10", Paid);
		Assert.Equal(1000, PublicData.superGoldCount);
		Assert.NotNull(Player.Find("leiS"));
		p.Wait(0.1f);
		Assert.True(PublicData.isSuper);
		Assert.NotNull(Player.Find("PaiShow/p8"));
		Lift(p, "jinyu(Clone)");
		// The super lift empties the meter at once. It pays +22, and 0.55 s after the lift the net
		// is back to p1.
		Assert.Equal(0, PublicData.superGoldCount);
		Assert.Null(Player.Find("leiS"));
		p.Wait(0.45f);
		Assert.Equal("+" + (20 + 2), Paid);
		Assert.Equal(0, PublicData.superGoldCount);
		p.Wait(0.1f);
		Assert.False(PublicData.isSuper);
		Assert.NotNull(Player.Find("PaiShow/p1"));

		for (int i = 0; i < 3; i++) p.Do("press Multi");
		Assert.Equal(8, PublicData.multiplier);
		// At x8 a two-fish lift sets isSuperFish, which brings fish15. Catching fish15 pauses the
		// game and counts it in fishCount15.
		Lift(p, "jinyu(Clone)", 2);
		p.Wait(0.55f);
		Assert.True(PublicData.isSuperFish);
		Lift(p, "fish15(Clone)");
		p.Wait(0.45f);
		Assert.True(PublicData.isGameSus);
		Assert.Equal(1, DataBinding.GetInt("fishCount15"));
		int gold = Gold, charges = Charges;
		// Baohe2 closes the award and unpauses. The box either pays at least 1000 gold or adds one
		// power-up charge, so the assert accepts both.
		p.Do("press Baohe2");
		p.Wait(1.5f);
		Assert.Null(Player.Find("Award"));
		Assert.False(PublicData.isGameSus);
		Assert.False(PublicData.isSuperFish);
		p.Wait(2);
		Assert.True(Gold - gold >= 1000 || Charges == charges + 1);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void PowerUpsSpendAChargeAndCountDownThenOfferTheToolsGift()
	{
		Player p = Game();
		// Each starting charge is spent: slow runs 30 s and halves speedRate, more-fish runs 60 s
		// and more-gold 90 s.
		p.Do("press JN_Slow");
		p.Do("press JN_MoreFish");
		p.Do("press JN_MoreGold");
		Assert.Equal("30s 60s 90s", Text("JN_SlowL") + " " + Text("JN_MoreFishL") + " " + Text("JN_MoreGoldL"));
		Assert.Equal(0, Charges);
		Assert.Equal(0.5f, PublicData.speedRate);
		p.Wait(1);
		Assert.Equal("29s", Text("JN_SlowL"));
		// At x4 with more-gold running, one goldfish pays +45 and the next +47.
		p.Do("press Multi");
		Lift(p, "jinyu(Clone)");
		p.Wait(0.45f);
		Assert.Equal("+45", Paid);
		Lift(p, "jinyu(Clone)");
		p.Wait(0.45f);
		Assert.Equal("+47", Paid);
		// Waits until 31 s after slow began (load + 1.5 s + 31). Its label then reads x0 and
		// speedRate is back to 1.
		p.Wait(loaded + 1.5f + 31 - Time.time);
		Assert.Equal("x0", Text("JN_SlowL"));
		Assert.Equal(1f, PublicData.speedRate);
		Assert.False(PublicData.isGameSus);
		// With no charges left, pressing slow pauses the game for the tools gift.
		p.Do("press JN_Slow");
		Assert.True(PublicData.isGameSus);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void OnlyScene2OnHasBatchesOfType7()
	{
		// Each scene runs for up to 60 s at 4 frames a second. f11G objects must appear in Scene21
		// and never in Scene11.
		foreach (string scene in new[] { "Scene11", "Scene21" })
		{
			Player p = Game(scene);
			bool seen = false;
			for (int i = 0; i < 60 && !seen; i++)
			{
				EngineHost.Run(1, 0.25f);
				seen = EngineHost.Live().Any(g => g.name.StartsWith("f11G"));
			}
			Assert.Equal(scene == "Scene21", seen);
		}
	}

	[Fact]
	public void ACaughtFish13FreesItsOwnPlaceInTheCount()
	{
		Player p = Game("Scene31");
		Lift(p, "fish13(Clone)");
		// Both counts are read right after the catch; half a second later only fish13Num has
		// dropped, by one.
		int twelve = PublicData.fish12Num, thirteen = PublicData.fish13Num;
		p.Wait(0.5f);
		Assert.Equal(thirteen - 1, PublicData.fish13Num);
		Assert.Equal(twelve, PublicData.fish12Num);
		Assert.Empty(EngineHost.Exceptions);
	}
}
