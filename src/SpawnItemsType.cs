/// <summary>
/// What a spawner makes.
/// </summary>
public enum SpawnItemsType
{
	Enemy,
	Goods,
	Weapon
}
