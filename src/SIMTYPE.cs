/// <summary>
/// The phone's SIM carrier, as the Java side reports it to AndroidStoreMgr.SetSimType by number; the
/// carrier's product table in Json/Products is keyed by the member's name.
/// </summary>
public enum SIMTYPE
{
	DeFault,
	YDMM,//移动
	UNIPAY,//联通
	EGAMEPAY,//电信
	NOSIM,
	SIMNOTSUPPORT
}
