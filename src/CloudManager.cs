/*
 * Queues cloud save writes through a GooglePlayCloud component added in Awake, and relays load and
 * save results to listeners through static events. WriteData starts a write only when none is
 * running. Otherwise it sets mustSave, and GameCloudSaved starts the deferred save through
 * ManagerPlayerPrefs once saving becomes false. Called with the save state, GameCloudSaved raises
 * OnGameCloudSaved before checking mustSave. isSaving and mustSave are both reset whenever the
 * component is enabled.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;

public class CloudManager : Singleton<CloudManager> {
	#region TAG
	public static Color DEFAULT_LOG_COLOR = new Color(24f/255f, 146f/255f, 182f/255f);
	private static string TAG = "CloudManager";
	#endregion

	public delegate void OnGameCloudSavedCallback(bool saving);
	public static event OnGameCloudSavedCallback OnGameCloudSaved;

	public delegate void OnGameCloudMustSavedCallback(bool mustSave);
	public static event OnGameCloudMustSavedCallback OnGameCloudMustSaved;

	public static event CloudReadData OnCloudReadData;

	/// <summary>
	/// Set once in Awake; LoadGame and WriteData return early while it is null.
	/// </summary>
	SaveCloud cloudService;

	public bool isSaving;
	public bool mustSave;

	#region UNITY
	private void Awake() {
		cloudService = gameObject.AddComponent<GooglePlayCloud>();
	}

	void OnEnable() {
		isSaving = false;
		mustSave = false;
	}
	#endregion

	#region PUBLIC_METHODS
	public void LoadGame() {
		Logger.Log(TAG, "Loading Game..", DEFAULT_LOG_COLOR, CHANNELS.CLOUD);

		if(cloudService == null) {
			return;
		}

		cloudService.LoadData();
	}

	public void WriteData(string datas, TimeSpan totalPlaytime){

		if(cloudService == null) {
			return;
		}

		// A call made during a save writes nothing. It only records that another save is needed,
		// so several calls while busy collapse into one later save.
		if(isSaving) {
			Logger.Log(TAG, "Must waiting to finish WriteData game...");

			mustSave = true;

			if(OnGameCloudMustSaved != null)
				OnGameCloudMustSaved(true);
		}
		else {
			Logger.Log(TAG, "WriteData new data game...");
			isSaving = true;

			if(OnGameCloudMustSaved != null)
				OnGameCloudMustSaved(false);

			cloudService.WriteData(Encoding.UTF8.GetBytes(datas), totalPlaytime);
		}
	}

	/// <summary>
	/// Llamado por codigo nativo
	/// </summary>
	/// <param name="data">Data.</param>
	public void CloudReadData(string data){
		Logger.Log(TAG,"CloudReadData: "+data);

		if(OnCloudReadData != null) 
			OnCloudReadData(data);
	}

	/// <summary>
	/// Llmado por código nativo
	/// </summary>
	/// <param name="saving">If set to <c>true</c> saving.</param>
	public void GameCloudSaved(bool saving){

		Logger.Log(TAG,"GameCloudSaved: "+saving);

		if(OnGameCloudSaved != null) 
			OnGameCloudSaved(saving);

		// Clearing isSaving here is what lets the next WriteData call start a real write.
		this.isSaving = saving;

		if(!saving && mustSave) {
			Logger.Log(TAG, "WriteData new data game because we have waiting to saved in GameCloudSaved");
			mustSave = false;
			ManagerPlayerPrefs.instance.cloudController.SaveCloud();
		}
	}



	//IEnumerator que simula un retardo para comprobar el funcionamiento del mustsaved y el savin en las pruebas
	private IEnumerator DemoCloud() {
		if (OnGameCloudMustSaved != null)
			OnGameCloudMustSaved(true);

		yield return new WaitForSeconds(2f);

		if (OnGameCloudMustSaved != null)
			OnGameCloudMustSaved(false);
	}
	#endregion
}
