/*
 * Decides how Android cloud save data relates to local data. A Google Play id mismatch, or a
 * logged-in local user on a different account, raises a user conflict. A differing save id or a
 * longer cloud play time raises a data conflict. Otherwise the cloud copy is discarded.
 */
using UnityEngine;

public class CloudPrefsAndroidController : CloudPrefsController {

	#region PUBLIC_METHODS
	public override void ShowConflictData() {
		//HIde goodle save conflic when user not have the same idGooglePlay
		if (currentUIRoot != null && isLocalAndGoogleSameAccount && cloudDataPrefs.idGooglePlay == prefsData.idGooglePlay) {
			ShowCloudConflict();
		}
	}

	public override void ReadDataDaily() {
		Logger.Log(TAG, "ReadDataDaily ids data -> local: " + prefsData.idGooglePlay + " cloud: " + cloudDataPrefs.idGooglePlay + " google: " + ManagerSocial.instance.PlayerId());
		Logger.Log(TAG, "ReadDataDaily hot datas -> local [device:" + prefsData.lastIdSaved + ", timePlayed: " + prefsData.playerGlobalPlayTime + "] cloud [id:" + cloudDataPrefs.id + ", timePlayed: " + cloudDataPrefs.playerGlobalPlayTime + "] ");
		canReadData = false;

		if (isLocalAndGoogleSameAccount) {
			if (cloudDataPrefs.idGooglePlay != prefsData.idGooglePlay) {
				LaunchConflictBetweenUser();
			}
			else if (prefsData.lastIdSaved != cloudDataPrefs.id || prefsData.playerGlobalPlayTime < cloudDataPrefs.playerGlobalPlayTime) {
				LaunchConflictBetweenData();
			}
			else {
				DiscardCloudData();
			}
		}
		else {

			if (isLocalUserLoged && !isLocalAndGoogleSameAccount) {
				LaunchConflictBetweenUser();
			}
			else {
				DiscardUnknowReason();
			}
		}
	}
	#endregion
}
