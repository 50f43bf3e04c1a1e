/// <summary>
/// An achievement as AchievementDAO builds it: its icon, id, store id, target and reward.
/// </summary>
public class Achievment
{
	public string icon;
	public string id;
	public string gpgId;
	public int amountToReach;
	public RewardAchievment reward;

	public Achievment(string icon, string id, string gpgId, int amountToReach, RewardAchievment reward)
	{
		this.icon = icon;
		this.id = id;
		this.gpgId = gpgId;
		this.amountToReach = amountToReach;
		this.reward = reward;
	}
}
