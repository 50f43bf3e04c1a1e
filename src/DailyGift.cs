/// <summary>
/// One gift of the daily gift sequence. Its status is saved under its id.
/// </summary>
public class DailyGift
{
	public string id;
	public DailyRewardCategory category;
	public RewardDailyGift reward;
	public DailyRewardStatus status = DailyRewardStatus.WAITING;

	private string KEY_PLAYER_PREFS { get { return GameConstants.GAME.KEY_PLAYER_PREFS + "DailyGift_" + id; } }

	public DailyGift(string id, DailyRewardCategory category, RewardDailyGift reward)
	{
		this.id = id;
		this.category = category;
		this.reward = reward;
	}

	public void Save()
	{
		Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS, (int)status);
	}

	/// <summary>
	/// A gift with nothing saved waits its turn.
	/// </summary>
	public void Load()
	{
		status = (DailyRewardStatus)Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS, (int)DailyRewardStatus.WAITING);
	}
}
