/*
 * Detail panel for one gun. It shows the gun's name, lock or equip state, four stat rows of level
 * icons and the upgrade or unlock price. ShowInfo sets the shared element field and redraws;
 * OnEnable subscribes it to the gun list's OnShowInfo and first shows the equipped gun. Refresh
 * draws the state (lock, equipped or not equipped), then the icons, then RefreshCurrency, which
 * may overwrite the state text. Buy hands _BuyCallback to billing; the callback reloads the gun,
 * redraws and animates only the icons the purchase newly filled.
 */
using UnityEngine;

public class GUIWdWeaponGunInfo : MonoBehaviour {

	[Header("PROPIEDADES")]
	public UILabel lblName;
	public UILabel lbState;

	[Header("PRECIO UPGRADE")]
	public UILabel lbPriceUpgrade;
	public UISprite lbCoinUpgrade;

	[Header("PRECIO UNLOCK")]
	public UILabel lbPriceUnlock;
	public UISprite lbCoinUnlock;

	[Header("UI")]
	public UISprite spIcon;
	public UISprite spBackgroundState;
	public UISprite spBackgroundUpgrade;
	public UISprite spBackgroundPrice;

	[Header("UI LEVEL STATE")]
	public GUIWdLevelIcon[] spIconDamage;
	public GUIWdLevelIcon[] spIconReached;
	public GUIWdLevelIcon[] spIconSpeed;
	public GUIWdLevelIcon[] spIconBullets;

	[Header("PANELES DE INTERACCION")]
	public UIWidget wdPrice;
	public UIWidget wdUpgrade;
	public UIWidget wdState;

	public delegate void EquipCallBack(GunWeapon weapon);
	public static event EquipCallBack OnEquip;

	/// <summary>
	/// Every other method dereferences element, so ShowInfo must run first; OnEnable ensures this.
	/// </summary>
	private GunWeapon element;

	//Events
	void OnEnable() {
		// Subscribe before the first draw, and unsubscribe in OnDisable so a hidden panel gets no
		// redraw calls.
		GUIWdWeaponGun.OnShowInfo += ShowInfo;
		ShowInfo(Singleton<ManagerWeapon>.instance.currentGun);
	}

	void OnDisable() {
		GUIWdWeaponGun.OnShowInfo -= ShowInfo;
	}

	//Events Methods
	public void ShowInfo(GunWeapon element) {
		this.element = element;
		Refresh();
	}

	//Buttons Controller
	public void Select() {
		// Sets the current gun first, so listeners and the Refresh below already see this gun as
		// equipped.
		Singleton<ManagerWeapon>.instance.SetCurrentGun(element);
		OnEquip(element);
		Refresh();
		Singleton<ManagerAudio>.instance.clipsController.PlayEquipGunClick();
	}

	public void Buy() {
		// The price comes from the element itself, and the redraw happens only in _BuyCallback,
		// not here.
		Singleton<ManagerBilling>.instance.Buy(_BuyCallback, element, element.price);
	}

	private void _BuyCallback() {
		if(Singleton<ManagerTutorial>.instance != null) {
			Singleton<ManagerTutorial>.instance.mainTutorial.NextStep();
		}

		// Load runs before any level data is read, so currentLevelData and previousLevelData
		// reflect the purchase.
		element.Load();

		bool isEquip = (Singleton<ManagerWeapon>.instance.currentGun.id == element.id);

		if(isEquip) {
			DrawEquip();
		}
		else {
			DrawUnequip();
		}

		// Runs after the state draw because it may replace the state text and decides whether the
		// upgrade widget shows.
		RefreshCurrency();

		GunWeaponLevelData prevLevelData = element.previousLevelData;
		GunWeaponLevelData currLevelData = element.currentLevelData;

		//Efectos de subir
		for (int i = 0, length = spIconDamage.Length; i < length; i++) {
			if(prevLevelData == null || prevLevelData.statusDamage <= i) {
				if(currLevelData.statusDamage > i) {
					spIconDamage[i].UpgradeEffect(isEquip);
				} 
			}
		}

		for (int i = 0, length = spIconReached.Length; i < length; i++) {
			if(prevLevelData == null || prevLevelData.statusReached <= i) {
				if(currLevelData.statusReached > i) {
					spIconReached[i].UpgradeEffect(isEquip);
				} 
			}
		}

		for (int i = 0, length = spIconSpeed.Length; i < length; i++) {
			if(prevLevelData == null || prevLevelData.statusSpeed <= i) {
				if(currLevelData.statusSpeed > i) {
					spIconSpeed[i].UpgradeEffect(isEquip);
				} 
			}
		}

		for (int i = 0, length = spIconBullets.Length; i < length; i++) {
			if(prevLevelData == null || prevLevelData.statusBullets <= i) {
				if(currLevelData.statusBullets > i) {
					spIconBullets[i].UpgradeEffect(isEquip);
				} 
			}
		}
	}

	//Inner controller
	public void Refresh() {
		// The element id is used both as the sprite name and as the language key.
		spIcon.spriteName = element.id;
		lblName.text = Singleton<ManagerLanguage>.instance.GetText(element.id);

		if(element.unlock) {
			// The equip state is decided by id, not by reference.
			bool isEquip = (Singleton<ManagerWeapon>.instance.currentGun.id == element.id);

			if(isEquip) {
				DrawEquip();
			}
			else {
				DrawUnequip();
			}

			GunWeaponLevelData levelData = element.currentLevelData;

			// A status of N lights icons 0 to N-1; a status of 3 lights the first three. isEquip
			// is passed along to each icon.
			for (int i = 0, length = spIconDamage.Length; i < length; i++) {
				spIconDamage[i].Active(levelData.statusDamage > i, isEquip);
			}

			for (int i = 0, length = spIconReached.Length; i < length; i++) {
				spIconReached[i].Active(levelData.statusReached > i, isEquip);
			}

			for (int i = 0, length = spIconSpeed.Length; i < length; i++) {
				spIconSpeed[i].Active(levelData.statusSpeed > i, isEquip);
			}

			for (int i = 0, length = spIconBullets.Length; i < length; i++) {
				spIconBullets[i].Active(levelData.statusBullets > i, isEquip);
			}
		}
		else {
			DrawLock();
		}

		RefreshCurrency();
	}

	/// <summary>
	/// Unlocked guns at isHigh hide the upgrade widget. Otherwise the upgrade or unlock price is
	/// shown grey when the HARD balance is below it and gold when it is not. A balance equal to the
	/// price counts as affordable.
	/// </summary>
	private void RefreshCurrency() {
		if(element.unlock) {
			if(element.isHigh()) {
				NGUITools.SetActive(wdUpgrade.gameObject, false);
			}
			else {
				// "N0" gives a whole number with group separators from the shared culture.
				lbPriceUpgrade.text = element.price.amount.ToString("N0", Singleton<GUIUtilsManager>.instance.ci);
				NGUITools.SetActive(wdUpgrade.gameObject, true);

				if(Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) < element.price.amount) {
					lbPriceUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGrey;
					lbCoinUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGrey;
					spBackgroundUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGrey;
				}
				else {
					lbPriceUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGold;
					lbCoinUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGold;
					spBackgroundUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGold;
				}
			}
		}
		else {
			lbPriceUnlock.text = element.price.amount.ToString("N0", Singleton<GUIUtilsManager>.instance.ci);

			if(Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) < element.price.amount) {
				lbPriceUnlock.color = Singleton<GUIUtilsManager>.instance.itemGrey;
				lbCoinUnlock.color = Singleton<GUIUtilsManager>.instance.itemGrey;
				spBackgroundPrice.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			}
			else {
				// Only here, after DrawLock has set "Lock", is the state text replaced, and only
				// when the unlock is affordable.
				lbState.text = Singleton<ManagerLanguage>.instance.GetText("Unlock");
				lbPriceUnlock.color = Singleton<GUIUtilsManager>.instance.itemGold;
				lbCoinUnlock.color = Singleton<GUIUtilsManager>.instance.itemGold;
				spBackgroundPrice.color = Singleton<GUIUtilsManager>.instance.itemGold;
			}
		}
	}

	//Drawing
	private void DrawLock() {
		// Clears every stat icon, shows only the price widget and hides upgrade and state;
		// RefreshCurrency then colours the price.
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Lock");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGrey;

		for (int i = 0, length = spIconDamage.Length; i < length; i++) {
			spIconDamage[i].Active(false, false);
		}

		for (int i = 0, length = spIconReached.Length; i < length; i++) {
			spIconReached[i].Active(false, false);
		}

		for (int i = 0, length = spIconSpeed.Length; i < length; i++) {
			spIconSpeed[i].Active(false, false);
		}

		for (int i = 0, length = spIconBullets.Length; i < length; i++) {
			spIconBullets[i].Active(false, false);
		}

		NGUITools.SetActive(wdPrice.gameObject, true);
		NGUITools.SetActive(wdUpgrade.gameObject, false);
		NGUITools.SetActive(wdState.gameObject, false);
	}

	private void DrawEquip() {
		// Equip and unequip differ only in text key and green or blue colour; neither touches
		// wdUpgrade, which RefreshCurrency sets.
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Equipado");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGreen;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGreen;

		NGUITools.SetActive(wdPrice.gameObject, false);
		NGUITools.SetActive(wdState.gameObject, true);
	}

	private void DrawUnequip() {
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Equipar");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemBlue;

		NGUITools.SetActive(wdPrice.gameObject, false);
		NGUITools.SetActive(wdState.gameObject, true);
	}
}
