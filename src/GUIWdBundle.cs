/*
 * Shows the current bundle offer in a small widget, or a fallback offer widget when there is no
 * bundle. While enabled it follows ManagerBundle's change and reload events and currency balance
 * changes. It redraws the countdown every frame from IAPChronometer and opens the offer popup when
 * ShowPopUp is called.
 */
using UnityEngine;

public class GUIWdBundle : MonoBehaviour {	
	#region ATTRIBUTES
	public UIWidget	wdBundle;
	public UIWidget	wdOffer;
	public UILabel lbCrono;
	public UISprite	spIcon;
	public UILabel lbDiscount;
	public UILabel lbTitle;
	[Header ("PopUp Oferta")]
	public GameObject pnPopUpCurrentOffert;
	#endregion
	/// <summary>
	/// Last bundle received; null means the fallback widget is shown.
	/// </summary>
	Bundle bundle;
	GameObject currentUIRoot {
		get {
			// Parents the popup under the UICamera of the first NGUI root.
			return UIRoot.list[0].GetComponentInChildren<UICamera>().gameObject;
		}
	}
	void OnEnable () {
		ManagerBundle.OnBundleChange += OnBundleChange;
		ManagerBundle.OnBundleReload += OnBundleReload;
		BillingEvents.OnCurrencyBalanceChanged += Refresh;
		// Reads the state directly on enable, because events raised while the widget was disabled
		// were not received.
		bundle = Singleton<ManagerBundle>.instance.currentBundle;
		if (bundle == null) {
			OnBundleReload ();
		} else {
			OnBundleChange (bundle);
		}
	}

	void OnDisable () {
		ManagerBundle.OnBundleChange -= OnBundleChange;
		ManagerBundle.OnBundleReload -= OnBundleReload;
		BillingEvents.OnCurrencyBalanceChanged -= Refresh;
	}

	void Update () {
		if (!Singleton<ManagerTime>.instance.isInternetAvailable) {
			// Placeholder shown while ManagerTime reports no internet.
			lbCrono.text = "--:--:--";
		} else {
			// timeLeft comes from the offer chronometer, not the waiting one.
			lbCrono.text = Converter.SecondsToHhMmSs(Singleton<IAPChronometer>.instance.chronoController.data.timeLeft);
		}
	}
	/// <summary>
	/// Raises the bundle change event. Cambio de bundle.
	/// </summary>
	/// <param name="bundle">Bundle.</param>
	void OnBundleChange (Bundle bundle) {
		this.bundle = bundle;
		// A null bundle switches to the fallback widget without refreshing.
		if (bundle == null) { OnBundleReload (); return; }
		if (wdBundle) NGUITools.SetActive (wdBundle.gameObject, true);
		if (wdOffer) NGUITools.SetActive (wdOffer.gameObject, false);
		Refresh ();
	}
	/// <summary>
	/// Raises the bundle reload event. No hay bundle.
	/// </summary>
	void OnBundleReload () {
		if (wdBundle) NGUITools.SetActive (wdBundle.gameObject, false);
		if (wdOffer) NGUITools.SetActive (wdOffer.gameObject, true);
	}

	public void ShowPopUp () {
		// Instantiates the popup prefab as a new child, so each call adds another instance.
		NGUITools.AddChild (currentUIRoot, pnPopUpCurrentOffert);
	}
	#region METODOS PRIVADOS
	/// <summary>
	/// Refresh the specified currencyType.
	/// </summary>
	void Refresh (CurrencyType currencyType) {
		Refresh ();
	}	
	/// <summary>
	/// Refresh this instance.
	/// </summary>
	private void Refresh () {
		// The title is set even when bundle is null, before the early return below.
		if (Singleton<ManagerBundle>.instance.data.isStarterPack) {
			lbTitle.text = Singleton<ManagerLanguage>.instance.GetText ("offer_starter");
		} else {
			lbTitle.text = Singleton<ManagerLanguage>.instance.GetText ("offer_limited");
		}
		if (bundle == null) {
			return;
		}
		spIcon.spriteName = bundle.idPurchaseableType;
		lbDiscount.text = bundle.discount.ToString();
	}
	#endregion
}
