/// <summary>
/// Holds string identifiers as compile-time constants, grouped by name prefix into events,
/// achievements and leaderboards. Nothing here computes anything or keeps state; the class only
/// supplies the strings. Because they are const, each value is copied into the calling code at
/// compile time, so a changed value only takes effect in code that is rebuilt against it.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// The event, achievement and leaderboard constants are mixed together rather than grouped, so
    /// search by prefix when adding or renaming one. There are six events, twenty achievements and
    /// five leaderboards.
    /// </summary>
    public const string event_armourupgrade = "YOUR_EVENT_ARMOURUPGRADE_ID";
    /// <summary>
    /// Achievement names carry their threshold as a number. Shooting throwables has tiers of 500,
    /// 1000, 3000 and 5000, and the same four tiers exist for shots, coins, health and enemies
    /// killed, giving five families of four.
    /// </summary>
    public const string achievement_shoot_500_throwables = "YOUR_ACHIEVEMENT_SHOOT_500_THROWABLES_ID";
    public const string achievement_shoot_5000_throwables = "YOUR_ACHIEVEMENT_SHOOT_5000_THROWABLES_ID";
    public const string event_throwableupgrade = "YOUR_EVENT_THROWABLEUPGRADE_ID";
    /// <summary>
    /// The leaderboard names are shooter, gatherer, killer, medician and throwable_shooter. Nothing
    /// in this class links any of them to a particular statistic.
    /// </summary>
    public const string leaderboard_shooter = "YOUR_LEADERBOARD_SHOOTER_ID";
    public const string achievement_get_1000_health = "YOUR_ACHIEVEMENT_GET_1000_HEALTH_ID";
    public const string achievement_kill_1000_enemies = "YOUR_ACHIEVEMENT_KILL_1000_ENEMIES_ID";
    public const string leaderboard_gatherer = "YOUR_LEADERBOARD_GATHERER_ID";
    public const string achievement_kill_500_enemies = "YOUR_ACHIEVEMENT_KILL_500_ENEMIES_ID";
    public const string leaderboard_killer = "YOUR_LEADERBOARD_KILLER_ID";
    public const string achievement_shoot_1000_times = "YOUR_ACHIEVEMENT_SHOOT_1000_TIMES_ID";
    public const string achievement_get_1000_coins = "YOUR_ACHIEVEMENT_GET_1000_COINS_ID";
    public const string achievement_shoot_1000_throwables = "YOUR_ACHIEVEMENT_SHOOT_1000_THROWABLES_ID";
    public const string achievement_get_500_coins = "YOUR_ACHIEVEMENT_GET_500_COINS_ID";
    public const string achievement_get_3000_health = "YOUR_ACHIEVEMENT_GET_3000_HEALTH_ID";
    public const string achievement_kill_3000_enemies = "YOUR_ACHIEVEMENT_KILL_3000_ENEMIES_ID";
    public const string event_enemyunlock = "YOUR_EVENT_ENEMYUNLOCK_ID";
    public const string event_crosspromotionbanner = "YOUR_EVENT_CROSSPROMOTIONBANNER_ID";
    public const string achievement_get_5000_health = "YOUR_ACHIEVEMENT_GET_5000_HEALTH_ID";
    public const string achievement_shoot_5000_times = "YOUR_ACHIEVEMENT_SHOOT_5000_TIMES_ID";
    public const string achievement_shoot_3000_throwables = "YOUR_ACHIEVEMENT_SHOOT_3000_THROWABLES_ID";
    public const string event_crosspromotionpopup = "YOUR_EVENT_CROSSPROMOTIONPOPUP_ID";
    public const string achievement_get_5000_coins = "YOUR_ACHIEVEMENT_GET_5000_COINS_ID";
    public const string achievement_shoot_500_times = "YOUR_ACHIEVEMENT_SHOOT_500_TIMES_ID";
    /// <summary>
    /// The constant name is used as spelled, so renaming it breaks every reference to it.
    /// </summary>
    public const string leaderboard_medician = "YOUR_LEADERBOARD_MEDICIAN_ID";
    public const string event_gunupgrade = "YOUR_EVENT_GUNUPGRADE_ID";
    public const string achievement_get_3000_coins = "YOUR_ACHIEVEMENT_GET_3000_COINS_ID";
    public const string achievement_kill_5000_enemies = "YOUR_ACHIEVEMENT_KILL_5000_ENEMIES_ID";
    public const string leaderboard_throwable_shooter = "YOUR_LEADERBOARD_THROWABLE_SHOOTER_ID";
    public const string achievement_get_500_health = "YOUR_ACHIEVEMENT_GET_500_HEALTH_ID";
    public const string achievement_shoot_3000_times = "YOUR_ACHIEVEMENT_SHOOT_3000_TIMES_ID";
}
