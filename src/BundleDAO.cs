/*
 * Turns the bundle and starter-pack rows of the economy data into Bundle objects for the game and
 * VirtualBundle entries for the billing manager. Only bundle rows with a positive value_1 are
 * used. The starter pack is always the first starter row, so every method except GetBundles needs
 * at least one starter row or it throws IndexOutOfRangeException. Regular ids join a fixed prefix
 * to bundle_id, while the fake-store list keys its entries by console_id instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BundleDAO : GenericDAO {
	#region ATTRIBUTES
	[SerializeField] private BundleBO[] 		dataBO;
	[SerializeField] private BundleStarterBO[]	bundlesStarterPack;
	#endregion	
	#region CONSTRUCTORS
	public BundleDAO (EconomyBO economyData) : base (economyData) {
		this.dataBO 					= economyData.bundles;
		this.bundlesStarterPack 		= economyData.starter_pack;
	}
	#endregion
	#region MAIN METHODS
	/// <summary>
	/// Gets the bundles.
	/// </summary>
	/// <returns>The bundles.</returns>
	public List<Bundle> GetBundles () {
		List<Bundle> result = new List<Bundle> ();
		// Rows with value_1 of zero or less are skipped, so the result can be shorter than dataBO
		// or empty.
		for (int i = 0, j = this.dataBO.Length; i < j; i++) {
			BundleBO bundleBO = this.dataBO[i];
			if (bundleBO.value_1 > 0) {
				// item_1 names the currency of the price and value_1 gives its amount. console_id
				// becomes the bundle's idBillingStore.
				result.Add (new Bundle ("aom.zombie.survival."+bundleBO.bundle_id, bundleBO.console_id, new Price (bundleBO.value_1, (CurrencyType)Enum.Parse(typeof(CurrencyType), bundleBO.item_1)), bundleBO.discount));
			}
		}
		return result;
	}
	/// <summary>
	/// Gets the starter bundle.
	/// </summary>
	/// <returns>The starter bundle.</returns>
	public Bundle GetStarterBundle () {
		// Only the first starter row is read; any further rows are ignored.
		BundleStarterBO starterBO = this.bundlesStarterPack[0];
		return new Bundle ("aom.zombie.survival."+starterBO.bundle_id, starterBO.console_id, new Price (starterBO.value_1, (CurrencyType)Enum.Parse(typeof(CurrencyType), starterBO.item_1)), starterBO.discount);		
	}
	/// <summary>
	/// Gets bundlest to billing manager. 
	/// </summary>
	/// <returns>The bundlest to billing manager.</returns>
	public VirtualBundle[] GetBundlesToBillingManager () {
		List<VirtualBundle> result = new List<VirtualBundle>();
		BundleStarterBO starterBO = this.bundlesStarterPack[0];
		// The starter entry goes first with one fixed market amount, ahead of the regular bundles,
		// which all share a different fixed amount.
		result.Add (new VirtualBundle("aom.zombie.survival."+starterBO.bundle_id, starterBO.bundle_id, new BillingGainBundle(starterBO.bundle_id), new PurchaseTypeMarket(starterBO.console_id, 1.99)));
		for (int i = 0, j = this.dataBO.Length; i < j; i++) {
			BundleBO bundleBO = this.dataBO[i];
			if (bundleBO.value_1 > 0) {
				result.Add (new VirtualBundle("aom.zombie.survival."+bundleBO.bundle_id, bundleBO.bundle_id, new BillingGainBundle(bundleBO.bundle_id), new PurchaseTypeMarket(bundleBO.console_id, 4.99)));
			}
		}
		return result.ToArray ();
	}
	/// <summary>
	/// Gets bundlest tu billing fake manager.
	/// </summary>
	/// <returns>The bundlest tu billing fake manager.</returns>
	public VirtualBundle[] GetBundlesFakeToBillingManager () {
		// Tracks the console ids already added, so bundle rows that share a console_id yield a
		// single entry. The starter's console_id is not recorded, so a bundle row with that same
		// id still gets its own entry.
		List<string> controlDuplicates = new List<string>();
		List<VirtualBundle> result = new List<VirtualBundle>();
		BundleStarterBO starterBO = this.bundlesStarterPack[0];
		// The id, the item id and the gain all use console_id here, not the prefixed bundle_id.
		result.Add (new VirtualBundle(starterBO.console_id, starterBO.console_id, new BillingGainBundle(starterBO.console_id), new PurchaseTypeMarket(starterBO.console_id, 1.99)));
		for (int i = 0, j = this.dataBO.Length; i < j; i++) {
			BundleBO bundleBO = this.dataBO[i];
			if (bundleBO.value_1 > 0 && !controlDuplicates.Contains (bundleBO.console_id)) {
				result.Add (new VirtualBundle(bundleBO.console_id, bundleBO.console_id, new BillingGainBundle(bundleBO.console_id), new PurchaseTypeMarket(bundleBO.console_id, 4.99)));
				controlDuplicates.Add (bundleBO.console_id);
			}
		}
		return result.ToArray ();
	}
	/// <summary>
	/// Gets the starter bundle timer.
	/// </summary>
	/// <returns>The starter bundle timer.</returns>
	public int GetStarterBundleTimer () {
		// IAPChronometer.Load passes this value to the offer chronometer's controller.
		return this.bundlesStarterPack [0].timer;
	}
	#endregion

} // class
