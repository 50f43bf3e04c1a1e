using UnityEngine;

/// <summary>
/// "Not enough currency" popup: shows the currency and the amount the purchase needs. BillingNotification
/// adds a new one for each refused purchase; Close destroys it.
/// </summary>
public class GUIWdNotifyNotCurrency : MonoBehaviour
{
	[Header("UI")]
	public UILabel lbCurrency;
	public UILabel lbAmount;

	public void Init(CurrencyType currency, int amount)
	{
		lbCurrency.text = Singleton<ManagerLanguage>.instance.GetText(currency.ToString());
		lbAmount.text = amount.ToString("N0", Singleton<GUIUtilsManager>.instance.ci);
	}

	public void Close()
	{
		Destroy(this.gameObject);
	}
}
