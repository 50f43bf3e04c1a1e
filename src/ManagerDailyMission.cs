/*
 * Tracks daily missions from gameplay events through to claimed rewards. Each gameplay or ad event
 * advances one group of tiered missions through AdvanceMissions, which marks finished missions
 * complete, saves them and shows a notification, and a new day resets every mission. Load swaps in
 * groups built from the economy data and restores each mission's saved state; it must run before
 * OnNewDay or GetMissionById, because both read the combined dailyMissions list. The window
 * classes lay those missions out four to a row and let the player claim a complete mission's
 * reward, either directly or after an ad.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerDailyMission : Singleton<ManagerDailyMission>
{
	/// <summary>
	/// Holds all groups joined in the order Load adds them, and the window lays the missions out in
	/// that order, four to a row.
	/// </summary>
	public List<DailyMission> dailyMissions;
	/// <summary>
	/// These inline groups are used only until Load replaces them, so events that arrive between
	/// OnEnable and Start advance these.
	/// </summary>
	private List<DailyMission> shootInGame = new List<DailyMission>()
	{
		new DailyMission("B","SHOOT_10_DM",10,new RewardDailyMission(CurrencyType.ALL,150)),
		new DailyMission("B","SHOOT_30_DM",30,new RewardDailyMission(CurrencyType.ALL,500)),
		new DailyMission("B","SHOOT_80_DM",80,new RewardDailyMission(CurrencyType.ALL,1000)),
		new DailyMission("B","SHOOT_100_DM",100,new RewardDailyMission(CurrencyType.ALL,3000))
	};

	private List<DailyMission> shootThrowableInGame = new List<DailyMission>()
	{
		new DailyMission("D","SHOOT_THROWABLE_10_DM",10,new RewardDailyMission(CurrencyType.ALL,150)),
		new DailyMission("D","SHOOT_THROWABLE_30_DM",30,new RewardDailyMission(CurrencyType.ALL,500)),
		new DailyMission("D","SHOOT_THROWABLE_80_DM",80,new RewardDailyMission(CurrencyType.ALL,1000)),
		new DailyMission("D","SHOOT_THROWABLE_100_DM",100,new RewardDailyMission(CurrencyType.ALL,3000))
	};

	private List<DailyMission> coinsCollected = new List<DailyMission>()
	{
		new DailyMission("a","COINS_COLLECTED_10_DM",10,new RewardDailyMission(CurrencyType.HARD,250)),
		new DailyMission("a","COINS_COLLECTED_30_DM",30,new RewardDailyMission(CurrencyType.HARD,500)),
		new DailyMission("a","COINS_COLLECTED_80_DM",80,new RewardDailyMission(CurrencyType.HARD,1000)),
		new DailyMission("a","COINS_COLLECTED_100_DM",100,new RewardDailyMission(CurrencyType.HARD,3000))
	};

	private List<DailyMission> enemyDestroy = new List<DailyMission>()
	{
		new DailyMission("C","ENEMY_DESTROY_10_DM",10,new RewardDailyMission(CurrencyType.HARD,250)),
		new DailyMission("C","ENEMY_DESTROY_30_DM",30,new RewardDailyMission(CurrencyType.HARD,500)),
		new DailyMission("C","ENEMY_DESTROY_80_DM",80,new RewardDailyMission(CurrencyType.HARD,1000)),
		new DailyMission("C","ENEMY_DESTROY_100_DM",100,new RewardDailyMission(CurrencyType.HARD,3000))
	};

	private List<DailyMission> watchVideos = new List<DailyMission>()
	{
		new DailyMission("b","WATCH_VIDEOS_5_DM",5,new RewardDailyMission(CurrencyType.ALL,3)),
		new DailyMission("b","WATCH_VIDEOS_10_DM",10,new RewardDailyMission(CurrencyType.ALL,3)),
		new DailyMission("b","WATCH_VIDEOS_15_DM",15,new RewardDailyMission(CurrencyType.ALL,3)),
		new DailyMission("b","WATCH_VIDEOS_20_DM",20,new RewardDailyMission(CurrencyType.ALL,3))
	};

	private void OnEnable()
	{
		GamePlayEvents.OnShootInGame += AddShootInGame;
		GamePlayEvents.OnShootThrowableInGame += AddShootThrowableInGame;
		GamePlayEvents.OnPickedCoin += AddCoinInGame;
		GamePlayEvents.OnEnemyDestroy += AddDestroyEnemy;
		ManagerAds.OnWatchVideoRewards += OnWatchVideoRewards;
		// An auto-load rebuilds all groups as new objects, so references held elsewhere go stale;
		// item views re-fetch missions by id for this reason.
		AutoSaveLoadController.OnAutoLoad += Load;

		ManagerTime.OnNewDay += OnNewDay;
	}

	private void OnDisable()
	{
		GamePlayEvents.OnShootInGame -= AddShootInGame;
		GamePlayEvents.OnShootThrowableInGame -= AddShootThrowableInGame;
		GamePlayEvents.OnPickedCoin -= AddCoinInGame;
		GamePlayEvents.OnEnemyDestroy -= AddDestroyEnemy;
		ManagerAds.OnWatchVideoRewards -= OnWatchVideoRewards;
		AutoSaveLoadController.OnAutoLoad -= Load;

		ManagerTime.OnNewDay -= OnNewDay;
	}

	private void Start()
	{
		// OnEnable has already run at this point, so the handlers are subscribed before the groups
		// are loaded.
		Load ();
	}

	private void OnNewDay()
	{
		// Relies on Load having built dailyMissions.
		for(int i =0, l = dailyMissions.Count; i < l; i++)
		{
			dailyMissions[i].Reset();
		}
		// The claim badge is recomputed after the resets so it follows the new statuses, and the
		// reload event lets open views redraw.
		CheckDailyMissionCompleteNotifications ();
		GamePlayEvents.ReloadDailyMission();
	}

	/// <summary>
	/// Each handler ignores its arguments, so one coin, one enemy or one video counts as a single
	/// step whatever its amount or score.
	/// </summary>
	private void AddCoinInGame(int amount, GameObject go, CurrencyType currencyType)
	{
		AdvanceMissions (coinsCollected);
	}

	private void AddShootInGame()
	{
		AdvanceMissions (shootInGame);
	}

	private void AddShootThrowableInGame()
	{
		AdvanceMissions (shootThrowableInGame);
	}

	private void AddDestroyEnemy(int score)
	{
		AdvanceMissions (enemyDestroy);
	}

	private void OnWatchVideoRewards()
	{
		AdvanceMissions (watchVideos);
	}

	private void AdvanceMissions(List<DailyMission> missions)
	{
		List<MessageNotification> messageNotifications = new List<MessageNotification> ();
		// Works on a snapshot of only the incomplete missions, so complete and claimed tiers stop
		// counting. Every tier of a group advances on the same event: with tiers 10, 30, 80 and
		// 100, each event calls Increase(1) on every tier still incomplete until its Check passes.
		DailyMission[] incompleteMissions = Array.FindAll (missions.ToArray(), x => x .status == DailyMissionStatus.INCOMPLETE);
		foreach(DailyMission mission in incompleteMissions)
		{
			mission.Increase (1);
			if(mission.Check())
			{
				// The status is set before Save so that the saved state records the completion.
				mission.status = DailyMissionStatus.COMPLETE;
				mission.Save();
				messageNotifications.Add (new MessageNotification (mission.id, mission.iconName));
				// This only raises the badge flag; clearing it is left to
				// CheckDailyMissionCompleteNotifications.
				Singleton<ManagerPushNotifications>.instance.notificacionDailyMissionReadyToClaim.mustShow = true;
			}
		}

		// All missions finished by one event are shown together in a single batch.
		if(messageNotifications.Count > 0)
		{
			Singleton<GameNotificationController>.instance.showMessage(messageNotifications);
		}
	}

	public void Load()
	{
		// Each group comes from the DAO by type, and the order of the AddRange calls below fixes
		// the layout order in the window.
		shootInGame = Singleton<EconomyManager>.instance.dailyMissionDAO.LoadByType (DailyMissionType.SHOOT);
		shootThrowableInGame = Singleton<EconomyManager>.instance.dailyMissionDAO.LoadByType (DailyMissionType.SHOOT_THROWABLE);
		coinsCollected = Singleton<EconomyManager>.instance.dailyMissionDAO.LoadByType (DailyMissionType.COLLECTED_COINS);
		enemyDestroy = Singleton<EconomyManager>.instance.dailyMissionDAO.LoadByType (DailyMissionType.DESTROY_ENEMY);
		watchVideos = Singleton<EconomyManager>.instance.dailyMissionDAO.LoadByType (DailyMissionType.WATCH_VIDEOS);

		dailyMissions = new List<DailyMission> ();
		dailyMissions.AddRange (shootInGame);
		dailyMissions.AddRange (shootThrowableInGame);
		dailyMissions.AddRange (coinsCollected);
		dailyMissions.AddRange (enemyDestroy);
		dailyMissions.AddRange (watchVideos);

		foreach(DailyMission mission in dailyMissions) 
		{
			// Restores each mission's saved state once the combined list is built.
			mission.Load ();
		}
		CheckDailyMissionCompleteNotifications ();
	}

	public DailyMission GetMissionById(string id)
	{
		// Returns the first mission with that id, or null if none matches.
		return Array.Find (dailyMissions.ToArray(), x => x.id == id);
	}

	public void CheckDailyMissionCompleteNotifications(){
		// Recomputes the flag from scratch: true while any mission is COMPLETE, false otherwise.
		if(Array.Find (dailyMissions.ToArray (), x => x.status == DailyMissionStatus.COMPLETE) != null){
			Singleton<ManagerPushNotifications>.instance.notificacionDailyMissionReadyToClaim.mustShow = true;
		}else{
			Singleton<ManagerPushNotifications>.instance.notificacionDailyMissionReadyToClaim.mustShow = false;
		}
	}
}

/// <summary>
/// A reward paid in one currency; Give wraps the amount and currency in a Price for ManagerBilling.
/// </summary>
public class RewardDailyMission : Rewards
{
	public int amount;
	public CurrencyType currency;

	public RewardDailyMission(CurrencyType currency, int amount)
	{
		this.currency = currency;
		this.amount = amount;
	}

	public void Give()
	{
		Singleton<ManagerBilling>.instance.Give (new Price(amount,currency));
	}
}

/// <summary>
/// Window that builds the mission rows once and refreshes them on every enable.
/// </summary>
public class GUIWScDailyMission : MonoBehaviour
{
	public GameObject prefab;
	public UIGrid gridView;

	private DailyMission[] elements;

	private void OnEnable ()
	{
		Load ();
	}

	private void Load ()
	{
		// Rows are built only the first time the window opens, and later enables just refresh the
		// existing items.
		if (elements == null || elements.Length == 0)
		{
			elements = Singleton<ManagerDailyMission>.instance.dailyMissions.ToArray ();
			int index = 0;

			// The row count is elements.Length / 4 with integer division, so 20 missions give 5
			// rows and 22 still give 5. Each row's items take the next missions in list order
			// through the shared index.
			for (int i = 0, l = elements.Length / 4; i < l; i++)
			{
				GameObject row = NGUITools.AddChild (gridView.gameObject, prefab);

				GUIWdDailyMissionItem[] items = row.GetComponentsInChildren<GUIWdDailyMissionItem> ();

				for (int j = 0, count = items.Length; j < count; j++)
				{
					items [j].Init (elements [index]);
					index++;
				}
			}
			// Lays the new rows out in the grid after all of them are added.
			gridView.Reposition ();
		}
		RefreshUI ();
	}

	private void RefreshUI ()
	{
		foreach (Transform transformRow in gridView.GetChildList ())
		{

			GUIWdDailyMissionItem[] items = transformRow.gameObject.GetComponentsInChildren<GUIWdDailyMissionItem> ();
			for (int i = 0, l = items.Length; i < l; i++)
			{
				items [i].Refresh ();
			}
		}
	}
}
/// <summary>
/// View for one mission that fetches the live mission by id on each refresh.
/// </summary>
public class GUIWdDailyMissionItem : MonoBehaviour
{
	[Header("Property")]
	public UILabel lblTitulo;
	public UILabel spIcon;

	[Header("Reward")]
	public UILabel lblAmount;
	public UISprite spCurrency;

	[Header("State")]
	public UILabel lblState;
	public UISprite spBackgroundState;

	[Header("State X2")]
	public UISprite spBackgroundStateX2;


	[Header("State Claimed")]
	public UISprite spBackgroundStateClaimed;
	[Header("Widgets Claimed")]
	public UIWidget wdNotClaimed;
	public UIWidget wdClaimed;



	[Header("Progress")]
	public UILabel lblPercentage;
	public UISprite spProgressFlip;

	[Header("Progress")]
	public TweenRotation tweenRotationCanClaim;
	public TweenRotation tweenRotationClaim;

	private DailyMission mission;

	public void Init (DailyMission mission)
	{
		this.mission = mission;
		Refresh ();
	}

	private void OnDisable ()
	{
		// Rewinds the can-claim spin so that it starts from the beginning when shown again.
		if(tweenRotationCanClaim.enabled)
		{
			tweenRotationCanClaim.ResetToBeginning ();
		}
	}

	public void Claim ()
	{
		// Only COMPLETE pays out; INCOMPLETE plays an error sound and CLAIMED does nothing.
		switch(mission.status)
		{
		case DailyMissionStatus.INCOMPLETE:
			Singleton<ManagerAudio>.instance.clipsController.PlayButtonWrong ();
			break;
		case DailyMissionStatus.COMPLETE:
			// Passes false here, where the ad path passes true.
			mission.Give (false);
			Singleton<ManagerAudio>.instance.clipsController.PlayCashMachine ();
			StartCoroutine (OnClaim ());
			break;
		case DailyMissionStatus.CLAIMED:
			break;
		}
	}

	public void ClaimX2 ()
	{
		switch(mission.status)
		{
		case DailyMissionStatus.INCOMPLETE:
			Singleton<ManagerAudio>.instance.clipsController.PlayButtonWrong ();
			break;
		case DailyMissionStatus.COMPLETE:
			// The reward is given only when the ad system invokes _ClaimX2; nothing is paid here.
			Singleton<ManagerAds>.instance.LoadNewAdInterstitial (_ClaimX2);
			break;
		case DailyMissionStatus.CLAIMED:
			break;
		}
	}

	private void _ClaimX2 ()
	{
		mission.Give (true);
		Singleton<ManagerAudio>.instance.clipsController.PlayCashMachine ();
		StartCoroutine (OnClaim ());
	}

	private IEnumerator OnClaim ()
	{
		tweenRotationClaim.enabled = true;
		tweenRotationClaim.PlayForward ();
		// Waits half a second for the claim spin, then stops the can-claim spin and redraws with
		// the new status.
		yield return new WaitForSeconds (0.5f);

		tweenRotationCanClaim.ResetToBeginning ();
		tweenRotationCanClaim.enabled = false;
		Refresh ();
	}

	public void Refresh ()
	{
		// Re-fetches by id because ManagerDailyMission.Load may have replaced the mission object
		// this view was given.
		mission = Singleton<ManagerDailyMission>.instance.GetMissionById (mission.id);

		lblTitulo.text = Singleton<ManagerLanguage>.instance.GetText (mission.id);
		lblAmount.text = mission.reward.amount + string.Empty;

		float percent = mission.Percentage ();
		// Percentage is used as a fraction, so 0.456 shows 46% and fills the bar to 0.456.
		lblPercentage.text = Mathf.RoundToInt (percent * 100) + "%";
		spProgressFlip.fillAmount = percent;
		spIcon.text = mission.iconName;
		// Shown again for a mission that a new day took back from CLAIMED.
		NGUITools.SetActive (lblAmount.gameObject, true);

		// Each status sets one shared colour on every label and sprite: grey for incomplete, gold
		// for claimable and blue for claimed.
		switch(mission.status)
		{
		case DailyMissionStatus.INCOMPLETE:
			lblState.text = Singleton<ManagerLanguage>.instance.GetText ("Uncomplete");
			lblTitulo.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lblPercentage.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			spBackgroundStateX2.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			spProgressFlip.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			spCurrency.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lblAmount.color = Singleton<GUIUtilsManager>.instance.itemGrey;

			NGUITools.SetActive (wdNotClaimed.gameObject, true);
			NGUITools.SetActive (wdClaimed.gameObject, false);
			break;
		case DailyMissionStatus.COMPLETE:
			lblState.text = Singleton<ManagerLanguage>.instance.GetText ("Claim");
			lblTitulo.color = Singleton<GUIUtilsManager>.instance.itemGold;
			lblPercentage.color = Singleton<GUIUtilsManager>.instance.itemGold;
			spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGold;
			spBackgroundStateX2.color = Singleton<GUIUtilsManager>.instance.itemGold;
			spProgressFlip.color = Singleton<GUIUtilsManager>.instance.itemGold;
			spCurrency.color = Singleton<GUIUtilsManager>.instance.itemGold;
			lblAmount.color = Singleton<GUIUtilsManager>.instance.itemGold;

			NGUITools.SetActive (wdNotClaimed.gameObject, true);
			NGUITools.SetActive (wdClaimed.gameObject, false);
			// Starts the can-claim spin that OnClaim and OnDisable later rewind.
			tweenRotationCanClaim.enabled = true;
			tweenRotationCanClaim.PlayForward ();
			break;
		case DailyMissionStatus.CLAIMED:
			lblState.text = Singleton<ManagerLanguage>.instance.GetText ("Claimed");
			lblTitulo.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			lblPercentage.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			spBackgroundStateX2.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			spProgressFlip.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			spCurrency.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			lblAmount.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			spBackgroundStateClaimed.color = Singleton<GUIUtilsManager>.instance.itemBlue;

			NGUITools.SetActive (wdNotClaimed.gameObject, false);
			NGUITools.SetActive (wdClaimed.gameObject, true);
			// Hides the reward amount once the mission is claimed.
			NGUITools.SetActive (lblAmount.gameObject, false);
			break;
		}
	}
}

/// <summary>
/// Launches the daily-mission tutorial step each time this object is enabled.
/// </summary>
public class GUIWdDailyMissionTutorialStep : MonoBehaviour
{
	private void OnEnable ()
	{
		Singleton<ManagerTutorial>.instance.infoDailyMission.LaunchStep ();
	}
}
