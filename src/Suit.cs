/*
 * A buyable suit with a list of level entries; level is an index into that list, and defense,
 * speed and price all read the entry at the current level. Buying unlocks the suit if needed,
 * raises the level by one and saves both values under a key built from the id. Load first hands
 * the suit to the economy manager's suitDAO, then reads unlock and level from saved preferences,
 * defaulting to locked and 0.
 */
using System;
using UnityEngine;

[Serializable]
public class SuitLevelData
{
    public Price levelsPrice;
    public int defense = 20;
    public float speed = 20;
    public int statusDefense = 1;
    public int statusSpeed = 1;

    public SuitLevelData(int defense, float speed, Price levelsPrice, int statusDefense, int statusSpeed)
    {
        this.defense = defense;
        this.speed = speed;
        this.levelsPrice = levelsPrice;
        this.statusDefense = statusDefense;
        this.statusSpeed = statusSpeed;
    }
}

[Serializable]
public class Suit : PurchasableItem
{

    /**********************/
	/* PROPIEDADES PUBLICAS */
	/**********************/

    public delegate void SuitPurchaseCallBack(UpgradeableType type);
    public static SuitPurchaseCallBack OnSuitPurchase;

    [Header("ATRIBUTOS")]
    public bool unlock = false;
    public Color color;
    public int level;
    [Header("PREFAB A INSTANCIAR")]
    public GameObject prefab;

    SuitLevelData[] levelData;

    // PROPIEDADES PERSISTENCIA
    private string KEY_PLAYER_PREFS { get { return "garbefen.zombie.survival.Suit_" + id; } }
    public SuitLevelData currentLevelData { get { return levelData[level]; } }
    /// <summary>
    /// Null at level 0, since there is no earlier entry.
    /// </summary>
    public SuitLevelData previousLevelData { get {  if (level > 0) { return levelData[level - 1]; } return null; } }

    public int defense { get { return levelData[level].defense; } }
    public float speed { get { return levelData[level].speed; } }
    /// <summary>
    /// Price of the current level's entry, so it changes after every purchase.
    /// </summary>
    public Price price { get { return levelData[level].levelsPrice; } }

    /**********************/
	/* CONSTRUCTORES      */
	/**********************/

    private Suit() : base(string.Empty) { }

    public Suit(string id, SuitLevelData[] levelData) : base(id)
    {
        this.id = id;
        this.levelData = levelData;
        this.unlock = false;
        this.level = 0;
    }

	/**********************/
	/* FUNCIONES PROPIAS */
	/**********************/

    public void Unlock()
    {
        this.unlock = true;
        Save();
    }

    /*********************/
    /* PERSISTENCIA      */
    /*********************/

    public void Save()
    {
        Singleton<ManagerPlayerPrefs>.instance.SetBool(KEY_PLAYER_PREFS, unlock);
        Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS + "_level", level);
    }

    public void Load()
    {
        Singleton<EconomyManager>.instance.suitDAO.LoadSuitProperties(this);
        unlock = Singleton<ManagerPlayerPrefs>.instance.GetBool(KEY_PLAYER_PREFS, false);
        level = Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS + "_level", 0);
    }

	/**********************/
	/* IMPLEMENTACION		  */
	/**********************/

	public bool isHigh ()
	{
		// With four entries, level 3 is the top and any further purchase is refused.
		return (level >= (levelData.Length-1));
	}

    public override bool Buy()
	{
		if (isHigh())
			return false;

		return Give();	
	}

	private bool Give ()
	{
		if (!unlock) {
			// Unlock saves as well; the Save below then stores the raised level.
			Unlock ();
		}
		level ++;
		Save ();
        // Fires only for upgrades past the first purchase: buying from level 0 reaches level 1 and
        // stays silent, while going from 1 to 2 fires.
        if (OnSuitPurchase != null && level > 1)
			OnSuitPurchase(UpgradeableType.SUIT);
		return true;
	}

    public void SetLevels(SuitLevelData[] levelData)
    {
       this.levelData = levelData;
    }
}
