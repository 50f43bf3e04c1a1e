using UnityEngine;

/// <summary>
/// Alternates two timers: chronoController for how long an offer stays, and chronoControllerWaiting
/// for the gap before the next offer.
/// </summary>
public class IAPChronometer : Singleton<IAPChronometer>, ITimeable {
	#region ATTRIBUTES
	[SerializeField]
	public ChronometerItemsController chronoController;
	//Timer que se usa cuando ha de ser visible la oferta.
	[SerializeField]
	public ChronometerItemsController chronoControllerWaiting;
	#endregion
	#region TIMERABLE INTERFACE
	/// <summary>
	/// Adds the time.
	/// </summary>
	/// <param name="timeAmount">Time amount.</param>
	public void AddTime (double timeAmount) {
		// si se acaba el tiempo de la oferta, cambiamos el bundle
		if (chronoController.AddTime (timeAmount)) {
			// A true return is treated as the offer running out, so the wait restarts and the
			// bundle is cleared.
			chronoControllerWaiting.Reload ();
			Singleton<ManagerBundle>.instance.ReloadBundle ();
		}
		// si se acaba el tiempo de espera, mostramos el bundle
		if (chronoControllerWaiting.AddTime (timeAmount)) {
			// The wait ran out, so the offer timer restarts and a new bundle is picked.
			chronoController.Reload ();
			Singleton<ManagerBundle>.instance.ActiveBundle ();
		}

		// Copied on every tick so the notifications always carry the latest remaining times.
		Singleton<ManagerPushNotifications>.instance.notificacionBundlesStarterLeft.timeLeft = chronoController.data.timeLeft;
		Singleton<ManagerPushNotifications>.instance.notificacionBundlesNewBundleAvailable.timeLeft = chronoControllerWaiting.data.timeLeft;
	}
	#endregion
	#region UNITY METODS
	private string KEY_PLAYER_PREFS { get { return Application.bundleIdentifier + "_IAPChronometer";}}
	void OnEnable () {
		AutoSaveLoadController.OnAutoLoad += Load;
		ManagerPlayerPrefs.OnStopSave += OnStopSave; 
	}
	void OnDisable () {
		AutoSaveLoadController.OnAutoLoad -= Load;
		ManagerPlayerPrefs.OnStopSave -= OnStopSave; 
	}

	void Start () {
		Load ();
	}
	#endregion
	/// <summary>
	/// Raises the stop save event.
	/// </summary>
	/// <param name="mustStopToSave">If set to <c>true</c> must stop to save.</param>
	private void OnStopSave (bool mustStopToSave) {
		chronoController.StopSave (mustStopToSave);
		chronoControllerWaiting.StopSave (mustStopToSave);
	}
	/// <summary>
	/// Load this instance.
	/// </summary>
	void Load () {
		// Controllers are rebuilt on each load, replacing the serialized ones. The offer duration
		// always comes from the starter pack timer.
		chronoController = new ChronometerItemsController (KEY_PLAYER_PREFS, Singleton<EconomyManager>.instance.bundleDAO.GetStarterBundleTimer(), 0);
		chronoController.Load(false);
		// The wait gets a fresh random cooldown on each load, and the _WAITING suffix keeps its
		// saved state apart.
		chronoControllerWaiting = new ChronometerItemsController (KEY_PLAYER_PREFS + "_WAITING", Singleton<EconomyManager>.instance.bundleOfferParamsDAO.GetRandomTime(), 0);
		chronoControllerWaiting.Load (true);
	}
}
