using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutines shared by the screens; run them with StartCoroutine.
/// </summary>
public static class CoroutineUtil
{
	/// <summary>
	/// Runs the action on the next frame, out of the click that asked for it.
	/// </summary>
	public static IEnumerator WaitToActionForUI(DoActionCallBack action) {
		yield return null;
		action();
	}

	/// <summary>
	/// Waits real seconds, so it keeps going while the game is paused with timeScale at 0.
	/// </summary>
	public static IEnumerator WaitForUnscaledSeconds(float seconds) {
		float elapsed = 0;
		while (elapsed < seconds) {
			yield return null;
			elapsed += Time.unscaledDeltaTime;
		}
	}
}
