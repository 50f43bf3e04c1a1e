/// <summary>
/// OnAutoLoad asks every manager to load its data again from the prefs (after they have been
/// rewritten, e.g. from the cloud). LaunchAutoSaveCloud saves the prefs and the cloud copy.
/// </summary>
public static class AutoSaveLoadController
{
	public delegate void AutoLoadCallBack();
	public static event AutoLoadCallBack OnAutoLoad;

	public static void LaunchAutoLoad() {
		if (OnAutoLoad != null) OnAutoLoad();
	}

	public static void LaunchAutoSaveCloud() {
		ManagerPlayerPrefs.instance.Save();
		ManagerPlayerPrefs.instance.cloudController.SaveCloud();
	}
}
