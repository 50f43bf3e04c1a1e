using System;

/// <summary>
/// Saved state of a ChronometerItemsController.
/// </summary>
[Serializable]
public class ChronometerItemsData
{
	public float timeLeft;
	/// <summary>
	/// True once the countdown has run out, until the next Reload.
	/// </summary>
	public bool isAvailable;
	/// <summary>
	/// When it was saved (UTC ticks), so a load takes off the real time gone since.
	/// </summary>
	public long savedTicks;
}
