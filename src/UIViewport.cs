/*
 * Each frame, after updates, fits this camera's viewport to the screen rectangle between two
 * marker transforms as seen by a source camera. It also scales the orthographic size by the
 * rectangle's height fraction. If the top-left marker is inactive, the camera is disabled; if
 * either marker is unset, nothing changes.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/Viewport Camera"), ExecuteInEditMode, RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;

    public Transform topLeft;

    public Transform bottomRight;

    public float fullSize = 1f;

    private Camera mCam;

    private void Start()
    {
        this.mCam = base.GetComponent<Camera>();
        if (this.sourceCamera == null) { this.sourceCamera = Camera.main; }
    }

    private void LateUpdate()
    {
        if ((this.topLeft != null) && (this.bottomRight != null))
        {
            if (this.topLeft.gameObject.activeInHierarchy)
            {
                Vector3 topLeftScreen = this.sourceCamera.WorldToScreenPoint(this.topLeft.position);
                Vector3 bottomRightScreen = this.sourceCamera.WorldToScreenPoint(this.bottomRight.position);
                // The rectangle's y comes from the bottom-right marker because screen y grows
                // upward. For example, on a 1000x500 screen, corners at (100,400) and (600,100)
                // give x 0.1, y 0.2, width 0.5 and height 0.6, and a fullSize of 1 then gives a
                // size of 0.6.
                Rect rect = new Rect(topLeftScreen.x / Screen.width, bottomRightScreen.y / Screen.height, (bottomRightScreen.x - topLeftScreen.x) / Screen.width, (topLeftScreen.y - bottomRightScreen.y) / Screen.height);
                float size = this.fullSize * rect.height;
                if (rect != this.mCam.rect) { this.mCam.rect = rect; }
                if (this.mCam.orthographicSize != size) { this.mCam.orthographicSize = size; }
                this.mCam.enabled = true;
            }
            else { this.mCam.enabled = false; }
        }
    }
}
