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
		// Requires at least one ads entry. Any entries after the first are ignored.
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
			AdsPlayerBO bO = adsPlayerBO[i];
			// Rows with zero or fewer days_played_without_purchase are left out of the result.
			if(bO.days_played_without_purchase > 0)
			{
				listAdsPlayer.Add (new AdsPlayer (bO.days_played_without_purchase, bO.time_between_interstitial, bO.max_video_views, bO.percentage_admob, bO.percentage_crosspromo));
			}
		}
		return listAdsPlayer.ToArray ();
	}

	public int GetHCToWatchVideo()
	{
		return adsBO.video_reward_sc;
	}
}
