/*
 * Detail panel for one throwable, with damage and bullet level icons and an upgrade or unlock
 * price. ShowInfo stores the shared element and redraws; it listens to both the list item's
 * OnShowInfo and the conflict pop-up's OnEquip, so after an equip it shows the newly equipped
 * throwable. Refresh draws the state, then the icons, then RefreshCurrency, which may overwrite
 * the state text. Select opens the conflict pop-up to choose a slot, and Buy hands _BuyCallback to
 * billing, which reloads the throwable and animates the newly filled icons.
 */
using UnityEngine;

public class GUIWdWeaponThrowableInfo : MonoBehaviour {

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
	public GUIWdLevelIcon[] spIconBullets;

	[Header("PANELES DE INTERACCION")]
	public UIWidget wdPrice;
	public UIWidget wdUpgrade;
	public UIWidget wdState;

	private ThrowableWeapon element;

	public GUIWdWeaponThrowableConflict panelConflict;

	//Events
	void OnEnable() {
		GUIWdWeaponThrowable.OnShowInfo += ShowInfo;
		// OnEquip shares ShowInfo's signature, so the same method serves both events.
		GUIWdWeaponThrowableConflict.OnEquip += ShowInfo;
		// At enable the panel starts on the throwable in slot 1.
		ShowInfo(Singleton<ManagerWeapon>.instance.currentThrowable1);
	}

	void OnDisable() {
		GUIWdWeaponThrowable.OnShowInfo -= ShowInfo;
		GUIWdWeaponThrowableConflict.OnEquip -= ShowInfo;
	}

	//Events Methods
	public void ShowInfo(ThrowableWeapon element) {
		this.element = element;
		Refresh();
	}

	//Buttons Controller
	public void Select() {
		// Already in a slot, selecting does nothing; otherwise the pop-up asks which slot to
		// replace.
		if(Singleton<ManagerWeapon>.instance.currentThrowable1.id != element.id && Singleton<ManagerWeapon>.instance.currentThrowable2.id != element.id) {
			panelConflict.ShowInfo(element);
		}
	}

	public void Buy() {
		Singleton<ManagerBilling>.instance.Buy(_BuyCallback, element, element.price);
	}

	private void _BuyCallback() {
		if(Singleton<ManagerTutorial>.instance != null) {
			Singleton<ManagerTutorial>.instance.mainTutorial.NextStep();
		}

		// Reload first so the level data read below reflects the purchase.
		element.Load();

		bool isEquip = (Singleton<ManagerWeapon>.instance.currentThrowable1.id == element.id || Singleton<ManagerWeapon>.instance.currentThrowable2.id == element.id);

		if(isEquip) {
			DrawEquip();
		}
		else {
			DrawUnequip();
		}

		RefreshCurrency();

		ThrowableWeaponLevelData prevLevelData = element.previousLevelData;
		ThrowableWeaponLevelData currLevelData = element.currentLevelData;

		//Efectos de subir
		for (int i = 0, length = spIconDamage.Length; i < length; i++) {
			if(prevLevelData == null || prevLevelData.statusDamage <= i) {
				if(currLevelData.statusDamage > i) {
					spIconDamage[i].UpgradeEffect(isEquip);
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
		spIcon.spriteName = element.id;
		lblName.text = Singleton<ManagerLanguage>.instance.GetText(element.id);

		if(element.unlock) {
			bool isEquip = (Singleton<ManagerWeapon>.instance.currentThrowable1.id == element.id || Singleton<ManagerWeapon>.instance.currentThrowable2.id == element.id);

			if(isEquip) {
				DrawEquip();
			}
			else {
				DrawUnequip();
			}

			ThrowableWeaponLevelData levelData = element.currentLevelData;

			// A status of N lights icons 0 to N-1; isEquip is passed along to each icon.
			for (int i = 0, length = spIconDamage.Length; i < length; i++) {
				spIconDamage[i].Active(levelData.statusDamage > i, isEquip);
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
	/// At isHigh the upgrade widget is hidden. Otherwise the upgrade or unlock price is grey below
	/// the HARD balance and gold when the balance equals or exceeds it.
	/// </summary>
	private void RefreshCurrency() {
		if(element.unlock) {
			if(element.isHigh()) {
				NGUITools.SetActive(wdUpgrade.gameObject, false);
			}
			else {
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
				// This replaces DrawLock's "Lock" text, and only when the unlock is affordable; it
				// depends on running after DrawLock.
				lbState.text = Singleton<ManagerLanguage>.instance.GetText("Unlock");
				lbPriceUnlock.color = Singleton<GUIUtilsManager>.instance.itemGold;
				lbCoinUnlock.color = Singleton<GUIUtilsManager>.instance.itemGold;
				spBackgroundPrice.color = Singleton<GUIUtilsManager>.instance.itemGold;
			}
		}
	}

	//Drawing
	private void DrawLock() {
		// Unlike the gun panel, the state background is greyed here as well, then icons are
		// cleared and only the price widget is left showing.
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Lock");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGrey;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGrey;

		for (int i = 0, length = spIconDamage.Length; i < length; i++) {
			spIconDamage[i].Active(false, false);
		}

		for (int i = 0, length = spIconBullets.Length; i < length; i++) {
			spIconBullets[i].Active(false, false);
		}

		NGUITools.SetActive(wdPrice.gameObject, true);
		NGUITools.SetActive(wdUpgrade.gameObject, false);
		NGUITools.SetActive(wdState.gameObject, false);
	}

	private void DrawEquip() {
		// Equip and unequip differ only in text key and colour; wdUpgrade is left to
		// RefreshCurrency.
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
