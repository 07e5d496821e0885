/*
 * Holds global build and store settings, plus level tables that ExpMgr fills at startup. FindLeve
 * maps experience to a level, and FindLeveReward looks up the reward for a level.
 */
using UnityEngine;
using System.Collections.Generic;


public enum PackgeType
{
	DX,//电信
	YD,//移动
	UNIPAY,//联通
	Sichuan//四川
}

public static class BuildCfg
{
	public static bool IsDebugOn = true;
	public static readonly string AppKey = "YOUR_APP_KEY";
	public static readonly string AppId = "YOUR_APP_ID";
	public static bool IsReEnterGame = true; //默认重进游戏，使用计费点2010
	public static PackgeType mPackgeType = PackgeType.DX;

	public static readonly string UnipayAppId = "YOUR_UNIPAY_APP_ID";
	public static readonly string UnipayCPCODE = "YOUR_UNIPAY_CP_CODE";
	public static readonly string UnipayCPID = "YOUR_UNIPAY_CP_ID";
	//Level Exp
	public static Dictionary<int,int> LevelExpDeta = new Dictionary<int, int>();
	//Level Reward
	public static Dictionary<int,int> LevelReward = new Dictionary<int, int>();
	//Total Level Exp
	public static Dictionary<int,int> LevelExp = new Dictionary<int, int>();

	public static bool HasInitStore = false;

	//Login server of the daily reward
	public static string DailyRewardUrl = "http://203.0.113.10/api.game.example/root/api.php?api=GameLogin&format=json";

	public static bool HasShowDXLogo = false;
    public static SIMTYPE mPayType = SIMTYPE.DeFault;
    public static Dictionary<string, object> mYDMMDict = new Dictionary<string, object>();
    public static Dictionary<string, object> mUnipayDict = new Dictionary<string, object>();
    public static Dictionary<string, object> mUnipayNameDict = new Dictionary<string, object>();
    public static Dictionary<string, object> mUnipayPriceDict = new Dictionary<string, object>();
    public static Dictionary<string, object> mEgamePayDict = new Dictionary<string, object>();


	/// <summary>
	/// Scans the cumulative thresholds LevelExp[1..Count] in order and returns the first level
	/// whose threshold exceeds Exp. For example, with thresholds 100 and 250, an Exp of 120 gives
	/// level 2. The keys must run from 1 to Count with no gaps, or the lookup throws; an empty
	/// table returns 0.
	/// </summary>
	public static int FindLeve(int Exp)
	{
		for (int i = 0; i < LevelExp.Count ; i++ )
		{
			if (Exp < LevelExp[i+1]) {return i+1;}
		}
		// Experience at or beyond the last threshold stays at the top level.
		return LevelExp.Count;
	}
	/// <summary>
	/// Levels 1 to 30 are read from LevelReward, which throws if that level was not loaded; any
	/// other level returns 30.
	/// </summary>
	public static int FindLeveReward(int Level)
	{
		if (Level <= 30 && Level > 0) 
		{
			return LevelReward[Level];
		}
		return 30;
	}
}
