/*
 * Keeps the catalogue of gun and throwable weapons with their per-level tables, plus which gun and
 * two throwables are selected. On enable and on every AutoSaveLoadController.OnAutoLoad, it
 * reloads each weapon's saved state. It then restores the three selections from player prefs by
 * id; a missing or "{}" entry selects a default weapon, calls Buy on it, and saves the result
 * back. Lookups scan the arrays with Array.Find, which returns null when nothing matches. The
 * selection setters write the chosen id to player prefs at once.
 */
using System;
using UnityEngine;

public class ManagerWeapon : Singleton<ManagerWeapon>
{
    /// <summary>
    /// These keys are rebuilt on each read from the shared GameConstants.GAME.KEY_PLAYER_PREFS
    /// prefix, so all three selections live under that prefix.
    /// </summary>
    private string KEY_PLAYER_PREFS_GUN
    {
        get {
            return GameConstants.GAME.KEY_PLAYER_PREFS + "ManagerWeapon.gunSelected";
        }
    }
    private string KEY_PLAYER_PREFS_THROWABLE_1
    {
        get {
            return GameConstants.GAME.KEY_PLAYER_PREFS + "ManagerWeapon.throwableSelected1";
        }
    }
    private string KEY_PLAYER_PREFS_THROWABLE_2
    {
        get {
            return GameConstants.GAME.KEY_PLAYER_PREFS + "ManagerWeapon.throwableSelected2";
        }
    }

    /// <summary>
    /// ARMA_RAYOS_AZULES_ID is also the fallback gun in Load and Save.
    /// </summary>
    private const string ARMA_RAYOS_AZULES_ID                   = "arma_rayos_azules";
    private const string ARMA_RAYOS_AMARILLOS_ID                = "arma_rayos_amarillos";
    private const string ARMA_RAYOS_ROJOS_ID                    = "arma_rayos_rojos";
    private const string ARMA_RAYOS_VERDES_ID                   = "arma_rayos_verdes";
    /// <summary>
    /// ARMA_GRANADA_ID and ARMA_MINA_ID are the fallbacks for the first and second throwable slots.
    /// </summary>
    public const string ARMA_GRANADA_ID                         = "arma_granada";
    public const string ARMA_MINA_ID                            = "arma_mina";
    public const string ARMA_DISCO_LANZADOR_ID                  = "arma_disco_lanzador";
    public const string ARMA_ESCOPETA_DOS_CARTUCHOS_ID          = "arma_escopeta_dos_cartuchos";
    public const string ARMA_MINI_YO_ID                         = "arma_mini_yo";
    public const string ARMA_ARCO_FLECHAS_FUEGO_ID              = "arm_arco_fuego";
    public const string ARMA_DARDOS_VENENO_ID                   = "arma_dardos_veneno";
    public const string ARMA_BOLA_DE_FUEGO_ID                   = "arma_bola_fuego";
    public const string ARMA_BOLA_DE_HIELO_ID                   = "arma_bola_hielo";
    public const string ARMA_BOLA_DE_VENENO_ID                  = "arma_bola_veneno";
    public const string ARMA_BOLA_DE_AGUA_ID                    = "arma_bola_agua";

    /// <summary>
    /// Can be null only if a saved id matches no gun; Save then writes the default id instead of
    /// failing.
    /// </summary>
    public GunWeapon currentGun;
    public ThrowableWeapon currentThrowable1;
    public ThrowableWeapon currentThrowable2;

    /// <summary>
    /// Each of the four guns has five level entries indexed by its level, and all four tables are
    /// identical. The HARD prices rise 2, 4, 6, 8, and the last entry costs 0.
    /// </summary>
    public GunWeapon[] guns = new GunWeapon[] {
        //GUNS
        new GunWeapon(ARMA_RAYOS_AZULES_ID, new GunWeaponLevelData[] {
            new GunWeaponLevelData(0,0,0,  new Price(2, CurrencyType.HARD),0,0,0,0),
            new GunWeaponLevelData(20,100,10,  new Price(4, CurrencyType.HARD),1,1,2,1),
            new GunWeaponLevelData(20,100,15,  new Price(6, CurrencyType.HARD),3,1,2,2),
            new GunWeaponLevelData(20,100,20,  new Price(8, CurrencyType.HARD),4,3,3,4),
            new GunWeaponLevelData(20,100,25,  new Price(0, CurrencyType.HARD),5,5,5,5)
        }),
        new GunWeapon(ARMA_RAYOS_AMARILLOS_ID, new GunWeaponLevelData[] {
            new GunWeaponLevelData(0,0,0,  new Price(2, CurrencyType.HARD),0,0,0,0),
            new GunWeaponLevelData(20,100,10,  new Price(4, CurrencyType.HARD),1,1,2,1),
            new GunWeaponLevelData(20,100,15,  new Price(6, CurrencyType.HARD),3,1,2,2),
            new GunWeaponLevelData(20,100,20,  new Price(8, CurrencyType.HARD),4,3,3,4),
            new GunWeaponLevelData(20,100,25,  new Price(0, CurrencyType.HARD),5,5,5,5)
        }),
        new GunWeapon(ARMA_RAYOS_ROJOS_ID, new GunWeaponLevelData[] {
            new GunWeaponLevelData(0,0,0,  new Price(2, CurrencyType.HARD),0,0,0,0),
            new GunWeaponLevelData(20,100,10,  new Price(4, CurrencyType.HARD),1,1,2,1),
            new GunWeaponLevelData(20,100,15,  new Price(6, CurrencyType.HARD),3,1,2,2),
            new GunWeaponLevelData(20,100,20,  new Price(8, CurrencyType.HARD),4,3,3,4),
            new GunWeaponLevelData(20,100,25,  new Price(0, CurrencyType.HARD),5,5,5,5)
        }),
        new GunWeapon(ARMA_RAYOS_VERDES_ID, new GunWeaponLevelData[] {
            new GunWeaponLevelData(0,0,0,  new Price(2, CurrencyType.HARD),0,0,0,0),
            new GunWeaponLevelData(20,100,10,  new Price(4, CurrencyType.HARD),1,1,2,1),
            new GunWeaponLevelData(20,100,15,  new Price(6, CurrencyType.HARD),3,1,2,2),
            new GunWeaponLevelData(20,100,20,  new Price(8, CurrencyType.HARD),4,3,3,4),
            new GunWeaponLevelData(20,100,25,  new Price(0, CurrencyType.HARD),5,5,5,5)
        })
    };

    /// <summary>
    /// Eleven throwables with five entries each, using the ThrowableWeaponLevelData order
    /// (damagePerShot, range, bullets, price, statusDamage, statusBullets). For example, grenade
    /// entry 2 has 20 damage, range 100, 6 bullets, and status values 3 and 2. Every entry costs 2
    /// HARD, and only the two status columns differ between weapons.
    /// </summary>
    public ThrowableWeapon[] throwables = new ThrowableWeapon[] {
        //THROWABLES
        new ThrowableWeapon(ARMA_GRANADA_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 1, 1),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 2),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 4, 3),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        }),
        new ThrowableWeapon(ARMA_MINA_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 1, 1),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 2),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 4, 3),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        }),
        new ThrowableWeapon(ARMA_DISCO_LANZADOR_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 1, 2),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 2),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 4, 3),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        }),
        new ThrowableWeapon(ARMA_ESCOPETA_DOS_CARTUCHOS_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 2, 2),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 2),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 4, 3),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        }),
        new ThrowableWeapon(ARMA_MINI_YO_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 2, 2),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 2),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 4, 3),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        }),
        new ThrowableWeapon(ARMA_ARCO_FLECHAS_FUEGO_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 2, 2),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 3),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 4, 4),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        }),
        new ThrowableWeapon(ARMA_DARDOS_VENENO_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 2, 2),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 3),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 4, 4),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        }),
        new ThrowableWeapon(ARMA_BOLA_DE_FUEGO_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 2, 2),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 4),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 5, 4),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        }),
        new ThrowableWeapon(ARMA_BOLA_DE_HIELO_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 2, 2),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 4),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 5, 4),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        }),
        new ThrowableWeapon(ARMA_BOLA_DE_VENENO_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 2, 2),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 4),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 5, 4),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        }),
        new ThrowableWeapon(ARMA_BOLA_DE_AGUA_ID, new ThrowableWeaponLevelData[] {
           new ThrowableWeaponLevelData (0, 0, 0, new Price(2, CurrencyType.HARD), 0, 0),
			new ThrowableWeaponLevelData (20, 100, 3, new Price(2, CurrencyType.HARD), 2, 2),
			new ThrowableWeaponLevelData (20, 100, 6, new Price(2, CurrencyType.HARD), 3, 4),
			new ThrowableWeaponLevelData (20, 100, 9, new Price(2, CurrencyType.HARD), 5, 4),
			new ThrowableWeaponLevelData (20, 100, 12, new Price(2, CurrencyType.HARD), 5, 5)
        })
    };

    /*---------------------------------------------------------------
    METODOS PRIVADOS
    ---------------------------------------------------------------*/
    void OnEnable()
    {
        // Load is subscribed and then run once, so both enabling and every later auto-load repeat
        // the full load, including each weapon's Load.
        AutoSaveLoadController.OnAutoLoad += Load;
        Load();
    }

    void OnDisable()
    {
        // Unsubscribing keeps a disabled manager from reacting to auto-loads.
        AutoSaveLoadController.OnAutoLoad -= Load;
    }

    /*---------------------------------------------------------------
    METODOS PUBLICOS
    ---------------------------------------------------------------*/
    /// <summary>
    /// Retorna un arma GUN apartir de su id
    /// </summary>
    public GunWeapon GetWeaponGunById(string id)
    {
        // Ordinal, case-sensitive string match; an unknown id yields null.
        return Array.Find(guns, x => x.id == id);
    }

    /// <summary>
    /// Retorna un arma THROWABLE apartir de su id
    /// </summary>
    public ThrowableWeapon GetWeaponThrowableById(string id)
    {
        // Same lookup over throwables; an unknown id yields null.
        return Array.Find(throwables, x => x.id == id);
    }

    /// <summary>
    /// Retorna la primera arma GUN que no se tenga aun y con precio mayor a el que recibe como parametro
    /// </summary>
    public GunWeapon GetGunLocked(int amount)
    {
        // Returns the first gun in array order that is locked and whose current price is strictly
        // above amount. For example, with amount 2, a locked gun costing 2 is skipped.
        return Array.Find(guns, x => !x.unlock && x.price.amount > amount);
    }

    /// <summary>
    /// Retorna la primera arma THROWABLE que no se tenga aun y con precio mayor a el que recibe como parametro
    /// </summary>
    public ThrowableWeapon GetThrowableLocked(int amount)
    {
        // A throwable's price is levelData[level].levelsPrice, so this compares the cost of the
        // current level.
        return Array.Find(throwables, x => !x.unlock && x.price.amount > amount);
    }

    public void Save()
    {
        // Null selections are written as the default ids, so every key holds a weapon id after
        // saving.
        Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS_GUN, 			currentGun 			!= null ? currentGun.id 		: ARMA_RAYOS_AZULES_ID);
        Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS_THROWABLE_1,  currentThrowable1 	!= null ? currentThrowable1.id 	: ARMA_GRANADA_ID);
        Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS_THROWABLE_2,  currentThrowable2 	!= null ? currentThrowable2.id 	: ARMA_MINA_ID);
    }

    public void Load()
    {
        // Each weapon's unlock and level are loaded first, so the Buy calls below act on saved
        // state rather than constructor values.
        foreach (GunWeapon gun in guns) { gun.Load(); }
        foreach (ThrowableWeapon throwable in throwables) { throwable.Load(); }

        // The fallback value and a stored "{}" both lead to the default-weapon branch.
        string idGun = Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS_GUN, string.Empty);
        // A stored id that matches no gun leaves currentGun null.
        if (!string.Empty.Equals(idGun) && !"{}".Equals(idGun)) { currentGun = GetWeaponGunById(idGun); }
        else
        {
            currentGun = GetWeaponGunById(ARMA_RAYOS_AZULES_ID);
            // Buy runs each time this branch is taken, which happens only when no selection was
            // stored.
            currentGun.Buy();
        }

        string idThrowable1 = Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS_THROWABLE_1, string.Empty);
        if (!string.Empty.Equals(idThrowable1) && !"{}".Equals(idThrowable1)) { currentThrowable1 = GetWeaponThrowableById(idThrowable1); }
        else
        {
            currentThrowable1 = GetWeaponThrowableById(ARMA_GRANADA_ID);
            // On a throwable, Buy unlocks it and raises its level by one, from 0 to 1 on a fresh
            // save. At the highest level it returns false and changes nothing.
            currentThrowable1.Buy();
        }

        string idThrowable2 = Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS_THROWABLE_2, string.Empty);
        if (!string.Empty.Equals(idThrowable2) && !"{}".Equals(idThrowable2)) { currentThrowable2 = GetWeaponThrowableById(idThrowable2); }
        else
        {
            currentThrowable2 = GetWeaponThrowableById(ARMA_MINA_ID);
            currentThrowable2.Buy();
        }
        // The selections are stored, so the next Load reads them instead of buying the defaults again.
        Save();
    }

    /// <summary>
    /// gun must be non-null, because its id is read right after assignment.
    /// </summary>
    public void SetCurrentGun(GunWeapon gun)
    {
        currentGun = gun;
        // Writes only this slot's key, unlike Save, which writes all three.
        Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS_GUN, currentGun.id);
    }

    public void SetCurrentThrowable1(ThrowableWeapon throwable)
    {
        currentThrowable1 = throwable;
        // Same rule as SetCurrentGun: throwable must be non-null, and only slot 1 is written.
        Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS_THROWABLE_1, currentThrowable1.id);
    }

    public void SetCurrentThrowable2(ThrowableWeapon throwable)
    {
        currentThrowable2 = throwable;
        // Same rule for slot 2; nothing prevents both slots from holding the same weapon.
        Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS_THROWABLE_2, currentThrowable2.id);
    }
}
