/*
 * Keeps a label showing the player's balance of one currency. The label is set on enable and
 * refreshed whenever a coin pickup or a balance change is announced while the component is
 * enabled.
 */
using UnityEngine;

public class GUICoinInfo : MonoBehaviour {

    public UILabel lblCoins;
    public CurrencyType type;


	void OnEnable() 
    {
        GamePlayEvents.OnPickedCoin += OnPickedCoin;
        BillingEvents.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
        lblCoins.text = Singleton<ManagerBilling>.instance.GetBalance(type) + string.Empty;
	}
	
	void OnDisable() {
        GamePlayEvents.OnPickedCoin -= OnPickedCoin;
        BillingEvents.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;
	}

    /// <summary>
    /// The changed currency is ignored, and the label always rereads the balance of its own type,
    /// so any currency change triggers a refresh.
    /// </summary>
    void OnCurrencyBalanceChanged(CurrencyType currency)
    {
       lblCoins.text = Singleton<ManagerBilling>.instance.GetBalance(type) + string.Empty;
    }

    void OnPickedCoin(int amount, GameObject go, CurrencyType currency)
    {
        lblCoins.text = Singleton<ManagerBilling>.instance.GetBalance(type) + string.Empty;
    }


}
