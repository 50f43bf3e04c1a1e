/// <summary>
/// A purchase made once and kept (remove ads); wasBought is saved by ManagerBilling.
/// </summary>
public class VirtualNonConsumible : VirtualMarket
{
	public CurrencyNoConsumbileType type;
	public bool wasBought;

	public VirtualNonConsumible(CurrencyNoConsumbileType type, string id, string itemId, IBillingGain gain, PurchaseTypeMarket purchaseType) : base(id, itemId, gain, purchaseType)
	{
		this.type = type;
	}
}
