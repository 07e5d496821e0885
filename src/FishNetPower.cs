/// <summary>
/// The bonus a powered net gives while it is in use (NetPower).
/// </summary>
public enum FishNetPower
{
	DefaultPower,
	AddFishGold,
	AddFishNum,
	SlowFishSpeed
}
