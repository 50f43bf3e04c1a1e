using UnityEngine;
using System;
using System.Text;
using SavedGames;

/// <summary>
/// The Google Play saved game of the signed-in account. It answers CloudManager as the native plugin
/// did: CloudReadData with the saved text (empty when there is none), GameCloudSaved(false) once a
/// write is done.
/// </summary>
public class GooglePlayCloud : SaveCloud {

	public override void LoadData() {
		SavedGamesService.Read(Social.localUser.id, OnRead);
	}

	public override void WriteData(byte[] data, TimeSpan totalPlaytime) {
		SavedGamesService.Write(Social.localUser.id, data, OnWritten);
	}

	private void OnRead(byte[] data) {
		Singleton<CloudManager>.instance.CloudReadData(data == null ? string.Empty : Encoding.UTF8.GetString(data));
	}

	private void OnWritten() {
		Singleton<CloudManager>.instance.GameCloudSaved(false);
	}
}
