/*
 * Pop-up that picks which of the two throwable slots a new throwable replaces. ShowInfo stores the
 * candidate, fills both slots' names and icons from the current throwables and activates the
 * pop-up. Each change method assigns the candidate to its slot, raises OnEquip so list items and
 * the info panel redraw, plays a sound and hides the pop-up.
 */
using UnityEngine;

public class GUIWdWeaponThrowableConflict : MonoBehaviour {

	[Header("PROPIEDADES")]
	public UILabel lblNameThrowable1;
	public UILabel lblNameThrowable2;

	[Header("UI")]
	public UISprite spIconThrowable1;
	public UISprite spIconThrowable2;

	public delegate void EquipCallBack(ThrowableWeapon element);
	public static event EquipCallBack OnEquip;

	private ThrowableWeapon element;

	//Events Methods
	public void ShowInfo(ThrowableWeapon element) {
		this.element = element;
		Refresh();
		gameObject.SetActive(true);
	}

	private void Refresh() {
		ThrowableWeapon currentThrowable1 = Singleton<ManagerWeapon>.instance.currentThrowable1;
		ThrowableWeapon currentThrowable2 = Singleton<ManagerWeapon>.instance.currentThrowable2;

		// Labels show the raw ids, not text from the language manager.
		lblNameThrowable1.text = currentThrowable1.id;
		lblNameThrowable2.text = currentThrowable2.id;

		spIconThrowable1.spriteName = currentThrowable1.id;
		spIconThrowable2.spriteName = currentThrowable2.id;
	}

	//Buttons Controller
	public void ChangeThrowable1() {
		Singleton<ManagerWeapon>.instance.SetCurrentThrowable1(element);
		// The slot is set before the event, so listeners see the new assignment.
		OnEquip(element);
		Singleton<ManagerAudio>.instance.clipsController.PlayEquipThrowableClick();
		Cancel();
	}

	public void ChangeThrowable2() {
		Singleton<ManagerWeapon>.instance.SetCurrentThrowable2(element);
		OnEquip(element);
		Singleton<ManagerAudio>.instance.clipsController.PlayEquipThrowableClick();
		Cancel();
	}

	public void Cancel() {
		gameObject.SetActive(false);
	}
}
