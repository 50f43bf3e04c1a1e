using UnityEngine;

/// <summary>
/// Local notifications: while the game is in the background, the notices that have something to
/// tell (the starter offer ending, a new offer, a daily mission to claim) are scheduled with the
/// device; coming back, or turning notifications off, cancels them. The offer timers feed timeLeft
/// (IAPChronometer) and the offer and mission managers set mustShow.
/// </summary>
public class ManagerPushNotifications : Singleton<ManagerPushNotifications>
{
	#region CONSTANTS
	// Ids of the offer notices; DataNotifications has none, so they use the default texts.
	public const int ID_BUNDLE_STARTER_LEFT = 300;
	public const int ID_BUNDLE_NEW_AVAILABLE = 301;
	// Seconds before the starter offer ends that its notice comes.
	private const float STARTER_LEFT_WARNING = 3600f;
	// Seconds after leaving the game that the mission-ready reminder comes.
	private const float DAILY_MISSION_REMINDER = 7200f;
	#endregion
	#region ATTRIBUTES
	// Launch notices after a few minutes, whatever their state.
	public bool isDebug;
	public LocalNotificationElementExpiredTime notificacionBundlesStarterLeft;
	public LocalNotificationElementOnTime notificacionBundlesNewBundleAvailable;
	public LocalNotificationElementOnTime notificacionDailyMissionReadyToClaim;
	#endregion
	#region UNITY METHODS
	void OnEnable () {
		ManagerPlayerSettings.OnChangeNotifications += OnChangeNotifications;
	}

	void OnDisable () {
		ManagerPlayerSettings.OnChangeNotifications -= OnChangeNotifications;
	}

	/// <summary>
	/// The texts are read here, after ManagerLanguage loaded the language in its Start.
	/// </summary>
	void Start () {
		notificacionBundlesStarterLeft = new LocalNotificationElementExpiredTime(ID_BUNDLE_STARTER_LEFT, STARTER_LEFT_WARNING);
		notificacionBundlesNewBundleAvailable = new LocalNotificationElementOnTime(ID_BUNDLE_NEW_AVAILABLE);
		notificacionDailyMissionReadyToClaim = new LocalNotificationElementOnTime(DataNotifications.ID_DAILY_MISSION_READY_TO_CLAIM, DAILY_MISSION_REMINDER);
	}

	void OnApplicationPause (bool pauseStatus) {
		if (pauseStatus && ManagerPlayerSettings.instance.NotificationsEnable) {
			Schedule(notificacionBundlesStarterLeft);
			Schedule(notificacionBundlesNewBundleAvailable);
			Schedule(notificacionDailyMissionReadyToClaim);
		} else if (!pauseStatus) {
			LocalNotifications.CancelAll();
		}
	}
	#endregion
	#region PRIVATE METHODS
	private void Schedule (LocalNotificationElement element) {
		Notification n = element.Launch();
		if (n != null) {
			LocalNotifications.Schedule(n.id, n.title, n.message, n.delayInMinutes);
		}
	}

	private void OnChangeNotifications (bool enabled) {
		if (!enabled) {
			LocalNotifications.CancelAll();
		}
	}
	#endregion
}
