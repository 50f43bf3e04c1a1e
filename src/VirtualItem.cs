/// <summary>
/// A catalogue entry of the BillingStore: id is its catalogue id, itemId the short id shown as its
/// name, gain what it gives once paid and purchaseType the store product that sells it.
/// </summary>
public abstract class VirtualItem
{
	public string id;
	public string itemId;
	public IBillingGain gain;
	public PurchaseTypeMarket purchaseType;

	public VirtualItem(string id, string itemId, IBillingGain gain, PurchaseTypeMarket purchaseType)
	{
		this.id = id;
		this.itemId = itemId;
		this.gain = gain;
		this.purchaseType = purchaseType;
	}

	/// <summary>
	/// The callback runs only when the purchase is paid; it may be null.
	/// </summary>
	public abstract void Buy(DoPurchase callback);
}
