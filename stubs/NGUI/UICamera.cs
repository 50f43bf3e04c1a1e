// Stand-in for NGUI's UICamera: marks the camera object of a UI root, under which popups are added.
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
