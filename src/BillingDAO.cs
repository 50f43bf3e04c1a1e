/*
 * Holds the billing pack rows from the parsed economy data. On request it gives a virtual currency
 * pack its price by matching the pack's type number to a row.
 */
using UnityEngine;
using System;

[Serializable]
public class BillingDAO : GenericDAO {
	#region ATTRIBUTES
	[SerializeField] private BillingPackBO[] dataBO;
	#endregion	
	#region CONSTRUCTORS
	public BillingDAO (EconomyBO economyData) : base (economyData) {
		this.dataBO = economyData.billing_pack;
	}
	#endregion
	
	#region MAIN METHODS
	/// <summary>
	/// Sets up related billing pack. 
	/// </summary>
	/// <param name="pack">Pack.</param>
	public void LoadBillingPack(VirtualCurrencyPack pack) {
		// Finds the first row whose integer type equals the pack's enum value. With no match the
		// pack is left unchanged.
		BillingPackBO row = Array.Find<BillingPackBO>(dataBO, x => x.type == (int)pack.type);
		if (row != null) {
			// The row's currency string must be a CurrencyType name, or Enum.Parse throws
			// ArgumentException.
			pack.gain = new BillingPack (new Price (row.amount, (CurrencyType)Enum.Parse(typeof(CurrencyType), row.currency)));
		}
	}
	#endregion
} // class
