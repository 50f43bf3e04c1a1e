using System;

/// <summary>
/// Anything bought with virtual currency through ManagerBilling.Buy. Buy() hands the item over
/// (unlock or level up) and returns false when there is nothing left to buy.
/// </summary>
[Serializable]
public abstract class PurchasableItem
{
	public string id;

	public PurchasableItem(string id)
	{
		this.id = id;
	}

	public abstract bool Buy();
}
