/*
 * Checks the boot flow, the main menu and some small standalone components by launching the
 * Player, stepping simulated time and reading scene names, saves, sprite alphas and audio state.
 * ToMenu launches or relaunches, waits 10.3 s and asserts that the Start scene is loaded. The
 * relaunch path lets the save tests see the values left by the previous launch. Bgm finds the
 * music source under the sound manager, and the switch tests read it to see whether music is
 * playing.
 */
using Example;
using UnityEngine;
using Xunit;
using static Read;

public class MenuTests
{
	static Player ToMenu(bool relaunch = false)
	{
		Player p = relaunch ? Player.Relaunch() : Player.Launch();
		p.Wait(10.3f);
		Assert.Equal("Start", Application.loadedLevelName);
		return p;
	}

	static AudioSource Bgm() { return Player.Find("SoundMgr/sounds(Clone)/BGM").GetComponent<AudioSource>(); }

	[Fact]
	public void SplashScreensLeadToTheMainMenu()
	{
		Player p = Player.Launch();
		// Two frames in, the Boot scene shows a partly filled load slider; 0.1 s later the first
		// splash is up.
		p.Wait(Player.Frame * 2);
		Assert.Equal("Boot", Application.loadedLevelName);
		float progress = Player.Find("LoadSlider").GetComponent<UISlider>().sliderValue;
		Assert.True(progress > 0 && progress < 1);
		p.Wait(0.1f);
		Assert.Equal("SpalshScreen", Application.loadedLevelName);
		// The first splash is still shown at 4.8 s and gone by 5 s. The second splash then lasts
		// up to 5 s before Start.
		p.Wait(4.8f);
		Assert.Equal("SpalshScreen", Application.loadedLevelName);
		p.Wait(0.2f);
		Assert.Equal("SpalshScreen2", Application.loadedLevelName);
		p.Wait(5);
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void FirstStartWritesTheDefaults()
	{
		ToMenu();
		// These values come from a first launch only; SecondStartKeepsTheSaves expects changed
		// values to survive a relaunch.
		Assert.Equal(6500, DataBinding.GetInt("gold"));
		Assert.Equal(0, DataBinding.GetInt("exp"));
		foreach (string k in new[] { "jn_slow", "jn_morefish", "jn_moregold", "MusicOn", "SoundOn", "UnlockedScene" })
			Assert.Equal(1, DataBinding.GetInt(k));
		Assert.Equal(0, DataBinding.GetInt("ShakeOn"));
		for (int i = 1; i <= 4; i++) Assert.Equal(1, PlayerPrefs.GetInt("scInfo" + i));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SecondStartKeepsTheSaves()
	{
		ToMenu();
		DataBinding.SetInt("gold", 120);
		DataBinding.SetInt("jn_slow", 0);
		// scInfo1 is written straight to PlayerPrefs rather than through DataBinding, and it must
		// survive the relaunch as well.
		PlayerPrefs.SetInt("scInfo1", 0);
		ToMenu(true);
		Assert.Equal(120, DataBinding.GetInt("gold"));
		Assert.Equal(0, DataBinding.GetInt("jn_slow"));
		Assert.Equal(0, PlayerPrefs.GetInt("scInfo1"));
	}

	[Fact]
	public void SwitchesFlipAreSavedAndSwapSprites()
	{
		Player p = ToMenu();
		Assert.True(Bgm().isPlaying);
		// Each switch press flips its save between 1 and 0 and swaps which of its On and Off
		// sprites is opaque. Music also stops and restarts the BGM source.
		p.Do("press Music");
		Assert.Equal(0, DataBinding.GetInt("MusicOn"));
		Assert.Equal(0, Alpha("Music/On"));
		Assert.Equal(1, Alpha("Music/Off"));
		Assert.False(Bgm().isPlaying);
		p.Do("press Music");
		Assert.Equal(1, DataBinding.GetInt("MusicOn"));
		Assert.Equal(1, Alpha("Music/On"));
		Assert.True(Bgm().isPlaying);
		p.Do("press Sound");
		Assert.Equal(0, DataBinding.GetInt("SoundOn"));
		Assert.Equal(1, Alpha("Sound/Off"));
		Assert.Equal(0, Alpha("Shake/On"));
		p.Do("press Shake");
		Assert.Equal(1, DataBinding.GetInt("ShakeOn"));
		Assert.Equal(1, Alpha("Shake/On"));
		Assert.Equal(0, Alpha("Shake/Off"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SwitchTurnedOffStaysOffAfterARestart()
	{
		ToMenu().Do("press Music");
		// After the relaunch the sound manager reads music off back from the save, so BGM stays
		// silent while sound is still on.
		ToMenu(true);
		Assert.False(SoundManager.GetInstance().MusicOn);
		Assert.False(Bgm().isPlaying);
		Assert.Equal(0, Alpha("Music/On"));
		Assert.Equal(1, Alpha("Music/Off"));
		Assert.Equal(1, Alpha("Sound/On"));
	}

	[Fact]
	public void StartLoadsTheChooseScreen()
	{
		Player p = ToMenu();
		// The press enables the loading camera at once, and Choose1 is loaded within 0.1 s.
		p.Do("press Start");
		Assert.True(Player.Find("LoadingCamera").GetComponent<Camera>().enabled);
		p.Wait(0.1f);
		Assert.Equal("Choose1", Application.loadedLevelName);
	}

	[Fact]
	public void AboutHelpAndCreditsPanels()
	{
		Player p = ToMenu();
		Assert.Null(Player.Find("AboutPanel"));
		// Each button opens the shared AboutPanel below full scale with only its own page present.
		// The panel reaches scale 1 within 0.4 s.
		foreach (string[] b in new[] { new[] { "Help", "HelpPage" }, new[] { "About", "AboutPage" }, new[] { "Credits", "CreditsPage" } })
		{
			p.Do("press " + b[0]);
			Transform panel = Player.Find("AboutPanel").transform;
			Assert.True(panel.localScale.x < 1);
			foreach (string page in new[] { "HelpPage", "AboutPage", "CreditsPage" }) Assert.Equal(page == b[1], Player.Find(page) != null);
			p.Wait(0.4f);
			Assert.Equal(Vector3.one, panel.localScale);
		}
		// Qiut closes the panel; MoreGames is recorded among the Android calls.
		p.Do("press Qiut");
		Assert.Null(Player.Find("AboutPanel"));
		p.Do("press MoreGames");
		Assert.Contains("mEpay.Unity_OpenURL(play.cn)", EngineHost.AndroidCalls);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void DxLogoIsRemovedOnce()
	{
		Player p = ToMenu();
		GameObject logo = Player.Find("DXLogo");
		// The pressed logo is destroyed. When Start is loaded again a DXLogo object is alive but
		// inactive, so the logo is not shown a second time.
		p.Do("press DXLogo");
		Assert.True(logo == null);
		Application.LoadLevel("Start");
		p.Wait(0.1f);
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.NotNull(Player.Find("UI Root"));
		Assert.Null(Player.Find("DXLogo"));
		Assert.Contains(EngineHost.Live(), go => go.name == "DXLogo" && !go.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TemplateMenuStartsRestartsAndExits()
	{
		Player p = Player.Launch();
		p.Wait(0.2f);
		// The template scene game is loaded directly. restart and startGame each replace menumain
		// with a new object without leaving the scene, and exitGame requests quit.
		Application.LoadLevel("game");
		p.Wait(0.1f);
		Assert.Equal("game", Application.loadedLevelName);
		foreach (string b in new[] { "restart", "startGame" })
		{
			GameObject before = Player.Find("menumain");
			p.Do("press " + b);
			Assert.True(before == null);
			Assert.Equal("game", Application.loadedLevelName);
			Assert.NotNull(Player.Find("menumain"));
		}
		p.Do("press exitGame");
		Assert.True(EngineHost.QuitRequested);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void BackKeyOnTheMainMenuQuits()
	{
		Player p = ToMenu();
		// The back key on the Start menu requests quit.
		p.Do("back");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void OneSoundManagerWithTheSoundsPrefab()
	{
		ToMenu();
		Assert.Single(EngineHost.Live(), go => go.name == "SoundMgr");
		// Calling GetInstance twice returns the same manager and creates no second SoundMgr.
		Assert.Same(SoundManager.GetInstance(), SoundManager.GetInstance());
		Assert.Single(EngineHost.Live(), go => go.name == "SoundMgr");
		Assert.Same(Player.Find("sounds(Clone)/paishow").GetComponent<AudioSource>(), SoundData.Instance.PaiShow);
		Assert.True(SoundManager.GetInstance().MusicOn && SoundManager.GetInstance().SoundOn && !SoundManager.GetInstance().ShakeOn);
	}

	[Fact]
	public void SmallParts()
	{
		Player p = Player.Launch();
		p.Wait(0.2f);
		GameObject holder = new GameObject("holder");
		GameObject child = new GameObject("child");
		child.transform.parent = holder.transform;
		// selfDestroy keeps its holder while the holder has a child, and removes it within two
		// frames once the child is gone.
		holder.AddComponent<selfDestroy>();
		p.Wait(0.6f);
		Assert.False(holder == null);
		Object.Destroy(child);
		p.Wait(Player.Frame * 2);
		Assert.True(holder == null);

		GameObject t = new GameObject("tiao");
		GameObject fi = new GameObject("fi");
		fi.transform.parent = t.transform;
		// tiao's fi field is wired to the child, so the SetOff and SetOn buttons hide and show it.
		Build.Set(t.AddComponent<tiao>(), "fi", fi);
		Build.Button("Off", null, t, "SetOff");
		Build.Button("On", null, t, "SetOn");
		p.Do("press Off");
		Assert.False(fi.activeSelf);
		p.Do("press On");
		Assert.True(fi.activeSelf);

		new GameObject("Plus").AddComponent<ButtonPlus>();
		p.Do("press Plus");
		Assert.True(PublicData.isMove);

		GameObject dj = (GameObject)Object.Instantiate(Resources.Load("daojuAdd"), Vector3.zero, Quaternion.identity);
		UILabel l = dj.transform.FindChild("daojuL").GetComponent<UILabel>();
		UISprite s = dj.transform.FindChild("daojuS").GetComponent<UISprite>();
		// SetDaoju 4 picks the UI_daoju_4 sprite and an empty label. The popup rises and fades
		// over 1.5 s and is destroyed by 2.1 s.
		dj.SendMessage("SetDaoju", 4);
		Assert.Equal("UI_daoju_4", s.spriteName);
		Assert.Equal("", l.text);
		p.Wait(1.5f);
		Assert.True(s.alpha < 1 && l.alpha < 1 && dj.transform.position.y > 0.2f);
		p.Wait(0.6f);
		Assert.True(dj == null);

		PersonalLog.LogError("shown");
		// With IsDebugOn false PersonalLog drops the message. The flag is set back to true because
		// it is shared static state.
		BuildCfg.IsDebugOn = false;
		PersonalLog.LogError("hidden");
		BuildCfg.IsDebugOn = true;
		Assert.Contains(EngineHost.Logs, m => m.Contains("shown"));
		Assert.DoesNotContain(EngineHost.Logs, m => m.Contains("hidden"));
		Assert.Empty(EngineHost.Exceptions);
	}
}
