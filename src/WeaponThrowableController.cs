using UnityEngine;

/// <summary>
/// Pooled weapon pickup. ManagerSpawnItems writes weaponType on the prefab; while placed on a spawn
/// point, the player's touch adds amount rounds to that launcher slot, plays the clip and frees the
/// point (the manager sends it back to the reset point).
/// </summary>
public class WeaponThrowableController : SpawnObjectController
{
    public WeaponThrowableType weaponType;
    public int amount = 3;

    public override void OnEnableSpawn() { }

    public override void OnDisableSpawn() { }

    // A pickup only waits where it is placed.
    public override void OnUpdate(bool isPaused) { }

    /// <summary>
    /// Called when placed on a point: a pickup taken before can be taken again.
    /// </summary>
    public override void StartMove()
    {
        isDestroy = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (!isAvailable || isDestroy || other.tag != "Player")
            return;

        // The slot number is the launcher's index in PlayerWeaponController.shootControllers.
        FindObjectOfType<PlayerWeaponController>().Charge((int)weaponType, amount);
        Singleton<ManagerAudio>.instance.PlayClip(Singleton<ManagerAudio>.instance.clipsController.bulletPcked, AudioGroup.GAMEPLAY_FX, AudioGroup_Gameplay.GAMEPLAY_PICKED_FX);

        DestroySpawnObject();
    }
}
