/// <summary>
/// An offer bundle sold in the store; its gain hands over ManagerBundle's current bundle.
/// </summary>
public class VirtualBundle : VirtualMarket
{
	public VirtualBundle(string id, string itemId, IBillingGain gain, PurchaseTypeMarket purchaseType) : base(id, itemId, gain, purchaseType)
	{
	}
}
