/*
 * Shows one virtual currency pack's real-money price and the amount it grants, formatted N0 with
 * the shared culture. Buy forwards with no callback and needs OnEnable to have fetched the pack
 * first.
 */
using UnityEngine;

public class GUIWdShopMarket : MonoBehaviour
{
    [Header("TIPO")]
    public CurrencyPackType type;

    [Header("UI")]
    public UILabel lbPrice;
    public UILabel lblVirtual;

    VirtualCurrencyPack item;
   
    public void Buy()
    {
        item.Buy(null);
    }

    void OnEnable()
    {
        item = Singleton<ManagerBilling>.instance.GetVirtualPack(type);
        lbPrice.text = item.purchaseType.amount + " " + item.purchaseType.currencyCode;
        lblVirtual.text = item.gainPack().amount.ToString("N0", Singleton<GUIUtilsManager>.instance.ci);

    }
}
