/// <summary>
/// The currency reward of RewardDailyMission, under the name the DAO builds.
/// </summary>
public class RewardDailyGift : RewardDailyMission
{
	public RewardDailyGift(CurrencyType currency, int amount) : base(currency, amount)
	{
	}
}
