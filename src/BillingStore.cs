/*
 * Defines a Unity-serializable catalog of in-app purchase items. It holds one hard currency, six
 * consumable coin packs and one non-consumable that removes ads. Each item pairs a prefixed store
 * product id and a short item id with what it grants and its market price. The public arrays and
 * the purchase flag are fields that Unity can serialize with the object.
 */
using System;
using UnityEngine;

[Serializable]
public class BillingStore
{
	public const string GIVE_ALL = "give_all";
	/// <summary>
	/// These pack-id constants equal the short item ids used in packs below. Looking up
	/// HARD_5_PACK_ID matches the MEGA pack, which grants 500 hard coins for 7.99.
	/// </summary>
	public const string HARD_1_PACK_ID = "coins_turtle_pack_10";
	public const string HARD_2_PACK_ID = "coins_turtle_pack_50";
	public const string HARD_3_PACK_ID = "coins_turtle_pack_100";
	public const string HARD_4_PACK_ID = "coins_turtle_pack_200";
	public const string HARD_5_PACK_ID = "coins_turtle_pack_500";
	public const string HARD_6_PACK_ID = "coins_turtle_pack_1000";

		
	/// <summary>
	/// The remove-ads non-consumable below reuses this value as its item id.
	/// </summary>
	public const string ADS_NC_ID = "ads_001";
	
	private const string ADS_INSTERSTICIAL_ID = "ads_intersticial_001";

	public bool HasBuyRemoveAds;

	/// <summary>
	/// Only the HARD currency exists, and every pack's Price is set in it.
	/// </summary>
	public VirtualCurrency[] currencys = new VirtualCurrency[] {
		new VirtualCurrency(CurrencyType.HARD)
	};

	/// <summary>
	/// Each entry lists its tier, full store id, short item id, the coins granted and the market id
	/// with its price. The largest tier grants 1000 coins for 9.99.
	/// </summary>
	public VirtualCurrencyPack[] packs = new VirtualCurrencyPack[] {
		new VirtualCurrencyPack(
			CurrencyPackType.STARTER, 
			"garbefen.zombie.survival.coins_turtle_pack_10",
			"coins_turtle_pack_10", 
			new BillingPack(new Price(10, CurrencyType.HARD)), 
			new PurchaseTypeMarket("coins_turtle_pack_10", 0.99)
		),

		new VirtualCurrencyPack(
			CurrencyPackType.BASIC, 
			"garbefen.zombie.survival.coins_turtle_pack_50",
			"coins_turtle_pack_50", 
			new BillingPack(new Price(50, CurrencyType.HARD)), 
			new PurchaseTypeMarket("coins_turtle_pack_50", 1.99)
		),

		new VirtualCurrencyPack(
			CurrencyPackType.MEDIUM, 
			"garbefen.zombie.survival.coins_turtle_pack_100",
			"coins_turtle_pack_100", 
			new BillingPack(new Price(100, CurrencyType.HARD)), 
			new PurchaseTypeMarket("coins_turtle_pack_100", 3.99)
		),

		new VirtualCurrencyPack(
			CurrencyPackType.BIG, 
			"garbefen.zombie.survival.coins_turtle_pack_200",
			"coins_turtle_pack_200", 
			new BillingPack(new Price(200, CurrencyType.HARD)), 
			new PurchaseTypeMarket("coins_turtle_pack_200", 5.99)
		),

		new VirtualCurrencyPack(
			CurrencyPackType.MEGA, 
			"garbefen.zombie.survival.coins_turtle_pack_500",
			"coins_turtle_pack_500", 
			new BillingPack(new Price(500, CurrencyType.HARD)), 
			new PurchaseTypeMarket("coins_turtle_pack_500", 7.99)
		),

		new VirtualCurrencyPack(
			CurrencyPackType.ULTIMATED, 
			"garbefen.zombie.survival.coins_turtle_pack_1000",
			"coins_turtle_pack_1000", 
			new BillingPack(new Price(1000, CurrencyType.HARD)), 
			new PurchaseTypeMarket("coins_turtle_pack_1000", 9.99)
		)
		
	};

	public VirtualNonConsumible[] noConsumibles = new VirtualNonConsumible[] {

		new VirtualNonConsumible (
			CurrencyNoConsumbileType.ADS,
			"garbefen.zombie.survival.ads_001",
			ADS_NC_ID, 
			new BillingRemoveAds (), 
			new PurchaseTypeMarket ("ads_001", 4.99)
		)
	};

	/// <summary>
	/// Both bundle arrays start empty, so looping over them yields no items.
	/// </summary>
	public VirtualBundle[] bundles = new VirtualBundle[]{};

	public VirtualBundle[] bundlesFake = new VirtualBundle[]{};

}
