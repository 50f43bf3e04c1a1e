/*
 * Shows the company splash panel and hides the game splash at start, then a coroutine waits
 * timeToWait seconds and swaps the two panels.
 */
using UnityEngine;
using System.Collections;

public class GUISplashController : MonoBehaviour {

	public int timeToWait;
	public UIPanel pnSplashCompany;
	public UIPanel pnSplashGame;

	//Events
	void Start () {
		NGUITools.SetActive(pnSplashCompany.gameObject, true);
		NGUITools.SetActive(pnSplashGame.gameObject, false);
		StartCoroutine(LoadCoroutine());
	}

	//Initial Load
	private IEnumerator LoadCoroutine() {
		// WaitForSeconds runs on scaled time, and timeToWait is an int, so the delay is in whole
		// seconds.
		yield return new WaitForSeconds(timeToWait);
		NGUITools.SetActive(pnSplashCompany.gameObject, false);
		NGUITools.SetActive(pnSplashGame.gameObject, true);
	}
}
