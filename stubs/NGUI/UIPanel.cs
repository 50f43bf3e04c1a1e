// Stand-in for NGUI's UIPanel: the container that draws the widgets under it, with a shared alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}
