/// <summary>
/// The currency reward of RewardDailyMission, under the name the DAO builds.
/// </summary>
public class RewardAchievment : RewardDailyMission
{
	public RewardAchievment(CurrencyType currency, int amount) : base(currency, amount)
	{
	}
}
