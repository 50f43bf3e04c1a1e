/// <summary>
/// A currency amount handed to ManagerBilling as a Price when given.
/// </summary>
public class RewardAchievment : Rewards
{
	public int amount;
	public CurrencyType currency;

	public RewardAchievment(CurrencyType currency, int amount)
	{
		this.currency = currency;
		this.amount = amount;
	}

	public void Give()
	{
		Singleton<ManagerBilling>.instance.Give(new Price(amount, currency));
	}
}
