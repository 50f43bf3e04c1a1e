using UnityEngine;

/// <summary>
/// A mission of the day: it counts up to amountToReach, is then COMPLETE, and CLAIMED once its
/// reward is given. Progress and status are saved per id and cleared on a new day.
/// </summary>
public class DailyMission
{
	public string iconName;
	public string id;
	public int amountToReach;
	public int currentAmount;
	public DailyMissionStatus status = DailyMissionStatus.INCOMPLETE;
	public RewardDailyMission reward;

	private string KEY_PLAYER_PREFS { get { return GameConstants.GAME.KEY_PLAYER_PREFS + "DailyMission_" + id; } }

	public DailyMission(string iconName, string id, int amountToReach, RewardDailyMission reward)
	{
		this.iconName = iconName;
		this.id = id;
		this.amountToReach = amountToReach;
		this.reward = reward;
	}

	/// <summary>
	/// Adds to the progress and saves it; the caller decides when the mission turns COMPLETE.
	/// </summary>
	public void Increase(int amount)
	{
		currentAmount += amount;
		Save();
	}

	public bool Check()
	{
		return currentAmount >= amountToReach;
	}

	/// <summary>
	/// Progress as a fraction from 0 to 1.
	/// </summary>
	public float Percentage()
	{
		return Mathf.Clamp01((float)currentAmount / amountToReach);
	}

	/// <summary>
	/// Gives the reward, a second time when twice is true, and marks the mission CLAIMED.
	/// </summary>
	public void Give(bool twice)
	{
		reward.Give();
		if (twice)
			reward.Give();
		status = DailyMissionStatus.CLAIMED;
		Save();
		// The ready-to-claim notice stays on only while another mission waits to be claimed.
		Singleton<ManagerDailyMission>.instance.CheckDailyMissionCompleteNotifications();
	}

	public void Reset()
	{
		currentAmount = 0;
		status = DailyMissionStatus.INCOMPLETE;
		Save();
	}

	public void Save()
	{
		Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS + "_status", (int)status);
		Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS + "_amount", currentAmount);
	}

	public void Load()
	{
		status = (DailyMissionStatus)Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS + "_status", (int)DailyMissionStatus.INCOMPLETE);
		currentAmount = Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS + "_amount", 0);
	}
}
