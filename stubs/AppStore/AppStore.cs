// Stand-in for the app store's in-app billing service: it is initialised with the product ids on
// sale and answers each purchase request on a later frame. It takes no money, so a purchase is
// answered Failed (unpaid) unless a test itself sets AppStore.Answer.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AppStore
{
	public enum PurchaseResult { Failed, Paid, Cancelled }

	/// <summary>
	/// What the store answers to a purchase of a known product. Failed unless a test sets it.
	/// </summary>
	public static PurchaseResult Answer = PurchaseResult.Failed;

	static readonly HashSet<string> products = new HashSet<string>();

	/// <summary>
	/// Registers the products; done(true) comes on a later frame.
	/// </summary>
	public static void Initialize(string[] productIds, Action<bool> done)
	{
		products.Clear();
		products.UnionWith(productIds);
		Debug.Log("AppStore: Initialize " + string.Join(", ", productIds));
		Engine.Later(() => done(true));
	}

	/// <summary>
	/// Asks to buy a product; the answer comes on a later frame. An unknown product fails.
	/// </summary>
	public static void Purchase(string productId, Action<PurchaseResult> callback)
	{
		Debug.Log("AppStore: Purchase " + productId);
		Engine.Later(() =>
		{
			PurchaseResult result = products.Contains(productId) ? Answer : PurchaseResult.Failed;
			Debug.Log("AppStore: Purchase " + productId + " answered " + result);
			callback(result);
		});
	}
}
