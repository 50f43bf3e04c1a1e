using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the enemy catalogue. Each enemy saves its own unlock and chosen state; the chosen
/// unlocked enemies are the kinds that spawn in a game.
/// </summary>
public class ManagerEnemy : Singleton<ManagerEnemy>
{

	/**********************/
	/* PROPIEDADES PUBLICAS */
	/**********************/

	/// <summary>
	/// These ids serve as lookup keys, sprite names, language keys and suffixes of each enemy's
	/// save key.
	/// </summary>
	public const string ZOMBIE_LENTO_ID = "zombie_lento";
	public const string ZOMBIE_RAPIDO_ID = "zombie_rapido";
	public const string ZOMBIE_FUERTE_ID = "zombie_fuerte";

	/// <summary>
	/// Price and stats are replaced by enemyDAO on Load; the prefabs are set in the inspector.
	/// </summary>
	public Enemy[] enemys = new Enemy[] {
		new Enemy(ZOMBIE_LENTO_ID, new Price(2, CurrencyType.HARD), 1, 1, 1),
		new Enemy(ZOMBIE_RAPIDO_ID, new Price(10, CurrencyType.HARD), 2, 3, 1),
		new Enemy(ZOMBIE_FUERTE_ID, new Price(20, CurrencyType.HARD), 3, 1, 3)
	};

	/**********************/
	/* FUNCIONES DE UNITY */
	/**********************/

	void OnEnable()
	{
		AutoSaveLoadController.OnAutoLoad += Load;
		Load();
	}

	void OnDisable()
	{
		AutoSaveLoadController.OnAutoLoad -= Load;
	}

	/*********************/
	/* FUNCIONES PROPIAS */
	/*********************/

	public Enemy GetEnemyById(string id)
	{
		return Array.Find(enemys, x => x.id == id);
	}

	/// <summary>
	/// The first locked enemy whose price is above amount, or null if there is none.
	/// </summary>
	public Enemy GetEnemyLocked(int amount)
	{
		return Array.Find(enemys, x => !x.unlock && x.price.amount > amount);
	}

	/// <summary>
	/// Prefabs of the enemies that are unlocked and chosen, in catalogue order; with none chosen,
	/// the first one, as Load picks it.
	/// </summary>
	public List<GameObject> getEnemysInGame()
	{
		List<GameObject> result = new List<GameObject>();
		foreach (Enemy enemy in enemys)
		{
			if (enemy.unlock && enemy.selected)
				result.Add(enemy.prefab);
		}
		if (result.Count == 0) result.Add(enemys[0].prefab);
		return result;
	}

	///***********************/
	///* FUNCIONES PERSISTENCIA */
	///***********************/

	public void Load()
	{
		foreach (Enemy enemy in enemys)
		{
			enemy.Load();
		}

		// The game spawns at least one kind: with none unlocked and chosen, the first one is.
		if (Array.Find(enemys, x => x.unlock && x.selected) == null)
		{
			enemys[0].Unlock();
			enemys[0].Select(true);
		}
	}
}
