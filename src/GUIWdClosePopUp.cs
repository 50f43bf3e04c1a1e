/*
 * Destroys the assigned pop-up object when its close action runs.
 */
using UnityEngine;

public class GUIWdClosePopUp : MonoBehaviour {

	public GameObject pnPopUp;

	public void Close() {
		Destroy(pnPopUp);
	}
}
