/*
 * While enabled, writes the factors for up to three configured net powers into PublicData's global
 * multipliers, and resets them when disabled. This only happens when EnablePower is set.
 */
using UnityEngine;

public class NetPower : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Debug.LogError("0-----------------" + transform.name);
	}
	
	public bool EnablePower;
	public FishNetPower mNetPower1 = FishNetPower.DefaultPower;
	public FishNetPower mNetPower2 = FishNetPower.DefaultPower;
	public FishNetPower mNetPower3 = FishNetPower.DefaultPower;
	
	public float AddFishNumPercent;		// 增加渔获数量倍率：[0, 1]
	public float AddFishGoldPercent;	// 增加渔获金币倍率：[0, 1]
	public float SlowSpeedPercent;		// 减慢鱼速度：[0, 1]
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()
	{
		if (EnablePower)
		{
			// The three slots are handled the same way in order; a slot matching no case, such as
			// DefaultPower, changes nothing.
			switch (mNetPower1) {
			case FishNetPower.AddFishGold:
				PublicData.Jin_AddGoldFactor = AddFishGoldPercent;
				// 调整金币
				break;
			case FishNetPower.AddFishNum:
				PublicData.Jin_AddNumFactor = AddFishNumPercent;
				// 调整渔获
				break;
			case FishNetPower.SlowFishSpeed:
				// The percentage becomes a multiplier; for example, 0.3 gives a slow factor and
				// speedRate of 0.7.
				PublicData.Jin_SlowFactor = 1 - SlowSpeedPercent;
				PublicData.speedRate = 1f * PublicData.Jin_SlowFactor;
				// 调整速度
				break;
			}
			
			switch (mNetPower2) {
			case FishNetPower.AddFishGold:
				PublicData.Jin_AddGoldFactor = AddFishGoldPercent;
				// 调整金币
				break;
			case FishNetPower.AddFishNum:
				PublicData.Jin_AddNumFactor = AddFishNumPercent;
				// 调整渔获
				break;
			case FishNetPower.SlowFishSpeed:
				PublicData.Jin_SlowFactor = 1 - SlowSpeedPercent;
				PublicData.speedRate = 1f * PublicData.Jin_SlowFactor;
				// 调整速度
				break;
			}
			
			switch (mNetPower3) {
			case FishNetPower.AddFishGold:
				PublicData.Jin_AddGoldFactor = AddFishGoldPercent;
				// 调整金币
				break;
			case FishNetPower.AddFishNum:
				PublicData.Jin_AddNumFactor = AddFishNumPercent;
				// 调整渔获
				break;
			case FishNetPower.SlowFishSpeed:
				PublicData.Jin_SlowFactor = 1 - SlowSpeedPercent;
				PublicData.speedRate = 1f * PublicData.Jin_SlowFactor;
				// 调整速度
				break;
			}
		}
	}
	
	void OnDisable()
	{
		if (EnablePower)
		{
			// All four globals are reset together, whichever powers were applied.
			PublicData.speedRate = 1f;
			PublicData.Jin_SlowFactor = 1;
			PublicData.Jin_AddNumFactor = 0;
			PublicData.Jin_AddGoldFactor = 0;
		}
	}
}
