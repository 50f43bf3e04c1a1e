/*
 * Serializable record for one billing pack in the economy data.
 */
using System;
using UnityEngine;

[Serializable]
public class BillingPackBO
{
	public string id;
	public int type;
	public string currency;
	public int amount;
}
