/*
 * Serializable starter-pack record: bundle fields plus a timer value.
 */
using System;
using UnityEngine;
[Serializable]
public class BundleStarterBO
{
	public string bundle_id;
	public string console_id;
	public string item_1;
	public int value_1;
	public int discount;
	public int timer;
}
