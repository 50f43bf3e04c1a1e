using UnityEngine;

/// <summary>
/// Asks to confirm the copy chosen in GUIWdCloudConflict. Keeping the local save overwrites the cloud;
/// taking the cloud copy rewrites the prefs and restarts the game. Cancel goes back to the conflict.
/// Sits on the root of its prefab.
/// </summary>
public class GUIWdOverrideCloudData : MonoBehaviour {

	public UILabel lblCoins;
	public UILabel lblPlayTime;
	public UILabel lblDate;
	[Header("Texto segun la copia elegida")]
	public GameObject goLocal;
	public GameObject goCloud;

	private PlayerPrefStore store;
	private bool isCloud;

	public void Init(PlayerPrefStore store, bool isCloud) {
		this.store = store;
		this.isCloud = isCloud;
		GUIWdCloudConflict.ShowStore(store, lblCoins, lblPlayTime, lblDate);
		goLocal.SetActive(!isCloud);
		goCloud.SetActive(isCloud);
	}

	//Buttons Controller
	public void OnConfirm() {
		CloudPrefsController cloudController = Singleton<ManagerPlayerPrefs>.instance.cloudController;
		if (isCloud) {
			cloudController.OverritePlayerPrefs(store);
		} else {
			cloudController.OverriteCloudWithLocal();
		}
		Destroy(gameObject);
	}

	public void OnCancel() {
		Destroy(gameObject);
		Singleton<ManagerPlayerPrefs>.instance.cloudController.ShowConflictData();
	}
}
