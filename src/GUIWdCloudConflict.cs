using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Shows the local save beside the cloud copy when they disagree and lets the player pick the one to
/// keep; GUIWdOverrideCloudData asks to confirm it. Sits on the root of its prefab.
/// </summary>
public class GUIWdCloudConflict : MonoBehaviour {

	[Header("LOCAL")]
	public UILabel lblLocalCoins;
	public UILabel lblLocalPlayTime;
	public UILabel lblLocalDate;
	public UILabel lblLocalDevice;

	[Header("CLOUD")]
	public UILabel lblCloudCoins;
	public UILabel lblCloudPlayTime;
	public UILabel lblCloudDate;
	public UILabel lblCloudDevice;

	private PlayerPrefStore local;
	private PlayerPrefStore cloud;

	public void Init(PlayerPrefStore local, PlayerPrefStore cloud) {
		this.local = local;
		this.cloud = cloud;
		ShowStore(local, lblLocalCoins, lblLocalPlayTime, lblLocalDate);
		ShowStore(cloud, lblCloudCoins, lblCloudPlayTime, lblCloudDate);
		lblLocalDevice.text = local.deviceName;
		lblCloudDevice.text = cloud.deviceName;
	}

	/// <summary>
	/// Coins, play time and save date of a copy, as the cloud dialogs show them.
	/// </summary>
	public static void ShowStore(PlayerPrefStore store, UILabel lblCoins, UILabel lblPlayTime, UILabel lblDate) {
		lblCoins.text = store.hardCurrency.ToString();
		lblPlayTime.text = Converter.SecondsToHhMmSs((float)store.playerGlobalPlayTime);
		lblDate.text = DateTime.FromBinary(store.lastTimeSaved).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
	}

	//Buttons Controller
	public void OnChooseLocal() {
		Choose(local, false);
	}

	public void OnChooseCloud() {
		Choose(cloud, true);
	}

	private void Choose(PlayerPrefStore store, bool isCloud) {
		Singleton<ManagerPlayerPrefs>.instance.cloudController.ShowOverriteDatas(store, isCloud);
		Destroy(gameObject);
	}
}
