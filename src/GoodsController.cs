using UnityEngine;

/// <summary>
/// Pooled goods pickup. While placed on a spawn point, the player's touch takes it: a COIN gives
/// amount HARD currency, a HEALTH gives amount life; then it plays its clip and frees its point
/// (the manager sends it back to the reset point).
/// </summary>
public class GoodsController : SpawnObjectController
{
    public GoodType goodType;
    public int amount = 1;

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

        SoundsClipsController clips = Singleton<ManagerAudio>.instance.clipsController;
        AudioClip clip;
        if (goodType == GoodType.COIN)
        {
            Singleton<ManagerBilling>.instance.Give(CurrencyType.HARD, amount);
            GamePlayEvents.PickedCoin(amount, gameObject, CurrencyType.HARD);
            clip = clips.coinPicked;
        }
        else
        {
            other.GetComponent<PlayerHealth>().GiveLife(amount);
            clip = clips.healthPicked;
        }
        Singleton<ManagerAudio>.instance.PlayClip(clip, AudioGroup.GAMEPLAY_FX, AudioGroup_Gameplay.GAMEPLAY_PICKED_FX);

        DestroySpawnObject();
    }
}
