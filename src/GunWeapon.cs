/*
 * Models an upgradeable gun whose stats come from a per-level table indexed by level. Buying
 * unlocks the gun if needed, raises level by one and saves both values to PlayerPrefs under keys
 * built from the id; it refuses once the last level is reached. Load lets the weapon DAO fill the
 * gun's properties first, then restores unlock and level. The purchase event is raised only for
 * upgrades past the first buy.
 */
using System;
using UnityEngine;

[Serializable]
public class GunWeaponLevelData
{
    public Price levelsPrice;
    public int damagePerShot = 20;
    public float range = 100f;
    public int bullets = 10;
    public int statusDamage = 1;
    public int statusReached = 1;
    public int statusSpeed = 1;
    public int statusBullets = 1;

    /// <summary>
    /// The constructor sets every field, so the field initializers only apply to instances made
    /// without it.
    /// </summary>
    public GunWeaponLevelData(int damagePerShot, float range, int bullets, Price levelsPrice, int statusDamage, int statusReached, int statusSpeed, int statusBullets)
    {
        this.damagePerShot = damagePerShot;
        this.range = range;
        this.bullets = bullets;
        this.levelsPrice = levelsPrice;
        this.statusDamage = statusDamage;
        this.statusReached = statusReached;
        this.statusSpeed = statusSpeed;
        this.statusBullets = statusBullets;
    }
}

[Serializable]
public class GunWeapon : PurchasableItem
{
    public delegate void GunWeaponPurchaseCallBack(UpgradeableType type);
    public static GunWeaponPurchaseCallBack OnGunWeaponPurchase;

   
    [Header("ATRIBUTOS")]
    public bool unlock = false;
    public int level = 0;

    [Header("AUDIOS")]
    public AudioClip audioCharge;
    public AudioClip audioShoot;

    public Color rayColor = new Color(0, 255, 0, 0);

    /// <summary>
    /// Set by the constructor or SetLevels; every stat property indexes it with level, so level
    /// must stay below its length.
    /// </summary>
    private GunWeaponLevelData[] levelData;

    private string KEY_PLAYER_PREFS
    {
        get
        {
            return "aom.zombie.survival.GunWeapon_" + id;
        }
    }

    public GunWeaponLevelData currentLevelData
    {
        get
        {
            return levelData[level];
        }
    }

    public GunWeaponLevelData previousLevelData
    {
        get
        {
            if (level > 0)
            {
                return levelData[level - 1];
            }
            else
            {
                return null;
            }
        }
    }

    public int damagePerShot
    {
        get { return levelData[level].damagePerShot; }
    }

    public float range
    {
        get { return levelData[level].range; }
    }

    public int bullets
    {
        get { return levelData[level].bullets; }
    }

    public Price price
    {
        get { return levelData[level].levelsPrice; }
    }

    private GunWeapon() : base(string.Empty) { }

    public GunWeapon(string id, GunWeaponLevelData[] levelData) : base(id)
    {
        this.id = id;
        this.levelData = levelData;
        this.unlock = false;
        this.level = 0;
    }

    void Unlock()
    {
        unlock = true;
    }

    public void Save()
    {
        Singleton<ManagerPlayerPrefs>.instance.SetBool(KEY_PLAYER_PREFS, unlock);
        Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS + "_level", level);
    }

    public void Load()
    {
        Singleton<EconomyManager>.instance.weaponDAO.LoadGunProperties(this);
        // Read after the DAO call, so the saved unlock and level win over anything the DAO sets on
        // them.
        unlock = Singleton<ManagerPlayerPrefs>.instance.GetBool(KEY_PLAYER_PREFS, false);
        level = Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS + "_level", 0);
    }

    /// <summary>
    /// With four levels, level 3 counts as highest, so Buy can raise level from 0 to at most 3.
    /// </summary>
    public bool isHigh()
    {
        return level >= levelData.Length - 1;
    }

    public override bool Buy()
    {
        if (isHigh())
        {
            return false;
        }

        return Give();
    }

    bool Give()
    {
        if (!unlock) 
        {
            Unlock();
        }

        // From level 0 the first Buy unlocks the gun and sets level 1 with no event; the next Buy
        // sets level 2 and raises OnGunWeaponPurchase with GUN.
        level++;
        Save();

        if (OnGunWeaponPurchase != null && level > 1)
        {
            OnGunWeaponPurchase(UpgradeableType.GUN);
        }
        return true;
    }

    public void SetLevels(GunWeaponLevelData[] levelData) 
    {
        this.levelData = levelData;
    }
}
