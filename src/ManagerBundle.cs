using UnityEngine;
using System.Collections.Generic;

public class ManagerBundle : Singleton<ManagerBundle> {
	#region CALLBACKS
	public delegate void BundleChangeCallBack (Bundle bundle);
	public static event BundleChangeCallBack OnBundleChange;

	public delegate void BundleReloadCallBack ();
	public static event BundleReloadCallBack OnBundleReload;
	#endregion
	#region ATTRIBUTES
	public List<Bundle>	availablesBundles = new List<Bundle> ();
	public ManagerBundleData	data = new ManagerBundleData ();
    #endregion
	#region PRIVATE ATTRIBUTES
	private string TAG = "ManagerBundle";

	private string KEY_PLAYER_PREFS { get { return Application.bundleIdentifier + "_ManagerBundle";}}

    #endregion
	#region ACCESSORS
	public bool isBundleAvailable {get { return (this.currentBundle != null);} }
    /// <summary>
    /// JsonUtility writes a null Bundle back as an object with empty fields, so a missing or empty
    /// id is treated as no bundle.
    /// </summary>
    public Bundle currentBundle {
    get { 
            // Si tenemos id de bundle en la propiedad, retornamos el bundle.
            return (data.currentBundle != null && data.currentBundle.id != null && data.currentBundle.id.Length > 0) ? data.currentBundle :null; } 
    }    
    #endregion

    #region UNITY METHOS
	void OnEnable () {	   
		AutoSaveLoadController.OnAutoLoad += Load;
	}
	void OnDisable () {
		AutoSaveLoadController.OnAutoLoad -= Load;	   
	}

    void Start()
    {        
		Load ();
    }
    #endregion
	#region MAIN METHODS
	/// <summary>
	/// Save this instance.
	/// </summary>
	public void Save () {
		// La pasamos a texto.
		string json = JsonUtility.ToJson(data);
		Singleton<ManagerPlayerPrefs>.instance.SetString (KEY_PLAYER_PREFS, json);
	}
	/// <summary>
	/// Carga el estado del manager desde PlayerPrefs.
	/// </summary>
	private void	Load () {
		// Load string if exists
		string result = Singleton<ManagerPlayerPrefs>.instance.GetString (KEY_PLAYER_PREFS, string.Empty);
		// The rotation list is rebuilt from economy data on every load, before the saved state is
		// applied.
		this.availablesBundles = Singleton<EconomyManager>.instance.bundleDAO.GetBundles ();
		// An empty string and "{}" both count as having no save.
		if (result != string.Empty && result != "{}") {
			try {
				JsonUtility.FromJsonOverwrite (result, data);
				Singleton<ManagerPushNotifications>.instance.notificacionBundlesStarterLeft.mustShow = data.isStarterPack;
			} catch (System.Exception e) when (e is System.InvalidCastException || e is System.ArgumentException) {
				Logger.LogWarning(TAG, "Elemento mal parseado en Load: " + e.Message);
				LoadDefault ();
			}
		} else {
			LoadDefault();
		}
	}

	/// <summary>
	/// Loads the default.
	/// </summary>
	private void	LoadDefault () {
        this.data.currentBundle = Singleton<EconomyManager>.instance.bundleDAO.GetStarterBundle ();
        data.isStarterPack = true;

		Singleton<ManagerPushNotifications>.instance.notificacionBundlesStarterLeft.mustShow = data.isStarterPack;
        if (OnBundleChange != null)
        {
            OnBundleChange(this.currentBundle);
        }
    }
	/// <summary>
	/// Reload bundle logic.
	/// </summary>
    public void ReloadBundle()
    {
        this.data.currentBundle = null;
		this.Save ();
        if (OnBundleReload != null)
        {
            OnBundleReload();
        }
    }
	/// <summary>
	/// Gives the bundle.
	/// </summary>
	public void	GiveCurrentBundle () {
		if (this.currentBundle != null) {
			currentBundle.Give ();
		}
		// Runs even when there is no bundle, so listeners still get OnBundleReload.
		this.ReloadBundle ();
	}

	/// <summary>
	/// Activates the bundle.
	/// </summary>
	public void ActiveBundle () {
		// Ya no es el pack de inicio, nunca lo será.
		data.isStarterPack = false;

		Singleton<ManagerPushNotifications>.instance.notificacionBundlesStarterLeft.mustShow = data.isStarterPack;

		// Cogemos cualquier bundle de la lista que tenemos leida en economia (para que solo se liten los que hay en la lista).
		Bundle candidateBundle = availablesBundles[RandomCustom.Range (0, availablesBundles.Count)];

		// Consultamos el saldo de moneda dura.
		int hardAmount = Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD);

		List<BundlePurchaseItemType> purchaseTypes = new List<BundlePurchaseItemType> ();
		purchaseTypes.Add (BundlePurchaseItemType.SUIT);
		purchaseTypes.Add (BundlePurchaseItemType.GUN);
		purchaseTypes.Add (BundlePurchaseItemType.THROWABLE);
		purchaseTypes.Add (BundlePurchaseItemType.ENEMY);			

		// Each failed draw removes its type from purchaseTypes, so the loop ends after at most
		// four tries.
		bool found = false;
		while (purchaseTypes.Count > 0 && found == false) {
			found = GetPurchaseableItem (purchaseTypes, candidateBundle, hardAmount);
		}

		// Si encontramos alguno purchasable lo damos, si no dejamos de dar en bundles.
		if (found) {			
			// This is the shared list element that GetPurchaseableItem filled in, not a copy.
			data.currentBundle = candidateBundle;
		} else {
			// With no candidate of any type, no bundle is offered until the next activation.
			data.currentBundle = null;
		}
		this.Save ();
		if (OnBundleChange != null)
		{
			OnBundleChange(this.currentBundle);
		}
	}


	/// <summary>
	/// Picks a random remaining type. On success it writes the item into candidateBundle and
	/// returns true. On a null lookup it removes that type and returns false.
	/// </summary>
	public bool GetPurchaseableItem(List<BundlePurchaseItemType> purchaseTypes, Bundle candidateBundle, int hardAmount) {
		//Escogemos tipo de purchaseable
		BundlePurchaseItemType itemTypeRandom = purchaseTypes[RandomCustom.Range (0, purchaseTypes.Count)];			
		// Escogemos uno que el jugador aun no sea mayor que cuesta el bundle.
		switch (itemTypeRandom) {
		case BundlePurchaseItemType.SUIT:
			Suit candidateSuit = Singleton<ManagerSuit>.instance.GetSuitLocked (hardAmount);
			if (candidateSuit != null) {
				candidateBundle.bundleType = BundlePurchaseItemType.SUIT;
				candidateBundle.idPurchaseableType = candidateSuit.id;
				return true;
			} else {
				purchaseTypes.Remove (BundlePurchaseItemType.SUIT);
				return false;
			}
		case BundlePurchaseItemType.GUN:
			GunWeapon candidateGun = Singleton<ManagerWeapon>.instance.GetGunLocked (hardAmount);
			if (candidateGun != null) {
				candidateBundle.bundleType = BundlePurchaseItemType.GUN;
				candidateBundle.idPurchaseableType = candidateGun.id;
				return true;
			} else {
				purchaseTypes.Remove (BundlePurchaseItemType.GUN);
				return false;
			}
		case BundlePurchaseItemType.THROWABLE:
			ThrowableWeapon candidateThrowable  = Singleton<ManagerWeapon>.instance.GetThrowableLocked (hardAmount);
			if (candidateThrowable != null) {
				candidateBundle.bundleType = BundlePurchaseItemType.THROWABLE;
				candidateBundle.idPurchaseableType = candidateThrowable.id;
				return true;
			} else {
				purchaseTypes.Remove (BundlePurchaseItemType.THROWABLE);
				return false;
			}
		case BundlePurchaseItemType.ENEMY:
			Enemy candidateEnemy  = Singleton<ManagerEnemy>.instance.GetEnemyLocked (hardAmount);
			if (candidateEnemy != null) {
				candidateBundle.bundleType = BundlePurchaseItemType.ENEMY;
				candidateBundle.idPurchaseableType = candidateEnemy.id;
				return true;
			} else {
				purchaseTypes.Remove (BundlePurchaseItemType.ENEMY);
				return false;
			}
		default:
			return false;
		}
	}
	/// <summary>
	/// Determines whether this instance is bundle starter the specified id.
	/// </summary>
	/// <returns><c>true</c> if this instance is bundle starter the specified id; otherwise, <c>false</c>.</returns>
	/// <param name="id">Identifier.</param>
	public bool IsBundleStarter (string id) {
		// Si no está en la lista de availablebundles ha de ser el de inicio
		Bundle candidatebundle = System.Array.Find<Bundle>(this.availablesBundles.ToArray(), x => x.id == id);
		return candidatebundle == null ? true : false;
	}

	#endregion

  
} // class
