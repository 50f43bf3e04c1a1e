/*
 * Forwards a button press to the weapon controller's main charge.
 */
using UnityEngine;

public class GUIBtnChargeGun : MonoBehaviour {

	public PlayerWeaponController weaponController;

	public void Charge() {
		weaponController.ChargeMain();
	}
}
