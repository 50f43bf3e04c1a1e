/*
 * Holds the ad settings from the economy data and exposes the first-interstitial time, the video
 * reward value and the player tiers as AdsPlayer objects.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class AdsDAO : GenericDAO
{
	[SerializeField]
	private AdsBO adsBO;
	[SerializeField]
	private AdsPlayerBO[] adsPlayerBO;

	public AdsDAO(EconomyBO economyData) : base(economyData)
	{
		// Only the first ads entry is read, and an empty array throws here.
		adsBO = economyData.ads[0];
		adsPlayerBO = economyData.ads_player;
	}
		
	public int GetTimeFirstIntersticial()
	{
		return adsBO.time_first_ad;
	}

	public AdsPlayer[] GetAdsPlayers()
	{
		List<AdsPlayer> listAdsPlayer = new List<AdsPlayer> ();
		for(int i = 0, l = adsPlayerBO.Length; i < l; i++)
		{
			AdsPlayerBO playerBO = adsPlayerBO[i];
			// Entries with zero or negative days are skipped, so entries with days 0, 3 and 7 give
			// two tiers.
			if(playerBO.days_played_without_purchase > 0)
			{
				listAdsPlayer.Add (new AdsPlayer (playerBO.days_played_without_purchase, playerBO.time_between_interstitial, playerBO.max_video_views, playerBO.percentage_admob, playerBO.percentage_crosspromo));
			}
		}
		return listAdsPlayer.ToArray ();
	}

	public int GetHCToWatchVideo()
	{
		return adsBO.video_reward_sc;
	}
}
