/*
 * Serializable ad settings: one global entry, plus per-player tiers that AdsDAO reads.
 */
using System;
using UnityEngine;
[Serializable]
public class AdsBO
{
	public int time_first_ad;
	public int video_reward_sc;
}
[Serializable]
public class AdsPlayerBO
{
	public int days_played_without_purchase;
	public int time_between_interstitial;
	public int max_video_views;
	public int percentage_admob;
	public int percentage_crosspromo;
}
