/*
 * Builds Achievment objects of one type from the achievement section of the economy data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AchievementDAO : GenericDAO
{
	[SerializeField]
	private AchievementBO[] dataBO;

	public AchievementDAO(EconomyBO economyData) : base(economyData)
	{
		dataBO = economyData.achievement;
	}

	public List<Achievment> LoadByType(AchievementType type)
	{
		List<Achievment> achievmentList = new List<Achievment> ();
		// Compares the stored int with the enum's numeric value, so an entry with type 2 matches
		// the AchievementType member whose value is 2; no match gives an empty list.
		AchievementBO[] achievmentBO = Array.FindAll (dataBO, x => x.type == (int)type);
		if (achievmentBO != null) 
		{
			for (int i = 0, count = achievmentBO.Length; i < count; i++) 
			{
				// Enum.Parse throws if reward_type is not a CurrencyType member name, and the
				// match is case-sensitive.
				achievmentList.Add (new Achievment(achievmentBO[i].icon,achievmentBO[i].id,achievmentBO[i].gpg_id,achievmentBO[i].amount_to_reach,
					new RewardAchievment((CurrencyType)Enum.Parse(typeof(CurrencyType),achievmentBO [i].reward_type) ,achievmentBO[i].reward_amount)));
			}
		}
		return achievmentList;
	}
}
