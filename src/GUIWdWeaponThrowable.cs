/*
 * List item for one throwable weapon. Init stores the element and draws it, and ShowInfo or Show
 * raise the static OnShowInfo event with it. While enabled, the item redraws when the conflict
 * panel equips a throwable and, after reloading the element, when the currency balance changes. A
 * throwable counts as equipped when its id matches either of the two throwable slots. The drawing
 * methods colour the item grey, green or blue and set a glyph in lbStateIcon from affordability.
 */
using UnityEngine;

public class GUIWdWeaponThrowable : MonoBehaviour {

	[Header("PROPIEDADES")]
	public UILabel lblName;
	public UILabel lbState;
	public UILabel lbStateIcon;

	[Header("PRECIO")]
	public UILabel lbPrice;
	public UISprite lbCoin;

	[Header("UI")]
	public UISprite spIcon;
	public UISprite spBackground;
	public UISprite spBackgroundState;

	[Header("PANELES DE INTERACCION")]
	public UIWidget wdPrice;

	public delegate void ShowInfoCallBack(ThrowableWeapon weapon);
	public static event ShowInfoCallBack OnShowInfo;

	private ThrowableWeapon element;

	//Events
	void OnEnable() {
		GUIWdWeaponThrowableConflict.OnEquip += OnEquip;
		BillingEvents.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
	}

	void OnDisable() {
		GUIWdWeaponThrowableConflict.OnEquip -= OnEquip;
		BillingEvents.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;
	}

	/// <summary>
	/// A balance change can alter affordability marks, so the element is reloaded before the
	/// redraw.
	/// </summary>
	void OnCurrencyBalanceChanged (CurrencyType currency) {
		element.Load();
		Refresh();
	}

	void OnEquip(ThrowableWeapon weapon) {
		Refresh();
	}

	//Events Methods
	public void Init(ThrowableWeapon element) {
		this.element = element;
		Refresh();
	}

	/// <summary>
	/// Same as Show, plus a click sound; both skip the raise when nobody listens.
	/// </summary>
	public void ShowInfo() {
		Singleton<ManagerAudio>.instance.clipsController.PlayButtonClickSelect();

		if(OnShowInfo != null) {
			OnShowInfo(element);
		}
	}

	public void Show() {
		if(OnShowInfo != null) {
			OnShowInfo(element);
		}
	}

	private void TutorialStep() {
		if(Singleton<ManagerTutorial>.instance != null) {
			Singleton<ManagerTutorial>.instance.mainTutorial.NextStep();
		}
	}

	//Inner controller
	public void Refresh() {
		spIcon.spriteName = element.id;
		lblName.text = Singleton<ManagerLanguage>.instance.GetText(element.id);

		// At isHigh the price label keeps whatever text it had before.
		if(!element.isHigh()) {
			lbPrice.text = element.price.amount.ToString("N0", Singleton<GUIUtilsManager>.instance.ci);
		}

		if(element.unlock) {
			// Matching either slot counts as equipped.
			if(element.id == Singleton<ManagerWeapon>.instance.currentThrowable1.id || element.id == Singleton<ManagerWeapon>.instance.currentThrowable2.id) {
				DrawEquip();
			}
			else {
				DrawUnequip();
			}
		}
		else {
			DrawLock();
		}
	}

	//Drawing
	private void DrawLock() {
		lbState.text = "LOCKED";
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGrey;
		spBackground.color = Singleton<GUIUtilsManager>.instance.itemGrey;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGrey;

		// The price and coin are grey in both branches; only the state icon differs, showing the
		// unlock glyph in gold when the HARD balance covers the price and staying blank otherwise.
		if(Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) < element.price.amount) {
			lbPrice.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lbCoin.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lbStateIcon.text = string.Empty;
		}
		else {
			lbPrice.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lbCoin.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lbStateIcon.color = Singleton<GUIUtilsManager>.instance.itemGold;
			lbStateIcon.text = GUIUtilsManager.unlockIcon;
		}

		NGUITools.SetActive(wdPrice.gameObject, true);
	}

	private void DrawEquip() {
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Equipado");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGreen;
		spBackground.color = Singleton<GUIUtilsManager>.instance.itemGreenLight;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGreen;
		NGUITools.SetActive(wdPrice.gameObject, false);
		// Blank first, so the glyph appears only when the item can still upgrade and the upgrade
		// is affordable.
		lbStateIcon.text = string.Empty;

		if(!element.isHigh() && Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) >= element.price.amount) {
			lbStateIcon.color = Singleton<GUIUtilsManager>.instance.itemGreen;
			lbStateIcon.text = "Z";
		}
	}

	private void DrawUnequip() {
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("EquipadoNo");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		spBackground.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		NGUITools.SetActive(wdPrice.gameObject, false);
		lbStateIcon.text = string.Empty;

		if(!element.isHigh() && Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) >= element.price.amount) {
			lbStateIcon.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			lbStateIcon.text = "Z";
		}
	}
}
