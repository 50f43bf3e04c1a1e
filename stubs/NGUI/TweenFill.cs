// Stand-in for NGUI's TweenFill: tweens the fill amount of the sprite on the same object.
using UnityEngine;

public class TweenFill : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        GetComponent<UISprite>().fillAmount = Mathf.Lerp(from, to, factor);
    }
}
