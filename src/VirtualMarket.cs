/// <summary>
/// A catalogue item bought with real money: Buy goes to the app store through ManagerBilling.
/// </summary>
public class VirtualMarket : VirtualItem
{
	public VirtualMarket(string id, string itemId, IBillingGain gain, PurchaseTypeMarket purchaseType) : base(id, itemId, gain, purchaseType)
	{
	}

	public override void Buy(DoPurchase callback)
	{
		Singleton<ManagerBilling>.instance.BuyMarket(this, callback);
	}
}
