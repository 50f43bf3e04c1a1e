using UnityEngine;
using System;

/// <summary>
/// A cloud save backend of CloudManager. It answers through CloudManager.CloudReadData and
/// CloudManager.GameCloudSaved.
/// </summary>
public abstract class SaveCloud : MonoBehaviour {
	public abstract void LoadData();
	public abstract void WriteData(byte[] data, TimeSpan totalPlaytime);
}
