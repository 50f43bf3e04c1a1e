/// <summary>
/// A pack of virtual currency sold in the shop; its gain is a BillingPack, reset from the economy
/// data by BillingDAO.LoadBillingPack.
/// </summary>
public class VirtualCurrencyPack : VirtualMarket
{
	public CurrencyPackType type;

	public VirtualCurrencyPack(CurrencyPackType type, string id, string itemId, IBillingGain gain, PurchaseTypeMarket purchaseType) : base(id, itemId, gain, purchaseType)
	{
		this.type = type;
	}

	/// <summary>
	/// The currency and amount the pack gives.
	/// </summary>
	public Price gainPack()
	{
		return ((BillingPack)gain).price;
	}
}
