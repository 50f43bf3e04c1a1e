/// <summary>
/// The app store product that sells a catalogue item, with its price in real money.
/// </summary>
public class PurchaseTypeMarket
{
	public const string CURRENCY_CODE_DEFAULT = "EUR";

	public string productId;
	public double amount;
	public string currencyCode;

	public PurchaseTypeMarket(string productId, double amount)
	{
		this.productId = productId;
		this.amount = amount;
		this.currencyCode = CURRENCY_CODE_DEFAULT;
	}
}
