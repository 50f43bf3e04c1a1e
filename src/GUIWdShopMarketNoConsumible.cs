/*
 * Shows a one-time purchase's price, or the localized "Comprado" text once it has been bought. The
 * label is set only on enable, so after a purchase it updates only when the component is
 * re-enabled.
 */
using UnityEngine;

public class GUIWdShopMarketNoConsumible : MonoBehaviour {

    [Header("TIPO")]
    public CurrencyNoConsumbileType type;

    [Header("UI")]
    public UILabel lbPrice;
    
    VirtualNonConsumible item;

    public void Buy()
    {
        item.Buy(null);
    }

    public void OnEnable()
    {
        item = Singleton<ManagerBilling>.instance.GetVirtualNoConsumible(type);
        if (item.wasBought)
        {
            lbPrice.text = Singleton<ManagerLanguage>.instance.GetText("Comprado");
        }else{
            lbPrice.text = item.purchaseType.amount + " " + item.purchaseType.currencyCode;
        }
    }
}
