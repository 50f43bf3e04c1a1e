using UnityEngine;

/// <summary>
/// The local save belongs to another Google Play account than the signed-in one. The player either
/// takes the signed-in account (its cloud copy when one was read, else a fresh save) or keeps them
/// apart, which turns the cloud off. Sits on the root of its prefab.
/// </summary>
public class GUIWdCloudConflictUser : MonoBehaviour {

	public UILabel lblLocalAccount;
	public UILabel lblAccount;
	[Header("Copia de la cuenta, si la hay")]
	public UILabel lblCoins;
	public UILabel lblPlayTime;
	public UILabel lblDate;

	private PlayerPrefStore store;

	public void Init(PlayerPrefStore store) {
		this.store = store;
		lblLocalAccount.text = Singleton<ManagerPlayerPrefs>.instance.dataManager.idGooglePlay;
		lblAccount.text = Singleton<ManagerSocial>.instance.PlayerId();
		if (store != null) {
			GUIWdCloudConflict.ShowStore(store, lblCoins, lblPlayTime, lblDate);
		}
	}

	//Buttons Controller
	public void OnTakeAccount() {
		Singleton<ManagerPlayerPrefs>.instance.cloudController.OverriteDifferentsAccounts(store);
		Destroy(gameObject);
	}

	public void OnKeepApart() {
		Singleton<ManagerPlayerPrefs>.instance.cloudController.disableCloudByConflictUser = true;
		Destroy(gameObject);
	}
}
