/*
 * Serializable record for one achievement entry, which AchievementDAO turns into an Achievment.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementBO
{
	public string id;
	public int type;
	public string icon;
	public string gpg_id;
	public string app_id;
	public int amount_to_reach;
	public string reward_type;
	public int reward_amount;
}
