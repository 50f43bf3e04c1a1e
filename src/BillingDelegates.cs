// Delegates of the static events raised by BillingEvents.

public delegate void StoreInitialized();
/// <summary>
/// The failure handler gets the store's message text as a string, while the success handler above
/// takes no arguments.
/// </summary>
public delegate void StoreInitializedFailed(string msg);

public delegate void ItemPurchaseStarted(string id);
/// <summary>
/// This is the only delegate here with two parameters: the item id and the Price that could not be
/// paid.
/// </summary>
public delegate void ItemInsufficientFundsException(string id, Price price);
public delegate void ItemPurchaseFinish(string id);

public delegate void ItemMarketPurchaseStarted(string id);
public delegate void ItemMarketPurchaseFailed(string id);
public delegate void ItemMarketPurchaseUserCancelled(string id);
public delegate void ItemMarketPurchaseFinish(string id);

/// <summary>
/// None of the restore delegates take arguments, so their handlers are not told which items were
/// restored.
/// </summary>
public delegate void RestoreTransactionsStart();
public delegate void RestoreTransactionsFailed();
public delegate void RestoreTransactionsFinished();
public delegate void RestorePurchaseSuccess();
public delegate void RestorePurchaseFailed();

public delegate void UnexpectedStoreError();
public delegate void RemoveAdsPurchased();
