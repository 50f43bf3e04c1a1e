/*
 * Listens for market purchase-finish events only while enabled, unsubscribing on disable so a
 * hidden panel handles none.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIPnShopMarket : MonoBehaviour {

    public UIWidget gridView;
    public List<VirtualMarket> elements;

    void OnEnable() 
    {
        BillingEvents.OnItemMarketPurchaseFinish += OnPurchaseSuccesfull; 
    }

    void OnDisable() 
    {
        BillingEvents.OnItemMarketPurchaseFinish -= OnPurchaseSuccesfull; 
    }

    void OnPurchaseSuccesfull(string id) 
    {
     }
}
