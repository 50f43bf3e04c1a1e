/*
 * Reads the bundle offer timing parameters, always from the first row, and picks a random cooldown
 * between the row's minimum and maximum.
 */
using System;
using UnityEngine;

[Serializable]
public class BundleOfferParamsDAO : GenericDAO {
	#region ATTRIBUTES
	[SerializeField] private BundleOfferParamsBO[] dataBO;
	#endregion	
	#region CONSTRUCTORS
	public BundleOfferParamsDAO (EconomyBO economyData) : base (economyData) {
		this.dataBO = economyData.bundle_offer_parameters;
	}
	#endregion	
	#region GETERS
	private float GetCoolDownMin () {
		return dataBO [0].cooldown_min;
	}
	private float GetCoolDownMax () {
		return dataBO [0].cooldown_max;
	}
	public float GetOfferTime () {
		return dataBO [0].offer_time;
	}
	public float GetRandomTime () {
		// IAPChronometer uses this for the waiting chronometer, so each of its Load calls draws a
		// new value.
		return RandomCustom.Range (GetCoolDownMin (), GetCoolDownMax ());
	}
	#endregion
}
