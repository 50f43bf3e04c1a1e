/*
 * Copies an enemy's status values and price from the economy row whose id matches the enemy's.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyDAO : GenericDAO {
	#region ATTRIBUTES
	[SerializeField] private EnemyBO[] dataBO;
	#endregion	
	#region CONSTRUCTORS
	public EnemyDAO (EconomyBO economyData) : base (economyData) {
		this.dataBO = economyData.enemy;
	}	
	#endregion
	#region MAIN METHODS
	/// <summary>
	/// Loads the enemy properties.
	/// </summary>
	/// <param name="enemy">Enemy.</param>
	public void LoadEnemyProperties(Enemy enemy) {
		// Only the first matching row is used. With none, the enemy keeps its current values.
		EnemyBO row = Array.Find<EnemyBO>(dataBO, x => x.id == enemy.id);
		if (row != null) {
			enemy.statusDamage 	= row.statusDamage;
			enemy.statusDefense = row.statusDefense;
			enemy.statusSpeed 	= row.statusSpeed;
			// The row supplies only the amount; the currency is fixed to HARD.
			enemy.price 		= new Price(row.price, CurrencyType.HARD);
		}
	}
	#endregion
} // class
