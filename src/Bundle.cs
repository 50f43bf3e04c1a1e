/*
 * Describes one purchasable bundle: its ids, its price and, once chosen, the kind and id of the
 * single item it grants. Give unlocks that item through the matching manager and then credits the
 * price. Buy starts the store purchase of the virtual item registered under the bundle's id.
 */
using System;

[Serializable]
public class Bundle {
    /// <summary>
    /// BundleDAO builds this id from a fixed prefix plus the row's bundle_id.
    /// </summary>
    public string id;
    /// <summary>
    /// Holds the row's console_id; the popup uses it to look up the store price.
    /// </summary>
    public string idBillingStore;
    public Price price;
    /// <summary>
    /// Set by ManagerBundle.GetPurchaseableItem and left at the enum default until then.
    /// </summary>
    public BundlePurchaseItemType bundleType;
    public string idPurchaseableType;
    public int discount;

    public Bundle(string id, string idBillingStore, Price price, int discount)
    {
        this.id = id;
        this.idBillingStore = idBillingStore;
        this.price = price;
        this.discount = discount;
    }

    public void Give()
    {
        // An empty idPurchaseableType skips the item grant in every case, but the price below is
        // still given.
        switch (bundleType)
        {
            case BundlePurchaseItemType.SUIT:
                if (idPurchaseableType.Length > 0)
                {
                    Singleton<ManagerSuit>.instance.GetSuitById(idPurchaseableType).Buy();                    
                }
                break;
            case BundlePurchaseItemType.GUN:
                if (idPurchaseableType.Length > 0)
                {
                    Singleton<ManagerWeapon>.instance.GetWeaponGunById(idPurchaseableType).Buy();
                }
                break;
            case BundlePurchaseItemType.THROWABLE:
                if (idPurchaseableType.Length > 0)
                {
                    Singleton<ManagerWeapon>.instance.GetWeaponThrowableById(idPurchaseableType).Buy();
                }
                break;
            case BundlePurchaseItemType.ENEMY:
                if (idPurchaseableType.Length > 0)
                {
                    Singleton<ManagerEnemy>.instance.GetEnemyById(idPurchaseableType).Buy();
                }
                break;
            default:
                break;
        }
        // Runs after the switch for every type, including the default branch.
        Singleton<ManagerBilling>.instance.Give(price);
    }

    public void Buy()
    {
        // The lookup uses id, not idBillingStore, and Buy(null) is called on whatever the billing
        // manager returns.
        VirtualItem item = Singleton<ManagerBilling>.instance.GetVirtualItemById(id);
        item.Buy (null);
    }
}
