/// <summary>
/// The kinds of upgradeable items.
/// </summary>
public enum UpgradeableType
{
	GUN,
	SUIT,
	THROWABLE
}
