/*
 * Serializable record for one daily mission entry in the economy data.
 */
using System;
using UnityEngine;
[Serializable]
public class DailyMissionsBO 
{
	public string id;
	public int type;
	public string icon;
	public int amount_to_reach;
	public string reward_type;
	public int reward_amount;
}
