/*
 * Exercises the timed systems and panels of play: the tutorial, missions, the coin meter, pause,
 * achievements, the race clock and hook stations. It drives the Player and runs long stretches of
 * host time. Game waits for the Start scene, writes isInfo only on a first launch, loads the scene
 * and closes the offline-coin panel if it appeared. Idle steps minutes of play in 0.25 s frames,
 * and Catch feeds catches straight into PublicData.AddFishCount. PressAt turns world offsets into
 * screen points for the race stations.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static Read;

public class PanelTests
{
	/// <summary>The splash screens and the menu's first start (the saves' defaults), then a game scene; the offline coins taken.</summary>
	static Player Game(string scene = "Scene11", bool tutorial = false, bool relaunch = false)
	{
		Player p = relaunch ? Player.Relaunch() : Player.Launch();
		while (Application.loadedLevelName != "Start") p.Wait(0.1f);
		// On a relaunch isInfo is left as it was saved, which is how the tutorial test checks that
		// a second start skips it.
		if (!relaunch) DataBinding.SetInt("isInfo", tutorial ? 0 : 1);
		Application.LoadLevel(scene);
		p.Wait(1.2f);
		if (Player.Find("QuitOfflineGold") != null) p.Do("press QuitOfflineGold");
		p.Wait(0.5f);
		return p;
	}

	/// <summary>Long stretches of play, stepped as a phone at 4 frames a second.</summary>
	static void Idle(float seconds) { EngineHost.Run(seconds, 0.25f); }

	/// <summary>
	/// The tests treat an x scale of 1 as a panel shown and 0 as a panel hidden.
	/// </summary>
	static float Scale(string path) { return Player.Find(path).transform.localScale.x; }

	/// <summary>Catches as the fish report them: n of a kind, or n gold for kind 9.</summary>
	static void Catch(int kind, int n)
	{
		// Kind 9 goes in as a single AddFishCount(1, n) call. Any other kind makes n calls of one
		// fish each, so the catch that crosses a target is reported on its own.
		if (kind == 9) PublicData.AddFishCount(1, n);
		else for (int i = 0; i < n; i++) PublicData.AddFishCount(kind, 1);
	}

	[Fact]
	public void FirstStartPlaysTheTutorialToPlayAndALaterStartSkipsIt()
	{
		Player p = Game(tutorial: true);
		Assert.False(SceneControl.Instance.enabled);
		// Each row lists commands and ends with the object that must exist 1.2 s after they run.
		// The tilt, wait and touch steps move the net onto the guide fish and lift it.
		string[][] steps =
		{
			new[] { "press Touchdetect 400 240", "InfoToMoveNet" }, new[] { "tilt -0.5 0.3208", "wait 0.73", "tilt 0 0", "touch FishTrigger wangMv", "InfoToCatchFish" },
			new[] { "press Touchdetect 400 240", "touch mFish paicollider", "InfoFinished" },
			new[] { "tilt -0.5 0.3208", "wait 0.73", "tilt 0 0", "touch FishTrigger wangMv", "ShakeToCatchFish" },
			new[] { "flick", "touch mFish2 paicollider", "Con" }, new[] { "press Con", "PauseTutorial" },
			new[] { "press TryPause", "Resume" }, new[] { "press ResumeB", "PauseTutorial" }, new[] { "press TutorialOk", "StepOver" },
		};
		foreach (string[] s in steps)
		{
			foreach (string line in s.Take(s.Length - 1)) Assert.Null(p.Do(line));
			p.Wait(1.2f);
			Assert.NotNull(Player.Find(s[s.Length - 1]));
		}
		// The two scripted catches of mFish and mFish2 are counted as kind 1.
		Assert.Equal(2, DataBinding.GetInt("fishCount1"));
		Assert.True(PublicData.isGameSus);
		// StepOver ends the tutorial: it removes InfoP, enables SceneControl, unpauses and saves
		// isInfo as 1.
		p.Do("press StepOver");
		p.Wait(0.2f);
		Assert.Null(Player.Find("InfoP"));
		Assert.True(SceneControl.Instance.enabled);
		Assert.False(PublicData.isGameSus);
		Assert.Equal(1, DataBinding.GetInt("isInfo"));

		Game(relaunch: true);
		Assert.Null(Player.Find("InfoP"));
		Assert.True(SceneControl.Instance.enabled);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void MissionPaysItsAwardOnceWhenReachedAndNothingWhenTimedOut()
	{
		Player p = Game();
		// No mission is present at 78 s of idling; by 144 s one is present at full scale.
		Idle(78);
		Assert.False(PublicData.isMissionPresent);
		Idle(66);
		Assert.True(PublicData.isMissionPresent);
		Assert.Equal(1, Scale("UI/Mission"));
		string icon = Player.Find("UI/Mission").GetComponentsInChildren<UISprite>().Single(s => s.gameObject.activeSelf).name;
		// The one active sprite names the kind: jinyuIcon is 0, goldIcon is 9, and otherwise the
		// digits from index 8 on are used.
		int kind = icon == "jinyuIcon" ? 0 : icon == "goldIcon" ? 9 : int.Parse(icon.Substring(8));
		int total = int.Parse(Text("MissionTotalL")), gold = Gold;
		// One catch short leaves the current count at total − 1. The last catch shows Finished!,
		// and the award is paid within 2 s.
		Catch(kind, total - 1);
		p.Wait(0.1f);
		Assert.Equal((total - 1).ToString(), Text("MissionCurL"));
		Catch(kind, 1);
		p.Wait(0.1f);
		Assert.Equal("Finished!", Text("MissionTimeL"));
		p.Wait(2);
		// Award per kind, indexed by kind: kind 0 pays 350 and kind 9 pays 240.
		int award = new[] { 350, 400, 600, 600, 700, 800, 1200, 800, 1200, 240 }[kind];
		Assert.Equal(gold + award, Gold);
		// Catching the whole total again pays nothing and leaves the panel hidden.
		Catch(kind, total);
		p.Wait(2);
		Assert.Equal(gold + award, Gold);
		Assert.Equal(0, Scale("UI/Mission"));

		// 126 s later a new mission is present. Stepping one second at a time until it times out,
		// for up to 200 s, pays nothing.
		Idle(126);
		Assert.True(PublicData.isMissionPresent);
		for (int i = 0; i < 200 && PublicData.isMissionPresent; i++) Idle(1);
		Idle(1);
		Assert.False(PublicData.isMissionPresent);
		Assert.Equal(0, Scale("UI/Mission"));
		Assert.Equal(gold + award, Gold);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void MeterFillsABarEvery45SecondsUpToTenAndClaimPaysTenABar()
	{
		Player p = Game();
		int gold = Gold;
		// Claiming an empty meter pays nothing.
		p.Do("press LinQu");
		p.Wait(1.5f);
		Assert.Equal(gold, Gold);
		// The first bar fills between 42 and 44 s of idling; a claim pays 10 and empties it.
		Idle(42);
		Assert.Equal(0, Alpha("tiao1"));
		Idle(2);
		Assert.Equal(1, Alpha("tiao1"));
		p.Do("press LinQu");
		p.Wait(1.5f);
		Assert.Equal(gold + 10, Gold);
		Assert.Equal(0, Alpha("tiao1"));
		// 11 × 45 = 495 s fills all ten bars with time to spare. The claim pays 10 × 10 = 100, so
		// the total is gold + 110.
		Idle(11 * 45);
		Assert.Equal(1, Alpha("tiao10"));
		p.Do("press LinQu");
		p.Wait(1.5f);
		Assert.Equal(gold + 110, Gold);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void PausingFreezesTheMeterMissionsSpawnsAndPowerUps()
	{
		Player p = Game();
		p.Do("press JN_Slow");
		p.Wait(1);
		p.Do("press PauseB");
		p.Wait(0.5f);
		int fish = EngineHost.Live().Count(g => g.GetComponent<fish>() != null);
		string slow = Text("JN_SlowL");
		// While paused, 200 s of host time leave the slow countdown, the number of fish, the meter
		// and missions as they were.
		Idle(200);
		Assert.Equal(slow, Text("JN_SlowL"));
		Assert.Equal(fish, EngineHost.Live().Count(g => g.GetComponent<fish>() != null));
		Assert.Equal(0, Alpha("tiao1"));
		Assert.False(PublicData.isMissionPresent);
		p.Do("press ResumeB");
		p.Wait(2);
		// After resume the countdown moves again, and a bar fills within about 47 s.
		Assert.NotEqual(slow, Text("JN_SlowL"));
		Idle(45);
		Assert.Equal(1, Alpha("tiao1"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void PauseMenuSwitchesResumeInfoBackKeyAndHome()
	{
		Player p = Game();
		p.Do("press PauseB");
		Assert.True(PublicData.isGameSus);
		// Pausing stops the BGM source.
		Assert.False(GameObject.Find("BGM").GetComponent<AudioSource>().isPlaying);
		int shake = DataBinding.GetInt("ShakeOn");
		// Presses whichever shake button matches the current save, so the save flips either way.
		p.Do(shake == 1 ? "press ShakeOffB" : "press ShakeOnB");
		Assert.Equal(1 - shake, DataBinding.GetInt("ShakeOn"));
		p.Do("press TouchFishingOnB");
		Assert.Equal(1, DataBinding.GetInt("TouchFish"));
		Assert.True(netControl.Instance.TouchFinshingOn);
		Assert.NotNull(Player.Find("TouchFishingOffB"));
		p.Do("press ResumeB");
		p.Wait(0.3f);
		// After ResumeB the game stays paused for 0.3 to 0.5 s before play goes on.
		Assert.True(PublicData.isGameSus);
		p.Wait(0.2f);
		Assert.False(PublicData.isGameSus);
		Assert.Null(Player.Find("Resume"));

		p.Do("press infoB");
		p.Wait(0.6f);
		// The info panel opens to scale 1 within 0.6 s, and InfoClose shrinks it to 0.
		Assert.Equal(1, Scale("UI/Info"));
		p.Do("press InfoClose");
		p.Wait(0.5f);
		Assert.Equal(0, Scale("UI/Info"));

		p.Do("press AchvB");
		p.Wait(0.5f);
		// The back key closes achievements and returns to the pause menu, still paused. HomeB then
		// loads Choose1.
		p.Do("back");
		p.Wait(1);
		Assert.Null(Player.Find("AchvM"));
		Assert.True(PublicData.isGameSus);
		Assert.NotNull(Player.Find("Resume"));
		p.Do("press HomeB");
		p.Wait(1.2f);
		Assert.Equal("Choose1", Application.loadedLevelName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void CrossingAThresholdShowsTheNoticeAndGetPaysTheReward()
	{
		Player p = Game();
		// 19 plus one catch makes 20. The star level Achv6_s becomes 1, and the notice shows the
		// kind-6 icon, one lit star and the text 1.
		DataBinding.SetInt("fishCount6", 19);
		Catch(6, 1);
		Assert.Equal(1, DataBinding.GetInt("Achv6_s"));
		p.Wait(0.7f);
		Assert.Equal("fish_i_6", LoadMgr.Instance.fishIcon.spriteName);
		Assert.Equal(new[] { 1f, 0, 0 }, new[] { 1, 2, 3 }.Select(i => Alpha("MessageStars/star" + i)));
		Assert.Equal("1", Text("MessageL"));
		p.Do("press AchvB");
		Assert.True(PublicData.isGameSus);
		p.Wait(0.5f);
		// The panel shows 20 caught, 600 as the next target and 1000 to collect.
		Assert.Equal(new[] { "20", "600", "1000" }, new[] { "CurL", "TargetL", "Awards/AwardL" }.Select(l => Text("Achv6/" + l)));
		int gold = Gold;
		// Get pays the 1000, fades the message and removes the button.
		p.Do("press Achv6/GetB");
		p.Wait(2);
		Assert.Equal(gold + 1000, Gold);
		Assert.Equal(0, Alpha("MessageL"));
		Assert.Null(Player.Find("Achv6/GetB"));
		p.Do("press AchvClose");
		p.Wait(0.5f);
		Assert.False(PublicData.isGameSus);
		Assert.Null(Player.Find("AchvM"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void EachCrossingRaisesTheStarLevelOnceAndGetPaysAllPendingLevels()
	{
		Player p = Game();
		DataBinding.SetInt("fishCount6", 19);
		// 19 → 21 crosses 20 once and 599 → 601 crosses 600 once, so the level is 2. Get then pays
		// the 11000 pending for both levels, and Achv6_g records 2.
		Catch(6, 2);
		Assert.Equal(1, DataBinding.GetInt("Achv6_s"));
		DataBinding.SetInt("fishCount6", 599);
		Catch(6, 2);
		Assert.Equal(2, DataBinding.GetInt("Achv6_s"));
		p.Wait(4);
		Assert.Equal("2", Text("MessageL"));
		p.Do("press AchvB");
		p.Wait(0.5f);
		Assert.Equal("11000", Text("Achv6/Awards/AwardL"));
		int gold = Gold;
		p.Do("press Achv6/GetB");
		p.Wait(2);
		Assert.Equal(gold + 11000, Gold);
		Assert.Equal(2, DataBinding.GetInt("Achv6_g"));
	}

	[Fact]
	public void RaceTimerCountsDownFromTenMinutesAndStopsWhilePaused()
	{
		Player p = Player.Launch();
		while (Application.loadedLevelName != "Start") p.Wait(0.1f);
		DataBinding.SetInt("isInfo", 1);
		Application.LoadLevel("SceneRace");
		// One frame after the load the race clock reads 10:00; the offline panel is handled after
		// that.
		p.Wait(Player.Frame);
		Assert.Equal("10:00", Text("RaceTimeL"));
		if (Player.Find("QuitOfflineGold") != null) p.Do("press QuitOfflineGold");
		p.Do("press PauseB");
		string t = Text("RaceTimeL");
		// 30 s of pause leave the clock as it was; 2.5 s after resume it has moved.
		Idle(30);
		Assert.Equal(t, Text("RaceTimeL"));
		p.Do("press ResumeB");
		p.Wait(2.5f);
		Assert.NotEqual(t, Text("RaceTimeL"));
	}

	/// <summary>A press on a station with the touch at (dx, dy) world units from it.</summary>
	static string PressAt(Player p, string station, float dx, float dy)
	{
		Camera cam = GameObject.Find("GameCamera").GetComponent<Camera>();
		// w is the target point's offset from the camera in world units.
		Vector3 w = Player.Find(station).transform.position + new Vector3(dx, dy, 0) - cam.transform.position;
		float h = cam.orthographicSize, a = (float)Screen.width / Screen.height;
		// Dividing by the half-height h, times the aspect a for x, gives −1..1 across the view,
		// which is then mapped to pixels. With h = 5, a = 800/480 and w.x = 2, x = (2 / 8.33 + 1)
		// / 2 × 800 ≈ 496.
		return p.Press(station, new Vector2((w.x / (h * a) + 1) / 2 * Screen.width, (w.y / h + 1) / 2 * Screen.height));
	}

	/// <summary>
	/// The tests treat a hook magnitude above 500 as shot out and below 500 as reeled home.
	/// </summary>
	static Vector3 Gou(string station) { return Player.Find(station + "/gou").transform.localPosition; }

	[Fact]
	public void HookStationsShootWithinTheirLimitsReelBackAndScoreWhatTheyTouch()
	{
		Player p = Game("SceneRace");
		GameObject race = Player.Find("RaceManager");
		// StartG broadcast from the race manager starts the stations.
		race.BroadcastMessage("StartG");
		Assert.Equal("0", Text("Pan_1/ScoreL"));
		Vector3 rest = Gou("Pan_1");
		// A press at (−0.5, −0.05) from the station is accepted but does not shoot. A press 0.5
		// above shoots the hook out at 90 degrees, and it has reeled back within 3 s.
		Assert.Null(PressAt(p, "Pan_1", -0.5f, -0.05f));
		p.Wait(0.5f);
		Assert.Equal(rest, Gou("Pan_1"));
		PressAt(p, "Pan_1", 0, 0.5f);
		p.Wait(0.5f);
		Assert.True(Gou("Pan_1").magnitude > 500);
		Assert.Equal(90, Player.Find("Pan_1/gou").transform.localEulerAngles.z, 0);
		p.Wait(3);
		Assert.True(Gou("Pan_1").magnitude < 500);

		// Two fish9 copies give later touches more to hit. Touching fish9 with Pan_2's hook puts a
		// bomb on Pan_2, which blocks the next shot and spawns cha(Clone). After 5 s a press
		// shoots again.
		Object.Instantiate(Player.Find("fish9"));
		Object.Instantiate(Player.Find("fish9"));
		p.Do("touch Pan_2/gou fish9/body");
		Assert.NotNull(Player.Find("Pan_2/bomb"));
		rest = Gou("Pan_2");
		PressAt(p, "Pan_2", 0, 0.5f);
		p.Wait(0.5f);
		Assert.Equal(rest, Gou("Pan_2"));
		Assert.NotNull(Player.Find("cha(Clone)"));
		p.Wait(5);
		PressAt(p, "Pan_2", 0, 0.5f);
		p.Wait(0.5f);
		Assert.True(Gou("Pan_2").magnitude > 500);

		// fish0 scores 10 and is removed. fish5 makes the hook 1.5 wide and plays the skill sound,
		// which stays silent for fish6 once music is off.
		p.Do("touch Pan_1/gou fish0/body");
		Assert.Equal("10", Text("Pan_1/ScoreL"));
		Assert.Null(Player.Find("fish0"));
		AudioSource jinengs = GameObject.Find("jinengs").GetComponent<AudioSource>();
		p.Do("touch Pan_1/gou fish5/body");
		Assert.Equal(1.5f, Player.Find("Pan_1/gou").transform.localScale.x);
		Assert.True(jinengs.isPlaying);
		jinengs.Stop();
		SoundManager.GetInstance().SetMusicOn(false);
		p.Do("touch Pan_1/gou fish6/body");
		Assert.False(jinengs.isPlaying);
		p.Do("touch Pan_1/gou fish7/body");
		// fish6, fish7 and a fish9 copy bring the score to 20 and leave no bomb on Pan_1. fish8
		// then lights all four buffs, and fish1 brings the score to 60.
		p.Do("touch Pan_1/gou fish9(Clone)/body");
		Assert.Equal("20", Text("Pan_1/ScoreL"));
		Assert.Null(Player.Find("Pan_1/bomb"));
		p.Do("touch Pan_1/gou fish8/body");
		Assert.Equal(new[] { 1f, 1, 1, 1 }, new[] { "double", "dun", "enhance", "speed" }.Select(b => Alpha("Pan_1/buffs/buff_" + b)));
		p.Do("touch Pan_1/gou fish1/body");
		Assert.Equal("60", Text("Pan_1/ScoreL"));
		// On Pan_2, fish2 and the other fish9 copy make 30, and the hook is out 1.3 s later.
		p.Do("touch Pan_2/gou fish2/body");
		p.Do("touch Pan_2/gou fish9(Clone)/body");
		Assert.Equal("30", Text("Pan_2/ScoreL"));
		p.Wait(1.3f);
		Assert.True(Gou("Pan_2").magnitude > 500);

		// Pan2_1 shoots on a downward drag of 100 instead of a press.
		p.Do("drag Pan2_1 0 -100");
		p.Wait(0.5f);
		Assert.True(Gou("Pan2_1").magnitude > 500);
		EngineHost.Run(3, 1 / 50f); // at 50 frames a second the reeling steps pass the start point without landing on it
		Assert.True(Gou("Pan2_1").magnitude < 500);
		// With isStart off, pressing Pan3_1 starts its button's rotation and logs Ready. Home
		// removes the station scores.
		PublicData.isStart = false;
		p.Do("press Pan3_1");
		Assert.True(Player.Find("Pan3_1/sButton").GetComponent<TweenRotation>().enabled);
		Assert.Contains(EngineHost.Logs, l => l.Contains("Ready"));
		race.BroadcastMessage("Home");
		Assert.Null(Player.Find("Pan_1/ScoreL"));
		Assert.Empty(EngineHost.Exceptions);
	}
}
