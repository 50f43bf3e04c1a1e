/*
 * Serializable records for bundle offers and for the cooldown and duration parameters of offers.
 */
using UnityEngine;
using System;
[Serializable]
public class BundleBO
{
	public string bundle_id;
	public string console_id;
	public string item_1;
	public int value_1;
	public int discount;
}
[Serializable]
public class BundleOfferParamsBO
{
	public int cooldown_min;
	public int cooldown_max;
	public int offer_time;
}
