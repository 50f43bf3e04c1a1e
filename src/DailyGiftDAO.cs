/*
 * Builds the daily gifts of one reward category from the economy rows whose type equals the
 * category's integer value, keeping their order in the data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class DailyGiftDAO : GenericDAO {
	#region ATTRIBUTES
	[SerializeField] private DailyGiftBO[] dataBO;
	#endregion	
	#region CONSTRUCTORS
	public DailyGiftDAO (EconomyBO economyData) : base (economyData) {
		this.dataBO = economyData.daily_gifts;
	}	
	#endregion
	#region MAIN METHODS
	/// <summary>
	/// Loads by type.
	/// </summary>
	/// <returns>The by type.</returns>
	/// <param name="type">Type.</param>
	public List<DailyGift> LoadByType (DailyRewardCategory type) {
		List<DailyGift> result = new List<DailyGift> ();
		// With no match FindAll returns an empty array, so the result is an empty list.
		DailyGiftBO[] rows = Array.FindAll<DailyGiftBO>(dataBO, x => x.type == (int)type);
		if (rows != null) {
			for (int i = 0, j = rows.Length; i < j; i++) {
				// reward_type must be a CurrencyType name, or Enum.Parse throws and the whole load
				// is aborted.
				result.Add (new DailyGift (rows[i].id, type, new RewardDailyGift ((CurrencyType)Enum.Parse(typeof(CurrencyType), rows[i].reward_type), rows[i].reward_amount)));
			}
		}
		return result;
	}	
	#endregion
} // class
