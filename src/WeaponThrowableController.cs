using UnityEngine;

/// <summary>
/// Pooled weapon pickup. ManagerSpawnItems writes weaponType on the prefab; taken, it adds amount
/// rounds to that launcher slot.
/// </summary>
public class WeaponThrowableController : PickupController
{
    public WeaponThrowableType weaponType;
    public int amount = 3;

    protected override AudioClip Take(Collider player)
    {
        // The slot number is the launcher's index in PlayerWeaponController.shootControllers.
        FindObjectOfType<PlayerWeaponController>().Charge((int)weaponType, amount);
        return Singleton<ManagerAudio>.instance.clipsController.bulletPcked;
    }
}
