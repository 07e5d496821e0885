/// <summary>
/// The billing products, in the order of their billing codes 001..011 (AndroidStoreMgr.BuyProduct);
/// the carrier tables in Json/Products are keyed by these names.
/// </summary>
public enum Products
{
	FishingGiftBag,
	FishNetGiftBag,
	Gold1GiftBag,
	Gold2GiftBag,
	Gold3GiftBag,
	Gold4GiftBag,
	HappyGiftBag,
	OverBalanceGiftBag,
	ToolGiftBag,
	UnlockSceneGiftBag,
	Gold5GiftBag
}
