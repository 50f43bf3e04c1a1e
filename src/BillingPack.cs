/// <summary>
/// Gain of a currency pack: gives its price to the player.
/// </summary>
public class BillingPack : IBillingGain
{
	public Price price;

	public BillingPack(Price price)
	{
		this.price = price;
	}

	public void Give()
	{
		Singleton<ManagerBilling>.instance.Give(price);
	}
}
