/*
 * Serializable records for daily gift rewards and for the timing between gifts.
 */
using System;
using UnityEngine;
[Serializable]
public class DailyGiftBO
{
	public string id;
	public int type;
	public string reward_type;
	public int reward_amount;
}
[Serializable]
public class DailyGiftParamsBO
{
	public int time_between_items;
	public int time_between_reload;
}
