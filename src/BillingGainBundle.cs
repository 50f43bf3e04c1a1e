/// <summary>
/// Gain of an offer bundle: gives ManagerBundle's current bundle (its item and currency).
/// </summary>
public class BillingGainBundle : IBillingGain
{
	public string id;

	public BillingGainBundle(string id)
	{
		this.id = id;
	}

	public void Give()
	{
		Singleton<ManagerBundle>.instance.GiveCurrentBundle();
	}
}
