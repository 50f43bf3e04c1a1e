/*
 * Builds level tables for guns and throwables from the economy rows matching a weapon's id, one
 * level per row in data order, and hands each table to the weapon. Gun and throwable rows come
 * from separate arrays. Only the gun array carries SerializeField, so Unity serializes only that
 * one with the DAO.
 */
using UnityEngine;
using System;

[Serializable]
public class WeaponDAO : GenericDAO {
	#region ATTRIBUTES
	[SerializeField] private WeaponGunBO[] 		weaponGunBO;
	private WeaponThrowableBO[]	weaponThrowableBO;
	#endregion	
	#region CONSTRUCTORS
	public WeaponDAO (EconomyBO economyData) : base (economyData) {
		this.weaponGunBO = economyData.weapon_gun;
		this.weaponThrowableBO = economyData.weapon_throwable;
	}	
	#endregion
	#region MAIN METHODS
	/// <summary>
	/// Loads the weapon properties.
	/// </summary>
	/// <param name="weapon">Weapon.</param>
	public void LoadGunProperties(GunWeapon weapon) {
		// With no match FindAll gives an empty array, and SetLevels is called with zero levels.
		WeaponGunBO[] rows = Array.FindAll<WeaponGunBO>(weaponGunBO, x => x.id == weapon.id);
		if (rows != null) {
			GunWeaponLevelData[] levels = new GunWeaponLevelData[rows.Length];
			for (int i = 0, j = rows.Length; i < j; i++) {
				// The row price becomes a hard-currency Price. The status columns are passed in
				// the order damage, reached, speed, bullets.
				levels[i] = new GunWeaponLevelData(rows[i].damagePerShot,  rows[i].range, rows[i].bullets, new Price(rows[i].price, CurrencyType.HARD), rows[i].statusDamage, rows[i].statusReached, rows[i].statusSpeed, rows[i].statusBullets);
			}
			weapon.SetLevels(levels);
		}
	}
	/// <summary>
	/// Loads the throwable properties.
	/// </summary>
	/// <param name="weapon">Weapon.</param>
	public void LoadThrowableProperties(ThrowableWeapon weapon) {
		WeaponThrowableBO[] rows = Array.FindAll<WeaponThrowableBO>(weaponThrowableBO, x => x.id == weapon.id);
		if (rows != null) {
			ThrowableWeaponLevelData[] levels = new ThrowableWeaponLevelData[rows.Length];
			for (int i = 0, j = rows.Length; i < j; i++) {
				// Throwable levels take only the damage and bullets status columns, with no speed
				// or reach.
				levels[i] = new ThrowableWeaponLevelData(rows[i].damagePerShot,  rows[i].range, rows[i].bullets, new Price(rows[i].price, CurrencyType.HARD),  rows[i].statusDamage, rows[i].statusBullets);
			}
			weapon.SetLevels(levels);
		}
	}
	#endregion
} // class
