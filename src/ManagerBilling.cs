using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the BillingStore catalogue and the player's virtual currency. Balances live in the player
/// prefs, so they are read from there each time; items bought with real money go to the app store.
/// </summary>
public class ManagerBilling : Singleton<ManagerBilling>
{
	#region ATTRIBUTES
	public BillingStore store = new BillingStore();
	#endregion
	#region PRIVATE ATTRIBUTES
	private string TAG = "ManagerBilling";

	private string KEY_PLAYER_PREFS { get { return Application.bundleIdentifier + "_ManagerBilling"; } }
	#endregion
	#region ACCESSORS
	/// <summary>
	/// Whether ads were removed by purchase; saved when set.
	/// </summary>
	public bool HasBuyRemoveAds {
		get { return store.HasBuyRemoveAds; }
		set {
			store.HasBuyRemoveAds = value;
			Singleton<ManagerPlayerPrefs>.instance.SetBool(KEY_PLAYER_PREFS + "_RemoveAds", value);
		}
	}
	#endregion
	#region UNITY METHODS
	void OnEnable () {
		AutoSaveLoadController.OnAutoLoad += Load;
		Load ();
	}

	void OnDisable () {
		AutoSaveLoadController.OnAutoLoad -= Load;
	}

	/// <summary>
	/// Fills the catalogue from the economy data and opens the store with every product on sale.
	/// </summary>
	void Start () {
		foreach (VirtualCurrencyPack pack in store.packs) {
			Singleton<EconomyManager>.instance.billingDAO.LoadBillingPack(pack);
		}
		store.bundles = Singleton<EconomyManager>.instance.bundleDAO.GetBundlesToBillingManager();
		store.bundlesFake = Singleton<EconomyManager>.instance.bundleDAO.GetBundlesFakeToBillingManager();

		List<string> productIds = new List<string>();
		foreach (VirtualMarket item in GetMarketItems()) {
			if (!productIds.Contains(item.purchaseType.productId))
				productIds.Add(item.purchaseType.productId);
		}
		AppStore.Initialize(productIds.ToArray(), ok => {
			if (ok)
				BillingEvents.onStoreInitialized(productIds.Count + " products");
			else
				BillingEvents.onStoreInitializedFailed("store not available");
		});
	}
	#endregion
	#region CURRENCY
	public int GetBalance (CurrencyType currency) {
		return Singleton<ManagerPlayerPrefs>.instance.GetInt(KEY_PLAYER_PREFS + "_" + currency, 0);
	}

	public void Give (Price price) {
		Give(price.currency, price.amount);
	}

	/// <summary>
	/// Adds amount to the currency, or to every currency with CurrencyType.ALL.
	/// </summary>
	public void Give (CurrencyType currency, int amount) {
		foreach (VirtualCurrency c in store.currencys) {
			if (currency == CurrencyType.ALL || currency == c.type)
				SetBalance(c.type, GetBalance(c.type) + amount, "Give " + amount);
		}
	}

	private void SetBalance (CurrencyType currency, int balance, string msg) {
		Singleton<ManagerPlayerPrefs>.instance.SetInt(KEY_PLAYER_PREFS + "_" + currency, balance);
		BillingEvents.onCurrencyBalanceChanged(msg, currency);
	}
	#endregion
	#region PURCHASES
	/// <summary>
	/// Buys item for price in virtual currency; callback runs when it went through.
	/// </summary>
	public void Buy (DoPurchase callback, PurchasableItem item, Price price) {
		Buy(callback, item, item.id, price);
	}

	/// <summary>
	/// Pays price in virtual currency for no item (e.g. a revive); callback runs when paid.
	/// </summary>
	public void Buy (DoPurchase callback, Price price) {
		Buy(callback, null, string.Empty, price);
	}

	private void Buy (DoPurchase callback, PurchasableItem item, string id, Price price) {
		int balance = GetBalance(price.currency);
		if (balance < price.amount) {
			BillingEvents.onItemInsufficientFundsException(id, price);
			return;
		}
		BillingEvents.onItemPurchaseStarted(id);
		// Nothing is charged when the item has nothing left to give (top level).
		if (item != null && !item.Buy()) {
			Logger.LogWarning(TAG, "Nothing to buy: " + id);
			return;
		}
		SetBalance(price.currency, balance - price.amount, "Buy " + id);
		BillingEvents.onItemPurchaseFinish(id);
		if (callback != null)
			callback();
	}

	/// <summary>
	/// Buys a catalogue item with real money through the app store.
	/// </summary>
	public void BuyMarket (VirtualMarket item, DoPurchase callback) {
		BillingEvents.onItemMarketPurchaseStarted(item.purchaseType.productId, item.id);
		AppStore.Purchase(item.purchaseType.productId, result => {
			switch (result) {
			case AppStore.PurchaseResult.Paid:
				item.gain.Give();
				VirtualNonConsumible nc = item as VirtualNonConsumible;
				if (nc != null) {
					nc.wasBought = true;
					Singleton<ManagerPlayerPrefs>.instance.SetBool(KEY_PLAYER_PREFS + "_" + nc.id, true);
				}
				BillingEvents.onItemMarketPurchaseFinish(item.purchaseType.productId, item.id);
				if (callback != null)
					callback();
				break;
			case AppStore.PurchaseResult.Cancelled:
				BillingEvents.onItemMarketPurchaseUserCancelled(item.purchaseType.productId, item.id);
				break;
			default:
				BillingEvents.onItemMarketPurchaseFailed(item.purchaseType.productId, item.id);
				break;
			}
		});
	}
	#endregion
	#region CATALOGUE
	public VirtualItem GetVirtualItemById (string id) {
		return Array.Find(GetMarketItems(), x => x.id == id);
	}

	public VirtualCurrencyPack GetVirtualPack (CurrencyPackType type) {
		return Array.Find(store.packs, x => x.type == type);
	}

	public VirtualNonConsumible GetVirtualNoConsumible (CurrencyNoConsumbileType type) {
		return Array.Find(store.noConsumibles, x => x.type == type);
	}

	private VirtualMarket[] GetMarketItems () {
		List<VirtualMarket> items = new List<VirtualMarket>();
		items.AddRange(store.packs);
		items.AddRange(store.noConsumibles);
		items.AddRange(store.bundles);
		items.AddRange(store.bundlesFake);
		return items.ToArray();
	}
	#endregion
	#region PERSISTENCE
	/// <summary>
	/// Reads the saved purchases back (again after a cloud restore rewrites the prefs).
	/// </summary>
	private void Load () {
		store.HasBuyRemoveAds = Singleton<ManagerPlayerPrefs>.instance.GetBool(KEY_PLAYER_PREFS + "_RemoveAds", false);
		foreach (VirtualNonConsumible nc in store.noConsumibles) {
			nc.wasBought = Singleton<ManagerPlayerPrefs>.instance.GetBool(KEY_PLAYER_PREFS + "_" + nc.id, false);
		}
	}
	#endregion
}
