/*
 * Tints the attached sprite with the shared fade colour on every enable.
 */
using UnityEngine;

public class GUISpFadePopUp : MonoBehaviour {

	//Events
	void OnEnable () {
		GetComponent<UISprite>().color = Singleton<GUIUtilsManager>.instance.fadePopUp;
	}
}
