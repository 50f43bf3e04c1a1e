/*
 * Shows purchase feedback panels in response to billing events: a new insufficient-funds panel on
 * each occurrence, and one reused panel each for market purchase failure and success, all created
 * under the current UI root.
 */
using UnityEngine;

public class BillingNotification : MonoBehaviour {
	public GameObject pnNotEnought;
	public GameObject pnBuyRightMarket;
	public GameObject pnBuyWrongMarket;

	private GameObject pnBuyRightMarketDummy;
	private GameObject pnBuyWrongMarketDummy;


	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the static events from calling this
	/// component while it is disabled or after it is destroyed.
	/// </summary>
	void OnEnable(){

		BillingEvents.OnItemInsufficientFundsException 	+= OnInsufficientFundsException;
		BillingEvents.OnItemMarketPurchaseFailed 		+= OnItemMarketPurchaseFailed;
		BillingEvents.OnItemMarketPurchaseFinish 		+= OnItemMarketPurchaseSuccess;
	}
	
	void OnDisable(){

		BillingEvents.OnItemInsufficientFundsException 	-= OnInsufficientFundsException;
		BillingEvents.OnItemMarketPurchaseFailed		-= OnItemMarketPurchaseFailed;
		BillingEvents.OnItemMarketPurchaseFinish 		-= OnItemMarketPurchaseSuccess;
	}

	void OnInsufficientFundsException(string id,Price price){

		GameObject childGameObject = NGUITools.AddChild (UIRootController.currentUIRoot, pnNotEnought);
		childGameObject.GetComponent<GUIWdNotifyNotCurrency>().Init( price.currency , price.amount );

	}

	void OnItemMarketPurchaseFailed(string id){

		// The panel is created once and reused; Unity's null check also treats a destroyed panel
		// as null, so it is recreated then. The true flag marks the failure variant; success
		// passes false.
		if(pnBuyWrongMarketDummy == null)
			pnBuyWrongMarketDummy = NGUITools.AddChild(UIRootController.currentUIRoot,pnBuyWrongMarket);

		pnBuyWrongMarketDummy.GetComponent<GUIWdPurchaseFinishController> ().Init((VirtualMarket)Singleton<ManagerBilling>.instance.GetVirtualItemById(id),true);
	}

	void OnItemMarketPurchaseSuccess(string id){

		if(pnBuyRightMarketDummy == null)
			pnBuyRightMarketDummy = NGUITools.AddChild(UIRootController.currentUIRoot,pnBuyRightMarket);

		pnBuyRightMarketDummy.GetComponent<GUIWdPurchaseFinishController> ().Init((VirtualMarket)Singleton<ManagerBilling>.instance.GetVirtualItemById(id),false);
	}

}
