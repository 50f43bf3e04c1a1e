/*
 * Defines a throwable weapon's per-level stats and its purchase state. ThrowableWeapon indexes an
 * array of ThrowableWeaponLevelData by level, so current stats and price come from
 * levelData[level]. Buy raises the level by one up to the last entry, unlocking on the first
 * purchase and saving unlock and level to player prefs. Load asks the economy DAO for properties,
 * then reads the saved unlock and level.
 */
using UnityEngine;
using System;

[Serializable]
public class ThrowableWeaponLevelData
{
	public Price levelsPrice;
	public int damagePerShot = 20;
	public float range = 100f;
	public int bullets = 10;
	public int statusDamage = 1;
	public int statusBullets = 1;

	public ThrowableWeaponLevelData(int damagePerShot, float range, int bullets, Price levelsPrice, int statusDamage, int statusBullets) {
		this.damagePerShot = damagePerShot;
		this.range = range;
		this.bullets = bullets;
		this.levelsPrice = levelsPrice;
		this.statusDamage = statusDamage;
		this.statusBullets = statusBullets;
	}
}

[Serializable]
public class ThrowableWeapon : PurchasableItem
{
	/*---------------------------------------------------------------
    ATRIBUTOS Y VARIABLES
    ---------------------------------------------------------------*/
	public delegate void ThrowableWeaponPurchaseCallBack(UpgradeableType type);
	/// <summary>
	/// Static, so one subscriber list serves every throwable.
	/// </summary>
	public static ThrowableWeaponPurchaseCallBack OnThrowableWeaponPurchase;

	/// <summary>
	/// Unlock is stored under this per-id key, and the level under the same key plus "_level".
	/// </summary>
	private string KEY_PLAYER_PREFS { get { return GameConstants.GAME.KEY_PLAYER_PREFS+"ThrowableWeapon_"+id; } }

	[Header("ATRIBUTOS")]
	public 	bool 	        unlock;
	public 	int 	        level;
	/// <summary>
	/// level must stay between 0 and levelData.Length-1; Buy never raises it past the last index.
	/// </summary>
	public ThrowableWeaponLevelData currentLevelData { get { return levelData[level]; } }
	public ThrowableWeaponLevelData previousLevelData
	{
		get {
			// Null at level 0, where no previous entry exists.
			if (level>0) { return levelData[level-1]; }
			return null;
		}
	}
    
    //Estatisticas actuales
    public int damagePerShot { get { return levelData[level].damagePerShot; } }
	public float range { get { return levelData[level].range; } }
	public int bullets { get { return levelData[level].bullets; } }
	public Price 	price 					{ get { return levelData[level].levelsPrice; } }

	[Header("PREFAB A INSTANCIAR")]
	public GameObject spawnPrefab;
	public LaunchItem LaunchItem;

	[Header("AUDIOS")]
	public AudioClip audioCharge;
	public AudioClip audioShoot;

	private ThrowableWeaponLevelData[] levelData;

	/*---------------------------------------------------------------
    CONTRUCTORES
    ---------------------------------------------------------------*/
	private ThrowableWeapon() : base(string.Empty) {}
	/// <summary>
	/// A new weapon starts locked at level 0, and Load later replaces both values from player
	/// prefs.
	/// </summary>
	public ThrowableWeapon(string id, ThrowableWeaponLevelData[] levelData) : base(id)
	{
		this.id 				= id;
		this.levelData 			= levelData;
		this.unlock 			= false;
		this.level 				= 0;
	}

	/*---------------------------------------------------------------
    METODOS PRIVADOS
    ---------------------------------------------------------------*/
	private void Unlock()
	{
		unlock = true;
	}

	/*---------------------------------------------------------------
    METODOS PUBLICOS
    ---------------------------------------------------------------*/
	public void Save()
	{
		Singleton<ManagerPlayerPrefs>.instance.SetBool(KEY_PLAYER_PREFS, unlock);
		Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS+"_level", level);
	}

	public void Load()
	{
		Singleton<EconomyManager>.instance.weaponDAO.LoadThrowableProperties(this);

		// When nothing is saved, the weapon stays locked at level 0.
		this.unlock = Singleton<ManagerPlayerPrefs>.instance.GetBool(KEY_PLAYER_PREFS, false);
		this.level 	= Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS+"_level", 0);
	}

	/// <summary>
	/// Determina si es el nivel mas avanzado
	/// </summary>
	public bool isHigh()
	{
		// With five entries, level 4 is the highest, so Buy stops there.
		return level >= levelData.Length-1;
	}

	public override bool Buy()
	{
		// Returns false with no changes at the top level; otherwise it always succeeds.
		return isHigh() ? false : Give();
	}

	private bool Give()
	{
		if (!unlock) { Unlock(); }
		level++;
		Save();

		// A first purchase moves level from 0 to 1, so only later upgrades raise the event.
		if (OnThrowableWeaponPurchase != null && this.level > 1) { OnThrowableWeaponPurchase(UpgradeableType.THROWABLE); }

		return true;
	}

	/// <summary>
	/// Replaces the level table without touching level, which must still index into the new array.
	/// </summary>
	public void SetLevels(ThrowableWeaponLevelData[] levelData) {
		this.levelData = levelData;
	}
}
