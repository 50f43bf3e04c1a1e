// Stand-in for NGUI's UISprite: a widget that shows an atlas sprite by name, optionally partly filled.
using UnityEngine;

public class UISprite : UIWidget
{
    public string spriteName;

    [SerializeField] float mFill = 1f;

    /// <summary>How much of the sprite is drawn, 0..1.</summary>
    public float fillAmount
    {
        get { return mFill; }
        set { mFill = Mathf.Clamp01(value); }
    }
}
