// The example host: Unity's part. It registers the game's scenes, starts at build index 0, steps
// frames of 1/60 s and reads the player's input from standard input, one command a line. It starts the
// login server's stand-in on 127.0.0.1 and points DailyReward at it (BuildCfg.DailyRewardUrl).
using System;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			LoginServer login = new LoginServer();
			BuildCfg.DailyRewardUrl = login.Url + "api.php?api=GameLogin&format=json";
			Player player = Player.Launch();
			string line;
			while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
			{
				string error = player.Do(line);
				if (error != null) Console.WriteLine("? " + error);
			}
			if (EngineHost.QuitRequested) Console.WriteLine("== the game quit");
			Console.WriteLine("script exceptions: " + EngineHost.Exceptions.Count);
			foreach (Exception ex in EngineHost.Exceptions) Console.WriteLine("  " + ex.GetType().Name + ": " + ex.Message);
			login.Dispose();
			return 0;
		}
	}
}
