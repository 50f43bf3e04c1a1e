using UnityEngine;

/// <summary>
/// Pooled goods pickup: a COIN gives amount HARD currency, a HEALTH gives amount life.
/// </summary>
public class GoodsController : PickupController
{
    public GoodType goodType;
    public int amount = 1;

    protected override AudioClip Take(Collider player)
    {
        SoundsClipsController clips = Singleton<ManagerAudio>.instance.clipsController;
        if (goodType == GoodType.COIN)
        {
            Singleton<ManagerBilling>.instance.Give(CurrencyType.HARD, amount);
            GamePlayEvents.PickedCoin(amount, gameObject, CurrencyType.HARD);
            return clips.coinPicked;
        }
        player.GetComponent<PlayerHealth>().GiveLife(amount);
        return clips.healthPicked;
    }
}
