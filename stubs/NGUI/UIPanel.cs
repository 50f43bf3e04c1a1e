// Stand-in for NGUI's UIPanel: the container that draws the widgets under it.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
