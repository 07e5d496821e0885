/*
 * Checks that saved integers read back through DataBinding while the prefs keep neither the plain
 * key nor the plain value, and that the level table ExpMgr loads maps experience to levels and
 * level rewards, with every amount at or past the last threshold staying on the top level.
 */
using Example;
using UnityEngine;
using Xunit;

public class SaveAndLevelTests
{
	[Fact]
	public void SavedValuesReadBackAndAreHiddenInThePrefs()
	{
		Player.Launch();
		DataBinding.SetInt("gold", 6500);
		Assert.Equal(6500, DataBinding.GetInt("gold"));
		Assert.Equal(0, DataBinding.GetInt("never_set"));
		Assert.False(PlayerPrefs.HasKey("gold"));
		// The prefs key is the DES-encrypted name, so reading it shows the value is stored but not
		// as the plain number.
		string stored = PlayerPrefs.GetString(StringEncryption.EncryptDES("gold", "KEY_PHLD"));
		Assert.NotEqual("", stored);
		Assert.NotEqual("6500", stored);
	}

	[Fact]
	public void LevelTableIsReadFromTheShippedExpFile()
	{
		Player.Launch();
		new GameObject("ExpMgr").AddComponent<ExpMgr>();
		Assert.Equal(1, PublicData.GetLv(0));
		Assert.Equal(1, PublicData.GetLv(99));
		Assert.Equal(100, PublicData.LvExp(1));
		Assert.Equal(2, PublicData.GetLv(100));
		Assert.Equal(3, PublicData.GetLv(300));
		Assert.Equal(500, BuildCfg.FindLeveReward(5));
		Assert.Equal(3000, BuildCfg.FindLeveReward(30));
		// Count doubles as the key of the last threshold; with 30 levels, experience one below it,
		// at it or far beyond it all give level 30.
		int top = BuildCfg.LevelExp.Count, last = BuildCfg.LevelExp[top];
		Assert.Equal(30, top);
		Assert.Equal(top, PublicData.GetLv(last - 1));
		Assert.Equal(top, PublicData.GetLv(last));
		Assert.Equal(top, PublicData.GetLv(last + 100000));
	}
}
