/// <summary>
/// A currency the player holds; its balance is kept by ManagerBilling.
/// </summary>
public class VirtualCurrency
{
	public CurrencyType type;

	public VirtualCurrency(CurrencyType type)
	{
		this.type = type;
	}
}
