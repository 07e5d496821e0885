// Test support: tests share the game's statics and the one engine, so they run one at a time.
using System.Runtime.CompilerServices;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The login server's stand-in for the whole test run: every test that loads a game scene asks it, none the fixed address.</summary>
static class TestLoginServer
{
	static LoginServer server;

	[ModuleInitializer]
	internal static void Start()
	{
		server = new LoginServer();
		BuildCfg.DailyRewardUrl = server.Url;
	}
}

/// <summary>What the screen and the saves show.</summary>
static class Read
{
	public static int Gold { get { return DataBinding.GetInt("gold"); } }
	public static string Text(string path) { return Player.Find(path).GetComponent<UILabel>().text; }
	public static float Alpha(string path) { return Player.Find(path).GetComponent<UIWidget>().alpha; }
}
