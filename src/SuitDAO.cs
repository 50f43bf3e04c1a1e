/*
 * Builds a suit's level table from every economy row with the suit's id and hands the table to the
 * suit.
 */
using UnityEngine;
using System;

[Serializable]
public class SuitDAO : GenericDAO {
	#region ATTRIBUTES
	[SerializeField] private SuitBO[] dataBO;
	#endregion	
	#region CONSTRUCTORS
	public SuitDAO (EconomyBO economyData) : base (economyData) {
		this.dataBO = economyData.suit;
	}	
	#endregion
	#region MAIN METHODS
	/// <summary>
	/// Loads the suit properties.
	/// </summary>
	/// <param name="suit">Suit.</param>
	public void LoadSuitProperties(Suit suit) {
		// Each matching row is one level, in data order. With none, SetLevels receives an empty
		// array.
		SuitBO[] rows = Array.FindAll<SuitBO>(dataBO, x => x.id == suit.id);
		if (rows != null) {
			SuitLevelData[] levels = new SuitLevelData[rows.Length];
			for (int i = 0, j = rows.Length; i < j; i++) {
				// The row gives only the price amount; the currency is always HARD.
				levels[i] = new SuitLevelData(rows[i].defense,  rows[i].speed, new Price(rows[i].price, CurrencyType.HARD), rows[i].statusDefense, rows[i].statusSpeed);
			}
			suit.SetLevels(levels);
		}
	}
	#endregion
} // class
