/*
 * Holds the three suits with their per-level stats and prices, and tracks which one the player has
 * equipped. On enable, and on every auto-load event, each suit reloads its own unlock state and
 * level, then the equipped suit is restored from its saved id. When nothing is saved, the blue
 * suit becomes current and is unlocked, and that unlock is saved as well. SetCurrent persists only
 * the equipped id, while unlocks and levels are saved by each Suit itself.
 */
using UnityEngine;
using System;

public class ManagerSuit : Singleton<ManagerSuit>
{

	/**********************/
	/* PROPIEDADES PUBLICAS */
	/**********************/
	
	private string KEY_PLAYER_PREFS { get{ return "garbefen.zombie.survival.ManagerSuit"; } }
    
	public const string TRAJE_ROJO_GOOD_ID = "traje_rojo";
    public const string TRAJE_VERDE_GOOD_ID = "traje_verde";
    public const string TRAJE_AZUL_GOOD_ID = "traje_azul";

	public Suit currentSuit;
	/// <summary>
	/// Three suits with four level entries each, so the level index runs from 0 to 3 and every suit
	/// tops out at level 3.
	/// </summary>
	public Suit[] suits = new Suit[] {
        new Suit(TRAJE_AZUL_GOOD_ID, new SuitLevelData[]{
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 1 , 1),
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 3 , 1),
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 4 , 3),
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 5 , 5),
            }),
        new Suit(TRAJE_ROJO_GOOD_ID, new SuitLevelData[]{
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 1 , 1),
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 3 , 1),
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 4 , 3),
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 5 , 5),
            }),
        new Suit(TRAJE_VERDE_GOOD_ID, new SuitLevelData[]{
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 1 , 1),
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 3 , 1),
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 4 , 3),
                new SuitLevelData(20, 100, new Price(2, CurrencyType.HARD), 5 , 5),
            })
    };

	/**********************/
	/* FUNCIONES DE UNITY */
	/**********************/

    void OnEnable()
    {
        AutoSaveLoadController.OnAutoLoad += Load;
        // Loads at once as well, so the suits have their state without waiting for the next
        // auto-load event.
        Load();
    }

    void OnDisable()
    {
        AutoSaveLoadController.OnAutoLoad -= Load;
    }

	/*********************/
	/* FUNCIONES PROPIAS */
	/*********************/

	public Suit GetSuitById(string id){
        return Array.Find(suits, x => x.id == id);
	}

	public Suit GetSuitLocked(int amount){
        // Returns the first suit still locked whose current-level price is greater than amount, or
        // null when no suit matches.
        return Array.Find(suits, x => !x.unlock && x.price.amount > amount);
	}

	///***********************/
	///* FUNCIONES PERSISTENCIA */
	///***********************/

	public void Load(){

        foreach (Suit suit in suits)
        {
            suit.Load();
        }

        string suitSavedId = Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS, string.Empty);

        // An empty string or "{}" both count as no saved suit.
        if (suitSavedId != string.Empty && suitSavedId != "{}")
        {
            currentSuit = GetSuitById(suitSavedId);
        }
        else
        {
            currentSuit = GetSuitById(TRAJE_AZUL_GOOD_ID);
            currentSuit.Unlock();
        }
	}

	public void SetCurrent(Suit suit){
		this.currentSuit = suit;
		Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS, currentSuit.id);
	}
}
