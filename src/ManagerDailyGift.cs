using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the daily gifts of every category in data order, each with its saved status. Each new
/// day the next waiting gift becomes the current one.
/// </summary>
public class ManagerDailyGift : Singleton<ManagerDailyGift>
{
	public List<DailyGift> gifts;

	void OnEnable()
	{
		AutoSaveLoadController.OnAutoLoad += Load;
		ManagerTime.OnNewDay += EnableGift;
		Load();
	}

	void OnDisable()
	{
		AutoSaveLoadController.OnAutoLoad -= Load;
		ManagerTime.OnNewDay -= EnableGift;
	}

	/// <summary>
	/// Builds the gifts from dailyGiftDAO, category by category, and restores their saved status.
	/// </summary>
	public void Load()
	{
		gifts = new List<DailyGift>();
		foreach (DailyRewardCategory category in Enum.GetValues(typeof(DailyRewardCategory)))
		{
			gifts.AddRange(Singleton<EconomyManager>.instance.dailyGiftDAO.LoadByType(category));
		}
		foreach (DailyGift gift in gifts)
		{
			gift.Load();
		}
	}

	/// <summary>
	/// The first WAITING gift becomes CURRENT and is saved. A gift already CURRENT stays so, still
	/// to be claimed; with no gift waiting nothing changes.
	/// </summary>
	public void EnableGift()
	{
		DailyGift gift = gifts.Find(x => x.status == DailyRewardStatus.WAITING);
		if (gift != null)
		{
			gift.status = DailyRewardStatus.CURRENT;
			gift.Save();
		}
	}
}
