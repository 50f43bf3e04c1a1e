/*
 * Covers daily missions, the daily gift, achievement data, local notifications and in-game
 * messages, reaching gameplay through the GamePlayEvents raisers while on the main menu.
 * OpenMissions opens the daily mission grid, and Cells reads one label field from its twenty cells
 * in the order they are shown. Several tests relaunch on the same prefs file, with Yesterday
 * turning the start into a new day.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Daily missions, daily gift, achievements data, local notifications, in-game messages. Shots,
/// throws, coins and kills happen in the game scene; here they come through the GamePlayEvents raisers
/// the game calls, from the main menu.
/// </summary>
public class MissionTests
{
	static ManagerDailyMission Missions => Singleton<ManagerDailyMission>.instance;

	/// <summary>
	/// Calls the raiser the given number of times; zero or a negative count calls it none.
	/// </summary>
	static void Raise(Action raiser, int times) { for (int i = 0; i < times; i++) raiser(); }

	static void OpenMissions()
	{
		Play.Input("tap MainMenu GoToAchievment");
		Play.Input("tap panelAchievement GoToAchievment");
		Play.Input("tap panelAchievement GoToDailyMission");
	}

	/// <summary>One field of the twenty mission cells, in grid order, joined by spaces.</summary>
	static string Cells(string field) => string.Join(" ", Play.Show().Split('\n')
		.Where(l => l.Contains("/gridView/") && l.Contains("/" + field + ": ")).Select(l => l.Substring(l.IndexOf(": ") + 2)));

	[Fact]
	public void Events_advance_the_missions_a_message_shows_and_claims_pay_once_or_twice_after_the_ad()
	{
		string prefs = Play.PrefsFile();
		Play.Start(prefs);
		// Ten shots complete "Shoot 10 times", and its message is up within 0.5 seconds.
		Raise(GamePlayEvents.ShootInGame, 10);
		GamePlayEvents.ShootThrowableInGame();
		GamePlayEvents.PickedCoin(1, null, CurrencyType.HARD);
		GamePlayEvents.EnemyDestroy(10);
		Play.Input("wait 0.5");
		Assert.Contains("pnNotification(Clone)/lblTitle: Shoot 10 times", Play.Show());
		Play.Input("tap MainMenu GoToWatchVideo");
		Play.Input("tap wdCoinsByVideo WatchAd");
		Play.Input("back");
		OpenMissions();
		// Percentages are rounded down; for example, 10 shots toward "Shoot 30 times" show 33%.
		Assert.Equal("100% 33% 12% 10% 10% 3% 1% 1% 10% 3% 1% 1% 10% 3% 1% 1% 20% 10% 7% 5%", Cells("lblPercentage"));
		Assert.StartsWith("Claim Incomplete Incomplete", Cells("lblState"));
		Assert.StartsWith("Shoot 10 times Shoot 30 times", Cells("lblTitulo"));

		int coins = Play.Coins;
		// The first claim pays 150 and the second pays nothing.
		Play.Input("tap item0 Claim");
		Play.Input("tap item0 Claim");
		Assert.Equal(coins + 150, Play.Coins);
		// Twenty more shots complete the 30-shot mission; ClaimX2 pays nothing until the ad has
		// run, then 2 × 500 a second later.
		Raise(GamePlayEvents.ShootInGame, 20);
		OpenMissions();
		GameObject.Find("item1").SendMessage("ClaimX2");
		Assert.Equal(coins + 150, Play.Coins);
		Play.Input("wait 1");
		Assert.Equal(coins + 150 + 2 * 500, Play.Coins);
		Assert.StartsWith("Claimed Claimed Incomplete", Cells("lblState"));
		Play.NoExceptions();

		Engine.Quit();
		// A relaunch keeps both states and progress, so 30 shots show 100% of 30.
		Play.Start(prefs);
		OpenMissions();
		Assert.StartsWith("Claimed Claimed Incomplete", Cells("lblState"));
		Assert.StartsWith("100% 100% 38% 30% 10%", Cells("lblPercentage"));
		Engine.Quit();
		// With the last day saved as yesterday, all twenty missions restart at 0% and Incomplete.
		Play.Start(prefs, Play.Yesterday);
		OpenMissions();
		Assert.Equal(string.Join(" ", Enumerable.Repeat("0%", 20)), Cells("lblPercentage"));
		Assert.Equal(string.Join(" ", Enumerable.Repeat("Incomplete", 20)), Cells("lblState"));
		Play.NoExceptions();
		File.Delete(prefs);
	}

	[Fact]
	public void All_tiers_of_a_group_advance_together_and_finished_or_claimed_missions_stop_counting()
	{
		Play.Start();
		// Group(row) reads the four tiers starting at index 4 × row as amount:status.
		string Group(int row) => string.Join(" ", Missions.dailyMissions.Skip(4 * row).Take(4).Select(m => m.currentAmount + ":" + m.status));
		Raise(GamePlayEvents.ShootInGame, 10);
		// Once claimed, the first tier stops at 10; of the 35 further shots, the 30-shot tier
		// stops at 30 and is complete, while the others reach 45.
		Missions.GetMissionById("SHOOT_10_DM").Give(false);
		Raise(GamePlayEvents.ShootInGame, 35);
		Assert.Equal("10:CLAIMED 30:COMPLETE 45:INCOMPLETE 45:INCOMPLETE", Group(0));
		Assert.Equal("0:INCOMPLETE 0:INCOMPLETE 0:INCOMPLETE 0:INCOMPLETE", Group(1));
		Play.NoExceptions();
	}

	[Fact]
	public void A_new_day_while_playing_resets_the_missions_the_ready_notice_and_shows_the_claimed_rows_reward_again()
	{
		Play.Start();
		Raise(GamePlayEvents.ShootInGame, 30);
		OpenMissions();
		// After the claim the row's 150 no longer leads the amounts, and the ready-to-claim notice
		// is set.
		Play.Input("tap item0 Claim");
		Play.Input("wait 2");
		Assert.True(Singleton<ManagerPushNotifications>.instance.notificacionDailyMissionReadyToClaim.mustShow);
		Assert.StartsWith("500 1000 3000 150", Cells("lblAmount"));
		// Setting ManagerTime's private lastDay to yesterday by reflection makes the next frame a
		// new day, which clears the notice and brings 150 back to the front.
		Build.Set(Singleton<ManagerTime>.instance, "lastDay", DateTime.Today.AddDays(-1));
		Play.Input("wait 0.1");
		Assert.False(Singleton<ManagerPushNotifications>.instance.notificacionDailyMissionReadyToClaim.mustShow);
		OpenMissions();
		Assert.StartsWith("150 500 1000 3000 150", Cells("lblAmount"));
		Assert.StartsWith("Incomplete Incomplete", Cells("lblState"));
		Play.NoExceptions();
	}

	[Fact]
	public void A_new_day_or_the_testing_panel_makes_the_next_gift_current_kept_across_a_restart()
	{
		string prefs = Play.PrefsFile();
		// Takes the first letter of each gift's status, in order.
		string Gifts() => string.Join(" ", Singleton<ManagerDailyGift>.instance.gifts.Select(g => g.status.ToString()[0]));
		// A development build offers the Testing panel, where SimulateNewDay makes gift one
		// current; a relaunch on a new day then makes gift two current as well.
		Play.Start(prefs, () => Engine.DevelopmentBuild = true);
		Assert.Equal("W W W W W W W", Gifts());
		Play.Input("tap Testing OpenPanelTesting");
		Play.Input("tap Testing SimulateNewDay");
		Assert.Equal("C W W W W W W", Gifts());
		Engine.Quit();
		Play.Start(prefs, Play.Yesterday);
		Assert.Equal("C C W W W W W", Gifts());
		Assert.Equal("DAILY_GIFT_DAY_2", Singleton<ManagerDailyGift>.instance.gifts[1].id);
		Play.NoExceptions();
		File.Delete(prefs);
	}

	[Fact]
	public void Achievements_of_each_type_come_from_the_data()
	{
		Play.Start();
		AchievementDAO dao = Singleton<EconomyManager>.instance.achievementDAO;
		Assert.Empty(dao.LoadByType(AchievementType.NONE));
		// Each entry lists id, icon, platform id, target, currency and amount; the NONE type has
		// no entries.
		Assert.Equal("achievement_kill_500_enemies C YOUR_ACHIEVEMENT_KILL_500_ENEMIES_ID 500 HARD 10, achievement_kill_1000_enemies C YOUR_ACHIEVEMENT_KILL_1000_ENEMIES_ID 1000 HARD 20, achievement_kill_3000_enemies C YOUR_ACHIEVEMENT_KILL_3000_ENEMIES_ID 3000 HARD 50, achievement_kill_5000_enemies C YOUR_ACHIEVEMENT_KILL_5000_ENEMIES_ID 5000 HARD 100",
			string.Join(", ", dao.LoadByType(AchievementType.DESTROY_ENEMY).Select(a => $"{a.id} {a.icon} {a.gpgId} {a.amountToReach} {a.reward.currency} {a.reward.amount}")));
		foreach (AchievementType type in new[] { AchievementType.SHOOT, AchievementType.SHOOT_THROWABLE, AchievementType.COLLECTED_COINS, AchievementType.COLLECTED_HEALTH })
			Assert.Equal(new[] { 500, 1000, 3000, 5000 }, dao.LoadByType(type).Select(a => a.amountToReach));
	}

	[Fact]
	public void Going_to_the_background_schedules_the_notices_with_notifications_on_and_coming_back_cancels_them()
	{
		Play.Start();
		string Scheduled() => string.Join(" | ", LocalNotifications.Scheduled.Select(n => $"{n.id} {n.delayMinutes} {n.title} - {n.message}"));
		// With notifications off, going to the background schedules nothing.
		Play.Input("pause");
		Assert.Empty(LocalNotifications.Scheduled);
		Play.Input("resume");
		ManagerPlayerSettings.instance.NotificationsEnable = true;
		Raise(GamePlayEvents.ShootInGame, 10);
		float offerLeft = Singleton<IAPChronometer>.instance.chronoController.data.timeLeft;
		Play.Input("pause");
		// The offer notice is delayed by the offer time left less an hour, in minutes: 7200
		// seconds left gives (7200 − 3600) / 60 = 60.
		Assert.Equal($"300 {(int)((offerLeft - 3600) / 60)} Special offer - Come back and see what is waiting for you. | 202 120 Daily mission completed! - Your reward is waiting for you.", Scheduled());
		Play.Input("resume");
		Assert.Empty(LocalNotifications.Scheduled);
		Play.NoExceptions();
	}

	[Fact]
	public void Launch_gives_its_delay_in_minutes_or_null()
	{
		Play.Start();
		// The expired-time delay is (timeLeft − 3600) / 60: 7200 gives 60, 3600 leaves nothing and
		// gives null, and mustShow off gives null.
		LocalNotificationElementExpiredTime expired = new LocalNotificationElementExpiredTime(300, 3600) { timeLeft = 7200 };
		Assert.Equal(60, expired.Launch().delayInMinutes);
		expired.timeLeft = 3600;
		Assert.Null(expired.Launch());
		expired.timeLeft = 7200;
		expired.mustShow = false;
		Assert.Null(expired.Launch());
		// The on-time delay is timeLeft / 60: 5400 gives 90; when disabled or at 0 it gives null,
		// and in debug mode it gives 2 to 5 minutes.
		LocalNotificationElementOnTime onTime = new LocalNotificationElementOnTime(202, 5400);
		Assert.Equal(90, onTime.Launch().delayInMinutes);
		Assert.Equal("Daily mission completed!", onTime.Launch().title);
		onTime.enable = false;
		Assert.Null(onTime.Launch());
		onTime.enable = true;
		onTime.timeLeft = 0;
		Assert.Null(onTime.Launch());
		Singleton<ManagerPushNotifications>.instance.isDebug = true;
		Assert.InRange(onTime.Launch().delayInMinutes, 2, 5);
	}

	[Fact]
	public void Queued_messages_show_one_at_a_time()
	{
		Play.Start();
		Raise(GamePlayEvents.ShootInGame, 10);
		Raise(() => GamePlayEvents.EnemyDestroy(10), 10);
		Raise(() => GamePlayEvents.PickedCoin(1, null, CurrencyType.HARD), 10);
		string Message() => string.Join(" | ", Play.Show().Split('\n').Where(l => l.Contains("pnNotification")));
		Play.Input("wait 0.1");
		// Only one message shows at a time: shots first, then coins, then kills, about two seconds
		// apart, and then none.
		Assert.Equal("UIRoot/Camera/pnNotification(Clone)/lblTitle: Shoot 10 times | UIRoot/Camera/pnNotification(Clone)/spIcon [B]", Message());
		Play.Input("wait 2");
		Assert.Contains("lblTitle: Collect 10 coins |", Message());
		Play.Input("wait 2");
		Assert.Contains("lblTitle: Kill 10 zombies |", Message());
		Play.Input("wait 2");
		Assert.Equal("", Message());
		Play.NoExceptions();
	}
}
