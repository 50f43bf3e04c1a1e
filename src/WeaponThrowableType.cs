/// <summary>
/// The throwable slots; the value is the index into PlayerWeaponController.shootControllers.
/// </summary>
public enum WeaponThrowableType
{
	THROWABLE_1 = 1,
	THROWABLE_2 = 2
}
