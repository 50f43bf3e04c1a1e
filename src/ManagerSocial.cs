using UnityEngine;

/// <summary>
/// Sign-in with Google Play (Social.localUser). Once signed in, a local save with no account yet is
/// linked to this one, and the account's cloud copy is read.
/// </summary>
public class ManagerSocial : Singleton<ManagerSocial> {

	private string TAG = "ManagerSocial";

	void Start() {
		Social.localUser.Authenticate(OnAuthenticate);
	}

	public bool IsPlayerLoged() {
		return Social.localUser.authenticated;
	}
	public string PlayerId() {
		return Social.localUser.id;
	}

	private void OnAuthenticate(bool success) {
		Logger.Log(TAG, "Authenticate: " + success + ", id: " + PlayerId());
		if (!success) {
			return;
		}
		ManagerPlayerPrefs prefs = Singleton<ManagerPlayerPrefs>.instance;
		if (!prefs.isLocalUserLoged) {
			prefs.dataManager.idGooglePlay = PlayerId();
			prefs.Save();
		}
		prefs.cloudController.GetCloud();
	}
}
