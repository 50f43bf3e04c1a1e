/*
 * A purchasable enemy whose unlock and selected flags persist as JSON under a per-id key through
 * ManagerPlayerPrefs. Unlock, Select and Buy change a flag and save at once. Load first takes
 * properties from the economy manager's enemy DAO, then overlays only the two flags from stored
 * data. It falls back to both false when nothing is stored or parsing fails.
 */
using System;
using UnityEngine;

[Serializable]
public class Enemy : PurchasableItem
{
    public delegate void EnemyPurchaseCallBack();
    public static EnemyPurchaseCallBack OnEnemyPurchase;

    [Header("ATRIBUTOS")]
    public bool unlock = false;
    public bool selected = false;
    public int score;

    [Header("PRECIO DE COMPRA")]
    public Price price;

    [Header("PREFAB A INSTANCIAR")]
    public GameObject prefab;

    [Header("PROPIEDADES")]
    public int statusDamage = 1;
    public int statusSpeed = 1;
    public int statusDefense = 1;

    /// <summary>
    /// Used by Load as a scratch object for FromJsonOverwrite, so the live instance is not
    /// overwritten wholesale.
    /// </summary>
    Enemy():base(string.Empty)
    {
    }
    
    public Enemy(string id, Price price, int statusDamage, int statusSpeed, int statusDefense) : base(id)
    {
        this.id = id;
        this.price = price;
        this.unlock = false;
        this.selected = false;
        this.statusDamage = statusDamage;
        this.statusSpeed = statusSpeed;
        this.statusDefense = statusDefense;
    }

    string KEY_PLAYER_PREFS
    {
        get
        {
            // For example, id "e1" is stored under a key ending in "Enemy_e1", so each enemy keeps
            // its own entry.
            return "garbefen.zombie.survival.Enemy_" + id;
        }
    }

    public void Unlock()
    {
        unlock = true;
        Save();
    }

    public void Select(bool select)
    {
        selected = select;
        Save();
    }

    //Guarda los datos del enemigo en playerPrefs
    public void Save()
    {
        // ToJson writes every serialized field, including price and stats, even though Load reads
        // back only the two flags.
        ManagerPlayerPrefs.instance.SetString(KEY_PLAYER_PREFS, JsonUtility.ToJson(this));
    }

    //Carga los datos del enemigo guardados en playerPrefs
    public void Load()
    {
        EconomyManager.instance.enemyDAO.LoadEnemyProperties(this);
        string data = ManagerPlayerPrefs.instance.GetString(KEY_PLAYER_PREFS, string.Empty);

        // Both an empty string and "{ }" count as no saved data.
        if (data != string.Empty && data != "{ }")
        {
            try
            {
                Enemy saved = new Enemy();
                JsonUtility.FromJsonOverwrite(data, saved);
                // Only the flags are copied, so the stats just loaded from the DAO are kept over
                // any stored copies.
                this.unlock = saved.unlock;
                this.selected = saved.selected;
            }
            catch(Exception e) when (e is InvalidCastException || e is ArgumentException)
            {
                LoadDefault();                
            }
        }
        else
        {
            LoadDefault();            
        }
    }

    private void LoadDefault()
    {
        unlock = false;
        selected = false;
    }

    public override bool Buy()
    {
        // Listeners are notified before the unlock is saved, and the purchase always reports
        // success.
        if (OnEnemyPurchase != null)
            OnEnemyPurchase();
        this.Unlock();
        return true;
    }


}
