// Test support: tests share the game's statics and the one engine, so they run one at a time.
using System.Runtime.CompilerServices;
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
