/*
 * Root of the serialized economy data, with one array per section. The DAOs read these arrays in
 * their constructors: achievement for AchievementDAO, and ads and ads_player for AdsDAO.
 */
using System; 
using UnityEngine;
[Serializable]
public class EconomyBO
{
	public BillingPackBO[] billing_pack;
	public AchievementBO[] achievement;
	public DailyMissionsBO[] daily_mission;
	public DailyGiftBO[] daily_gifts;
	public BundleBO[] bundles;
	public BundleStarterBO[] starter_pack;
	public BundleOfferParamsBO[] bundle_offer_parameters;
	public EnemyBO[] enemy;
	public SuitBO[] suit;
	public WeaponGunBO[] weapon_gun;
	public WeaponThrowableBO[] weapon_throwable;
	public AdsBO[] ads;
	public AdsPlayerBO[] ads_player;
	public AdsPlayerPurchaserBO[] ads_player_purchaser;
}
