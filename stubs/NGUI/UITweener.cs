// Stand-in for NGUI's UITweener: the base of the tweens. While enabled it moves its factor from 0 to 1
// over duration seconds, applies the value each frame, and disables itself when it gets there.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    /// <summary>How far along the tween is, 0..1.</summary>
    public float tweenFactor;

    /// <summary>Enables the tween and plays it from its current factor toward the end.</summary>
    public void PlayForward()
    {
        enabled = true;
    }

    /// <summary>Back to the start value; the next play begins from there.</summary>
    public void ResetToBeginning()
    {
        tweenFactor = 0f;
        OnUpdate(0f);
    }

    void Update()
    {
        tweenFactor = duration > 0f ? Mathf.Clamp01(tweenFactor + Time.deltaTime / duration) : 1f;
        OnUpdate(tweenFactor);
        if (tweenFactor >= 1f)
            enabled = false;
    }

    /// <summary>Applies the value at factor (0 = from, 1 = to).</summary>
    protected abstract void OnUpdate(float factor);
}
