/*
 * Builds the daily missions of one type from the economy rows whose type equals the enum's integer
 * value. Rows keep their data order, and each mission gets its icon, id, target amount and
 * currency reward.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class DailyMissionDAO : GenericDAO {
	#region ATTRIBUTES
	[SerializeField] private DailyMissionsBO[] dataBO;
	#endregion	
	#region CONSTRUCTORS
	public DailyMissionDAO (EconomyBO economyData) : base (economyData) {
		this.dataBO = economyData.daily_mission;
	}	
	#endregion
	#region MAIN METHODS
	/// <summary>
	/// Loads by type.
	/// </summary>
	/// <returns>The by type.</returns>
	/// <param name="type">Type.</param>
	public List<DailyMission> LoadByType (DailyMissionType type) {
		List<DailyMission> result = new List<DailyMission> ();
		// An unmatched type gives an empty array and so an empty list.
		DailyMissionsBO[] rows = Array.FindAll<DailyMissionsBO>(dataBO, x => x.type == (int)type);
		if (rows != null) {
			for (int i = 0, j = rows.Length; i < j; i++) {
				// reward_type has to parse as a CurrencyType name; otherwise ArgumentException
				// escapes and no list is returned.
				result.Add (new DailyMission (rows[i].icon, rows[i].id, rows[i].amount_to_reach, new RewardDailyMission ((CurrencyType)Enum.Parse(typeof(CurrencyType), rows[i].reward_type), rows[i].reward_amount)));
			}
		}
		return result;
	}
	#endregion
} // class
