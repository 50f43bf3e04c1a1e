/// <summary>
/// Gain of the remove-ads purchase: marks ads removed (saved) and tells the ads manager.
/// </summary>
public class BillingRemoveAds : IBillingGain
{
	public void Give()
	{
		Singleton<ManagerBilling>.instance.HasBuyRemoveAds = true;
		BillingEvents.onRemoveAdsPurchased(BillingStore.ADS_NC_ID);
	}
}
