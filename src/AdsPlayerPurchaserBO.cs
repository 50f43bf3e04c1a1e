/*
 * Serializable ad settings record with the same fields as AdsPlayerBO.
 */
using System;

[Serializable]
public class AdsPlayerPurchaserBO
{
	public int days_played_without_purchase;
	public int time_between_interstitial;
	public int max_video_views;
	public int percentage_admob;
	public int percentage_crosspromo;
}
