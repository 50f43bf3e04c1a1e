using UnityEngine;

/// <summary>
/// Base of the pooled pickups. While placed on a spawn point, the player's touch takes it: Take gives
/// what it holds and names its clip, then the clip plays and it frees its point (the manager sends it
/// back to the reset point).
/// </summary>
public abstract class PickupController : SpawnObjectController
{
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

    /// <summary>
    /// Gives what the pickup holds to the player and returns the clip it plays.
    /// </summary>
    protected abstract AudioClip Take(Collider player);

    void OnTriggerEnter(Collider other)
    {
        if (!isAvailable || isDestroy || other.tag != "Player")
            return;

        Singleton<ManagerAudio>.instance.PlayClip(Take(other), AudioGroup.GAMEPLAY_FX, AudioGroup_Gameplay.GAMEPLAY_PICKED_FX);

        DestroySpawnObject();
    }
}
