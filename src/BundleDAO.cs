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
		for (int i = 0, j = this.dataBO.Length; i < j; i++) {
			BundleBO p = this.dataBO[i];
			if (p.value_1 > 0) {
				// The store id is the fixed prefix plus bundle_id, while idBillingStore keeps
				// console_id as it is.
				result.Add (new Bundle ("aom.zombie.survival."+p.bundle_id, p.console_id, new Price (p.value_1, (CurrencyType)Enum.Parse(typeof(CurrencyType), p.item_1)), p.discount));
			}
		}
		return result;
	}
	/// <summary>
	/// Gets the starter bundle.
	/// </summary>
	/// <returns>The starter bundle.</returns>
	public Bundle GetStarterBundle () {
		BundleStarterBO p = this.bundlesStarterPack[0];
		return new Bundle ("aom.zombie.survival."+p.bundle_id, p.console_id, new Price (p.value_1, (CurrencyType)Enum.Parse(typeof(CurrencyType), p.item_1)), p.discount);		
	}
	/// <summary>
	/// Gets bundlest to billing manager. 
	/// </summary>
	/// <returns>The bundlest to billing manager.</returns>
	public VirtualBundle[] GetBundlesToBillingManager () {
		List<VirtualBundle> tmp = new List<VirtualBundle>();
		BundleStarterBO p = this.bundlesStarterPack[0];
		tmp.Add (new VirtualBundle("aom.zombie.survival."+p.bundle_id, p.bundle_id, new BillingGainBundle(p.bundle_id), new PurchaseTypeMarket(p.console_id, 1.99)));
		for (int i = 0, j = this.dataBO.Length; i < j; i++) {
			BundleBO p2 = this.dataBO[i];
			if (p2.value_1 > 0) {
				tmp.Add (new VirtualBundle("aom.zombie.survival."+p2.bundle_id, p2.bundle_id, new BillingGainBundle(p2.bundle_id), new PurchaseTypeMarket(p2.console_id, 4.99)));
			}
		}
		return tmp.ToArray ();
	}
	/// <summary>
	/// Gets bundlest tu billing fake manager.
	/// </summary>
	/// <returns>The bundlest tu billing fake manager.</returns>
	public VirtualBundle[] GetBundlesFakeToBillingManager () {
		List<string> controlDuplicates = new List<string>();
		List<VirtualBundle> tmp = new List<VirtualBundle>();
		BundleStarterBO p = this.bundlesStarterPack[0];
		tmp.Add (new VirtualBundle(p.console_id, p.console_id, new BillingGainBundle(p.console_id), new PurchaseTypeMarket(p.console_id, 1.99)));
		for (int i = 0, j = this.dataBO.Length; i < j; i++) {
			BundleBO p2 = this.dataBO[i];
			if (p2.value_1 > 0 && !controlDuplicates.Contains (p2.console_id)) {
				tmp.Add (new VirtualBundle(p2.console_id, p2.console_id, new BillingGainBundle(p2.console_id), new PurchaseTypeMarket(p2.console_id, 4.99)));
				controlDuplicates.Add (p2.console_id);
			}
		}
		return tmp.ToArray ();
	}
	/// <summary>
	/// Gets the starter bundle timer.
	/// </summary>
	/// <returns>The starter bundle timer.</returns>
	public int GetStarterBundleTimer () {
		// This is the offer duration IAPChronometer uses for every offer, not just the starter.
		return this.bundlesStarterPack [0].timer;
	}
	#endregion

} // class
