/*
 * Relays store and purchase callbacks to game code through static events. Each on* method writes a
 * log line tagged BillingEvents and then raises its matching event; C# lets only this class raise
 * them, so listeners are reached through these methods alone. Most handlers receive just an item
 * id, a currency, a price or nothing, while the incoming message text goes only into the log;
 * store initialization failure is the only case that passes the message on. Subscribers add and
 * remove themselves on the static events, as BillingNotification does in OnEnable and OnDisable.
 */
using UnityEngine;

public class BillingEvents 
{
	/// <summary>
	/// Log tag passed as the first argument of every Logger.Log call here.
	/// </summary>
	protected const string TAG = "BillingEvents";
	
	//delegate initialize
	public static event StoreInitialized OnStoreInitialized;
	public static event StoreInitializedFailed OnStoreInitializedFailed;
	
	
	//delegate CurrencyEvent
	public static event CurrencyBalanceChangedCallBack OnCurrencyBalanceChanged;
	
	//delegate ItemEvent
	public static event ItemPurchaseStarted OnItemPurchaseStarted;
	public static event ItemInsufficientFundsException OnItemInsufficientFundsException;
	public static event ItemPurchaseFinish OnItemPurchaseFinish;
	
	//delegate MarketItemEvent
	public static event ItemMarketPurchaseStarted OnItemMarketPurchaseStarted;
	public static event ItemMarketPurchaseFailed OnItemMarketPurchaseFailed;
	public static event ItemMarketPurchaseUserCancelled OnItemMarketPurchaseUserCancelled;
	public static event ItemMarketPurchaseFinish OnItemMarketPurchaseFinish;
	
	//delegate RestoreTransactions
	public static event RestoreTransactionsStart OnRestoreTransactionsStart;
	public static event RestoreTransactionsFailed OnRestoreTransactionsFailed;
	public static event RestoreTransactionsFinished OnRestoreTransactionsFinished;
	
	public static event RestorePurchaseSuccess OnRestorePurchaseSuccess;
	public static event RestorePurchaseFailed OnRestorePurchaseFailed;
	
	//delegate Error
	public static event UnexpectedStoreError OnUnexpectedStoreError;


	public static event RemoveAdsPurchased OnRemoveAdsPurchased;

	// Use this for initialization
	public static void onStoreInitialized(string msg)
	{
		Logger.Log(TAG, "OnStoreInitialized: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);

		// Raising an event with no subscribers would throw NullReferenceException, so each raiser
		// checks for null first; with no listeners the call only logs.
		if (OnStoreInitialized != null)
		{
			OnStoreInitialized();
		}
	}
	
	
	// Use this for initialization
	public static void onStoreInitializedFailed(string msg)
	{
		// Unlike the other raisers, this passes the message to listeners, so handlers receive the
		// failure text.
		Logger.Log(TAG, "OnStoreInitializedFailed: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);


		if (OnStoreInitializedFailed != null)
		{
			OnStoreInitializedFailed(msg);
		}
	}
	
	//Currency Evelts
	public static void onCurrencyBalanceChanged(string msg, CurrencyType currency)
	{
		// The currency goes into the log through ToString; listeners get only the currency, not
		// the message.
		Logger.Log(TAG, "onCurrencyBalanceChanged: " + msg +", currency: "+ currency.ToString(), BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);


		if (OnCurrencyBalanceChanged != null)
		{
			OnCurrencyBalanceChanged(currency);
		}
	}


	//Item Events
	public static void onItemPurchaseStarted(string id)
	{
		Logger.Log(TAG, "onItemPurchaseStarted: " + id, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);


		if (OnItemPurchaseStarted != null)
		{
			OnItemPurchaseStarted(id);
		}
	}
	
	/// <summary>
	/// The price is read for the log before any listener runs, so it must not be null; listeners
	/// get both the id and the price. This log call uses the two-argument Logger.Log form, without
	/// colour or channel.
	/// </summary>
	public static void onItemInsufficientFundsException(string id, Price price)
	{
		Logger.Log(TAG, "onItemInsufficientFundsException: " + id +", idCurrency:"+price.currency.ToString()+", amount:"+price.amount);
		if(OnItemInsufficientFundsException != null)
		{
			OnItemInsufficientFundsException(id,price);
		}
	}
	
	public static void onItemPurchaseFinish(string id)
	{
		Logger.Log(TAG, "onItemPurchaseFinish: " + id, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);
		if(OnItemPurchaseFinish != null)
		{
			OnItemPurchaseFinish(id);
		}
	}
	
	//Market Item Events
	public static void onItemMarketPurchaseStarted(string msg, string id)
	{
		// Only the message is logged; the id goes to listeners but not into the log line.
		Logger.Log(TAG, "onItemMarketPurchaseStarted: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);
		
		if (OnItemMarketPurchaseStarted != null)
		{
			OnItemMarketPurchaseStarted(id);
		}
	}

	public static void onItemMarketPurchaseFailed(string msg, string id)
	{
		Logger.Log(TAG, "onItemMarketPurchaseFailed: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);
		
		if(OnItemMarketPurchaseFailed != null)
		{
			OnItemMarketPurchaseFailed(id);
		}
	}
	
	/// <summary>
	/// User cancellation raises its own event, separate from OnItemMarketPurchaseFailed, so
	/// listeners can treat a cancel differently from a failure.
	/// </summary>
	public static void onItemMarketPurchaseUserCancelled(string msg, string id)
	{
		Logger.Log(TAG, "onItemMarketPurchaseFailed: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);
		
		if(OnItemMarketPurchaseUserCancelled != null)
		{
			OnItemMarketPurchaseUserCancelled(id);
		}
	}
	
	public static void onItemMarketPurchaseFinish(string msg, string id)
	{
		Logger.Log(TAG, "onItemMarketPurchaseFinish: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);
		
		if(OnItemMarketPurchaseFinish != null)
		{
			OnItemMarketPurchaseFinish(id);
		}
	}
	
	
	//Market Restore Transaction Events
	public static void onRestoreTransactionsStart(string msg)
	{
		// The three restore-transaction raisers log the message and raise parameterless events, so
		// listeners learn only which stage was reached.
		Logger.Log(TAG, "onRestoreTransactionsStart: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);
		
		if (OnRestoreTransactionsStart != null)
		{
			OnRestoreTransactionsStart();
		}
	}
	
	public static void onRestoreTransactionsFailed(string msg)
	{
		Logger.Log(TAG, "onRestoreTransactionsFailed: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);
		
		if(OnRestoreTransactionsFailed != null)
		{
			OnRestoreTransactionsFailed();
		}
	}
	
	public static void onRestoreTransactionsFinished(string msg)
	{
		Logger.Log(TAG, "onRestoreTransactionsFinished: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);
		
		if(OnRestoreTransactionsFinished != null)
		{
			OnRestoreTransactionsFinished();
		}
	}
		//Unexpected Error Event
    public static void onUnexpectedStoreError(string msg)
    {
        // Listeners get no details of the error; the message reaches only the log.
        Logger.Log(TAG, "onUnexpectedStoreError: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);
        if(OnUnexpectedStoreError != null)
        {
            OnUnexpectedStoreError();
        }
    }
	
	#region Restore Transactions
	/// <summary>
	/// These two take no message and log with the two-argument form; they are separate events from
	/// the RestoreTransactions ones above.
	/// </summary>
	public static void onRestorePurchaseSuccess(){
		Logger.Log(TAG, "onRestorePurchaseSuccess ");
		
		if (OnRestorePurchaseSuccess != null)
		{
			OnRestorePurchaseSuccess();
		}
	}
	
	public static void onRestorePurchaseFailed(){
		Logger.Log(TAG, "onRestorePurchaseFailed ");
		
		if (OnRestorePurchaseFailed != null)
		{
			OnRestorePurchaseFailed();
		}
	}
	#endregion


	/// <summary>
	/// The message is logged only; listeners are simply told that ad removal was bought.
	/// </summary>
	public static void onRemoveAdsPurchased(string msg){
		Logger.Log(TAG, "OnRemoveAdsPurchased: " + msg, BillingUtils.COLOR_LOG_DEFAULT, CHANNELS.BILLING);
		
		if (OnRemoveAdsPurchased != null)
		{
			OnRemoveAdsPurchased();
		}
	}
}
