// Stand-in for NGUI's UIWidget: a drawn element of a screen. Nothing is drawn; it keeps its tint.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    /// <summary>The tint's alpha (what TweenAlpha drives).</summary>
    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}
