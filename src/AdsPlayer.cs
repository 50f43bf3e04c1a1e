using System;

/// <summary>
/// One ads tier of AdsPlayerManager: used while the days played stay below days.
/// </summary>
[Serializable]
public class AdsPlayer
{
	public int days;
	public int secondsBetweenAds;
	public int maxVideosView;
	/// <summary>Weight of network ads (AdMob).</summary>
	public int percentageOutside;
	/// <summary>Weight of in-house cross-promotion ads.</summary>
	public int percentageInside;

	public AdsPlayer(int days, int secondsBetweenAds, int maxVideosView, int percentageOutside, int percentageInside)
	{
		this.days = days;
		this.secondsBetweenAds = secondsBetweenAds;
		this.maxVideosView = maxVideosView;
		this.percentageOutside = percentageOutside;
		this.percentageInside = percentageInside;
	}
}
