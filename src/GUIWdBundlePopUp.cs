/*
 * Drives the bundle offer popup. On enable it subscribes to bundle and currency events, registers
 * its close action with the back button and shows the current bundle, destroying itself when there
 * is none. Refresh colors and toggles widgets for the starter or regular look, then shows the item
 * icon, discount and amount. It reads the store price and currency code from the billing manager's
 * VirtualBundle. Buy destroys the popup and starts the purchase.
 */
using UnityEngine;

public class GUIWdBundlePopUp : MonoBehaviour {
	#region ATTRIBUTES
	// Tiempo que le queda para comprar el pack irrepetible
	public UILabel lbCrono;
	// Precio del pack
	public UILabel lbBundlePrice;
	// Cantidad en softCoin de inicio del pack
	public UILabel lbSoftAmount;
	// Cantidad en hardCoin del pack
	public UILabel lbHardAmount;
	public UILabel lbDiscount;
	public UILabel lbTitle;
	/// <summary>
	/// Tinted white for the starter pack and black otherwise.
	/// </summary>
	public UIWidget[] blackToWhiteElements;
	/// <summary>
	/// Tinted item blue for the starter pack and black otherwise.
	/// </summary>
	public UIWidget[] blackToBlueElements;
	public UIWidget wdStarterPack;
	public UIWidget wdRegularBundle;
	public UISprite spIconBig;
	public UISprite spIcon;
	Bundle bundle;
	#endregion

	void OnEnable () {
		ManagerBundle.OnBundleChange += OnBundleChange;
		ManagerBundle.OnBundleReload += OnBundleReload;
		BillingEvents.OnCurrencyBalanceChanged += Refresh;
		// Removed only in OnDestroy, not in OnDisable, so the action stays registered while the
		// popup is merely disabled.
		Singleton<BackButton>.instance.AddAction(ClosePopUpOffer);
		bundle = Singleton<ManagerBundle>.instance.currentBundle;		
		// Reuses the reload handler, which closes at once if no bundle is current and otherwise
		// draws it.
		OnBundleReload ();
	}
	void OnDisable () {
		ManagerBundle.OnBundleChange -= OnBundleChange;
		ManagerBundle.OnBundleReload -= OnBundleReload;
		BillingEvents.OnCurrencyBalanceChanged -= Refresh;
	}

	void OnDestroy () {
		Singleton<BackButton>.instance.RemoveAction(ClosePopUpOffer);
	}
	/// <summary>
	/// Raises the bundle reload event.
	/// </summary>
	void OnBundleReload () {
		bundle = Singleton<ManagerBundle>.instance.currentBundle;
		if (bundle == null) {
			ClosePopUpOffer ();
		} else {
			Refresh ();		
		}
	}
	/// <summary>
	/// Raises the bundle change event.
	/// </summary>
	/// <param name="bundle">Bundle.</param>
	void OnBundleChange (Bundle bundle) {
		this.bundle = bundle;
		if (bundle == null) {
			ClosePopUpOffer ();
		} else {
			Refresh ();
		}
	}

	void Update () {
		if (!Singleton<ManagerTime>.instance.isInternetAvailable) {
			lbCrono.text = "--:--:--";
		} else {
			lbCrono.text = Converter.SecondsToHhMmSs(Singleton<IAPChronometer>.instance.chronoController.data.timeLeft);
		}
	}

	public void Buy () {		
		// Unity destroys the object at the end of the frame, so the purchase call below still
		// runs.
		ClosePopUpOffer ();
		bundle.Buy ();
	}

	void ClosePopUpOffer () {
		Destroy (this.gameObject);
	}

	#region METODOS PRIVADOS
	/// <summary>
	/// Refresh the specified currencyType.
	/// </summary>
	void Refresh (CurrencyType type) {
		Refresh ();
	}
	/// <summary>
	/// Refresh this instance.
	/// </summary>
	void Refresh () {
		// The starter look depends on ManagerBundle's saved flag, not on the bundle held here.
		if (Singleton<ManagerBundle>.instance.data.isStarterPack) {
			lbCrono.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			lbTitle.text = Localization.Get ("offer_starter_colored");
			foreach (UIWidget w in blackToWhiteElements) {
				w.color = Singleton<GUIUtilsManager>.instance.white;
			}
			foreach (UIWidget w in blackToBlueElements) {
				w.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			}
		} else {
			lbCrono.color = Singleton<GUIUtilsManager>.instance.itemGold;
			lbTitle.text = Localization.Get ("offer_limited_colored");
			foreach (UIWidget w in blackToWhiteElements) {
				w.color = Singleton<GUIUtilsManager>.instance.black;
			}
			foreach (UIWidget w in blackToBlueElements) {
				w.color = Singleton<GUIUtilsManager>.instance.black;
			}
		}
		NGUITools.SetActive (this.wdStarterPack.gameObject, Singleton<ManagerBundle>.instance.data.isStarterPack);
		NGUITools.SetActive (this.wdRegularBundle.gameObject, !Singleton<ManagerBundle>.instance.data.isStarterPack);
		// Always shows x1.
		lbSoftAmount.text = "x" + 1;
		// Formats the price amount with no decimals and with the group separators of the culture
		// held by GUIUtilsManager.
		lbHardAmount.text = bundle.price.amount.ToString ("N0", Singleton<GUIUtilsManager>.instance.ci);
		spIconBig.spriteName = spIcon.spriteName = bundle.idPurchaseableType;
		lbDiscount.text = bundle.discount.ToString ();
		// Looks up by idBillingStore and casts. The cast throws InvalidCastException if the item
		// is not a VirtualBundle.
		VirtualBundle vb = (VirtualBundle)Singleton<ManagerBilling>.instance.GetVirtualItemById (bundle.idBillingStore);
		double price = vb.purchaseType.amount;
		// Shows the store amount with the default double formatting, followed by a space and the
		// currency code.
		lbBundlePrice.text = price.ToString () + " " + vb.purchaseType.currencyCode;
	}
	#endregion
}
